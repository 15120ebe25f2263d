/*
 * Acts as the exported instrument manager for one mainframe family, and `Initialize` must run
 * before the other members are used because the instrument list and panel maps stay null until
 * then. `Initialize` first fills `connectedInstruments` according to the configured discovery
 * mode. It then merges in instruments already marked in use, falling back to a fake
 * mainframe-plus-module pair when nothing is found. Next it builds one help panel and one info
 * panel per connected identity. Every info panel also receives a single module-combination string,
 * derived from which module type sits in each of four mainframe slots.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.MT8870xManager.Menus;
using Rendalor.SELNOVAN.CombiView.MT8870xManager.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xManager
{
    [Export(typeof(Rendalor.SELNOVAN.CombiView.Manager.InstrumentManager))]
    public class MT8870xManager : InstrumentManager
    {
        /// <summary>
        /// Created once in the constructor and reused both for discovery and for reading a module's
        /// number in `DetermineModuleType`.
        /// </summary>
        private InstrumentDiscovery instrumentDiscovery;
        /// <summary>
        /// Stays null until `Initialize`; afterwards it is the list that `IsSupported`, the panel
        /// builders and the in-use merge all read and modify.
        /// </summary>
        private Collection<Identity> connectedInstruments;
        private Dictionary<Identity, System.Windows.Forms.UserControl> helpPanels;
        private Dictionary<Identity, System.Windows.Forms.UserControl> instrumentInfoPanels;
        private IManagerConfig managerConfig;
        /// <summary>
        /// Written only by `DetermineInstrumentImage` and shared by every info panel created in the
        /// same `Initialize` call.
        /// </summary>
        private string moduleCombination;

        public MT8870xManager()
            : base("MT8870A", "Provides instrument management for the MT8870A", "Rendalor", "MT8870")
        {
            this.instrumentDiscovery = InstrumentDiscovery.Create();
        }

        public override ReadOnlyCollection<Identity> ConnectedInstruments
        {
            get
            {
                // Wraps the live collection without copying it, so later changes show through;
                // before `Initialize` the field is null and the wrapper constructor throws.
                return new ReadOnlyCollection<Identity>(this.connectedInstruments);
            }
        }

        public override ReadOnlyCollection<MenuEntryPoint> GetMenus
        {
            get
            {
                // A new menu list is built on every read, so each access constructs fresh menu
                // objects.
                Collection<MenuEntryPoint> menus = new Collection<MenuEntryPoint>();
                menus.Add(new ToolsMenu());
                return new ReadOnlyCollection<MenuEntryPoint>(menus);
            }
        }

        public override void Initialize(IManagerConfig managerConfig)
        {
            this.managerConfig = managerConfig;
            this.DiscoverCompatibleConnectedInstruments();
            this.InitializeHelpPanels();
            this.InitializeInstrumentInfoPanels();
        }

        public override System.Windows.Forms.UserControl GetHelper(Identity instrument)
        {
            // `IsSupported` is checked first, so a null instrument list short-circuits before the
            // panel map is touched, and only currently connected identities get a panel.
            if (this.IsSupported(instrument) && this.helpPanels.ContainsKey(instrument))
            {
                return this.helpPanels[instrument];
            }

            return null;
        }

        public override System.Windows.Forms.UserControl GetInstrumentInfo(Identity instrument)
        {
            if (this.IsSupported(instrument) && this.instrumentInfoPanels.ContainsKey(instrument))
            {
                return this.instrumentInfoPanels[instrument];
            }

            return null;
        }

        public override void InstrumentIsInUse(Identity instrument)
        {
            // The `as` test accepts an `MU887000xIdentity` or any derived type; every other
            // identity is rejected before the base class records it. `InstrumentIsNoLongerInUse`
            // below applies the same check.
            if (instrument as MU887000xIdentity == null)
            {
                string message = string.Format("The {0} {1} {2} is not an MU887000x.", instrument.Company, instrument.Model, instrument.Serial);
                throw new ArgumentException(message, "instrument");
            }

            base.InstrumentIsInUse(instrument);
        }

        public override void InstrumentIsNoLongerInUse(Identity instrument)
        {
            if (instrument as MU887000xIdentity == null)
            {
                string message = string.Format("The {0} {1} {2} is not an MU887000x.", instrument.Company, instrument.Model, instrument.Serial);
                throw new ArgumentException(message, "instrument");
            }

            base.InstrumentIsNoLongerInUse(instrument);
        }

        private static Collection<Identity> GetSimulatedInstruments()
        {
            return GenerateFakeInstruments(InstrumentType.Simulated);
        }

        private static Collection<Identity> GetDummyInstruments()
        {
            return GenerateFakeInstruments(InstrumentType.Dummy);
        }

        /// <summary>
        /// Builds two identities linked both ways (child `Parent` set and child added to the
        /// mainframe), mainframe first in the returned list. Any type other than `Simulated` or
        /// `Dummy` throws `ArgumentException`.
        /// </summary>
        private static Collection<Identity> GenerateFakeInstruments(InstrumentType instrumentType)
        {
            Identity fakeMainframe, fakeNetworkAnalyzer;
            Collection<Identity> simulatedInstruments = new Collection<Identity>();

            switch (instrumentType)
            {
                case InstrumentType.Simulated:
                    fakeMainframe = MT8870xIdentity.CreateSimulated("Rendalor, MT8870A, 123456789, 1.0");
                    fakeNetworkAnalyzer = MU887000xIdentity.CreateSimulated("Rendalor, MU887000A, 987654321, 1.0");
                    break;

                case InstrumentType.Dummy:
                    fakeMainframe = MT8870xIdentity.CreateDummy("Rendalor, MT8870A, 123456789, 1.0");
                    fakeNetworkAnalyzer = MU887000xIdentity.CreateDummy("Rendalor, MU887000A, 987654321, 1.0");
                    break;

                default:
                    var message = string.Format("The instrument manager requested a fake instrument list, but the instrument type ({0}) does not correspond with this request!", instrumentType.ToString());
                    throw new ArgumentException(message);
            }
            fakeNetworkAnalyzer.Parent = fakeMainframe;
            fakeMainframe.AddChild(fakeNetworkAnalyzer);

            simulatedInstruments.Add(fakeMainframe);
            simulatedInstruments.Add(fakeNetworkAnalyzer);
            return simulatedInstruments;
        }

        private void InitializeHelpPanels()
        {
            // Recreated on each `Initialize`, with one panel per connected identity;
            // `Dictionary.Add` throws if the list holds two equal identities.
            this.helpPanels = new Dictionary<Identity, System.Windows.Forms.UserControl>();
            foreach (Identity instrument in this.connectedInstruments)
            {
                this.helpPanels.Add(instrument, new ManagerHelpPanel(instrument));
            }
        }

        /// <summary>
        /// For the one model number tested here, the discovery object is asked for the module's
        /// number at its resource: 1 gives "TRX1" and any other value gives "TRX2". All other
        /// models map to "0xA".
        /// </summary>
        private string DetermineModuleType(string modelNumber, string resource)
        {
            if (modelNumber == "MU887002A")
            {
                int trxSlot = this.instrumentDiscovery.GetTrxNumber(resource);
                if (trxSlot == 1)
                    return "TRX1";
                else
                    return "TRX2";
            }
            else
            {
                return "0xA";
            }
        }

        private void DetermineInstrumentImage()
        {
            // Slots with no recognised module keep "NA", and a slot with two modules keeps the one
            // found last.
            string module1Type = "NA";
            string module2Type = "NA";
            string module3Type = "NA";
            string module4Type = "NA";

            foreach (Identity instrument in this.connectedInstruments)
            {
                // Only `MU887000xIdentity` entries are examined; mainframe and other identities
                // leave the slot values untouched.
                MU887000xIdentity mu887kId = instrument as MU887000xIdentity;
                if (mu887kId != null)
                {
                    SystemInfo systemInfo = mu887kId.SystemInfo;
                    string modelNumber = systemInfo.ModelNumber.ToString();
                    int mainframeSlot = mu887kId.MainframeSlotNumber;
                    string mainframeSlotStr = mainframeSlot.ToString();

                    string resource = mu887kId.Resource.ToString();

                    // Only slot numbers 1 to 4 are recorded; any other slot number is ignored.
                    switch (mainframeSlotStr)
                    {
                        case "1":
                            module1Type = this.DetermineModuleType(modelNumber, resource );
                            break;
                        case "2":
                            module2Type = this.DetermineModuleType(modelNumber, resource);
                            break;
                        case "3":
                            module3Type = this.DetermineModuleType(modelNumber, resource);
                            break;
                        case "4":
                            module4Type = this.DetermineModuleType(modelNumber, resource);
                            break;
                    }
                }
            }

            // The rules are tried in order and the first match wins. For example, slot 1 "TRX1",
            // slot 2 "TRX2" and slots 3–4 "NA" match here and give "TRX1_TRX2_0xA_0xA".
            if ((module1Type == "TRX1") || (module2Type == "TRX2"))
            {
                if ((module3Type == "NA") || (module3Type == "0xA"))
                {
                    this.moduleCombination = "TRX1_TRX2_0xA_0xA";
                    return;
                }
            }

            // Either condition alone is enough here, whatever the other slots hold; for example,
            // slot 2 "TRX1" with slot 3 "TRX2" gives "0xA_TRX1_TRX2_0xA".
            if ((module2Type == "TRX1") || (module3Type == "TRX2"))
            {
                this.moduleCombination = "0xA_TRX1_TRX2_0xA";
                return;
            }

            // Applies when slot 1 is empty or "0xA" and the later rules' third/fourth-slot pair is
            // present, e.g. slot 3 "TRX1", slot 4 "TRX2".
            if ((module1Type == "NA") || (module1Type == "0xA"))
            {
                if ((module3Type == "TRX1") || (module4Type == "TRX2"))
                {
                    this.moduleCombination = "0xA_0xA_TRX1_TRX2";
                    return;
                }
            }

            // Reached, for example, with slot 1 "TRX1" and slot 3 "TRX1". The first rule fails
            // because slot 3 is neither "NA" nor "0xA". The second fails because slot 2 is not
            // "TRX1" and slot 3 is not "TRX2". The third fails because slot 1 is "TRX1".
            if ((module1Type == "TRX1") || (module2Type == "TRX2"))
            {
                if ((module3Type == "TRX1") || (module4Type == "TRX2"))
                {
                    this.moduleCombination = "TRX1_TRX2_TRX1_TRX2";
                    return;
                }
            }

            // Any layout that matches none of the rules above, including no modules at all.
            this.moduleCombination = "DEFAULT";
        }

        private void InitializeInstrumentInfoPanels()
        {
            this.instrumentInfoPanels = new Dictionary<Identity, System.Windows.Forms.UserControl>();

            // This must run before the loop, because every panel is constructed with the
            // combination string computed here.
            this.DetermineInstrumentImage();

            foreach (Identity instrument in this.connectedInstruments)
            {
                this.instrumentInfoPanels.Add(instrument, new InstrumentInfoPanel(instrument, moduleCombination));
            }
        }

        private void DiscoverCompatibleConnectedInstruments()
        {
            Collection<Identity> discoveredInstruments;

            // Only the two real discovery modes pass through `UpdateConnectedInstruments`;
            // simulation skips both the in-use merge and the dummy fallback.
            switch (this.managerConfig.InstrumentDiscoveryMode)
            {
                case DiscoveryMode.KnownInstruments:
                    List<string> knownInstruments = new List<string>();
                    // Only configured instruments whose model equals this manager's model and that
                    // are flagged for discovery contribute addresses.
                    foreach (IKnownInstrument knownInstrument in this.managerConfig.KnownInstruments.Where(ki => ki.Model == this.InstrumentModel && ki.IncludeInDiscovery))
                    {
                        knownInstruments.Add(knownInstrument.Address);
                    }

                    // `ToList` materialises the discovery result before it is wrapped, so the
                    // collection holds a fixed snapshot.
                    discoveredInstruments = new Collection<Identity>(this.instrumentDiscovery.Discover(this.InstrumentModel + ".", knownInstruments).ToList());
                    this.UpdateConnectedInstruments(discoveredInstruments);
                    break;
                case DiscoveryMode.Search:
                    discoveredInstruments = new Collection<Identity>(this.instrumentDiscovery.Discover(this.InstrumentModel + ".", this.managerConfig.IncludeGpibInSearch, false, this.managerConfig.IncludeEthernetInSearch, this.managerConfig.NetworkCard).ToList());
                    this.UpdateConnectedInstruments(discoveredInstruments);
                    break;
                case DiscoveryMode.Simulation:
                // Any unrecognised mode is treated like simulation.
                default:
                    this.connectedInstruments = GetSimulatedInstruments();
                    break;
            }
        }

        private void UpdateConnectedInstruments(Collection<Identity> discoveredInstruments)
        {
            // In-use instruments are merged before the empty check, so a single in-use instrument
            // is enough to keep the dummy pair out.
            this.connectedInstruments = discoveredInstruments;
            this.AddInstrumentsInUseToConnected();
            if (this.connectedInstruments == null)
            {
                this.connectedInstruments = GetDummyInstruments();
            }
            else if (this.connectedInstruments.Count == 0)
            {
                this.connectedInstruments = GetDummyInstruments();
            }
        }

        /// <summary>
        /// Each in-use instrument is appended, unless discovery found it again, and then re-linked
        /// to a mainframe. A listed parent gets it as a child unless it is already there. Otherwise a new mainframe identity is
        /// built from the old parent's details and appended as well. Each Parent must be an
        /// MT8870xIdentity here.
        /// </summary>
        private void AddInstrumentsInUseToConnected()
        {
            // With nothing in use, the discovered list is left exactly as found.
            if (this.InstrumentsInUse.Count > 0)
            {
                foreach (Identity instrument in this.InstrumentsInUse)
                {
                    // `Contains` and `IndexOf` compare using the `Identity` type's own equality,
                    // so an equal identity that discovery already listed is not appended twice.
                    if (!this.connectedInstruments.Contains(instrument))
                        this.connectedInstruments.Add(instrument);
                    if (this.connectedInstruments.Contains(instrument.Parent))
                    {
                        // The listed instance is fetched and linked, rather than
                        // `instrument.Parent` itself, so the child joins the object that other
                        // code sees in the list.
                        int parentIndex = this.connectedInstruments.IndexOf(instrument.Parent);
                        Identity parent = this.connectedInstruments[parentIndex];
                        if (!parent.Children.Contains(instrument))
                        {
                            parent.AddChild(instrument);
                            instrument.Parent = parent;
                        }
                    }
                    else
                    {
                        // The cast relies on every in-use instrument's parent being an
                        // `MT8870xIdentity`; the new name joins company, model, serial and version
                        // with commas.
                        MT8870xIdentity oldParent = instrument.Parent as MT8870xIdentity;
                        string oldParentName = oldParent.Company + "," + oldParent.Model + "," + oldParent.Serial + "," + oldParent.Version;
                        Identity newParent = MT8870xIdentity.Create(oldParentName, oldParent.Resource, oldParent.MainframeInfo);
                        newParent.AddChild(instrument);
                        instrument.Parent = newParent;
                        // The rebuilt mainframe is appended after its child, so the list order is
                        // child first, then parent.
                        this.connectedInstruments.Add(newParent);
                    }
                }
            }
        }

        private bool IsSupported(Identity instrument)
        {
            // Returns false before `Initialize`, when the list is still null.
            if ((this.connectedInstruments != null) && this.connectedInstruments.Contains(instrument))
            {
                return true;
            }

            return false;
        }
    }
}
