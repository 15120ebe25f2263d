using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Collections;
using Rendalor.SELNOVAN.CombiView.Extensions;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using Rendalor.SELNOVAN.CombiView.Manager.Tree;
using Rendalor.SELNOVAN.Instrument;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace Rendalor.SELNOVAN.CombiView.Manager
{
    public sealed partial class Control
    {
        #region Class Fields

        /// <summary>
        /// Stores all the Instrument Managers
        /// </summary>
        private ExtensionDiscovery<InstrumentManager> instrumentManagerExtensions;

        /// <summary>
        /// Stores the available Instrument Managers by Name
        /// </summary>
        private Dictionary<String, InstrumentManager> instrumentManagerDictionary;

        /// <summary>
        /// Stores the list of connected instruments
        /// </summary>
        private SortedList<Identity, Identity> instruments;

        /// <summary>
        /// Used to store instrument Managers that are linked to there respective Identities 
        /// </summary>
        private Dictionary<Identity, InstrumentManager> linkedInstrumentManagers;

        /// <summary>
        /// Flag to specify if the Instrument Managers have been initialized or not.
        /// </summary>
        private bool instrumentManagersInitialized = false;

        /// <summary>
        /// Managers Configuration Settings
        /// </summary>
        private ManagerConfig managerConfig;
        #endregion

        #region Class Properties

        /// <summary>
        /// Gets the Connected List of Instruments
        /// </summary>
        /// <remarks>
        /// To actually modify anything see the InstrumentManager Proxy Class and the Instruemt Interface
        /// </remarks>
        public ReadOnlyCollection<Identity> ConnectedInstruments
        {
            get
            {
                lock (this.lockObject)
                {
                    // Null until the first GetConnectedInstruments run, so callers get an empty
                    // list before that.
                    if (this.instruments != null)
                    {
                        Collection<Identity> list = new Collection<Identity>();
                        foreach (KeyValuePair<Identity, Identity> identity in this.instruments)
                        {
                            Identity item = identity.Value;
                            // Only top-level instruments are listed; modules are reached through
                            // their parent's Children.
                            if (item.Parent == null)
                            {
                                list.Add(item);
                            }
                        }

                        return new ReadOnlyCollection<Identity>(list);
                    }
                    else
                    {
                        return new ReadOnlyCollection<Identity>(new Collection<Identity>());
                    }
                }
            }
        }

        /// <summary>
        /// Gets the linked Instrument managers by Identity
        /// </summary>
        public Dictionary<Identity, InstrumentManager> LinkedInstrumentManagers
        {
            get
            {
                // Returns the live dictionary without the lock. It is replaced, not cleared, on
                // each instrument refresh.
                return this.linkedInstrumentManagers;
            }
        }

        /// <summary>
        /// Method called to get the connected instrument's in a tree format
        /// </summary>
        /// <returns>A tree</returns>
        public ICombiViewTree InstrumentTree()
        {
            ICombiViewTree tree = new Tree.Tree();


            // Monitor is reentrant, so ConnectedInstruments can take the same lock again inside
            // this block. Building the tree waits for any running enumeration.
            lock (this.lockObject)
            {
                foreach (Identity instrument in this.ConnectedInstruments)
                {
                    //build the root node
                    Node rootInstrumentNode = tree.Add(instrument);

                    //process the instruments supported Applets if the instrument is a loner
                    if (instrument.Children == null || instrument.Children.Count == 0)
                    {
                        // An instrument without modules gets its applets directly under its own
                        // node.
                        this.AddAppletsToTree(tree, instrument, rootInstrumentNode);
                    }
                    else
                    {
                        // With modules, applets are attached per module and not to the root node.
                        foreach (Identity moduleInstrument in SortModules(instrument))
                        {
                            Node moduleInstrumentNode = tree.Add(rootInstrumentNode, moduleInstrument);
                            this.AddAppletsToTree(tree, moduleInstrument, moduleInstrumentNode);
                        }
                    }
                }
            }

            return tree;
        }

        /// <summary>
        /// Method used to get the Instrument Applets depending on the instrument
        /// </summary>
        /// <param name="instrument">The instrument you are retrieving the Applets for</param>
        public ReadOnlyCollection<Applet.AppletEntryPoint> InstrumentApplets(Identity instrument)
        {
            Collection<AppletEntryPoint> applets;

            lock (this.lockObject)
            {
                applets = new Collection<AppletEntryPoint>();

                foreach (AppletEntryPoint applet in this.appletDictionary.Values)
                {
                    foreach (Identity supportedInstruments in applet.SupportedInstruments)
                    {
                        Identity instrumentToUse;
                        // A module is matched through its parent, so it is offered the same
                        // applets as the instrument it belongs to.
                        if (instrument.Parent != null)
                        {
                            instrumentToUse = instrument.Parent;
                        }
                        else
                        {
                            instrumentToUse = instrument;
                        }

                        if (supportedInstruments.IsRegularExpressionOf(instrumentToUse))
                        {
                            applets.Add(applet);
                        }
                    }
                }
            }

            return new ReadOnlyCollection<AppletEntryPoint>(applets);
        }

        /// <summary>
        /// Method called to sort the modules
        /// </summary>
        /// <param name="instrument">Takes in the instrument the modules are associated with</param>
        /// <returns>A list of sorted modules</returns>
        private static ReadOnlyCollection<Identity> SortModules(Identity instrument)
        {
            ReadOnlyCollection<Identity> sortedModules;

            // Without a ChildComparer, modules keep the order in which Children lists them.
            if (instrument.ChildComparer != null)
            {
                SortedList<Identity, Identity> moduleSortedInstruments = new SortedList<Identity, Identity>(instrument.ChildComparer);

                foreach (Identity module in instrument.Children)
                {
                    // SortedList.Add throws ArgumentException if the ChildComparer rates two
                    // modules as equal.
                    moduleSortedInstruments.Add(module, module);
                }

                sortedModules = new ReadOnlyCollection<Identity>(moduleSortedInstruments.Values);
            }
            else
            {
                sortedModules = instrument.Children;
            }

            return sortedModules;
        }

        /// <summary>
        /// Method called to add Applets to the tree based on an Instrument
        /// </summary>
        /// <param name="tree">Tree to Add the Applets tree</param>
        /// <param name="instrument">Instrument used to find root instrument</param>
        /// <param name="instrumentNode">instrument node to attach the applets too</param>
        private void AddAppletsToTree(ICombiViewTree tree, Identity instrument, Node instrumentNode)
        {
            //Go through the supported applets
            foreach (AppletEntryPoint supportedApplets in this.InstrumentApplets(instrument))
            {
                //add the appiet's to the instrument node
                tree.Add(instrumentNode, supportedApplets, instrument);
            }

            //if there are no applets add some dummy ones
            if (instrumentNode.Nodes.Count == 0)
            {
                // A node that ends up with no applets gets a placeholder entry, so every
                // instrument or module node in the tree has at least one child.
                tree.Add(instrumentNode, new DummyApplet("No Supported Applets Found", string.Empty, InternalHelpContext.GeneralTab), instrument);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the available instrument managers by name
        /// </summary>
        public ReadOnlyDictionary<String, InstrumentManager> InstrumentManagers
        {
            get
            {
                // Not locked, and based on a dictionary that is only created during enumeration.
                return new ReadOnlyDictionary<String, InstrumentManager>(this.instrumentManagerDictionary);
            }
        }

        /// <summary>
        /// Gets a value showing if the Instrument Managers have been initialized or not.
        /// </summary>
        public bool InstrumentManagersInitialized
        {
            get
            {
                return this.instrumentManagersInitialized;
            }
        }

        /// <summary>
        /// Gets the collated instrument managers menus that are returned from the GetMenus method. 
        /// </summary>
        /// <remarks>See the Applet for the values that should be returned with the Get Menus.</remarks>
        public Dictionary<String, MenuCollection> CollatedInstrumentManagerMenus
        {
            // Gathers the menus of all managers under their Parent key. Example: two managers that
            // each return one menu with Parent "Tools" give a single "Tools" entry holding both
            // menus. A manager that returns null adds nothing.
            get
            {
                Dictionary<String, MenuCollection> menus = new Dictionary<string, MenuCollection>();

                foreach (KeyValuePair<String, InstrumentManager> managers in this.InstrumentManagers)
                {
                    ReadOnlyCollection<MenuEntryPoint> retMenus = managers.Value.GetMenus;
                    if (retMenus != null)
                    {
                        foreach (MenuEntryPoint menu in retMenus)
                        {
                            if (!menus.ContainsKey(menu.Parent))
                            {
                                menus.Add(menu.Parent, new MenuCollection());
                            }

                            menus[menu.Parent].Add(menu);
                        }
                    }
                }

                return menus;
            }
        }

        /// <summary>
        /// Method called to discover Instrument Managers on the path
        /// </summary>
        /// <returns>The thread the discovery was done on</returns>
        public Thread EnumerateInstrumentManagers(ManagerConfig managerConfig)
        {
            // The worker reads this field when it reaches initialization, not the argument passed
            // here.
            this.managerConfig = managerConfig;

            // Cleared before the thread starts, so polling callers see false until the new run
            // sets it.
            this.instrumentManagersInitialized = false;

            Thread workerThread = new Thread(this.EnumerateInstrumentManagersOnOwnThread);
            workerThread.Start();

            return workerThread;
        }

        /// <summary>
        /// Method called after the Instrument Managers have been discovered to force the Level 2 initialization on there own thread.
        /// </summary>
        /// <param name="managerConfig">Managers Configuration Settings</param>
        /// <returns>The thread the initialization was done on</returns>
        public Thread InitializeInstrumentManagers(ManagerConfig managerConfig)
        {
            // This reuses the manager dictionary from an earlier EnumerateInstrumentManagers run,
            // which must have completed first. If that run is still going, this worker waits for
            // the lock and then initializes the managers again with the new config.
            this.managerConfig = managerConfig;

            this.instrumentManagersInitialized = false;

            Thread workerThread = new Thread(this.InitializeInstrumentManagersOnOwnThread);
            workerThread.Start();

            return workerThread;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Method called to see if the Instrument Manager folder exists or not and get the correct folder to search for Instrument Managers in.
        /// </summary>
        /// <returns>The folder to search for Instrument Managers in</returns>
        private static string GetFolderToSearchForInstrumentManagers()
        {
            return AssemblyFolder;
        }

        /// <summary>
        /// Method called to discover the documented Instrument Managers folder's on there own thread
        /// </summary>
        private void EnumerateInstrumentManagersOnOwnThread()
        {
            // The order is a rule for subscribers. First comes LoadedInstrumentManagers. Then
            // SearchingForInstruments is raised once before each manager initializes.
            // InitializedIntrumentManagers comes last. All of these run on this worker thread
            // while the lock is held.
            lock (this.lockObject)
            {
                this.LoadInstrumentManagers();
                this.CreateInstrumentManagerDictionary();

                this.OnInstrumentManagersLoaded(EventArgs.Empty);

                this.InitializeInstrumentManagers();
                this.GetConnectedInstruments();

                // Set before the event, so handlers already see InstrumentManagersInitialized as
                // true.
                this.instrumentManagersInitialized = true;
                this.OnInstrumentManagersInitialized(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Method called to turn on the actively connected instruments with the given managers on there own thread.
        /// </summary>
        private void InitializeInstrumentManagersOnOwnThread()
        {
            lock (this.lockObject)
            {
                this.InitializeInstrumentManagers();
                this.GetConnectedInstruments();

                this.instrumentManagersInitialized = true;
                this.OnInstrumentManagersInitialized(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Method called to discover Instrument Managers on the path
        /// </summary>
        private void LoadInstrumentManagers()
        {
            this.instrumentManagerExtensions = ExtensionDiscovery<InstrumentManager>.GetInstance;
            string folderToSearch = GetFolderToSearchForInstrumentManagers();
            this.instrumentManagerExtensions.InitializeFolder(folderToSearch);
        }

        /// <summary>
        /// Sets up Instrument Manager Dictionary
        /// </summary>
        private void CreateInstrumentManagerDictionary()
        {
            if (this.instrumentManagerExtensions.Extensions.Count > 0)
            {
                // ToDictionary throws if two discovered managers share a Name.
                this.instrumentManagerDictionary = this.instrumentManagerExtensions.ToDictionary(p => p.Name);
            }
            else
            {
                this.instrumentManagerDictionary = new Dictionary<String, InstrumentManager>();
            }
        }

        /// <summary>
        /// Method called to initialize the instrument managers after they have been found
        /// </summary>
        private void InitializeInstrumentManagers()
        {
            foreach (KeyValuePair<String, InstrumentManager> managersNames in this.instrumentManagerDictionary)
            {
                // Raised once per manager, just before that manager's Initialize, so the UI can
                // count progress against InstrumentManagers.Count.
                this.OnSearchingForInstruments(EventArgs.Empty);
                managersNames.Value.Initialize(this.managerConfig);
            }
        }

        /// <summary>
        /// Method called to get all the connected instruments
        /// </summary>
        private void GetConnectedInstruments()
        {
            // Fresh collections on every run, so instruments no longer reported by any manager
            // drop out. InstrumentComparer decides which identities count as the same instrument.
            this.instruments = new SortedList<Identity, Identity>(new InstrumentComparer());
            this.linkedInstrumentManagers = new Dictionary<Identity, InstrumentManager>();

            foreach (KeyValuePair<String, InstrumentManager> managersNames in this.instrumentManagerDictionary)
            {
                ReadOnlyCollection<Identity> instruments = managersNames.Value.ConnectedInstruments;
                foreach (Identity insturmentIdentity in instruments)
                {
                    // When two managers report the same instrument, the first manager in
                    // dictionary order keeps the list entry and the link.
                    if (!this.instruments.ContainsKey(insturmentIdentity))
                    {
                        this.instruments.Add(insturmentIdentity, insturmentIdentity);
                        this.linkedInstrumentManagers.Add(insturmentIdentity, managersNames.Value);
                    }

                    // Runs even for duplicates, so every reported identity object still points to
                    // the manager that reported it. The copy kept in the list points to the first
                    // manager.
                    insturmentIdentity.InstrumentManager = managersNames.Value;
                }
            }
        }
        #endregion

        #region Class Events

        /// <summary>
        /// Method called to raise the InstrumentsManagersLoaded Event
        /// </summary>
        /// <param name="e">Event arguments</param>
        private void OnInstrumentManagersLoaded(EventArgs e)
        {
            e.OnEventRaise(this, ref this.instrumentManagersLoaded);
        }

        /// <summary>
        /// Method called to raise the InstruementManagersIntialized Event
        /// </summary>
        /// <param name="e">Event arguments</param>
        private void OnInstrumentManagersInitialized(EventArgs e)
        {
            e.OnEventRaise(this, ref this.initializedIntrumentManagers);
        }

        /// <summary>
        /// Method called to raise the Searching for Instrument Events
        /// </summary>
        /// <param name="e">Event arguments</param>
        private void OnSearchingForInstruments(EventArgs e)
        {
            e.OnEventRaise(this, ref this.searchingForInstruments);
        }

        #region Event Fields

        /// <summary>
        /// Stores the LoadedInstrumentManagers event to be fired
        /// </summary>
        private EventHandler<EventArgs> instrumentManagersLoaded;

        /// <summary>
        /// Stores the searching for instruments event to be fired
        /// </summary>
        private EventHandler<EventArgs> searchingForInstruments;

        /// <summary>
        /// Stores the InitializedIntrumentManagers event to be fired
        /// </summary>
        private EventHandler<EventArgs> initializedIntrumentManagers;
        #endregion

        #region Public Events

        /// <summary>
        /// Loaded Instrument Managers event used to tell subscribers that the Instrument Managers have been loaded the thread this event is on depends on the thread that the subscriber is associated with
        /// <remarks>
        /// Subscribe to this event before requesting Instrument Managers to be Enumerated
        /// </remarks>
        /// </summary>
        public event EventHandler<EventArgs> LoadedInstrumentManagers
        {
            add
            {
                EventHandler<EventArgs> handler = this.instrumentManagersLoaded;
                EventHandler<EventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.instrumentManagersLoaded, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
            remove
            {
                EventHandler<EventArgs> handler = this.instrumentManagersLoaded;
                EventHandler<EventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.instrumentManagersLoaded, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
        }

        /// <summary>
        /// Searching for Instrument event to let the UI layer know that one of the Instrument managers is searching for instruments the thread this event is on depends on the thread that the subscriber is associated with
        /// <remarks>
        /// Subscribe to this event before requesting Instrument Managers to be Enumerated
        /// </remarks>
        /// </summary>
        public event EventHandler<EventArgs> SearchingForInstruments
        {
            add
            {
                EventHandler<EventArgs> handler = this.searchingForInstruments;
                EventHandler<EventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.searchingForInstruments, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
            remove
            {
                EventHandler<EventArgs> handler = this.searchingForInstruments;
                EventHandler<EventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.searchingForInstruments, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
        }

        /// <summary>
        /// Intialized Instrument Managers event to let the UI layer know that the Instrument managers have been Initialized the thread this event is on depends on the thread that the subscriber is associated with
        /// <remarks>
        /// Subscribe to this event before requesting Instrument Managers to be Initialized or Enumerated
        /// </remarks>
        /// </summary>
        public event EventHandler<EventArgs> InitializedIntrumentManagers
        {
            add
            {
                EventHandler<EventArgs> handler = this.initializedIntrumentManagers;
                EventHandler<EventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.initializedIntrumentManagers, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
            remove
            {
                EventHandler<EventArgs> handler = this.initializedIntrumentManagers;
                EventHandler<EventArgs> comparand;

                do
                {
                    comparand = handler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.initializedIntrumentManagers, newHandler, comparand);
                }
                while (!object.ReferenceEquals(handler, comparand));
            }
        }
        #endregion
        #endregion
    }
}
