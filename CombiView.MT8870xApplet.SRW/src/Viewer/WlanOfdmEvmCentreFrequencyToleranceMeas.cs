/*
 * Presents the centre frequency tolerance figures of a WLAN OFDM EVM measurement as a segment
 * measurement with numeric results and configurable limits. The constructor takes the enabled flag
 * from the measurement, subscribes to its own property changes, captures the current thread's
 * dispatcher and builds the result list. Changes to Enabled are written back to the measurement
 * and rebuild the list. Numeric updates run that rebuild on the captured dispatcher before the
 * base update.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.ComponentModel;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmEvmCentreFrequencyToleranceMeas : BaseSegmentMeasurement
    {
        private const double NumericResultScaleFactor = 1.0D;
        private WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement;
        private System.Windows.Threading.Dispatcher dispatcher;
        private bool disposed;

        public WlanOfdmEvmCentreFrequencyToleranceMeas(WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement)
            : base("Center Frequency Tolerance", wlanOfdmEvmMeasurement)
        {
            // This runs before the handler is attached below, so setting Enabled here does not
            // write back to the measurement.
            this.Enabled = wlanOfdmEvmMeasurement.CenterFrequecyToleranceEnabled;
            this.wlanOfdmEvmMeasurement = wlanOfdmEvmMeasurement;
            this.HasLimits = true;
            this.LimitsConfigurationCommand = new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());
            this.PropertyChanged += this.ViewerPropertyChanged;
            // Captured so that UpdateNumericResults can rebuild the results on the thread that
            // built this viewer.
            this.dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this.UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag means repeated Dispose calls detach the handler and call the base only
            // once.
            if (!this.disposed)
            {
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }
        protected override void UpdateNumericResults()
        {
            // Invoke at Send priority blocks until the rebuild has finished, so the base update
            // sees the new result list.
            this.dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, (Action)(() => this.UpdateResults()));

            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change, not only Enabled, copies Enabled back to the measurement.
            this.wlanOfdmEvmMeasurement.CenterFrequecyToleranceEnabled = this.Enabled;
            if (e.PropertyName == "Enabled")
            {
                this.UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first leaves an empty list when disabled, and stops a repeated enable from
            // adding duplicate rows.
            this.ClearNumericResults();
            if (this.Enabled)
            {
                // EvmResult is read once here; the result lambdas keep that object, so a replaced
                // result object is only picked up by another UpdateResults.
                this.AddResults(this.wlanOfdmEvmMeasurement.EvmResult);
            }
        }

        /// <summary>
        /// Adds the specified results.
        /// </summary>
        /// <param name="result">The WLAN ODFM EVM results.</param>
        private void AddResults(WlanOfdmEvmResult result)
        {
            // Only the ppm row supplies lambdas for the tolerance limit and the pass flag; the Hz
            // row passes null in those slots. The formats show 12.34 as "12.3" and 1234.4 as
            // "1234".
            this.Add(new BaseNumericResult("Center Frequency Tolerance (ppm)", () => result.CentreFrequencyTolerancePpm, NumericResultScaleFactor, () => this.wlanOfdmEvmMeasurement.CentreFrequencyToleranceLimit.Value, null, () => result.CentreFrequencyTolerancePassed, null, "{0:F1}"));
            this.Add(new BaseNumericResult("Center Frequency Tolerance (Hz)", () => result.CentreFrequencyToleranceHz, NumericResultScaleFactor, null, null, null, null, "{0:F0}"));
        }

        private void OpenConfigureLimitsWindow()
        {
            Window limitConfigureWindow = null;

            // With exactly one configuration its Limits are edited directly; zero or several
            // configurations go to the tree window.
            if (this.wlanOfdmEvmMeasurement.TcftLimitsConfig.Count == 1)
            {
                limitConfigureWindow = new LimitConfigurationWindow(this.wlanOfdmEvmMeasurement.TcftLimitsConfig[0].Limits);
            }
            else
            {
                var tcftLimitsTreeViewModel = new WlanOfdmEvmCentreFrequencyToleranceLTVM(this.wlanOfdmEvmMeasurement.TcftLimitsConfig);
                limitConfigureWindow = new LimitConfigurationTreeWindow(tcftLimitsTreeViewModel);    
            }

            this.OpenConfigurationDialog(limitConfigureWindow);        
        }
    }
}
