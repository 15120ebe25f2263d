/*
 * The tests load the real plug-ins through the shared Control singleton: instrument managers
 * first, then applets, joining each worker thread before asserting. They check the discovered
 * names, the instrument and applet tree shown in InstrumentAndAppletTreeView, and the simulation
 * mode menu, which rebuilds the managers with a new discovery mode. Controls are created through
 * CreateControl so their synchronization calls run on the test thread. The ConnectionSettings
 * tests save and load XML files under fresh random temporary directories.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using Rendalor.SELNOVAN.CombiView.Manager.Tree;
using Rendalor.SELNOVAN.CombiView.Manager.UI;
using Rendalor.SELNOVAN.Instrument;
using VXI_11_DiscoveryLib;
using Xunit;
using Control = Rendalor.SELNOVAN.CombiView.Manager.Control;

namespace CombiView.Tests.Manager
{
    /// <summary>
    /// The Manager's plain and WinForms parts, joined as Program and Facade join them (Facade itself
    /// needs WPF). One class, because Control is a singleton.
    /// </summary>
    public class ManagerTests
    {
        private static ManagerConfig Config(DiscoveryMode mode)
        {
            return new ManagerConfig(mode, true, true, null, new IKnownInstrument[0]);
        }

        /// <summary>
        /// Creates WinForms controls whose Send runs on the test thread. Mono gives every WinForms
        /// synchronization context to the first thread of the process that made a control, which
        /// in a test run need not be this one, nor pump messages.
        /// </summary>
        private static T CreateControl<T>(Func<T> create)
        {
            // With AutoInstall off, creating the control installs no
            // WindowsFormsSynchronizationContext. The plain SynchronizationContext set next runs
            // Send inline on the calling thread.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            try
            {
                return create();
            }
            finally
            {
                // Only AutoInstall is restored; the plain context stays on the test thread.
                WindowsFormsSynchronizationContext.AutoInstall = true;
            }
        }

        /// <summary>
        /// Loads the plug-ins from bin/ as Program.CreateApplicationObjects does, and waits for both workers.
        /// </summary>
        private static Control LoadPlugIns(DiscoveryMode mode)
        {
            Control control = Control.Instance;
            // Each call returns a worker thread, and joining it means the dictionaries are filled
            // before the next step reads them.
            control.EnumerateInstrumentManagers(Config(mode)).Join();
            control.EnumerateApplets().Join();
            return control;
        }

        [Fact]
        public void DiscoveryFindsTheInstrumentManagerAndTheApplets()
        {
            Control control = LoadPlugIns(DiscoveryMode.Simulation);

            Assert.Equal(new[] { "MT8870A" }, control.InstrumentManagers.Keys);
            Assert.Contains("VectorSignalGenerator Applet", control.Applets.Keys);
            // Every discovered applet must be the very object AppletNode returns for its identity.
            Assert.All(control.Applets.Values, applet => Assert.Same(applet, control.AppletNode(applet.Identity)));
        }

        [Fact]
        public void TreeOfASimulatedInstrumentListsItsApplets()
        {
            InstrumentAndAppletTreeView view = CreateControl(() => new InstrumentAndAppletTreeView());
            Control control = LoadPlugIns(DiscoveryMode.Simulation);

            // Built from the Control's instrument tree, the view holds one simulated mainframe
            // with a single module under it.
            view.CreateTree(control.InstrumentTree());

            Node mainframe = (Node)view.Nodes.Cast<TreeNode>().Single();
            Assert.Equal(InstrumentType.Simulated, ((Identity)mainframe.Item).Type);
            Node module = (Node)mainframe.Nodes.Cast<TreeNode>().Single();
            Node[] applets = module.Nodes.Cast<Node>().ToArray();
            // Both sides are compared as sorted sequences, so only the set of applet names has to
            // match.
            Assert.Equal(control.Applets.Keys.OrderBy(name => name), applets.Select(node => ((BaseAppletNode)node.Item).Name).OrderBy(name => name));
            Assert.All(applets, node => Assert.Same(module.Item, node.ParentInstrument));
            // Each applet node has one child for each applet its item holds.
            Assert.All(applets, node => Assert.Equal(((BaseAppletNode)node.Item).Applets.Count, node.Nodes.Count));
        }

        [Fact]
        public void SimulationModeMenuTogglesTheModeAndRefreshes()
        {
            ManagerMenuStrip menuStrip = CreateControl(() => new ManagerMenuStrip());
            // Known instruments with none listed: the manager shows its dummy pair.
            Control control = LoadPlugIns(DiscoveryMode.KnownInstruments);
            menuStrip.AddRootMenu("&Tools");
            SimulationModeMenu simulationModeMenu = new SimulationModeMenu(false);
            menuStrip.AddChildMenu(simulationModeMenu);
            // As Facade.ToggleSimulationModeEventHandler: a new configuration, then a refresh.
            simulationModeMenu.ToggleSimulationMode += (sender, e) =>
                control.InitializeInstrumentManagers(Config(e.Enabled ? DiscoveryMode.Simulation : DiscoveryMode.KnownInstruments)).Join();
            // The simulation mode menu is the first drop-down item under Tools.
            ToolStripMenuItem item = (ToolStripMenuItem)((ToolStripMenuItem)menuStrip.Items[0]).DropDownItems[0];
            Assert.Equal(InstrumentType.Dummy, control.ConnectedInstruments.Single().Type);

            // PerformClick raises ToggleSimulationMode, and the handler joins the refresh thread,
            // so ConnectedInstruments is current when asserted.
            item.PerformClick();
            Assert.True(item.Checked);
            Assert.Equal(InstrumentType.Simulated, control.ConnectedInstruments.Single().Type);

            item.PerformClick();
            Assert.False(item.Checked);
            Assert.Equal(InstrumentType.Dummy, control.ConnectedInstruments.Single().Type);
        }

        [Fact]
        public void ConnectionSettingsSurviveSaveAndLoad()
        {
            // The random directory and the folders under it do not exist yet, so saving must
            // create them.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Rendalor", "Connection.xml");
            ConnectionSettings saved = new ConnectionSettings(DiscoveryMode.KnownInstruments, false, true, new InterfaceInfo("eth0", "127.0.0.1", "00-11-22-33-44-55"), new[] { new KnownInstrument("MT8870", "127.0.0.1", true) });
            saved.Save(file);

            ConnectionSettings loaded = new ConnectionSettings();
            loaded.Load(file);

            Assert.Equal(DiscoveryMode.KnownInstruments, loaded.Mode);
            Assert.False(loaded.SearchEthernet);
            Assert.True(loaded.SearchGpib);
            Assert.Equal(new[] { "eth0", "127.0.0.1", "00-11-22-33-44-55" }, new[] { loaded.NetworkCard.m_strInterfaceName, loaded.NetworkCard.m_strIpAddress, loaded.NetworkCard.m_strMacAddress });
            IKnownInstrument known = Assert.Single(loaded.KnownInstruments);
            // The tuples compare member by member, checking model, address and discovery flag in
            // one assertion.
            Assert.Equal(("MT8870", "127.0.0.1", true), (known.Model, known.Address, known.IncludeInDiscovery));
        }

        [Fact]
        public void LoadingAMissingSettingsFileKeepsTheSettings()
        {
            ConnectionSettings settings = new ConnectionSettings(DiscoveryMode.Simulation, false, true, null, new[] { new KnownInstrument("MT8870", "127.0.0.1", false) });

            // No file exists at this fresh random path, so Load must leave the constructor's
            // values as they were.
            settings.Load(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Connection.xml"));

            Assert.Equal(DiscoveryMode.Simulation, settings.Mode);
            Assert.False(settings.SearchEthernet);
            Assert.Single(settings.KnownInstruments);
        }
    }
}
