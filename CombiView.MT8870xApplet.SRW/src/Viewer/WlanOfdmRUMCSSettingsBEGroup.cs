/*
 * Lets a user open an RU settings dialog for a capture segment of the OFDM auto-identify, 320 MHz
 * auto-identify or 802.11be standard. The constructor stores the segment in the typed field that
 * matches its standard and wraps RUCommandExecute in RUSettingsCommand. Each execution builds a
 * new dialog and view model from that field and shows it through the parent viewer, so
 * ParentViewer must be set before the command runs.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.SegmentAnalysisSettings.WlanGeneric;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows.Input;
using System.Timers;
using static Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.SRWViewer;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmRUMCSSettingsBEGroup
    {
        private WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment = null;
        private WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentify320MHzSegment = null;
        private Wlan80211beSegment wlan80211beSegment = null;
        private ICommand ruSettingsCommand;
        private WlanOfdmRUSettingsBEView ruSettingsDialog;
        private WlanOfdmRUSettingsBEViewModel ruSettingsViewModel;
        private SRWViewer parentViewer;

        public WlanOfdmRUMCSSettingsBEGroup(CaptureSegment segment)
            
        {
            // At most one typed field is filled. For any other standard all three stay null, and a
            // segment whose runtime type does not match its standard also leaves the field null,
            // because the as cast yields null.
            if (segment.Standard == SRWireless.Common.WirelessStandard.WLan_Ofdm_Auto) {
                wlanOfdmAutoIdentifySegment = segment as WlanOfdmAutoIdentifySegment;
            }
            else if (segment.Standard == SRWireless.Common.WirelessStandard.WLan_Ofdm_Auto_320MHz) {
                wlanOfdmAutoIdentify320MHzSegment = segment as WlanOfdmAutoIdentify320MHzSegment;
            }
            else if (segment.Standard == SRWireless.Common.WirelessStandard.WLan_BE) {
                wlan80211beSegment = segment as Wlan80211beSegment;
            }
            // The command parameter is ignored, so every execution runs the same dialog-opening
            // logic.
            this.ruSettingsCommand = new DelegateCommand(param => this.RUCommandExecute());
        }

        /// <summary>
        /// Button opens RU settings dialog.
        /// </summary>
        [ReNaming(DisplayedText = "RU Setting")]
        public ICommand RUSettingsCommand {
            get { return ruSettingsCommand; }
        }

        internal SRWViewer ParentViewer { 
            get { return parentViewer; }
            set { parentViewer = value; }
        }
        
        /// <summary>
        /// The OFDM auto-identify, 320 MHz auto-identify and 802.11be segments each get a new view
        /// model here.
        /// </summary>
        private void RUCommandExecute() 
        {
            ruSettingsDialog = new WlanOfdmRUSettingsBEView();
            if (wlanOfdmAutoIdentifySegment != null) {
                ruSettingsViewModel = new WlanOfdmRUSettingsBEViewModel(wlanOfdmAutoIdentifySegment);
            } else if (wlanOfdmAutoIdentify320MHzSegment != null) {
                ruSettingsViewModel = new WlanOfdmRUSettingsBEViewModel(wlanOfdmAutoIdentify320MHzSegment);
            } else if (wlan80211beSegment != null) {
                ruSettingsViewModel = new WlanOfdmRUSettingsBEViewModel(wlan80211beSegment);
            }
            // If no typed field is set, the data context is the view model from an earlier
            // execution, or null on the first execution.
            ruSettingsDialog.DataContext = ruSettingsViewModel;
            parentViewer.ShowChildDialog(ruSettingsDialog);
        }
    }
}
