/*
 * Lists combined WLAN OFDM EVM results as two numeric rows, one in dB and one in percent. The rows
 * are rebuilt on construction, on a change of Enabled and on each numeric refresh. Only the dB row
 * carries an upper limit and a pass flag. The limit is taken from a separate
 * WlanOfdmEvmMeasurement, and it is omitted when that measurement has no EvmUpperLimit.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmEvmCombinedMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// Single scale factor shared by both rows.
        /// </summary>
        private const double NumericResultScaleFactor = 1.0;
        private readonly WlanOfdmCombinedEvmMeasurement wlanOfdmCombinedEvmMeasurement;
        /// <summary>
        /// Used only for its EvmUpperLimit. The combined measurement supplies the values.
        /// </summary>
        private readonly WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement;
        private Dispatcher dispatcher;
        private bool disposed;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="wlanOfdmCombinedEvmMeasurement">WlanOfdmCombinedEvmMeasurement instance</param>
        /// <param name="wlanOfdmEvmMeasurement">WlanOfdmEvmMeasurement instance</param>
        public WlanOfdmEvmCombinedMeas(WlanOfdmCombinedEvmMeasurement wlanOfdmCombinedEvmMeasurement, WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement)
            : base("Combined EVM", wlanOfdmCombinedEvmMeasurement)
        {
            Enabled = wlanOfdmCombinedEvmMeasurement.Enabled;
            this.wlanOfdmCombinedEvmMeasurement = wlanOfdmCombinedEvmMeasurement;
            this.wlanOfdmEvmMeasurement = wlanOfdmEvmMeasurement;
            // This view offers no limits command.
            HasLimits = false;
            PropertyChanged += ViewerPropertyChanged;
            dispatcher = Dispatcher.CurrentDispatcher;
            UpdateResults();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Release both managed and unmanaged resources if true; else release only the unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Update numeric results
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // The list is rebuilt synchronously on the constructing thread's dispatcher before the
            // base refresh, so the base sees the new rows.
            dispatcher.Invoke(DispatcherPriority.Send, 
                                         new Action(() => 
                                         {  
                                             UpdateResults(); 
                                         }));
            base.UpdateNumericResults();
        }

        /// <summary>
        /// External property changed handler
        /// </summary>
        /// <param name="sender">sender instance</param>
        /// <param name="e">event arguments</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // Keeps the combined measurement's Enabled in step with the view. A disabled view
                // ends up with no rows.
                wlanOfdmCombinedEvmMeasurement.Enabled = Enabled;
                UpdateResults();
            }
        }

        /// <summary>
        /// Update results
        /// </summary>
        private void UpdateResults()
        {
            // Clearing first prevents duplicate rows, because each rebuild adds both rows again.
            ClearNumericResults();

            if (Enabled)
            {
                // The current CombinedEvmResult object is captured here. Later rebuilds pick up a
                // replaced result object, because each rebuild reads the property again.
                AddResults(wlanOfdmCombinedEvmMeasurement.CombinedEvmResult);
            }
        }

        /// <summary>
        /// Add results
        /// </summary>
        private void AddResults(WlanOfdmEvmCombinedResult result)
        {
            string mode = "Combined EVM ";
            Func<double> upperLimit = null;
            // With no EvmUpperLimit, upperLimit stays null and the dB row shows no limit. The
            // limit value itself is read lazily on each refresh.
            if (wlanOfdmEvmMeasurement.EvmUpperLimit != null)
            {
                upperLimit = () => wlanOfdmEvmMeasurement.EvmUpperLimit.Value;
            }
            // Average, minimum and maximum are bound through lambdas on the captured result, with
            // EvmPassed as the pass flag.
            Add(new BaseNumericResult(string.Format("{0}(dB)", mode), null,
                                            () => result.EvmAvgdB,
                                            () => result.EvmMindB,
                                            () => result.EvmMaxdB,
                                            NumericResultScaleFactor, upperLimit, null,
                                            () => result.EvmPassed,
                                            null,
                                            "{0:F1}"));

            // The percent row repeats the statistics without a limit or pass flag.
            Add(new BaseNumericResult(string.Format("{0}(%)", mode), null,
                                            () => result.EvmAvgPct,
                                            () => result.EvmMinPct,
                                            () => result.EvmMaxPct,
                                            NumericResultScaleFactor, null, null, null, null, "{0:F1}"));
        }
    }
}
