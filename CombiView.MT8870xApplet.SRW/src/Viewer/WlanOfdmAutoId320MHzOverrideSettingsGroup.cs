/*
 * Exposes a command that opens the auto-ID override dialog for a 320 MHz segment, shown through
 * the parent viewer. Each run replaces the stored view and view model with new ones bound to the
 * same segment. ParentViewer must be set before the command runs, because the dialog is shown
 * through it.
 */
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// View model for the auto-ID override button of a 320 MHz auto-ID segment; it builds a fresh
    /// dialog and view model each time the command runs.
    /// </summary>
    public class WlanOfdmAutoId320MHzOverrideSettingsGroup
    {
        private WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentifySegment;
        private ICommand overrideSettingsCommand;
        private WlanOfdmAutoIdOverrideSettingsView overrideSettingsDialog;
        private WlanOfdmAutoId320MHzOverrideSettingsViewModel overrideSettingsViewModel;
        private bool overrideSettingIsHidden;
        private SRWViewer parentViewer;

        public WlanOfdmAutoId320MHzOverrideSettingsGroup(WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentifySegment)
        {
            this.wlanOfdmAutoIdentifySegment = wlanOfdmAutoIdentifySegment;
            overrideSettingsCommand = new DelegateCommand((param) => OverrideSettingsCommandExecute());
            // Visibility is decided once here from the 802.11p transmit measurements option. A
            // later change to that option is not picked up.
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
            // The setter is private and raises no notification, and in this class it is only set
            // in the constructor.
            private set { overrideSettingIsHidden = value; }
        }        

        private void OverrideSettingsCommandExecute()
        {
            overrideSettingsDialog = new WlanOfdmAutoIdOverrideSettingsView();
            overrideSettingsViewModel = new WlanOfdmAutoId320MHzOverrideSettingsViewModel(wlanOfdmAutoIdentifySegment);
            // The data context is assigned before the dialog is shown, so its bindings see the
            // view model from the start.
            overrideSettingsDialog.DataContext = overrideSettingsViewModel;

            parentViewer.ShowChildDialog(overrideSettingsDialog);
        }
    }
}
