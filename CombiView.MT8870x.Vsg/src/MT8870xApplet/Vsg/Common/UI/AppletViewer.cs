using System;
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.PacketTransmitter;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.UI
{
    /// <summary>
    /// UI viewer class.
    /// </summary>
    internal class AppletViewer : BaseViewer
    {
        ///<summary>
        ///Open file menu item.
        ///</summary>
        private AppletMenuItem _OpenFileMenuItem;

        ///<summary>
        ///Save file menu item.
        ///</summary>
        private AppletMenuItem _SaveFileMenuItem;

        ///<summary>
        ///Save as file menu item.
        ///</summary>
        private AppletMenuItem _SaveAsFileMenuItem;

        ///<summary>
        ///Identity of the connected instrument.
        ///</summary>
        private Identity _instrumentId;

        ///<summary>
        ///Analysis settings panels.
        ///</summary>
        private ObservableCollection<IAnalysisSettings> _AnalysisSettings;

        ///<summary>
        ///Gets analysis settings collection.
        ///</summary>
        public override ObservableCollection<IAnalysisSettings> AnalysisSettingsCollection
        {
            get
            {
                return _AnalysisSettings;
            }
        }

        /// <summary>
        /// Initializes a new instance of the viewer class.
        /// </summary>
        /// <param name="id"><c>Identity</c>.</param>
        /// <param name="panel"><c>BasePanel</c>.</param>
        /// <param name="parentAppletInfo"><c>BaseAppletNodeInformation</c>.</param>
        public AppletViewer(Identity id, BasePanel panel, BaseAppletNodeInformation parentAppletInfo)
            : base(parentAppletInfo)
        {
            // Menu items are added first; if the base menu has no File entry they are skipped.
            _InitFileMenuItems();
            _instrumentId = id;
            _AnalysisSettings = new ObservableCollection<IAnalysisSettings>();
            _PopulateStandards(panel);
            _InitStatusBar();
            panel.SetDrawStatusBarFunc(_DrawStatusBar); // Provides a callback function for status bar messages.
        }

        /// <summary>
        /// SaveSettings.
        /// </summary>
        private void _SaveSettings()
        {
            ((BasePanel) AnalysisSettingsCollection[0]).ClickSaveSettings();
        }

        /// <summary>
        /// SaveAsSettings.
        /// </summary>
        private void _SaveAsSettings()
        {
            ((BasePanel) AnalysisSettingsCollection[0]).ClickSaveAsSettings();
        }

        /// <summary>
        /// LoadSettings.
        /// </summary>
        private void _LoadSettings()
        {
            ((BasePanel) AnalysisSettingsCollection[0]).ClickLoadSettings();
        }

        ///<summary>
        ///Adds file menu items.
        ///</summary>
        private void _InitFileMenuItems()
        {
            //File
            var index = MenuTree.IndexOf("File");
            if (index >= 0)
            {
                // "Load Settings..."
                _OpenFileMenuItem = new AppletMenuItem("Open")
                                    {
                                        Text = "_Load Settings",
                                        Command = new DelegateCommand(param => _LoadSettings()),
                                    };

                // "Save Settings";
                _SaveFileMenuItem = new AppletMenuItem("Save")
                                    {
                                        Text = "_Save Settings",
                                        Command = new DelegateCommand(param => _SaveSettings()),
                                        CommandParameter = "Save",
                                    };

                // "Save Settings As"
                _SaveAsFileMenuItem = new AppletMenuItem("Save As")
                                    {
                                        Text = "Save Settings _As...",
                                        Command = new DelegateCommand(param => _SaveAsSettings()),
                                        CommandParameter = "SaveAs",
                                    }; 

                // Add these items before the "Exit" menu item.
                MenuTree[index].Children.InsertBefore("Exit", _OpenFileMenuItem);
                // Every insert goes before Exit, so the final order is Load, separator, Save, Save
                // As, separator, Exit.
                MenuTree[index].Children.InsertBefore("Exit", new AppletMenuSeparator());
                MenuTree[index].Children.InsertBefore("Exit", _SaveFileMenuItem);
                MenuTree[index].Children.InsertBefore("Exit", _SaveAsFileMenuItem);
                MenuTree[index].Children.InsertBefore("Exit", new AppletMenuSeparator());
            }
        }

        /// <summary>
        /// Enable or Disable menu items.
        /// </summary>
        /// <param name="b">True enable menu items, False disable menu items.</param>
        private void _EnableMenuItems(bool b)
        {
            // Keys must match the names given to the menu items, not their display text.
            foreach (var key in new[] { "Save", "Open", "Save As" })
            {
                // Throws if the File menu or an item is missing, which happens when the File entry
                // was not found at setup.
                MenuTree["File"].Children[key].IsEnabled = b;
            }
        }

        /// <summary>
        /// Populate panels.
        /// </summary>
        /// <param name="panel">base panel.</param>
        private void _PopulateStandards(BasePanel panel)
        {
            // The file menu commands always act on the first entry, so this panel must stay at
            // index 0.
            AnalysisSettingsCollection.Add(panel);
        }

        ///<summary>
        ///Initial the status bar.
        ///</summary>
        private void _InitStatusBar()
        {
            //Initialize the statusbar items
            var statusItem = new AppletStatusBarItem("status");  // define string
            // The status field takes the whole weight and the time field gets 1 - 1 = 0.
            statusItem.Weight = 1;
            var timeItem = new AppletStatusBarItem("time");  // define time
            timeItem.Weight = 1 - statusItem.Weight;
            StatusBar.Add(statusItem);
            StatusBar.Add(timeItem);
            // Starts the bar showing an empty status and a time of 0.000.
            _DrawStatusBar("", 0);
        }

        /// <summary>
        /// Draw the status bar
        /// </summary>
        /// <param name="status">status message.</param>
        /// <param name="totalMilliseconds">Measured Time in Fundamental test item</param>
        private void _DrawStatusBar(string status, double totalMilliseconds)
        {
            StatusBar["status"].Text = string.Format("Status:{0}", status);
            // Milliseconds are shown as seconds with three decimals, for example 1234.5 ms becomes
            // 1.235.
            StatusBar["time"].Text = string.Format("Fundamental Measurement Time[s]:{0:F3}", totalMilliseconds / 1000);
        }


        /// <summary>
        /// The base Dispose is not called, so cleanup here is only the transmitter window and the
        /// VISA link.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The singleton is fetched twice, and the null check guards the case where no
            // transmitter window exists.
            if (FormPacketTransmitter.GetInstance() != null)
            {
                FormPacketTransmitter.GetInstance().Close();
            }

            // Releases the connection so that another applet can pass the IsConnect check in
            // GetViewer.
            VisaMain.Disconnect();
        }
    }
}
