/*
 * Lists a Bluetooth in-band spurious result as numeric rows: the power in each channel from -5 to
 * +5, with limits and verdicts, plus an overall result. The whole list is rebuilt in three cases:
 * when the viewer is constructed, when its Enabled property changes, and whenever the base class
 * asks for a numeric update. That update is marshalled onto the dispatcher of the constructing
 * thread. Each row is given delegates that read the measurement's current result and limits.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// VM for results display of a Bluetooth In-Band Spurious measurement.
    /// </summary>
    public class BtInBandSpuriousMeas : BaseSegmentMeasurement
    {
        private BtInBandSpuriousMeasurement inBandSpuriousMeasurement;
        /// <summary>
        /// Dispatcher of the thread that built this object; UpdateNumericResults runs the rebuild
        /// through it.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcher;
        private bool disposed;

        /// <summary>
        /// Creates a new instance of the <see cref="BtInBandSpuriousMeas"/> class.
        /// </summary>
        /// <param name="inBandSpuriousMeasurement">The segment measurement.</param>
        public BtInBandSpuriousMeas(BtInBandSpuriousMeasurement inBandSpuriousMeasurement)
            : base("In-Band Spurious Emissions", inBandSpuriousMeasurement)
        {
            this.inBandSpuriousMeasurement = inBandSpuriousMeasurement;
            HasLimits = true;
            LimitsConfigurationCommand = new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());
            PropertyChanged += ViewerPropertyChanged;
            dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            // Builds the initial rows so the list is filled before the first numeric update.
            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Only the viewer's own handler is removed here; no handler is attached to the
                // measurement in this class.
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Updates the numeric results.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // Invoke blocks the caller until the rows are rebuilt on the dispatcher thread, so the
            // base update runs after the new rows are in place.
            dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() => this.UpdateResults()));
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Toggling Enabled rebuilds the list. This empties it when the viewer is disabled and
            // refills it when the viewer is enabled.
            if (e.PropertyName == "Enabled")
            {
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Each call adds a full set of twelve rows, so clearing first keeps rows from piling
            // up.
            ClearNumericResults();
            if (Enabled)
            {
                AddResults();
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Repetition of code.")]
        private void AddResults()
        {
            // Limits are shared by distance from the centre. Channels ±1 use
            // PowerChannel1UpperLimit, ±2 use PowerChannel2UpperLimit, and ±3 to ±5 use
            // PowerChannel345UpperLimit.
            Add(new BaseNumericResult("Channel -5 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelNeg5, 1, () => inBandSpuriousMeasurement.PowerChannel345UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelNeg5));
            Add(new BaseNumericResult("Channel -4 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelNeg4, 1, () => inBandSpuriousMeasurement.PowerChannel345UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelNeg4));
            Add(new BaseNumericResult("Channel -3 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelNeg3, 1, () => inBandSpuriousMeasurement.PowerChannel345UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelNeg3));
            Add(new BaseNumericResult("Channel -2 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelNeg2, 1, () => inBandSpuriousMeasurement.PowerChannel2UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelNeg2));
            Add(new BaseNumericResult("Channel -1 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelNeg1, 1, () => inBandSpuriousMeasurement.PowerChannel1UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelNeg1));
            // The centre channel shows power only, with no limit or per-channel verdict.
            Add(new BaseNumericResult("Channel Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannel0, 1));
            Add(new BaseNumericResult("Channel +1 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelPos1, 1, () => inBandSpuriousMeasurement.PowerChannel1UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelPos1));
            Add(new BaseNumericResult("Channel +2 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelPos2, 1, () => inBandSpuriousMeasurement.PowerChannel2UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelPos2));
            Add(new BaseNumericResult("Channel +3 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelPos3, 1, () => inBandSpuriousMeasurement.PowerChannel345UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelPos3));
            Add(new BaseNumericResult("Channel +4 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelPos4, 1, () => inBandSpuriousMeasurement.PowerChannel345UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelPos4));
            Add(new BaseNumericResult("Channel +5 Power (dBm)", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannelPos5, 1, () => inBandSpuriousMeasurement.PowerChannel345UpperLimit.Value, null, () => inBandSpuriousMeasurement.BtInBandSpuriousResult.ResultChannelPos5));
            // The overall row is enabled only when a result exists and its centre channel power is
            // not NaN. The flag is fixed when the row is built and is recomputed on each rebuild.
            bool isEnabled = false;
            if (inBandSpuriousMeasurement != null && inBandSpuriousMeasurement.BtInBandSpuriousResult != null
                && !Double.IsNaN(inBandSpuriousMeasurement.BtInBandSpuriousResult.PowerChannel0))
            {
                isEnabled = true;
            }

            Add(new BaseNumericResult("Overall result", () => inBandSpuriousMeasurement.BtInBandSpuriousResult.Result, null, isEnabled));
        }

        /// <summary>
        /// Opens the configure limits window.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            // Edits the measurement's limits collection in the limit configuration dialog.
            LimitConfigurationWindow limitConfigurationWindow = new LimitConfigurationWindow(inBandSpuriousMeasurement.MeasurementLimits);
            OpenConfigurationDialog(limitConfigurationWindow);
        }
    }
}
