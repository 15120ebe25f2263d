/*
 * Shows a single unused tone error row for a WLAN OFDM EVM measurement. The viewer's Enabled flag
 * is kept in step with the measurement's UnusedToneErrorEnabled, and the row is shown only while
 * the viewer is enabled. UpdateResults clears and rebuilds the row. It runs at construction,
 * whenever Enabled changes, and on each UpdateNumericResults call, where it is marshalled to the
 * dispatcher. The limits dialog is a plain window for exactly one limits configuration and a tree
 * window otherwise.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Graphical representation of the unused tone error information
    /// </summary>
    public class WlanOfdmEvmUnusedToneErrorMeas : BaseSegmentMeasurement
    {
        private const double NumericResultScaleFactor = 1.0;

        private WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement;
        private Dispatcher dispatcher;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmEvmUnusedToneErrorMeas"/> class.
        /// </summary>
        /// <param name="wlanOfdmEvmMeasurement">The associated WLAN EVM Measurement.</param>
        public WlanOfdmEvmUnusedToneErrorMeas(WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement) : base("Unused Tone Error", wlanOfdmEvmMeasurement)
        {
            // Enabled is set before the handler is attached, so this initial value is not written
            // back to the measurement.
            Enabled = wlanOfdmEvmMeasurement.UnusedToneErrorEnabled;
            this.wlanOfdmEvmMeasurement = wlanOfdmEvmMeasurement;
            this.HasLimits = false;
            LimitsConfigurationCommand = new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());

            PropertyChanged += ViewerPropertyChanged;
            // UpdateNumericResults invokes UpdateResults on this dispatcher, the thread that built
            // the viewer.
            dispatcher = Dispatcher.CurrentDispatcher;

            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Updates the numeric results.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // The row is rebuilt synchronously on the dispatcher thread before the base update
            // runs.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                UpdateResults();
            }));

            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every viewer property change, not only Enabled, writes the Enabled flag back to the
            // measurement.
            wlanOfdmEvmMeasurement.UnusedToneErrorEnabled = Enabled;
            if (e.PropertyName == "Enabled")
            {
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first keeps repeated updates from stacking duplicate rows.
            ClearNumericResults();
            if (Enabled)
            {
                AddResults(wlanOfdmEvmMeasurement.EvmResult);
            }
        }

        private void AddResults(WlanOfdmEvmResult result)
        {
            // We can't use Lambda overloads because the limits can be changed and only the UI can resolve that change
            Func<double> unusedToneErrorLimitsMaxFunc = null;
            // With no limit object, the row has no upper limit. Otherwise Value is read when the
            // row is displayed, so edited limits appear without rebuilding.
            if (wlanOfdmEvmMeasurement.UnusedToneErrorLimit != null)
            {
                unusedToneErrorLimitsMaxFunc = () => wlanOfdmEvmMeasurement.UnusedToneErrorLimit.Value;
            }

            // Only show this result if the EVM result is visible
            var unusedToneErrorVisible = result != null && !double.IsNaN(result.EvmAvgdB);

            // A missing result or a NaN value still adds a row, with the same label and limit but
            // no value or pass functions, so the row stays in place.
            if (result != null && !double.IsNaN(result.UnusedToneError))
            {
                Add(new BaseNumericResult("Unused Tone Error (dB)", () => result.UnusedToneError, NumericResultScaleFactor, unusedToneErrorLimitsMaxFunc, null, () => result.UnusedToneErrorPassed, null));
            }
            else
            {
                Add(new BaseNumericResult("Unused Tone Error (dB)", null, null, null, null, NumericResultScaleFactor, unusedToneErrorLimitsMaxFunc, null, null, null));
            }
        }

        private void OpenConfigureLimitsWindow()
        {
            Window window = null;

            // Exactly one limits configuration opens its Limits directly; zero or several go to
            // the tree view model.
            if (wlanOfdmEvmMeasurement.TcflLimitsConfig.Count == 1)
            {
                window = new LimitConfigurationWindow(wlanOfdmEvmMeasurement.TcflLimitsConfig[0].Limits);
            }
            else
            {
                var viewModel = new WlanOfdmEvmUnusedToneErrorLTVM(this.wlanOfdmEvmMeasurement.TcflLimitsConfig);
                window = new LimitConfigurationTreeWindow(viewModel);
            }

            OpenConfigurationDialog(window);
        }
    }
}
