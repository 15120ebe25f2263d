/*
 * View model for a window that edits the 20 MHz standard overrides of a WLAN OFDM auto-identify
 * segment, one per frequency band. The bands are below 1 GHz, 1 to 4 GHz inclusive, and above 4
 * GHz. Each property reads and writes the segment's override object directly, so an edit takes
 * effect on the segment at once, not when the window closes. The view supplies CloseAction, and
 * CloseCommand calls it.
 */
using System;
using System.Windows.Input;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmAutoIdOverrideSettingsViewModel : BindableObject
    {
        private WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment;

        private DelegateCommand closeCommand;

        public WlanOfdmAutoIdOverrideSettingsViewModel(WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment)
        {
            this.wlanOfdmAutoIdentifySegment = wlanOfdmAutoIdentifySegment;
            // The command ignores its parameter.
            this.closeCommand = new DelegateCommand((param) => this.CloseExecute());
        }

        /// <summary>
        /// Set by the view. If it is left null, the close command does nothing.
        /// </summary>
        public Action CloseAction { get; set; }

        public ICommand CloseCommand
        {
            get { return this.closeCommand; }
        }

        public WlanOfdmAutoId20MHzStandardOverride FrequencyLessThan1GHz
        {
            get { return this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyLessThan1GHz; }
            set
            {
                // A value is written and announced only when it differs, so setting the same value
                // raises no PropertyChanged. The other two band properties follow the same rule.
                if (value != this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyLessThan1GHz)
                {
                    this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyLessThan1GHz = value;
                    this.OnPropertyChanged(() => this.FrequencyLessThan1GHz);
                }
            }
        }

        public WlanOfdmAutoId20MHzStandardOverride FrequencyBetween1GHzAnd4GHzInclusive
        {
            get { return this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyBetween1GHzAnd4GHzInclusive; }
            set
            {
                if (value != this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyBetween1GHzAnd4GHzInclusive)
                {
                    this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyBetween1GHzAnd4GHzInclusive = value;
                    this.OnPropertyChanged(() => this.FrequencyBetween1GHzAnd4GHzInclusive);
                }
            }
        }

        public WlanOfdmAutoId20MHzStandardOverride FrequencyGreaterThan4GHz
        {
            get { return this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyGreaterThan4GHz; }
            set
            {
                if (value != this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyGreaterThan4GHz)
                {
                    this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyGreaterThan4GHz = value;
                    this.OnPropertyChanged(() => this.FrequencyGreaterThan4GHz);
                }
            }
        }

        private void CloseExecute()
        {
            if (this.CloseAction != null)
            {
                this.CloseAction();
            }
        }
    }
}
