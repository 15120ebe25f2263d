/*
 * Presents the EVM results of a WLAN OFDM measurement as numeric rows for a segment view. The
 * constructor copies the measurement's EVM enable state and offers a limits-configuration command
 * only when limit configuration exists. It then builds the rows. Later refreshes come through
 * UpdateNumericResults, which rebuilds the rows on the thread that created the object. Toggling
 * Enabled writes the new state back to the measurement before rebuilding. Each rebuild clears the
 * rows and, when enabled, adds a dB row whose limit and verdict depend on the segment's standard
 * and PPDU format, followed by a % row without a limit.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmEvmMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// The same factor is handed to both the dB and the % rows, so changing it affects every
        /// EVM row this class builds.
        /// </summary>
        private const double NumericResultScaleFactor = 1;  

        /// <summary>
        /// Source of the enable flag, result, limits and segment settings. It is read again on
        /// every rebuild, so the rows follow its current state rather than a snapshot taken at
        /// construction.
        /// </summary>
        private WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement;
        /// <summary>
        /// Dispatcher of the thread that ran the constructor; later rebuilds are marshalled onto
        /// it.
        /// </summary>
        private Dispatcher dispatcher;
        /// <summary>
        /// Guards Dispose so its work happens once.
        /// </summary>
        private bool disposed;

        public WlanOfdmEvmMeas(WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement) :
            base("EVM", wlanOfdmEvmMeasurement)
        {
            // Enabled is set before the PropertyChanged handler is attached below, so this
            // initial assignment does not write back to the measurement.
            Enabled = wlanOfdmEvmMeasurement.EvmEnabled;
            this.wlanOfdmEvmMeasurement = wlanOfdmEvmMeasurement;

            // The limits command is wired up only when limit configuration exists; with a null
            // configuration neither HasLimits nor the command is set here.
            if (this.wlanOfdmEvmMeasurement.EvmLimitsConfig != null)
            {
                HasLimits = true;
                // The lambda defers the work until the command runs, so the window is built from
                // the limit configuration as it is at that moment.
                LimitsConfigurationCommand = new ConfigurationCommand(() => { this.OpenConfigureLimitsWindow(); });
            }

            PropertyChanged += ViewerPropertyChanged;
            // Whatever thread runs the constructor becomes the one that every later rebuild runs
            // on.
            dispatcher = Dispatcher.CurrentDispatcher;

            // Builds the initial rows before any refresh, giving an empty list when EVM is
            // disabled.
            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            // Repeat calls do nothing, so the handler is removed and the base disposed only once.
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke blocks until the rebuild finishes on the captured dispatcher at the highest
            // priority, so the rows are already replaced when the base refresh below runs.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                UpdateResults();
            }));

            // Runs after the rebuild, so the base refresh works on the new set of rows.
            base.UpdateNumericResults();
        }

        void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Enabled matters here; other property changes are ignored.
            if (e.PropertyName == "Enabled")
            {
                // Keeps the measurement's flag in step with the view, then rebuilds so that
                // disabling empties the rows and enabling refills them from the current result.
                this.wlanOfdmEvmMeasurement.EvmEnabled = this.Enabled;
                this.UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first means a disabled view shows no rows, and an enabled one never holds
            // rows from an earlier result alongside new ones.
            ClearNumericResults();
            if (Enabled)
            {
                AddResults(this.wlanOfdmEvmMeasurement.EvmResult);
            }
        }

        private void OpenConfigureLimitsWindow()
        {
            System.Windows.Window win = null;

            // A single configuration entry opens the flat editor on that entry's Limits; any other
            // count, including zero, uses the tree editor built over the whole list.
            if (this.wlanOfdmEvmMeasurement.EvmLimitsConfig.Count == 1)
            {
                win = new LimitConfigurationWindow(
                    this.wlanOfdmEvmMeasurement.EvmLimitsConfig[0].Limits);
            }
            else
            {
                var vm = new WlanOfdmEvmLTVM(this.wlanOfdmEvmMeasurement.EvmLimitsConfig);
                win = new LimitConfigurationTreeWindow(vm);
            }
            this.OpenConfigurationDialog(win);
        }

        /// <summary>
        /// Adds the dB row, then the % row. The getters capture this result instance and read its
        /// fields when asked, so a replaced EvmResult is picked up only by the next rebuild.
        /// </summary>
        private void AddResults(WlanOfdmEvmResult result)
        {
            Func<double> evmUpperLimit = null;
            // The limit is read through a getter each time a row asks for it, so a later change to
            // the limit's value needs no rebuild. With no limit, the rows receive a null getter.
            if (this.wlanOfdmEvmMeasurement.EvmUpperLimit != null) evmUpperLimit = () => { return this.wlanOfdmEvmMeasurement.EvmUpperLimit.Value; };
            var prefix = "EVM ";
            // With MIMO correction the dB row is titled "EVM (with MIMO Correction) (dB)";
            // otherwise, including when the flag is not true, it is "EVM (dB)".
            if (this.wlanOfdmEvmMeasurement.MimoEvmCorrection == true) prefix = "EVM (with MIMO Correction) ";

            // Only the dB row varies by standard. It carries the upper limit and the pass verdict
            // except for MU PPDUs under ax and auto-identified ax or be, and for any standard not
            // listed in these branches.
            if (this.wlanOfdmEvmMeasurement.Segment.Standard == WirelessStandard.WLan_AX)
            {
                // For 802.11ax, the MU PPDU format gets the dB row without an upper
                // limit or verdict. Every other ax format gets both.
                if ((Wlan80211axPpduFormat.PpduTypeMU) == (this.wlanOfdmEvmMeasurement.Segment as IWlan80211axConfig).axPpduFormat)
                {
                    // -- EVM Average/Min/Max
                    Add(new BaseNumericResult(
                        string.Format("{0}(dB)", prefix), null,
                        () => { return result.EvmAvgdB; },
                        () => { return result.EvmMindB; },
                        () => { return result.EvmMaxdB; },
                        NumericResultScaleFactor));
                }
                else
                {
                    // -- EVM Average/Min/Max
                    Add(new BaseNumericResult(
                        string.Format("{0}(dB)", prefix), null,
                        () => { return result.EvmAvgdB; },
                        () => { return result.EvmMindB; },
                        () => { return result.EvmMaxdB; },
                        NumericResultScaleFactor, evmUpperLimit,
                        null,
                        () => { return result.EvmPassed; }));
                }
            }
            else if (this.wlanOfdmEvmMeasurement.Segment.Standard == WirelessStandard.WLan_BE)
            {
                // For 802.11be, every PPDU format gets the dB row with the limit and verdict: the
                // measurement gives an upper limit for MU(non-OFDMA) and for TB.
                Add(new BaseNumericResult(
                    string.Format("{0}(dB)", prefix), null,
                    () => { return result.EvmAvgdB; },
                    () => { return result.EvmMindB; },
                    () => { return result.EvmMaxdB; },
                    NumericResultScaleFactor, evmUpperLimit,
                    null,
                    () => { return result.EvmPassed; }));
            }
            else if (this.wlanOfdmEvmMeasurement.Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
            {
                // For auto-identify segments the detected standard and PPDU format decide. A
                // format string of exactly "MU" under detected ax or be drops the limit and
                // verdict, while any other format, or any other detected standard, keeps them.
                var seg = this.wlanOfdmEvmMeasurement.Segment as WlanOfdmAutoIdentifySegment;

                if (seg.AutoIdWirelessStandard == WirelessStandard.WLan_AX || seg.AutoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    if (seg.PpduFormat == "MU")
                    {
                        // -- EVM Average/Min/Max
                        Add(new BaseNumericResult(
                            string.Format("{0}(dB)", prefix), null,
                            () => { return result.EvmAvgdB; },
                            () => { return result.EvmMindB; },
                            () => { return result.EvmMaxdB; },
                            NumericResultScaleFactor));
                    }
                    else
                    {
                        // -- EVM Average/Min/Max
                        Add(new BaseNumericResult(
                            string.Format("{0}(dB)", prefix), null,
                            () => { return result.EvmAvgdB; },
                            () => { return result.EvmMindB; },
                            () => { return result.EvmMaxdB; },
                            NumericResultScaleFactor, evmUpperLimit,
                            null,
                            () => { return result.EvmPassed; }));
                    }
                }
                else
                {
                    // -- EVM Average/Min/Max
                    Add(new BaseNumericResult(
                        string.Format("{0}(dB)", prefix), null,
                        () => { return result.EvmAvgdB; },
                        () => { return result.EvmMindB; },
                        () => { return result.EvmMaxdB; },
                        NumericResultScaleFactor, evmUpperLimit,
                        null,
                        () => { return result.EvmPassed; }));
                }
            }
            else if (this.wlanOfdmEvmMeasurement.Segment.Standard == WirelessStandard.WLan_Ofdm_Auto_320MHz)
            {
                // The 320 MHz auto-identify path treats only be specially: a detected be segment
                // with format "MU" gets no limit or verdict, and everything else keeps both.
                var seg = this.wlanOfdmEvmMeasurement.Segment as WlanOfdmAutoIdentify320MHzSegment;

                if (seg.AutoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    if (seg.PpduFormat == "MU")
                    {
                        // -- EVM Average/Min/Max
                        Add(new BaseNumericResult(
                            string.Format("{0}(dB)", prefix), null,
                            () => { return result.EvmAvgdB; },
                            () => { return result.EvmMindB; },
                            () => { return result.EvmMaxdB; },
                            NumericResultScaleFactor));
                    }
                    else
                    {
                        // -- EVM Average/Min/Max
                        Add(new BaseNumericResult(
                            string.Format("{0}(dB)", prefix), null,
                            () => { return result.EvmAvgdB; },
                            () => { return result.EvmMindB; },
                            () => { return result.EvmMaxdB; },
                            NumericResultScaleFactor, evmUpperLimit,
                            null,
                            () => { return result.EvmPassed; }));
                    }
                }
                else
                {
                    // -- EVM Average/Min/Max
                    Add(new BaseNumericResult(
                        string.Format("{0}(dB)", prefix), null,
                        () => { return result.EvmAvgdB; },
                        () => { return result.EvmMindB; },
                        () => { return result.EvmMaxdB; },
                        NumericResultScaleFactor, evmUpperLimit,
                        null,
                        () => { return result.EvmPassed; }));
                }
            }
            else
            {
                // -- EVM Average/Min/Max
                Add(new BaseNumericResult(
                    string.Format("{0}(dB)", prefix), null,
                    () => { return result.EvmAvgdB; },
                    () => { return result.EvmMindB; },
                    () => { return result.EvmMaxdB; },
                    NumericResultScaleFactor));
            }

            // -- EVM in %
            Add(new BaseNumericResult(
                string.Format("{0}(%)", prefix), null,
                () => { return result.EvmAvgPct; },
                () => { return result.EvmMinPct; },
                () => { return result.EvmMaxPct; },
                NumericResultScaleFactor));

        }
    }
}
