/*
 * Gives OFDM segment views an "RU Setting" button. The constructor keeps the segment in one of
 * four typed fields, chosen by its wireless standard. Running the command builds an RU settings
 * view and a view model from whichever field was set, then shows it through ParentViewer.
 * ParentViewer must therefore be assigned before the command runs.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.SegmentAnalysisSettings.WlanGeneric;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Class contains the OFDM specific segment analysis settings.
    /// </summary>
    public class WlanOfdmRUMCSSettingsGroup
    {
        private WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment = null;
        private WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentify320MHzSegment = null;
        private Wlan80211axSegment wlan80211axSegment = null;
        private Wlan80211beSegment wlan80211beSegment = null;
        private ICommand ruSettingsCommand;
        private WlanOfdmRUSettingsView ruSettingsDialog;
        private WlanOfdmRUSettingsViewModel ruSettingsViewModel;
        private SRWViewer parentViewer;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="segment">WLAN OFDM segment.</param>
        public WlanOfdmRUMCSSettingsGroup(CaptureSegment segment)
        {
            // At most one of the four segment fields is set. For any other standard all four stay
            // null, and RUCommandExecute then keeps the previous view model, which is null on the
            // first run.
            if (segment.Standard == Rendalor.SELNOVAN.SRWireless.Common.WirelessStandard.WLan_Ofdm_Auto)
            {
                // The as cast yields null if the runtime type does not match, so RUCommandExecute
                // skips this branch.
                wlanOfdmAutoIdentifySegment = segment as WlanOfdmAutoIdentifySegment;
            }
            else if (segment.Standard == Rendalor.SELNOVAN.SRWireless.Common.WirelessStandard.WLan_Ofdm_Auto_320MHz)
            {
                // RUCommandExecute builds the dialog's view model from this segment for that standard.
                wlanOfdmAutoIdentify320MHzSegment = segment as WlanOfdmAutoIdentify320MHzSegment;
            }
            else if (segment.Standard == Rendalor.SELNOVAN.SRWireless.Common.WirelessStandard.WLan_AX)
            {
                // Kept for the 802.11ax branch in RUCommandExecute.
                wlan80211axSegment = segment as Wlan80211axSegment;
            }
            else if (segment.Standard == Rendalor.SELNOVAN.SRWireless.Common.WirelessStandard.WLan_BE)
            {
                // Kept for the 802.11be branch in RUCommandExecute.
                wlan80211beSegment = segment as Wlan80211beSegment;
            }
            // The command ignores its parameter; each run builds a fresh dialog.
            ruSettingsCommand = new DelegateCommand((param) => { RUCommandExecute(); });
        }

        /// <summary>
        /// Button opens RU settings dialog.
        /// </summary>
        [ReNaming(DisplayedText = "RU Setting")]
        public ICommand RUSettingsCommand
        {
            get
            {
                return ruSettingsCommand;
            }
        }

        /// <summary>
        /// Set by the owner; RUCommandExecute calls ShowChildDialog on it.
        /// </summary>
        internal SRWViewer ParentViewer 
        { 
            get
            {
                return parentViewer;
            }
            set
            { 
                parentViewer = value;
            }
        }

        private void RUCommandExecute()
        {
            // A new view is built on every run, and the fields keep only the latest dialog and
            // view model.
            ruSettingsDialog = new WlanOfdmRUSettingsView();
            // The checks follow the constructor's order; since at most one field is non-null, only
            // one view model is built.
            if (wlanOfdmAutoIdentifySegment != null)
            {
                ruSettingsViewModel = new WlanOfdmRUSettingsViewModel(wlanOfdmAutoIdentifySegment);
            }
            else if (wlanOfdmAutoIdentify320MHzSegment != null)
            {
                ruSettingsViewModel = new WlanOfdmRUSettingsViewModel(wlanOfdmAutoIdentify320MHzSegment);
            }
            else if (wlan80211axSegment != null)
            {
                ruSettingsViewModel = new WlanOfdmRUSettingsViewModel(wlan80211axSegment);
            }
            else if (wlan80211beSegment != null)
            {
                ruSettingsViewModel = new WlanOfdmRUSettingsViewModel(wlan80211beSegment);
            }
            ruSettingsDialog.DataContext = ruSettingsViewModel;
            // The dialog is shown through the parent viewer after the view model is bound as its
            // DataContext.
            parentViewer.ShowChildDialog(ruSettingsDialog);
        }
    }
}
