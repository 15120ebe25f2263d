using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Collections;
using Rendalor.SELNOVAN.CombiView.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;

namespace Rendalor.SELNOVAN.CombiView.Manager
{
    public sealed partial class Control
    {
        #region Class Fields

        /// <summary>
        /// Stores all the Loaded Applets
        /// </summary>
        private ExtensionDiscovery<AppletEntryPoint> appletsExtensions;

        /// <summary>
        /// Stores the available Applets by Name
        /// </summary>
        private Dictionary<String, AppletEntryPoint> appletDictionary;

        /// <summary>
        /// Stores the available Applets by their unique identity.
        /// </summary>
        private Dictionary<Guid, BaseAppletNode> appletNodeDictionary;

        /// <summary>
        /// Flag to specify if the Applets have been loaded or not.
        /// </summary>
        private bool appletsLoaded = false;

        #endregion

        #region Class Properties

        /// <summary>
        /// Gets the Available Applets that where loaded.
        /// </summary>
        /// <returns>A list of available Applets.</returns>
        public ReadOnlyDictionary<String, AppletEntryPoint> Applets
        {
            // Takes the lock, so a caller waits while a refresh worker is rebuilding the
            // dictionary.
            get
            {
                lock (this.lockObject)
                {
                    return new ReadOnlyDictionary<String, AppletEntryPoint>(this.appletDictionary);
                }
            }
        }

        /// <summary>
        /// Gets the Available Applets nodes that where loaded by unique identifier.
        /// </summary>
        /// <returns>A list of Available Applet Nodes</returns>
        public ReadOnlyDictionary<System.Guid, BaseAppletNode> AppletNodes
        {
            get
            {
                lock (this.lockObject)
                {
                    return new ReadOnlyDictionary<System.Guid, BaseAppletNode>(new Dictionary<System.Guid, BaseAppletNode>(this.appletNodeDictionary));
                }
            }
        }

