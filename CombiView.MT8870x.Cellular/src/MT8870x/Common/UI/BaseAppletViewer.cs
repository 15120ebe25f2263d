/*
 * Applet viewer base that wires a single settings panel into the host. It adds Load, Save and Save
 * As entries to the File menu, an optional application-version entry to the Help menu, a path-loss
 * configuration and a two-field status bar, and it routes the file commands to the panel's click
 * handlers. The panel is stored as the first item of the analysis-settings collection, and the
 * file commands always reach it through index 0. The VISA timeout read at construction is restored
 * on Dispose, which then disconnects VISA.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    class BaseAppletViewer : BaseViewer
    {
        protected AppletMenuItem _OpenFileMenuItem;
        protected AppletMenuItem _SaveFileMenuItem;
        protected AppletMenuItem _SaveAsFileMenuItem;
        protected AppletMenuItem _ApplicationVersionMenuItem;

        protected Identity _instrumentId;

        protected ObservableCollection<IAnalysisSettings> _AnalysisSettings;
        public override ObservableCollection<IAnalysisSettings> AnalysisSettingsCollection { get { return _AnalysisSettings; } }

        protected string _ApplicationVersion = "";
        protected string _ApplicationName = "";
        protected int _VisaOrgTimeOut;
        /// <summary>
        /// The order of steps matters: the timeout is captured before anything can change it, the
        /// collection must exist before _PopulateStandards adds the panel, and the status bar items
        /// must exist before the panel is handed _DrawStatusBar. The virtual calls made here run
        /// any overrides before a derived constructor body, so those overrides cannot rely on
        /// derived fields.
        /// </summary>
        public BaseAppletViewer(Identity id, BasePanelNoCapture panel, BaseAppletNodeInformation parentAppletInfo)
            : base(parentAppletInfo)
        {
            _VisaOrgTimeOut = VisaMain.GetTimeout();
            _InitFileMenuItems();
            // The Help menu entry is added only when both the name and the version are non-empty.
            if ((panel.ApplicationName != "") && (panel.ApplicationVersion != ""))
            {
                _AddHelpMenuItemsApplicationVer(panel.ApplicationName, panel.ApplicationVersion);
            }

            _instrumentId = id;

            _AnalysisSettings = new ObservableCollection<IAnalysisSettings>();

            // This writes the shared static Model, so the most recently constructed viewer decides
            // what GetModel returns.
            Model = id.Model.ToString();

            AddPathLossConfiguration(CreatePathLossConfiguration());

            _PopulateStandards(panel);

            _InitStatusBar();

            panel.SetDrawStatusBarFunc(_DrawStatusBar);
        }


        #region File Load/Save

        /// <summary>
        /// Relies on _PopulateStandards having placed a BasePanelNoCapture at index 0; any other
        /// element type fails the cast.
        /// </summary>
        protected virtual void _SaveSettings()
        {
            try
            {
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickSaveSettings();      // don't run method directly! may result in defunct UI controls
            }
            catch
            {
                throw;
            }
        }

        protected virtual void _SaveAsSettings()
        {
            try
            {
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickSaveAsSettings();   // don't run method directly! may result in defunct UI controls
            }
            catch
            {
                throw;
            }
        }

        protected virtual void _LoadSettings()
        {
            try
            {
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickLoadSettings();   // don't run method directly! may result in defunct UI controls
            }
            catch
            {
                throw;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The timeout is restored only when the current value differs from the one read in the
            // constructor, while Disconnect runs on every dispose.
            if(VisaMain.GetTimeout() != _VisaOrgTimeOut)
            {
                VisaMain.SetTimeout(_VisaOrgTimeOut);
            }
            VisaMain.Disconnect();
        }

        #region Init

        protected void _InitFileMenuItems()
        {
            int fileIndex = MenuTree.IndexOf("File");
            // Without a File menu no entries are created, and the three menu-item fields stay
            // null.
            if (fileIndex >= 0)
            {
                _OpenFileMenuItem = new AppletMenuItem("Open") { Text = "_Load Settings", Command = new DelegateCommand((param) => { _LoadSettings(); }) };
                _SaveFileMenuItem = new AppletMenuItem("Save") { Text = "_Save Settings", Command = new DelegateCommand((param) => { _SaveSettings(); }), CommandParameter = "Save" };
                _SaveAsFileMenuItem = new AppletMenuItem("Save As") { Text = "Save Settings _As...", Command = new DelegateCommand((param) => { _SaveAsSettings(); }), CommandParameter = "SaveAs" };

                // Each insert goes directly before Exit, so the final order is Load Settings,
                // separator, Save Settings, Save Settings As..., separator, Exit.
                MenuTree[fileIndex].Children.InsertBefore("Exit", _OpenFileMenuItem);
                MenuTree[fileIndex].Children.InsertBefore("Exit", new AppletMenuSeparator());
                MenuTree[fileIndex].Children.InsertBefore("Exit", _SaveFileMenuItem);
                MenuTree[fileIndex].Children.InsertBefore("Exit", _SaveAsFileMenuItem);
                MenuTree[fileIndex].Children.InsertBefore("Exit", new AppletMenuSeparator());
            }
        }
           
        protected void _AddHelpMenuItemsApplicationVer(string name, string ver)
        {
            _ApplicationName = name;
            _ApplicationVersion = ver;

            int helpIndex = MenuTree.IndexOf("Help");
            if (helpIndex >= 0)
            {
                var apl_ver = new DelegateCommand((param) => { GetAplVersion(); });
                // The text is built from name, so name X gives "X Application _Version", where the
                // underscore marks the access key.
                _ApplicationVersionMenuItem = new AppletMenuItem("Apl Ver") { Text = (name + " Application _Version"), Command = apl_ver };
                MenuTree[helpIndex].Children.InsertBefore("About", _ApplicationVersionMenuItem);
            }
        }
        protected void _EnableMenuItems(bool b)
        {
            // Indexes the File and PathLoss menus and their items by key with no existence check,
            // so all five items must already exist. The File keys match those given in
            // _InitFileMenuItems.
            string[] menuNameOfFile = new[] { "Save", "Open", "Save As" };
            for (int i = 0; i < menuNameOfFile.Length; i++)
            {
                string fileMenuItem = menuNameOfFile[i];
                MenuTree["File"].Children[fileMenuItem].IsEnabled = b;
            }
            string[] menuNameOfPathloss = new[] { "ConfigurePathLoss", "ApplyPathLossCorrection" };
            foreach (var menuItem in menuNameOfPathloss)
            {
                MenuTree["PathLoss"].Children[menuItem].IsEnabled = b;
            }
        }

        protected void _PopulateStandards(BasePanelNoCapture panel)
        {
            // The panel becomes element 0, which the file-menu handlers cast and call.
            AnalysisSettingsCollection.Add(panel);

        }

        protected virtual void _InitStatusBar()
        {
            AppletStatusBarItem statusText = new AppletStatusBarItem("status");
            statusText.Weight = 1;

            AppletStatusBarItem timeText = new AppletStatusBarItem("time");
            // The weight evaluates to 1 - 1 = 0, so the status field has weight 1 and the time
            // field weight 0.
            timeText.Weight = 1 - statusText.Weight;

            StatusBar.Add(statusText);
            StatusBar.Add(timeText);

            // Shows "Status:" with an empty status and a time of 0.000 until the panel reports a
            // result.
            _DrawStatusBar("", 0);
        }

        protected virtual void _DrawStatusBar(string status, double totalMilliseconds)
        {
            StatusBar["status"].Text = string.Format("Status:{0}", status);
            // The input is in milliseconds and is shown in seconds with three decimals, so 2500 ms
            // appears as 2.500.
            StatusBar["time"].Text = string.Format("Fundamental Measurement Time[s]:{0:F3}", totalMilliseconds / 1000);
        }

        #endregion

        #region Model
        /// <summary>
        /// The field is static, so it is shared by every viewer in the process and keeps the last
        /// constructor's value after that viewer is disposed.
        /// </summary>
        public static string Model = "";
        public static string GetModel()
        {
            return Model;
        }
        #endregion
        /// <summary>
        /// Factory pair: a subclass overrides CreatePathLossControl to swap only the control, or
        /// CreatePathLossConfiguration to replace the whole configuration. The constructor calls it
        /// once.
        /// </summary>
        protected virtual PathLossConfiguration CreatePathLossConfiguration()
        {
            return new PathLossConfiguration(CreatePathLossControl());
        }

        protected virtual PathLossControl CreatePathLossControl()
        {
            return new PathLossControl();
        }

        protected void GetAplVersion()
        {
            string title = this._ApplicationName + " Application Version";
            string text = title + ": " + this._ApplicationVersion;
            // With name X and version 1.0 the box is titled "X Application Version" and reads "X
            // Application Version: 1.0".
            MessageBox.Show(text, title);
        }
    }
}
