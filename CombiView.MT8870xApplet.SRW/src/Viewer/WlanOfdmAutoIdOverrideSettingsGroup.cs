/*
 * Offers a command that opens the auto-ID override settings dialog for one
 * WlanOfdmAutoIdentifySegment, and a flag that hides the command when the segment's
 * Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn is false. Each run of the command builds a fresh
 * view and view model bound to the segment and shows them through ParentViewer. ParentViewer must
 * be assigned before the command first runs; WlanOfdmAutoIdentifyAnalysis assigns it whenever its
 * own ParentViewer changes.
 */
using System.Windows;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmAutoIdOverrideSettingsGroup
    {
        private WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment;
        private ICommand overrideSettingsCommand;
        private WlanOfdmAutoIdOverrideSettingsView overrideSettingsDialog;
        private WlanOfdmAutoIdOverrideSettingsViewModel overrideSettingsViewModel;
        private bool overrideSettingIsHidden;
        private SRWViewer parentViewer;

        public WlanOfdmAutoIdOverrideSettingsGroup(WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment)
        {
            this.wlanOfdmAutoIdentifySegment = wlanOfdmAutoIdentifySegment;
            // The command parameter is ignored; every execution runs
            // OverrideSettingsCommandExecute.
            overrideSettingsCommand = new DelegateCommand((param) => OverrideSettingsCommandExecute());
            // The flag is evaluated once here, so later changes to the option do not update it.
            OverrideSettingsIsHidden = !wlanOfdmAutoIdentifySegment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn;
            
        }

        [ReNaming(DisplayedText = "Auto-ID Override...")]
        public ICommand OverrideSettingsCommand
        {
            get { return overrideSettingsCommand; }
        }

        internal SRWViewer ParentViewer
        {
            get { return parentViewer; }
            set { parentViewer = value; }
        }

        [DoNotDisplay]
        public bool OverrideSettingsIsHidden
        {
            get { return overrideSettingIsHidden; }
            private set { overrideSettingIsHidden = value; }
        }        

        /// <summary>
        /// Each call replaces the previous dialog and view model fields with new instances bound to
        /// the same segment.
        /// </summary>
        private void OverrideSettingsCommandExecute()
        {
            overrideSettingsDialog = new WlanOfdmAutoIdOverrideSettingsView();
            overrideSettingsViewModel = new WlanOfdmAutoIdOverrideSettingsViewModel(wlanOfdmAutoIdentifySegment);
            overrideSettingsDialog.DataContext = overrideSettingsViewModel;

            // ParentViewer must already be set at this point, because parentViewer is dereferenced
            // directly.
            parentViewer.ShowChildDialog(overrideSettingsDialog);
        }
    }
}
