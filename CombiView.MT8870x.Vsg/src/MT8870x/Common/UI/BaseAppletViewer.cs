/*
 * Builds the applet window around one settings panel: it adds Load/Save/Save As items to the File
 * menu and a version item to the Help menu, sets up a two-field status bar, and registers a
 * path-loss configuration. The menu commands forward to the first entry of the settings
 * collection, which the constructor fills with the panel it receives. The panel redraws the status
 * bar through a callback that the constructor hands it last, after the status items exist. The
 * VISA timeout is captured at construction so that Dispose can restore it before it disconnects.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Applet.Utility;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

using IdInfo = Rendalor.SELNOVAN.Instrument.Identity;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Definituion of applet menu and its actions.
    /// </summary>
    /// 
    internal class BaseAppletViewer : BaseViewer
    {
        /// <summary>
        /// Name and version shown by the Help version item; empty until
        /// _AddHelpMenuItemsApplicationVer stores them.
        /// </summary>
        protected string _ApplicationVersion = "";
        protected string _ApplicationName = "";

        protected AppletMenuItem _OpenFileMenuItem;
        protected AppletMenuItem _SaveFileMenuItem;
        protected AppletMenuItem _SaveAsFileMenuItem;
        protected AppletMenuItem _ApplicationVersionMenuItem;

        protected IdInfo _instrumentId;
        protected ObservableCollection<IAnalysisSettings> _AnalysisSettings;
        protected int _VisaOrgTimeOut;

        /// <summary>
        /// Static, so it is shared by every viewer; each constructor overwrites it, and the most
        /// recently constructed viewer's model is the one GetModel returns.
        /// </summary>
        public static string Model = "";

        public override ObservableCollection<IAnalysisSettings> AnalysisSettingsCollection
        {
            get { return _AnalysisSettings; }
        }

        #region Save / Load Settings             
        /// <summary>
        /// Save Settings process
        /// </summary>
        protected virtual void _SaveSettings()
        {
            // Works on the first settings entry, cast to BasePanelNoCapture; this needs at least
            // one entry, which the constructor's _PopulateStandards call provides.
            try
            {
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickSaveSettings();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Save as Settings process
        /// </summary>
        protected virtual void _SaveAsSettings()
        {
            try
            {
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickSaveAsSettings();
            }
            catch
            {
                throw;
            }
        }
       
		/// <summary>
        /// Load Settings process
        /// </summary>
        protected virtual void _LoadSettings()
        {
            try
            {
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickLoadSettings();
            }

            catch
            {

                throw;
            }
        }
        #endregion

        #region Initial Menu Process
        /// <summary>
        /// Initialize Menu [File]
        /// </summary>
        protected void _InitFileMenuItems()
        {
            // Without a File menu nothing is added and the three item fields stay null.
            int fileIndex = MenuTree.IndexOf("File");
            AppletMenuItem OpenFile;
            AppletMenuItem SaveFile;
            AppletMenuItem SaveAsFile;

            if (fileIndex >= 0)
            {               
                // The ids "Open", "Save" and "Save As" are the keys _EnableMenuItems later uses to
                // find these items.
                _OpenFileMenuItem = OpenFile               = new AppletMenuItem("Open") { Text = "_Load Settings",         Command = new DelegateCommand((param) => _LoadSettings()) };
                _SaveFileMenuItem = SaveFile               = new AppletMenuItem("Save") { Text = "_Save Settings",         Command = new DelegateCommand((param) => _SaveSettings()), CommandParameter = "Save" };
                _SaveAsFileMenuItem = SaveAsFile           = new AppletMenuItem("Save As") { Text = "Save Settings _As...",Command = new DelegateCommand((param) => _SaveAsSettings()), CommandParameter = "SaveAs" };
                // Each insert goes just above Exit, so the final order is Load, separator, Save,
                // Save As, separator, Exit.
                this.MenuTree[fileIndex].Children.InsertBefore("Exit", _OpenFileMenuItem);
                this.MenuTree[fileIndex].Children.InsertBefore("Exit", new AppletMenuSeparator());
                this.MenuTree[fileIndex].Children.InsertBefore("Exit", _SaveFileMenuItem);
                this.MenuTree[fileIndex].Children.InsertBefore("Exit", _SaveAsFileMenuItem);
                this.MenuTree[fileIndex].Children.InsertBefore("Exit", new AppletMenuSeparator());
            }
        }

        /// <summary>
        /// Stores the name and version for GetAplVersion even when there is no Help menu; the item
        /// itself is added only if Help exists, placed just above About.
        /// </summary>
        protected void _AddHelpMenuItemsApplicationVer(string name, string ver)
        {                       
            _ApplicationName = name;
            _ApplicationVersion = ver;

            int helpIndex = MenuTree.IndexOf("Help");

            if (helpIndex >= 0)
            {
                DelegateCommand GetApplicationVer = new DelegateCommand(param => GetAplVersion());
                _ApplicationVersionMenuItem = new AppletMenuItem("Apl Ver")     { Text = name + " Application _Version",    Command = GetApplicationVer };
                this.MenuTree[helpIndex].Children.InsertBefore("About",    _ApplicationVersionMenuItem);
            }
        }

        /// <summary>
        /// Enable Menu Item
        /// </summary>
        /// <param name="b">true:enable / false:disable</param>
        protected void _EnableMenuItems(bool b)
        {
            // Items are looked up by id, so each of these ids must exist under File and under
            // PathLoss when this is called.
            string[] fileMenus = new string[] { "Save", "Open", "Save As" };

            foreach (string s in fileMenus)
            {
                this.MenuTree["File"].Children[s].IsEnabled = b;
            }

            string[] pathlossMenus = { "ConfigurePathLoss", "ApplyPathLossCorrection" };

            foreach (string s in pathlossMenus)
            {
                this.MenuTree["PathLoss"].Children[s].IsEnabled = b;
            }            
        }
        #endregion

        /// <summary>
        /// Add the standard item to the Standards Collection
        /// </summary>
        /// <param name="panel">BasePanelNoCapture-derived object to add to the Standards Collection</param>
        protected void _PopulateStandards(BasePanelNoCapture panel)
        {
            AnalysisSettingsCollection.Add(panel);
        }

        /// <summary>
        /// draw Status Bar
        /// </summary>
        protected virtual void _InitStatusBar()
        {
            // Weights are derived so they add up to 1: the status field takes 1, which leaves 0
            // for the time field.
            AppletStatusBarItem state = new AppletStatusBarItem("status");
            state.Weight = 1;

            AppletStatusBarItem time = new AppletStatusBarItem("time");
            time.Weight = 1 - state.Weight;

            this.StatusBar.Add(state);
            this.StatusBar.Add(time);

            // Fills both fields at once so they show "Status:" and a time of 0.000 before any
            // measurement.
            _DrawStatusBar("", 0);
        }
        /// <summary>
        /// Update Status Bar
        /// </summary>
        /// <param name="status">String</param>
        /// <param name="totalMilliseconds">Analisys time</param>
        protected virtual void _DrawStatusBar(string status, double totalMilliseconds)
        {
            this.StatusBar["status"].Text = string.Format("Status:{0}", status);
            // The time arrives in milliseconds and is shown in seconds with three decimals, so
            // 2500 ms appears as "2.500".
            this.StatusBar["time"].Text = string.Format("Fundamental Measurement Time[s]:{0:F3}", totalMilliseconds / 1000);
        }

        /// <summary>
        /// If Applets existing site uses this method, this method is maintained for compatibility with the existing site. 
        /// No additional changes to this moment.
        /// </summary>
        /// <returns></returns>
        public static string GetModel()
        {
            return Model;
        }
        /// <summary>
        /// BaseAppletViewer Constructor();
        /// </summary>
        /// <param name="id">IdInfo object</param>
        /// <param name="panel">BasePanelNoCapture-derived object</param>
        /// <param name="parentAppletInfo">BaseAppletNodeInformation object</param>
        public BaseAppletViewer(IdInfo id, BasePanelNoCapture panel, BaseAppletNodeInformation parentAppletInfo)
            : base(parentAppletInfo)
        {
            // Read before anything else so that Dispose can compare the current timeout with this
            // one and put it back.
            _VisaOrgTimeOut = VisaMain.GetTimeout();

            _InitFileMenuItems();

            // The Help version item is added only when the panel supplies both a name and a
            // version.
            if (panel.ApplicationName != "" && panel.ApplicationVersion != "")
            {
                _AddHelpMenuItemsApplicationVer(panel.ApplicationName, panel.ApplicationVersion);
            }

            _instrumentId = id;
            _AnalysisSettings = new ObservableCollection<IAnalysisSettings>();

            Model = id.Model.ToString();

            AddPathLossConfiguration(CreatePathLossConfiguration());

            _PopulateStandards(panel);
            _InitStatusBar();

            // Wired last, after _InitStatusBar, so that the "status" and "time" items already
            // exist when the panel calls back.
            panel.SetDrawStatusBarFunc(new Action<string, double>(this._DrawStatusBar));
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">bool?</param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The timeout is set back only if it differs from the value captured in the
            // constructor; the connection is closed in either case.
            if (_VisaOrgTimeOut != VisaMain.GetTimeout())
            {
                VisaMain.SetTimeout(_VisaOrgTimeOut);
            }
            VisaMain.Disconnect();
        }

        /// <summary>
        /// Virtual factory called from the constructor; a subclass can override it, or
        /// CreatePathLossControl, to supply a different configuration or control.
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
            // With a name "X" and version "V", the caption reads "X Application Version" and the
            // text reads "X Application Version: V".
            string titlewindow = _ApplicationName + " Application Version";
            MessageBox.Show(titlewindow + ": " + _ApplicationVersion, titlewindow);
        }
    }
}
