/*
 * Keeps one process-wide registry of VSG controls serving as synchronization masters, reached
 * through a lazily built singleton. RegisterAsMaster admits only controls that can be masters and
 * ignores repeats, UnregisterAsMaster removes them, and lookups match by reference or by module
 * serial number. Each change to the inner collection is relayed through CollectionChanged, and
 * callers read the list only through a read-only wrapper.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    internal class VsgSynchronizationManager
    {
        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "This is a singleton pattern and it is required")]
        public static VsgSynchronizationManager Instance => LazyVsgManager.Value;

        /// <summary>
        /// With its default mode, Lazy&lt;T&gt; builds the instance once, on the first read of
        /// Instance, even when threads race.
        /// </summary>
        private static readonly Lazy<VsgSynchronizationManager> LazyVsgManager
            = new Lazy<VsgSynchronizationManager>(() => new VsgSynchronizationManager());

        private ObservableCollection<VsgControl> vsgMasters;

        private ReadOnlyObservableCollection<VsgControl> vsgMastersReadOnlyCollection;

        /// <summary>
        /// Starting with an empty handler lets MastersCollectionChangedHandler raise the event
        /// without a null check.
        /// </summary>
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged = (sender, eventArgs) => { };

        public ReadOnlyObservableCollection<VsgControl> VsgSynchronizationMasters
        {
            get
            {
                if (vsgMastersReadOnlyCollection == null)
                {
                    // The wrapper is a live view over vsgMasters, so later adds and removes show
                    // through it.
                    vsgMastersReadOnlyCollection = new ReadOnlyObservableCollection<VsgControl>(vsgMasters);
                }

                return vsgMastersReadOnlyCollection;
            }
        }

        public int NumberOfMasters => vsgMasters.Count;

        private VsgSynchronizationManager()
        {
            vsgMasters = new ObservableCollection<VsgControl>();
            vsgMasters.CollectionChanged += MastersCollectionChangedHandler;
        }

        public void RegisterAsMaster(VsgControl newMaster)
        {
            if (!newMaster.CanBeSyncMaster)
            {
                throw new ArgumentException(
                    "The VSG control cannot be a synchronization primary.",
                    "newPrimary");
            }

            // Membership uses VsgControl equality, so registering the same control twice raises no
            // second change event.
            if (vsgMasters.Contains(newMaster))
            {
                return;
            }

            vsgMasters.Add(newMaster);
        }

        public void UnregisterAsMaster(VsgControl masterToUnregister)
        {
            if (vsgMasters.Contains(masterToUnregister))
            {
                vsgMasters.Remove(masterToUnregister);
            }
        }

        public VsgControl GetMasterFor(string moduleSerialNumber)
        {
            // Returns null when no master has this serial number; SingleOrDefault throws
            // InvalidOperationException if two registered controls share it.
            return vsgMasters.SingleOrDefault(vm => vm.ModuleSerialNumber == moduleSerialNumber);
        }

        public bool IsRegistered(VsgControl possibleMaster)
        {
            return vsgMasters.Contains(possibleMaster);
        }

        public bool IsRegistered(string moduleSerialNumber)
        {
            return vsgMasters.SingleOrDefault(vm => vm.ModuleSerialNumber == moduleSerialNumber) != null;
        }

        private void MastersCollectionChangedHandler(
            object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged(sender, e);
        }
    }
}