        /// <summary>
        /// Gets a value showing if the Applets have been loaded or not.
        /// </summary>
        public bool AppletsLoaded
        {
            get
            {
                // Read without the lock, so callers can poll progress while a worker holds it.
                return this.appletsLoaded;
            }
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Method used to get a specific Applet Node by its Identity
        /// </summary>
        /// <param name="identity">Applet Identity</param>
        /// <returns>The Applet Node associated with the given Identity</returns>
        public BaseAppletNode AppletNode(Guid identity)
        {
            lock (this.lockObject)
            {
                BaseAppletNode appletNode = null;
                
                // An unknown identity is an argument error, not a null result.
                if (!this.appletNodeDictionary.ContainsKey(identity))
	            {
                    throw new ArgumentException(String.Format("Applet Node with the Identity {0} is not in the dictionary", identity));
	            }

                appletNode = this.appletNodeDictionary[identity];

                return appletNode;
            }
        }

        /// <summary>
        /// Method called to discover Applets on the path
        /// </summary>
        /// <returns>The thread the discovery was done on</returns>
        public Thread EnumerateApplets()
        {
            // Cleared before the worker starts, so a caller that polls AppletsLoaded right after
            // this call never sees the result of an earlier run. The thread is returned so the
            // caller can Join it.
            this.appletsLoaded = false;

            Thread workerThread = new Thread(this.RefreshAppletsOnOwnThread);
            workerThread.Start();

            return workerThread;
        }
        #endregion

        #region Class Methods

        /// <summary>
        /// Method called to discover Appliets on the path and load
        /// </summary>
        internal void DiscoverAppletsAndLoad()
        {
            // Order matters: the name dictionary is built from the discovered extensions, and the
            // node dictionary walks that name dictionary.
            this.LoadApplets();
            this.CreateAppletDictionary();
            this.CreateAppletNodeDictionary();

            // Set while RefreshAppletsOnOwnThread still holds the lock and before
            // InitializeApplets runs, so true means discovered, not yet initialized.
            this.appletsLoaded = true;
        }

        /// <summary>
        /// Method called to see if the Applet folder exists or not and get the correct folder to search for Applets in.
        /// </summary>
        /// <returns>The folder to search for Applets in</returns>
        private static string GetFolderToSearchForApplets()
        {
            String folder = AssemblyFolder;
            {
                // Uses the Applets subfolder when it exists, otherwise the folder of this
                // assembly.
                if (Directory.Exists(AppletFolder))
                {
                    folder = AppletFolder;
                }
            }
            return folder;
        }

        /// <summary>
        /// Method called to create the Applet Node Dictionary
        /// </summary>
        private void CreateAppletNodeDictionary()
        {
            // The dictionary is rebuilt from scratch, so nodes of applets that are no longer
            // discovered disappear. Dictionary.Add throws on a repeated Guid, so every applet and
            // nested node needs an Identity that is unique across the whole hierarchy.
            this.appletNodeDictionary.Clear();

            foreach (AppletEntryPoint applet in this.appletDictionary.Values)
            {
                this.appletNodeDictionary.Add(applet.Identity, applet);

                this.RecursivelyAddAppletNodesToAppletNodeDictionary(applet.Applets);
            }
        }

        /// <summary>
        /// Method called so we can recursivley add Nodes to the Applet's Node Dictionary
        /// </summary>
        /// <param name="appletNodes">Applet Nodes used to search</param>
        private void RecursivelyAddAppletNodesToAppletNodeDictionary(System.Collections.ObjectModel.ReadOnlyCollection<BaseAppletNode> appletNodes)
        {
            // The foreach casts each BaseAppletNode to AppletNode, so a child of any other type
            // throws InvalidCastException.
            foreach (AppletNode node in appletNodes)
            {
                this.appletNodeDictionary.Add(node.Identity, node);

                this.RecursivelyAddAppletNodesToAppletNodeDictionary(node.Applets);
            }
        }

        /// <summary>
        /// Create the Applet Dictionary by Name
        /// </summary>
        private void CreateAppletDictionary()
        {
            if (this.appletsExtensions.Extensions.Count > 0)
            {
                // ToDictionary throws if two discovered applets share a Name.
                this.appletDictionary = this.appletsExtensions.ToDictionary(p => p.Name);
            }
            else
            {
                this.appletDictionary = new Dictionary<string, AppletEntryPoint>();
            }
        }

        /// <summary>
        /// Method called to actually load the Applets
        /// </summary>
        private void LoadApplets()
        {
            this.appletsExtensions = ExtensionDiscovery<AppletEntryPoint>.GetInstance;
            string folderToSearch = GetFolderToSearchForApplets();
            this.appletsExtensions.InitializeFolder(folderToSearch);
        }

        /// <summary>
        /// Method called to Refresh the Applets on their own thread
        /// </summary>
        private void RefreshAppletsOnOwnThread()
        {
            // Discovery, initialization and the refresh event all run under the lock. Handlers of
            // LoadedApplet and AppletsRefreshed run on this worker thread while it is held, and a
            // handler that waits for another thread needing the lock will block.
            lock (this.lockObject)
            {
                this.RefreshApplets();
                this.OnRefreshApplets(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Method called to Refresh the Applets
        /// </summary>
        private void RefreshApplets()
        {
            this.DiscoverAppletsAndLoad();
            this.InitializeApplets();
        }

        /// <summary>
        /// Method called to Initialize the Applets
        /// </summary>
        private void InitializeApplets()
        {
            // Iterates the discovered extensions rather than the name dictionary. LoadedApplet is
            // raised before each applet's Initialize.
            foreach (AppletEntryPoint applet in this.appletsExtensions)
            {
                this.OnAppletInitialize(new AppletInitializeEventArgs(applet));
                applet.Initialize();
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Method called to raise the Applet Event
        /// </summary>
        /// <param name="applet"></param>
        private void OnAppletInitialize(AppletInitializeEventArgs applet)
        {
            applet.OnEventRaise(this, ref this.applet);
        }

        /// <summary>
        /// Method called to raise the RefreshApplets Event
        /// </summary>
        /// <param name="e">Event arguments</param>
        private void OnRefreshApplets(EventArgs e)
        {
            e.OnEventRaise(this, ref this.refreshApplets);
        }

        #region Event Fields

        /// <summary>
        /// Stores the Applet event to be fired
        /// </summary>
        private EventHandler<AppletInitializeEventArgs> applet;

        /// <summary>
        /// Stores the RefreshApplets event to be fired
        /// </summary>
        private EventHandler<EventArgs> refreshApplets;

        #endregion

        #region Public Events

        /// <summary>
        /// Applet events used to let the UI Layer tell what Applet has been loaded and allows extendors to override what will actually loaded still goes though this assembly called just after the applet is loaded and just before the intialization menthod of the Applet is called
        /// <remarks>
        /// Subscribe to this event at any time
        /// </remarks>
        /// </summary>
        public event EventHandler<AppletInitializeEventArgs> LoadedApplet
        {
            add
            {
                EventHandler<AppletInitializeEventArgs> handler = this.applet;
                EventHandler<AppletInitializeEventArgs> comparand;

                // Lock-free add: the exchange only succeeds if no other add or remove changed the
                // field since it was read, otherwise it retries with the newer value. Subscribing
                // never takes lockObject, so it does not wait for a running discovery.
                do
                {
                    comparand = handler;
                    EventHandler<AppletInitializeEventArgs> newHandler = (EventHandler<AppletInitializeEventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.applet, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
            remove
            {
                EventHandler<AppletInitializeEventArgs> handler = this.applet;
                EventHandler<AppletInitializeEventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<AppletInitializeEventArgs> newHandler = (EventHandler<AppletInitializeEventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.applet, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
        }

        /// <summary>
        /// Applets Refreshed event to let the UI layer know that the Applets have been refreshed the thread this event is on depends on the thread that the subscriber is associated with.
        /// <remarks>
        /// Subscribe to this event at any time
        /// </remarks>
        /// </summary>
        public event EventHandler<EventArgs> AppletsRefreshed
        {
            add
            {
                EventHandler<EventArgs> handler = this.refreshApplets;
                EventHandler<EventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.refreshApplets, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
            remove
            {
                EventHandler<EventArgs> handler = this.refreshApplets;
                EventHandler<EventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.refreshApplets, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
        }
        #endregion
        #endregion
    }
}
