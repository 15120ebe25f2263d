/*
 * Connects the manager control, which loads instrument managers and applets and discovers
 * instruments, to the WinForms main form, its tree view, its tool strip and its menus. Initialize
 * must run first: it subscribes to the control's events, builds the configuration and the two
 * one-to-one window maps, and only then creates the form controls that read that configuration.
 * Launching an applet from the tree either reuses the open viewer for that applet and instrument,
 * refuses if another viewer holds the instrument, or opens a new viewer that stays recorded until
 * its window closes. Refresh, the connection dialog and the simulation toggle each replace the
 * configuration and rerun discovery, with controls disabled until both applets and instrument
 * managers report ready. The CODE_ANALYSIS define keeps the SuppressMessage attribute below, which
 * is conditional on that symbol.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiTest.Log;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using Rendalor.SELNOVAN.CombiView.Manager.UI;
using Rendalor.SELNOVAN.CombiView.Manager.WPFComponents;
using Rendalor.SELNOVAN.CombiView.Viewer;
using Rendalor.SELNOVAN.Instrument;
using visa32cs;
using VXI_11_DiscoveryLib;
using Window = System.Windows.Window;

namespace Rendalor.SELNOVAN.CombiView.Manager.Application
{
	#region Classes

	internal class Facade : IDisposable
	{
		#region Fields

		/// <summary>
		/// Created in CreateMainFormControls, so it and the other controls stay null until
		/// Initialize has run.
		/// </summary>
		private ManagerForm managerForm;
		private IAboutDialog aboutDialog;
		private InstrumentAndAppletTreeView instrumentAndAppletTreeView;
		private Control managerControl;
		private ManagerToolStrip managerToolStrip;
		private ManagerMenuStrip managerMenuStrip;
		private SplashScreen splash;
		private IBaseLogger logger;
		/// <summary>
		/// Maps each open viewer's key to its window. Being one-to-one both ways lets
		/// ViewerClosedEventHandler remove an entry from the window alone. Its Count decides the
		/// close confirmation and whether the connection menus are enabled.
		/// </summary>
		private BiDictionaryOneToOne<ViewerKey, Window> windowCache;
		/// <summary>
		/// Maps an instrument to the one viewer window using it. LaunchApplet checks this before
		/// launching, so an instrument holds at most one viewer.
		/// </summary>
		private BiDictionaryOneToOne<Identity, Window> instrumentsInUse;
		private ManagerConfig managerConfig;
		/// <summary>
		/// Saved when a refresh starts and restored when plug-ins report ready; it stays null
		/// through the first load, so no cursor is restored then.
		/// </summary>
		private System.Windows.Forms.Cursor originalCursor;

		// keep track of the Instrument for AppletNodes with HelpContext.Instrument
		private Identity containingInstrument;
		private ConnectionMenu connectionMenu;
		private SimulationModeMenu simulationModeMenu;
		/// <summary>
		/// Mode to go back to when simulation is switched off. It is set when simulation is turned
		/// on from the menu or the connection dialog, and until then holds the enum's default
		/// value.
		/// </summary>
		private DiscoveryMode modeBeforeSimulation;

		#endregion

		#region Methods

		#region Constructors

		/// <summary>
		/// Only stores its collaborators; no events are subscribed and no controls exist until
		/// Initialize is called.
		/// </summary>
		public Facade(Control managerControl, SplashScreen splashScreen, IBaseLogger logger)
		{
			this.managerControl = managerControl;
			splash = splashScreen;
			this.logger = logger;
			containingInstrument = null;
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised after the tree is rebuilt, each time both applets and instrument managers are
		/// ready: at start-up and after every refresh.
		/// </summary>
		public event EventHandler<EventArgs> PlugInsLoaded;
		/// <summary>
		/// Raised from the form's FormClosing handler only when the close is not cancelled.
		/// </summary>
		public event EventHandler<EventArgs> ManagerFormClosed;

		#endregion

		#region Properties

		public ManagerForm MainForm
		{
			get { return managerForm; }
		}

		public ManagerConfig ManagerConfiguration
		{
			get { return managerConfig; }
			private set { managerConfig = value; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// ManagerConfiguration must be set before CreateMainFormControls, which reads the
		/// discovery mode for the title and the Simulation Mode item's initial check. Two control
		/// events share one handler, which acts only once both readiness flags are set.
		/// </summary>
		public void Initialize(ConnectionSettings settings)
		{
			// event subscriptions
			managerControl.LoadedInstrumentManagers += InstrumentManagersLoadedEventHandler;
			managerControl.SearchingForInstruments += SearchingForInstrumentsEventHandler;
			managerControl.InitializedIntrumentManagers += AppletsLoadedAndInstrumentMangersInitializedEventHandler;
			managerControl.AppletsRefreshed += AppletsLoadedAndInstrumentMangersInitializedEventHandler;
			managerControl.LoadedApplet += AppletLoadedEventHandler;
			ManagerConfiguration = new ManagerConfig(settings.Mode, settings.SearchEthernet, settings.SearchGpib, settings.NetworkCard, settings.KnownInstruments);
			windowCache = new BiDictionaryOneToOne<ViewerKey, Window>();
			instrumentsInUse = new BiDictionaryOneToOne<Identity, Window>();
			CreateMainFormControls();
		}

		/// <summary>
		/// Relies on Initialize having run, since the controls disposed here are created there.
		/// </summary>
		public void Dispose()
		{
			managerControl.LoadedInstrumentManagers -= InstrumentManagersLoadedEventHandler;
			managerControl.SearchingForInstruments -= SearchingForInstrumentsEventHandler;
			managerControl.InitializedIntrumentManagers -= AppletsLoadedAndInstrumentMangersInitializedEventHandler;
			managerControl.AppletsRefreshed -= AppletsLoadedAndInstrumentMangersInitializedEventHandler;
			managerControl.LoadedApplet -= AppletLoadedEventHandler;

			instrumentAndAppletTreeView.Dispose();
			managerToolStrip.Dispose();
			managerMenuStrip.Dispose();
			managerForm.Dispose();
		}

		/// <summary>
		/// Ignores nodes whose Item is not an AppletNode. The wait cursor is reset in finally
		/// whatever the outcome. Visa32Exception and SystemException are handled here; any other
		/// exception type leaves this method.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This is the edge of the Manager before going into the User's Applet Code. We just warn and continue if anything happens.")]
		public void TreeViewLaunchAppletNodePressedEventHandler(object sender, LaunchAppletNodeEventArgs eventArgs)
		{
			// hope that if node is an applet that its parent is the Identity of its instrument...
			// cast node.Item because tree node and applet node are inherited from different controls
			AppletNode applet = eventArgs.Node.Item as AppletNode;

			if (applet == null)
				return;

			try
			{
				Identity instrument = eventArgs.Node.ParentInstrument;

				// Refresh repaints at once, so the wait cursor shows before the launch runs on
				// this thread.
				MainForm.Cursor = Cursors.WaitCursor;
				MainForm.Refresh();

				LaunchApplet(instrument, applet);
			}
            catch (Visa32Exception e)
            {
                // Either of these two VISA codes shows the connection message and is not logged;
                // any other code is logged and its message shown.
                if ((e.ErrorCode == 0xbfff0015) || (e.ErrorCode == 0xbfff000e))
                    DisplayAppletUnableToConnectMessage();
                else
                {
                    logger.Log(e);
                    DisplayGeneralLaunchErrorMessage(e);
                }
                
            }
            catch (SystemException e)
            {
                Visa32Exception v = e.InnerException as Visa32Exception;

                // For a VISA error wrapped in another exception, only the first of the two codes
                // gets the connection message.
                if (v != null && (v.ErrorCode == 0xbfff0015))
                    DisplayAppletUnableToConnectMessage();
                else
                {
                    logger.Log(e);
                    DisplayGeneralLaunchErrorMessage(e);
                }
               
            }
			finally
			{
				MainForm.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// An applet node gets its help from the applet and its parent instrument. An instrument
		/// node gets help from its linked instrument manager, if there is one. The help panel is
		/// always replaced, possibly with null.
		/// </summary>
		public void TreeViewShowTreeNodeHelpEventHandler(object sender, ShowTreeNodeHelpEventArgs eventArgs)
		{
			AppletNode applet = eventArgs.Node.Item as AppletNode;
			UserControl helper = null;
			Identity instrument = null;

			if (applet != null)
			{
				instrument = eventArgs.Node.ParentInstrument;
				helper = applet.GetHelper(instrument);
			}
			else
			{
				instrument = eventArgs.Node.Item as Identity;

				if (managerControl.LinkedInstrumentManagers != null && managerControl.LinkedInstrumentManagers.ContainsKey(instrument))
					helper = managerControl.LinkedInstrumentManagers[instrument].GetHelper(instrument);
			}

			UserControl info = null;

			if (managerControl.LinkedInstrumentManagers != null && managerControl.LinkedInstrumentManagers.ContainsKey(instrument))
				info = managerControl.LinkedInstrumentManagers[instrument].GetInstrumentInfo(instrument);

			// The info panel is replaced only when the selected instrument changes. Moving between
			// applets of the same instrument keeps the panel already shown.
			if(instrument != containingInstrument)
			{
                managerForm.SetInstrumentInfoPanelControl(info); 
				containingInstrument = instrument;
			}

			managerForm.SetHelpPanelControl(helper);
		}

		#endregion

		#region Private Static Methods

		/// <summary>
		/// Fixed layout values; the strip is not docked and sits at 3,0.
		/// </summary>
		private static ManagerToolStrip CreateManagerToolStrip()
		{
			ManagerToolStrip managerToolStrip = new ManagerToolStrip();
			managerToolStrip.Dock = DockStyle.None;
			managerToolStrip.Font = new Font("Tahoma", 8.25F);
			managerToolStrip.Location = new Point(3, 0);
			managerToolStrip.Name = "managerToolStrip";
			managerToolStrip.Size = new Size(72, 25);
			managerToolStrip.Stretch = true;
			managerToolStrip.TabIndex = 4;
			managerToolStrip.Text = "managerToolStrip";
			return managerToolStrip;
		}

		/// <summary>
		/// Creates the two root menus that the connection, simulation, about and plug-in menus are
		/// later added under.
		/// </summary>
		private static ManagerMenuStrip CreateManagerMenuStrip()
		{
			ManagerMenuStrip managerMenuStrip = new ManagerMenuStrip();
			managerMenuStrip.AddRootMenu("&Tools");
			managerMenuStrip.AddRootMenu("&Help");
			return managerMenuStrip;
		}

		private static InstrumentAndAppletTreeView CreateInstrumentAndAppletTreeViewControl()
		{
			InstrumentAndAppletTreeView view = new InstrumentAndAppletTreeView();
			view.Dock = DockStyle.Fill;
			view.Location = new Point(0, 0);
			view.Name = "instrumentAndAppletTreeView";
			view.Size = new Size(529, 441);
			view.TabIndex = 1;
			return view;
		}

		/// <summary>
		/// These two overloads let each catch block pass its exception straight on; only the
		/// message is used.
		/// </summary>
		private static void DisplayGeneralLaunchErrorMessage(SystemException ex)
		{
			DisplayGeneralLaunchErrorMessage(ex.Message);
		}

		private static void DisplayGeneralLaunchErrorMessage(Visa32Exception ex)
		{
			DisplayGeneralLaunchErrorMessage(ex.Message);
		}

		/// <summary>
		/// Gives a fixed explanation, a blank line, then the exception's message, in an error box.
		/// </summary>
		private static void DisplayGeneralLaunchErrorMessage(string exceptionMessage)
		{
            StringBuilder builder = new StringBuilder("An error occurred trying to launch the applet.");
			builder.AppendLine();
            builder.AppendLine("Please view the CombiView Event Log for more information");
			builder.AppendLine("and contact Rendalor Support.");
			builder.AppendLine();
			builder.AppendLine(exceptionMessage);
			DisplayAppletLaunchErrorMessage(builder.ToString(), "Launch Applet Error");
		}

		private static void DisplayAppletLaunchErrorMessage(string message, string title)
		{
			System.Windows.Forms.MessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
		}

		/// <summary>
		/// Gives fixed text with no exception detail.
		/// </summary>
		private static void DisplayAppletUnableToConnectMessage()
		{
			StringBuilder builder = new StringBuilder("The applet could not connect to the instrument.");
			builder.AppendLine();
			builder.AppendLine("Another application may be using the instrument");
			builder.AppendLine("or the instrument may have been powered off.");
			builder.AppendLine();
			builder.AppendLine("Click 'Refresh' to check that the instrument is still available.");
			DisplayAppletLaunchErrorMessage(builder.ToString(), "Unable To Connect To Instrument");
		}

		#endregion Private Static Methods

		#region Private Methods

		/// <summary>
		/// Tries three cases in order: activate the already open viewer for this applet and
		/// instrument, refuse if another viewer holds the instrument, or launch a new viewer. When
		/// the launcher returns no window, nothing is recorded.
		/// </summary>
		private void LaunchApplet(Identity instrument, AppletNode appletNode)
		{
			Launcher appletLoader = null;

			ViewerKey windowKey = new ViewerKey(appletNode, instrument);

			Window view;

			if (windowCache.TryGetByFirst(windowKey, out view))
			{
				view.Activate();
				return;
			}
			else if (instrumentsInUse.ContainsFirst(instrument))
			{
				string title = "Instrument Is In Use";
				string msg = String.Format(
					"The {0} viewer cannot be started as the {1} {2} {3} is currently in use.",
						appletNode.Name, instrument.Company, instrument.Model, instrument.Serial);

				MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			appletLoader = new Launcher(appletNode);

			if (appletLoader != null)
			{
				// LaunchViewer can overwrite windowKey through its out parameter, so the cache is
				// keyed by what the launcher returns rather than by the key used for the lookup
				// above.
				view = appletLoader.LaunchViewer(instrument, out windowKey);

				if (view == null) return;

				// Lets the WPF window receive keyboard input while it runs modeless beside the
				// WinForms message loop.
				System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(view);
				windowCache.Add(windowKey, view);
				instrumentsInUse.Add(instrument, view);
				view.Closed += ViewerClosedEventHandler;
				UpdateConnectionMenuState();

                // The indexer requires that the instrument has a linked instrument manager.
                managerControl.LinkedInstrumentManagers[instrument].InstrumentIsInUse(instrument);
			}
		}

		/// <summary>
		/// Finds the instrument from the closed window, tells its manager it is free, and drops the
		/// window from both maps. It then updates the menus, which re-enables them when the last
		/// viewer closes.
		/// </summary>
		private void ViewerClosedEventHandler(object sender, EventArgs e)
		{
			Window window = sender as Window;
			Identity instrument = instrumentsInUse.GetBySecond(window);

			managerControl.LinkedInstrumentManagers[instrument].InstrumentIsNoLongerInUse(instrument);
			windowCache.TryRemoveBySecond(window);
			instrumentsInUse.TryRemoveBySecond(window);
			window.Closed -= ViewerClosedEventHandler;
			UpdateConnectionMenuState();
		}

		/// <summary>
		/// Splash messages come first, then the plug-in menus are merged into the menu strip.
		/// </summary>
		private void InstrumentManagersLoadedEventHandler(object sender, EventArgs e)
		{
			NofityInstrumentManagersLoaded();
			AddInstrumentManagerMenus(managerControl.CollatedInstrumentManagerMenus);
		}

		/// <summary>
		/// Shows one splash line per manager and pauses 100 ms after each so it can be read; four
		/// managers block this thread for about 0.4 s.
		/// </summary>
		private void NofityInstrumentManagersLoaded()
		{
			foreach (KeyValuePair<string, InstrumentManager> kvp in managerControl.InstrumentManagers)
			{
				UpdateSplashScreenInfo(string.Format("Loaded {0} Instrument Manager...", kvp.Value.Name));
                System.Threading.Thread.Sleep(100);
			}
		}

		private void SearchingForInstrumentsEventHandler(object sender, EventArgs e)
		{
			UpdateSplashScreenInfo("Searching for instruments...");
		}

		/// <summary>
		/// Each collated key is compared case-insensitively with the Tools and Help menu names. A
		/// match adds a separator and then that group's entries, with true passed for Help. Keys
		/// matching neither are ignored, and continue skips the Help test after a Tools match.
		/// </summary>
		private void AddInstrumentManagerMenus(Dictionary<string, MenuCollection> collatedInstrumentManagerMenus)
		{
			if (collatedInstrumentManagerMenus.Count > 0)
			{
				foreach (KeyValuePair<string, MenuCollection> kvp in collatedInstrumentManagerMenus)
				{
					if (kvp.Key.Equals(managerMenuStrip.ToolsMenu, StringComparison.CurrentCultureIgnoreCase))
					{
						managerMenuStrip.AddMenuSeparator(managerMenuStrip.ToolsMenu);

						foreach (MenuEntryPoint ep in kvp.Value.Menus)
							managerMenuStrip.AddChildMenu(ep);

						continue;
					}

					if (kvp.Key.Equals(managerMenuStrip.HelpMenu, StringComparison.CurrentCultureIgnoreCase))
					{
						managerMenuStrip.AddMenuSeparator(managerMenuStrip.HelpMenu, true);

						foreach (MenuEntryPoint ep in kvp.Value.Menus)
							managerMenuStrip.AddChildMenu(ep, true);
					}
				}
			}
		}

		private void RecreateInstrumentsAndAppletsTreeView()
		{
			instrumentAndAppletTreeView.CreateTree(managerControl.InstrumentTree());
		}

		private void ManagerToolStripRefreshButtonPressedEventHandler(object sender, EventArgs e)
		{
			RefreshInstrumentsAndAppletsTreeView();
		}

		/// <summary>
		/// Clearing containingInstrument makes the next selection set the info panel again.
		/// Controls stay disabled until AppletsLoadedAndInstrumentMangersInitializedEventHandler
		/// sees both readiness flags.
		/// </summary>
		private void RefreshInstrumentsAndAppletsTreeView()
		{
			containingInstrument = null;
			managerForm.SetHelpPanelControl(null);
			managerForm.SetInstrumentInfoPanelControl(null);

			SetControlsEnabledState(false);
			originalCursor = MainForm.Cursor;
			managerForm.SetCursor(Cursors.WaitCursor);
			managerControl.InitializeInstrumentManagers(ManagerConfiguration);
			managerControl.EnumerateApplets();
		}

		/// <summary>
		/// The tree and both strips must exist before ManagerForm takes them, and the title needs
		/// the form. One About dialog is created and reused.
		/// </summary>
		private void CreateMainFormControls()
		{
			instrumentAndAppletTreeView = CreateInstrumentAndAppletTreeViewControl();
			instrumentAndAppletTreeView.LaunchAppletNode += TreeViewLaunchAppletNodePressedEventHandler;
			instrumentAndAppletTreeView.ShowTreeNodeHelp += TreeViewShowTreeNodeHelpEventHandler;
			CreateAndConfigureManagerToolStripControl();
			CreateAndConfigureManagerMenuStripControl();
			managerForm = new ManagerForm(instrumentAndAppletTreeView, managerToolStrip, managerMenuStrip);
			UpdateFormTitle(ManagerConfiguration.InstrumentDiscoveryMode == DiscoveryMode.Simulation);
			aboutDialog = new AboutDialog();
			managerForm.FormClosing += ManagerFormClosingEventHandler;
		}

		/// <summary>
		/// With any viewer open, asks Yes/No with No as the default; No cancels the close. If the
		/// close was already cancelled before this handler, ManagerFormClosed is not raised either.
		/// </summary>
		private void ManagerFormClosingEventHandler(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// if there are any applets running show a dialog to get the users confirmation before closing
			if (windowCache.Count > 0)
			{
				string[] MsgArray = {"There are CombiView applets running.", Environment.NewLine, "Closing the CombiView Manager will also close the applets.", Environment.NewLine, "Do you want to continue?"};

				if (System.Windows.Forms.MessageBox.Show(string.Concat(MsgArray),
					"Applets Running", System.Windows.Forms.MessageBoxButtons.YesNo,
					System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
				{
					e.Cancel = true;
				}
			}

			if (!e.Cancel)
			{
				OnManagerFormClosed();
			}
		}

        /// <summary>
        /// Copies the live configuration into a new settings object, copying the network card field
        /// by field, so the dialog edits a copy. Only an explicit false result stops; true or null
        /// goes on to save and apply.
        /// </summary>
        private void ShowConnectionDialogEventHandler(object sender, EventArgs e)
		{
			ConnectionSettings settings = new ConnectionSettings();
			settings.Mode = ManagerConfiguration.InstrumentDiscoveryMode;
			settings.SearchEthernet = ManagerConfiguration.IncludeEthernetInSearch;
			settings.SearchGpib = ManagerConfiguration.IncludeGpibInSearch;

			if (ManagerConfiguration.NetworkCard != null)
			{
				settings.NetworkCard = new InterfaceInfo(
					ManagerConfiguration.NetworkCard.m_strInterfaceName,
					ManagerConfiguration.NetworkCard.m_strIpAddress,
					ManagerConfiguration.NetworkCard.m_strMacAddress
				);
			}
			else
			{
				settings.NetworkCard = null;
			}

			settings.KnownInstruments.Clear();

			foreach (IKnownInstrument instrument in ManagerConfiguration.KnownInstruments)
			{
				settings.KnownInstruments.Add(new KnownInstrument(instrument.Model, instrument.Address, instrument.IncludeInDiscovery));
			}

            ConnectionDialog connectionDialog = new ConnectionDialog(settings);
                System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(connectionDialog);
                helper.Owner = managerForm.Handle;
				
                bool? result = connectionDialog.ShowDialog();

				if (result == false)
					return;

				// Settings are written to the settings file before the new configuration is
				// applied.
				connectionDialog.Settings.Save(Program.ConnectionSettingsFileName);
				// The Simulation Mode item and the mode it goes back to follow the mode chosen here.
				if (connectionDialog.Settings.Mode == DiscoveryMode.Simulation && !simulationModeMenu.Checked)
					modeBeforeSimulation = ManagerConfiguration.InstrumentDiscoveryMode;
				simulationModeMenu.Checked = connectionDialog.Settings.Mode == DiscoveryMode.Simulation;
				ManagerConfiguration = new ManagerConfig(connectionDialog.Settings.Mode, connectionDialog.Settings.SearchEthernet,
					connectionDialog.Settings.SearchGpib, connectionDialog.Settings.NetworkCard,
					connectionDialog.Settings.KnownInstruments);

				UpdateFormTitle(ManagerConfiguration.InstrumentDiscoveryMode == DiscoveryMode.Simulation);
				RefreshInstrumentsAndAppletsTreeView();
		}

		private void ToggleSimulationModeEventHandler(object sender, ToggleSimulationModeEventArgs e)
		{
			// Switching simulation off goes back to the mode used before it was switched on, or to
			// Search when the Manager started in simulation.
			DiscoveryMode mode = e.Enabled ? DiscoveryMode.Simulation : modeBeforeSimulation;
			// Recorded before the configuration is replaced so that it holds the prior mode. For
			// example, with mode M when simulation is turned on, turning it off restores M.
			if (e.Enabled)
				modeBeforeSimulation = ManagerConfiguration.InstrumentDiscoveryMode;

			// Only the mode changes; the search options, network card and known instruments carry
			// over.
			ManagerConfiguration = new ManagerConfig(mode, ManagerConfiguration.IncludeEthernetInSearch,
				ManagerConfiguration.IncludeGpibInSearch, ManagerConfiguration.NetworkCard,
				ManagerConfiguration.KnownInstruments);

			UpdateFormTitle(e.Enabled);
			RefreshInstrumentsAndAppletsTreeView();
		}

		/// <summary>
		/// Gathers name, version and description for every instrument manager and applet, with an
		/// empty second argument, and shows them as read-only lists.
		/// </summary>
		private void ShowAboutDialogEventHandler(object sender, EventArgs e)
		{
			Collection<IAboutInfo> applets = new Collection<IAboutInfo>();
			Collection<IAboutInfo> instruments = new Collection<IAboutInfo>();

			foreach (KeyValuePair<string, InstrumentManager> kvp in managerControl.InstrumentManagers)
			{
				InstrumentManagerInfo aboutInfo = new InstrumentManagerInfo(kvp.Value.Name, string.Empty, kvp.Value.Version, kvp.Value.Description);
				instruments.Add(aboutInfo);
			}

			foreach (KeyValuePair<string, AppletEntryPoint> kvp in managerControl.Applets)
			{
				AppletInfo aboutInfo = new AppletInfo(kvp.Value.Name, string.Empty, kvp.Value.Version, kvp.Value.Description);
				applets.Add(aboutInfo);
			}

			aboutDialog.ShowAboutDialog(new ReadOnlyCollection<IAboutInfo>(applets), new ReadOnlyCollection<IAboutInfo>(instruments));
		}

		/// <summary>
		/// For example, true gives "CombiView Manager - Simulation Mode" and false gives "CombiView
		/// Manager".
		/// </summary>
		private void UpdateFormTitle(bool simulationEnabled)
		{
			managerForm.Text = String.Format("CombiView Manager{0}",
				simulationEnabled ? " - Simulation Mode" : string.Empty);
		}

		private void CreateAndConfigureManagerToolStripControl()
		{
			managerToolStrip = CreateManagerToolStrip();
			managerToolStrip.RefreshButtonPressed += ManagerToolStripRefreshButtonPressedEventHandler;
		}

		/// <summary>
		/// Adds the Connection, Simulation Mode and About items. The simulation item's initial
		/// check comes from the configuration, which must already be set.
		/// </summary>
		private void CreateAndConfigureManagerMenuStripControl()
		{
			managerMenuStrip = CreateManagerMenuStrip();
			connectionMenu = new ConnectionMenu();
			managerMenuStrip.AddChildMenu(connectionMenu);
			connectionMenu.ShowConnectionDialog += ShowConnectionDialogEventHandler;
			simulationModeMenu = new SimulationModeMenu(ManagerConfiguration.InstrumentDiscoveryMode == DiscoveryMode.Simulation);
			managerMenuStrip.AddChildMenu(simulationModeMenu);
			simulationModeMenu.ToggleSimulationMode += ToggleSimulationModeEventHandler;
			AboutMenu aboutMenu = new AboutMenu();
			managerMenuStrip.AddChildMenu(aboutMenu);
			aboutMenu.ShowAboutDialog += ShowAboutDialogEventHandler;
		}

		/// <summary>
		/// Both readiness events route here, so the first of the two to fire does nothing. The
		/// cursor is restored only if a refresh saved one.
		/// </summary>
		private void AppletsLoadedAndInstrumentMangersInitializedEventHandler(object sender, EventArgs e)
		{
			if (managerControl.AppletsLoaded && managerControl.InstrumentManagersInitialized)
			{
				RecreateInstrumentsAndAppletsTreeView();
				UpdateHelpPanel();
				SetControlsEnabledState(true);
				OnPlugInsLoaded();

				if (originalCursor != null)
					managerForm.SetCursor(originalCursor);
			}
		}

		/// <summary>
		/// Shows the no-instruments help only for an empty tree; otherwise the panel stays as the
		/// refresh left it.
		/// </summary>
		private void UpdateHelpPanel()
		{
			if (instrumentAndAppletTreeView.Nodes.Count == 0)
			{
				HelpPanel helpPanel = new HelpPanel(InternalHelpContext.NoInstrumentsFound);
				managerForm.SetHelpPanelControl(helpPanel);
			}
		}

		/// <summary>
		/// The cast throws if the applet is not a BaseAppletNode.
		/// </summary>
		private void AppletLoadedEventHandler(object sender, AppletInitializeEventArgs eventArgs)
		{
			UpdateSplashScreenInfo(string.Format("Initializing {0}...", ((BaseAppletNode)eventArgs.Applet).Name));
		}

		/// <summary>
		/// Once the splash is hidden, messages are dropped.
		/// </summary>
		private void UpdateSplashScreenInfo(string info)
		{
            if (splash.Visible)
			    splash.UpdateInfo(info);
		}

		private void SetControlsEnabledState(bool enabled)
		{
			instrumentAndAppletTreeView.SetEnabledStatus(enabled);
			managerMenuStrip.SetEnabledStatus(enabled);
			managerToolStrip.SetEnabledStatus(enabled);
		}

		/// <summary>
		/// Copying the delegate first means a handler removed between the check and the call cannot
		/// leave a null to invoke.
		/// </summary>
		private void OnPlugInsLoaded()
		{
			EventHandler<EventArgs> callBack = PlugInsLoaded;

			if (callBack != null)
				callBack(this, EventArgs.Empty);
		}

		private void OnManagerFormClosed()
		{
			EventHandler<EventArgs> callBack = ManagerFormClosed;

			if (callBack != null)
				callBack(this, EventArgs.Empty);
		}

		/// <summary>
		/// Both items and their tooltips change only when the state flips. Opening the first viewer
		/// (count 1) disables them, a second viewer changes nothing, and closing the last one
		/// re-enables them and clears the tooltip.
		/// </summary>
		private void UpdateConnectionMenuState()
		{
			// Connection settings and simulation mode may change only while no viewer is open,
			// because a refresh would rebuild the instruments that open viewers depend on.
			bool enabled = (windowCache.Count == 0);

			if (connectionMenu.IsEnabled != enabled)
			{
				connectionMenu.IsEnabled = simulationModeMenu.IsEnabled = enabled;
				connectionMenu.ToolTipText = simulationModeMenu.ToolTipText = enabled ? null : "Cannot update connections while Applets are open.";
			}
		}

		#endregion Private Methods

		#endregion Methods
	}

	#endregion Classes
}
