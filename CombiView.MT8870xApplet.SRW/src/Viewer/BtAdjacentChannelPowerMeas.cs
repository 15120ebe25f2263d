/*
 * Shows Bluetooth adjacent channel power results as a list of numeric rows, one per channel offset
 * plus an overall verdict. The constructor captures the current thread's dispatcher, listens to
 * its own property changes and builds the first rows. Each numeric update rebuilds the rows on
 * that dispatcher before the base update runs. Toggling Enabled also rebuilds them. Rows read
 * values through lambdas, so each read uses whatever result object the measurement holds at that
 * moment.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Threading;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Viewer class for Bluetooth Adjacent Channel Power measurement
    /// </summary>
    public class BtAdjacentChannelPowerMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// Used to store the Bluetooth Adjacent Channel Power measurement.
        /// </summary>
        private BtAdjacentChannelPowerMeasurement adjacentChannelPowerMeasurement;

        /// <summary>
        /// Used to invoke on UI thread.
        /// </summary>
        private Dispatcher dispatcher;

        /// <summary>
        /// Set to true when the object is disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="BtAdjacentChannelPowerMeas" /> class.
        /// </summary>
        /// <param name="adjacentChannelPowerMeasurement">The measurement that this viewer represents.</param>
        public BtAdjacentChannelPowerMeas(BtAdjacentChannelPowerMeasurement adjacentChannelPowerMeasurement)
            : base("Adjacent Channel Power", adjacentChannelPowerMeasurement)
        {
            this.adjacentChannelPowerMeasurement = adjacentChannelPowerMeasurement;
            this.HasLimits = true;
            // The limits command opens the limits window on demand and does nothing at
            // construction.
            this.LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => this.OpenConfigureLimitsWindow());
            this.PropertyChanged += this.ViewerPropertyChanged;
            // The dispatcher belongs to the thread running the constructor, so the viewer must be
            // created on the UI thread it will later update.
            this.dispatcher = Dispatcher.CurrentDispatcher;
            // Builds the initial rows; if the viewer is not enabled, the list is left empty.
            this.UpdateResults();
        }

        /// <summary>
        /// Disposes of the object
        /// </summary>
        /// <param name="disposing">Flag to dispose managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Unsubscribing before the base dispose stops a late Enabled change from
                // rebuilding rows on a disposed viewer; the disposed flag makes repeated Dispose
                // calls no-ops.
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Updates the numeric results.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // Invoke is synchronous at Send priority, so the rows are rebuilt on the UI thread
            // before the base update below reads them.
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => this.UpdateResults()));
            base.UpdateNumericResults();
        }

        /// <summary>
        /// Called when [viewer property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Enabled is the only property that changes which rows exist; all other notifications
            // are ignored here.
            if (e.PropertyName == "Enabled")
            {
                this.UpdateResults();
            }
        }

        /// <summary>
        /// Updates the results.
        /// </summary>
        private void UpdateResults()
        {
            // Clearing first means a rebuild never duplicates rows, and a disabled viewer ends up
            // with none.
            this.ClearNumericResults();

            if (this.Enabled)
            {
               this.AddResults();
            }
        }

        /// <summary>
        /// Adds the results.
        /// </summary>
        [SuppressMessage(category: "Microsoft.Maintainability", checkId: "CA1502:AvoidExcessiveComplexity", Justification = "Repetition of code.")]
        private void AddResults()
        {
            // Each row gets a label, a power getter, an upper-limit getter, a per-channel verdict
            // getter and an F2 format, so -35.127 is shown as -35.13. Channels ±3 to ±5 share
            // PowerChannel345UpperLimit, while ±2 uses PowerChannel2UpperLimit.
            this.Add(new BaseNumericResult("Channel -5 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelNeg5, 1, () => this.adjacentChannelPowerMeasurement.PowerChannel345UpperLimit.Value, null, () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.ResultChannelNeg5, null, "{0:F2}"));
            this.Add(new BaseNumericResult("Channel -4 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelNeg4, 1, () => this.adjacentChannelPowerMeasurement.PowerChannel345UpperLimit.Value, null, () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.ResultChannelNeg4, null, "{0:F2}"));
            this.Add(new BaseNumericResult("Channel -3 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelNeg3, 1, () => this.adjacentChannelPowerMeasurement.PowerChannel345UpperLimit.Value, null, () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.ResultChannelNeg3, null, "{0:F2}"));
            // The ±2 rows use a separate limit from the outer channels, so a limit change here
            // does not affect ±3 to ±5.
            this.Add(new BaseNumericResult("Channel -2 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelNeg2, 1, () => this.adjacentChannelPowerMeasurement.PowerChannel2UpperLimit.Value, null, () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.ResultChannelNeg2, null, "{0:F2}"));
            // The -1, 0 and +1 rows pass null for limit and verdict, so they show power only.
            this.Add(new BaseNumericResult("Channel -1 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelNeg1, 1, null, null, null, null, "{0:F2}"));
            this.Add(new BaseNumericResult("Channel Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannel0, 1, null, null, null, null, "{0:F2}"));
            this.Add(new BaseNumericResult("Channel +1 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelPos1, 1, null, null, null, null, "{0:F2}"));
            this.Add(new BaseNumericResult("Channel +2 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelPos2, 1, () => this.adjacentChannelPowerMeasurement.PowerChannel2UpperLimit.Value, null, () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.ResultChannelPos2, null, "{0:F2}"));
            this.Add(new BaseNumericResult("Channel +3 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelPos3, 1, () => this.adjacentChannelPowerMeasurement.PowerChannel345UpperLimit.Value, null, () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.ResultChannelPos3, null, "{0:F2}"));
            this.Add(new BaseNumericResult("Channel +4 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelPos4, 1, () => this.adjacentChannelPowerMeasurement.PowerChannel345UpperLimit.Value, null, () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.ResultChannelPos4, null, "{0:F2}"));
            this.Add(new BaseNumericResult("Channel +5 Power (dBm)", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannelPos5, 1, () => this.adjacentChannelPowerMeasurement.PowerChannel345UpperLimit.Value, null, () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.ResultChannelPos5, null, "{0:F2}"));

            bool measurementCompleted = false;
            // Completion means a result object exists and the centre channel power is a number.
            // Before any measurement, PowerChannel0 is NaN, so the flag stays false.
            if (this.adjacentChannelPowerMeasurement != null && this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult != null && !double.IsNaN(this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.PowerChannel0))
            {
                measurementCompleted = true;
            }

            // The flag is passed as a value, not a lambda, so it is fixed when the rows are built.
            // It is refreshed only by the next rebuild, triggered by a numeric update or an
            // Enabled change.
            this.Add(new BaseNumericResult("Overall result", () => this.adjacentChannelPowerMeasurement.BtAdjacentChannelPowerResult.Result, null, measurementCompleted));
        }

        /// <summary>
        /// Opens the configuration window
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            // The window is handed the measurement's own MeasurementLimits, so edits made there
            // act on the same limits the row getters read through the measurement.
            LimitConfigurationWindow window = new LimitConfigurationWindow(this.adjacentChannelPowerMeasurement.MeasurementLimits);
            this.OpenConfigurationDialog(window);
        }
    }
}
