/*
 * Shows the average power-on and power-off ramp times of a wrapped power profile measurement as
 * two numeric rows, each with an upper limit and a pass flag. The rows are rebuilt from the
 * measurement's current result in three cases: at construction, when the enabled state changes,
 * and each time UpdateNumericResults runs. The rebuild in UpdateNumericResults is marshalled onto
 * the dispatcher captured in the constructor. The limits dialog edits the measurement's limit set
 * directly.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.ComponentModel;
    using System.Windows.Threading;

    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    public class WlanDsssPowerProfileNumericMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// Raw ramp times are multiplied by 1E6 for display. For example, 0.0000025 becomes 2.5 and
        /// prints as "2.50" with the F2 format.
        /// </summary>
        private const double NumericResultScaleFactor = 1E6;  // Convert to uS

        private WlanDsssPowerProfileNumericMeasurement wlanDsssPowerProfileNumericMeasurement;

        private Dispatcher dispatcher;

        private bool disposed;

        public WlanDsssPowerProfileNumericMeas(WlanDsssPowerProfileNumericMeasurement wlanDsssPowerProfileNumericMeasurement)
            : base("Power Ramp", wlanDsssPowerProfileNumericMeasurement)
        {
            this.wlanDsssPowerProfileNumericMeasurement = wlanDsssPowerProfileNumericMeasurement;
            this.PropertyChanged += this.ViewerPropertyChanged;

            this.HasLimits = true;
            this.LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => { this.OpenConfigureLimitsWindow(); });

            this.dispatcher = Dispatcher.CurrentDispatcher;

            // Rows are filled at once, so they appear before the first update arrives. If Enabled
            // is false, the list stays empty.
            this.UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke is synchronous, so the rows are replaced before the base update runs.
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { this.UpdateResults(); }));
            base.UpdateNumericResults();
        }

        private void OpenConfigureLimitsWindow()
        {
            LimitConfigurationWindow configLimitsWindow = new LimitConfigurationWindow(this.wlanDsssPowerProfileNumericMeasurement.MeasurementLimits);
            this.OpenConfigurationDialog(configLimitsWindow);
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // The rows are rebuilt before the flag is copied to the measurement, and both
                // follow the viewer's Enabled value.
                this.UpdateResults();
                this.wlanDsssPowerProfileNumericMeasurement.Enabled = this.Enabled;
            }
        }

        private void UpdateResults()
        {
            // Every call clears the list and rebuilds it completely, with no check for whether the
            // shown rows already match.
            this.ClearNumericResults();

            if (this.Enabled)
            {
                this.AddResults(wlanDsssPowerProfileNumericMeasurement.NumericResult);
            }
        }

        private void AddResults(WlanPowerProfileResult result)
        {
            // Each row's delegates capture the result object passed in, while the upper limits are
            // read from the measurement each time they are needed.
            this.Add(new BaseNumericResult(
                "Average Power-on Ramp Time (µs)",
                () => { return result.AveragePowerOn; },
                scaleFactor: NumericResultScaleFactor,
                upperLimitPropertyToRead: () => { return this.wlanDsssPowerProfileNumericMeasurement.PowerOnUpperLimit.Value; },
                upperLimitPassPropertyToRead: () => { return result.AveragePowerOnPassed; },
                formatString: "{0:F2}"));

            this.Add(new BaseNumericResult(
                "Average Power-off Ramp Time (µs)",
                () => { return result.AveragePowerOff; },
                scaleFactor: NumericResultScaleFactor,
                upperLimitPropertyToRead: () => { return this.wlanDsssPowerProfileNumericMeasurement.PowerOffUpperLimit.Value; },
                upperLimitPassPropertyToRead: () => { return result.AveragePowerOffPassed; },
                formatString: "{0:F2}"));
        }
    }
}
