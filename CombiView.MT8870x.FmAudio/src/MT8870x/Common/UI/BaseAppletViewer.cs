/*
 * Builds the viewer shell for one instrument panel. The constructor records the current VISA
 * timeout, adds Load, Save and Save As entries to the File menu ahead of Exit, and may add an
 * application-version entry to Help. It then registers the panel as the only analysis-settings
 * entry and builds a two-part status bar, whose drawing method it hands to the panel. The File
 * menu commands all act on the panel at index 0 of that settings collection. Dispose restores the
 * recorded VISA timeout if it changed, then disconnects VISA.
 */
using System;
using System.ComponentModel.Composition;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Instrument.Data;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System.Collections.ObjectModel;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    internal class BaseAppletViewer : BaseViewer
    {
        /// <summary>
        /// Set by _AddHelpMenuItemsApplicationVer and read by GetAplVersion; stays empty when the
        /// panel's name or version is blank.
        /// </summary>
        protected String _ApplicationVersion = "";
        protected String _ApplicationName = "";
        /// <summary>
        /// Static, so it is shared by every viewer; each constructor overwrites it with its
        /// instrument's model, and GetModel returns whichever viewer was built last.
        /// </summary>
        public static String Model = "";
        /// <summary>
        /// These stay null when the menu tree has no "File" node, because _InitFileMenuItems then
        /// skips creating them.
        /// </summary>
        protected AppletMenuItem _OpenFileMenuItem;
        protected AppletMenuItem _SaveFileMenuItem;
        protected AppletMenuItem _SaveAsFileMenuItem;
        protected AppletMenuItem _ApplicationVersionMenuItem;
        protected Identity                                             _instrumentId;
        protected ObservableCollection<IAnalysisSettings> _AnalysisSettings;
        public override ObservableCollection<IAnalysisSettings> AnalysisSettingsCollection
        {
            get
            {
                return _AnalysisSettings;
            }
        }
        /// <summary>
        /// Timeout captured at construction so Dispose can put VISA back to it.
        /// </summary>
        protected int _VisaOrgTimeOut;

        public BaseAppletViewer(Identity id, BasePanelNoCapture panel, BaseAppletNodeInformation parentAppletInfo)
            : base(parentAppletInfo)
        {
            // Read first, before any other setup, so the value restored in Dispose is the one in
            // force when this viewer was created.
            _VisaOrgTimeOut = VisaMain.GetTimeout();

            _InitFileMenuItems();
            // The Help entry needs both name and version to be non-empty; otherwise no entry is
            // added and both fields stay empty.
            if(panel.ApplicationName != "" && panel.ApplicationVersion != "")
            {
                _AddHelpMenuItemsApplicationVer(panel.ApplicationName, panel.ApplicationVersion);
            }
            _instrumentId = id;
            // Must exist before _PopulateStandards adds the panel, and before the File menu
            // handlers index element 0.
            _AnalysisSettings = new ObservableCollection<IAnalysisSettings>();
            Model = id.Model.ToString();
            // CreatePathLossConfiguration is virtual and runs inside the base constructor, so an
            // override executes before the derived class's constructor body and cannot rely on
            // fields set there.
            AddPathLossConfiguration(CreatePathLossConfiguration());

            _PopulateStandards(panel);
            _InitStatusBar();
            // Handed over only after _InitStatusBar, because _DrawStatusBar looks up the "status"
            // and "time" items by key and needs them to exist.
            panel.SetDrawStatusBarFunc(_DrawStatusBar);
        }

        /// <summary>
        /// Restores the timeout only when it differs from the recorded value, then disconnects VISA
        /// unconditionally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if( VisaMain.GetTimeout() != _VisaOrgTimeOut )
            {
                VisaMain.SetTimeout( _VisaOrgTimeOut );
            }
            VisaMain.Disconnect();
        }

        /// <summary>
        /// Acts on the first settings entry, which the constructor set to the panel; the cast
        /// requires that entry to be a BasePanelNoCapture, and any exception reaches the caller
        /// unchanged.
        /// </summary>
        protected virtual void _SaveSettings()
        {
            try
            {
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickSaveSettings();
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
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickSaveAsSettings();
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
                ((BasePanelNoCapture)_AnalysisSettings[0]).ClickLoadSettings();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each InsertBefore("Exit") lands directly above Exit, so calling them in sequence keeps
        /// that order. The final menu reads Load, separator, Save, Save As, separator, Exit. When
        /// no "File" node is found (IndexOf below zero), nothing is added.
        /// </summary>
        protected void _InitFileMenuItems()
        {
            Int32 fileNode = MenuTree.IndexOf("File");

            if (0 <= fileNode)
            {
                _OpenFileMenuItem = new AppletMenuItem("Open")
                {
                    Text = "_Load Settings",
                    Command = new DelegateCommand((object param) => { this._LoadSettings(); })
                };

                // The handler ignores its parameter, so the CommandParameter value does not affect
                // what Save does.
                _SaveFileMenuItem = new AppletMenuItem("Save")
                {
                    Text = "_Save Settings",
                    Command = new DelegateCommand((object param) => { this._SaveSettings(); }),
                    CommandParameter = "Save"
                };

                _SaveAsFileMenuItem = new AppletMenuItem("Save As")
                {
                    Text = "Save Settings _As...",
                    Command = new DelegateCommand((object param) => { this._SaveAsSettings(); }),
                    CommandParameter = "SaveAs"
                };

                MenuTree[fileNode].Children.InsertBefore("Exit", _OpenFileMenuItem);
                MenuTree[fileNode].Children.InsertBefore("Exit", new AppletMenuSeparator());

                MenuTree[fileNode].Children.InsertBefore("Exit", _SaveFileMenuItem);
                MenuTree[fileNode].Children.InsertBefore("Exit", _SaveAsFileMenuItem);


                MenuTree[fileNode].Children.InsertBefore("Exit", new AppletMenuSeparator());
            }
        }

        protected void _AddHelpMenuItemsApplicationVer(String name, String ver)
        {
            _ApplicationName = name;
            _ApplicationVersion = ver;

            Int32 helpNode = MenuTree.IndexOf("Help");
            if (0 <= helpNode)
            {
                // The lambda reads the name and version fields when clicked, not when this command
                // is created.
                DelegateCommand aboutAppVer = new DelegateCommand((object param) => { this.GetAplVersion(); });

                _ApplicationVersionMenuItem = new AppletMenuItem("Apl Ver")
                {
                    Text = name + " Application _Version",
                    Command = aboutAppVer
                };

                // The version entry goes directly above the existing "About" item.
                MenuTree[helpNode].Children.InsertBefore("About", _ApplicationVersionMenuItem);
            }
        }

        /// <summary>
        /// For name A and version B the caption is "A Application Version" and the body is "A
        /// Application Version: B".
        /// </summary>
        protected void GetAplVersion()
        {
            string captionstr = _ApplicationName + " Application Version";
            string contentstr = captionstr + ": " + _ApplicationVersion;
            System.Windows.MessageBox.Show(contentstr, captionstr);
        }

        protected void _EnableMenuItems(bool b)
        {
            // change File menu enabled status.
            foreach (string item in new string[] { "Save", "Open", "Save As" })
            {
                // The keys "Save", "Open" and "Save As" match the names given to the items in
                // _InitFileMenuItems.
                MenuTree["File"].Children[item].IsEnabled = b;
            }

            // change PathLoss menu enabled status.
            foreach (string item in new string[] { "ConfigurePathLoss", "ApplyPathLossCorrection" })
            {
                MenuTree["PathLoss"].Children[item].IsEnabled = b;
            }
        }

        /// <summary>
        /// The constructor calls this once, so the panel is the sole element and sits at index 0.
        /// </summary>
        protected void _PopulateStandards(BasePanelNoCapture panel)
        {
            AnalysisSettingsCollection.Add(panel);
        }

        protected virtual void _InitStatusBar()
        {
            AppletStatusBarItem mainStatus              = new AppletStatusBarItem("status") { Weight = 1.0 };
            // Weight works out to 1 - 1.0 = 0, so "status" carries all of the weight.
            AppletStatusBarItem drawMeasurementTime = new AppletStatusBarItem("time")   { Weight = 1 - mainStatus.Weight };

            this.StatusBar.Add(mainStatus);
            this.StatusBar.Add(drawMeasurementTime);
            // Draws the starting text "Status:" and "Fundamental Measurement Time[s]:0.000".
            _DrawStatusBar("", 0);
        }

        protected virtual void _DrawStatusBar(String status, Double totalMilliseconds)
        {
            this.StatusBar["status"].Text = String.Format("Status:{0}", status);
            // Milliseconds are divided by 1000 and shown to three decimals, so 2500 ms displays as
            // 2.500.
            this.StatusBar["time"].Text = String.Format("Fundamental Measurement Time[s]:{0:F3}", (totalMilliseconds / 1000));
        }

        /// <summary>
        /// Called from the constructor; override this, or CreatePathLossControl alone, to
        /// substitute a different path-loss setup.
        /// </summary>
        protected virtual PathLossConfiguration CreatePathLossConfiguration()
        {
            return new PathLossConfiguration(CreatePathLossControl());
        }

        protected virtual PathLossControl CreatePathLossControl()
        {
            return new PathLossControl();
        }

        /// <summary>
        /// Returns the static Model, i.e. the model of the most recently constructed viewer.
        /// </summary>
        public static String GetModel()
        {
            return Model;
        }
    }
}
