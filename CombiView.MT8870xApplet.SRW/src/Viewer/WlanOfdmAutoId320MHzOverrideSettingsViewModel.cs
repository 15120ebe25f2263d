/*
 * Backs the override dialog with three per-frequency-band choices. Each choice is read from and
 * written to the segment's 20 MHz standard override, so the view model keeps no copy and changes
 * reach the segment immediately. Closing is left to whoever assigns CloseAction.
 */
using System;
using System.Windows.Input;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// View model for the automatic identification override dialog of a 320 MHz auto-ID segment;
    /// every property reads and writes straight through to the segment's 20 MHz standard override.
    /// </summary>
    public class WlanOfdmAutoId320MHzOverrideSettingsViewModel : BindableObject
    {
        private WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentifySegment;

        private DelegateCommand closeCommand;

        public WlanOfdmAutoId320MHzOverrideSettingsViewModel(WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentifySegment)
        {
            this.wlanOfdmAutoIdentifySegment = wlanOfdmAutoIdentifySegment;
            // The command ignores its parameter and only calls CloseExecute.
            this.closeCommand = new DelegateCommand((param) => this.CloseExecute());
        }

        /// <summary>
        /// This is a single settable delegate, so the last assignment replaces any earlier handler.
        /// If it is left null, the close command does nothing.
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
                // Comparing first avoids a redundant write and a change event when the view echoes
                // the current value back.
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
                    // The same compare, write and notify pattern is used for each band.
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
                    // This class does not listen to the segment, so a change made there by other
                    // code raises no event here.
                    this.wlanOfdmAutoIdentifySegment.WlanOfdm20MHzStandardOverride.FrequencyGreaterThan4GHz = value;
                    this.OnPropertyChanged(() => this.FrequencyGreaterThan4GHz);
                }
            }
        }

        private void CloseExecute()
        {
            // The check makes the command a no-op until an owner assigns CloseAction.
            if (this.CloseAction != null)
            {
                this.CloseAction();
            }
        }
    }
}
