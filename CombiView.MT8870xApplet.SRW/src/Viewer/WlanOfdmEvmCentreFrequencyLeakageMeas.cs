using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// View model for Center Frequency Leakage.
    /// </summary>
    public class WlanOfdmEvmCentreFrequencyLeakageMeas : BaseSegmentMeasurement
    {
        private const double NumericResultScaleFactor = 1.0f;
        private WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement;
        private Dispatcher dispatcher;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the WlanOfdmEvmCentreFrequencyLeakageMeas class.
        /// </summary>
        /// <param name="wlanOfdmEvmMeasurement">The WlanOfdmEvmMeasurement object on which to base
        /// this viewer and that will handle receipt of new results.</param>
        public WlanOfdmEvmCentreFrequencyLeakageMeas(WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement)
            : base(Properties.Resources.WlanCFL, wlanOfdmEvmMeasurement)
        {
            // Enabled is copied before ViewerPropertyChanged is attached, so this assignment does
            // not write back to the measurement.
            Enabled = wlanOfdmEvmMeasurement.CenterFrequecyLeakageEnabled;
            this.wlanOfdmEvmMeasurement = wlanOfdmEvmMeasurement;

            HasLimits = true;
            LimitsConfigurationCommand =
                new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());

            this.PropertyChanged += ViewerPropertyChanged;
            dispatcher = Dispatcher.CurrentDispatcher;
            // This runs after the dispatcher is stored, so the initial rows reflect the current
            // EvmResult and the current Enabled state.
            UpdateResults();
        }
        
        /// <summary>
        /// Disposes of this object.
        /// </summary>
        /// <param name="disposing">Indicates whether to dispose of managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                this.PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Updates the numeric results.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() => UpdateResults()));
            base.UpdateNumericResults();
        }

        /// <summary>
        /// Handles a change to the Enabled property of this object by updating the measurement
        /// object as needed.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">Details about the event.</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Enabled is written back on every property change, not only a change of Enabled. Only
            // a change of Enabled rebuilds the rows.
            this.wlanOfdmEvmMeasurement.CenterFrequecyLeakageEnabled = Enabled;

            if (e.PropertyName == "Enabled")
            {
                UpdateResults();
            }
        }

        /// <summary>
        /// Updates the results.
        /// </summary>
        private void UpdateResults()
        {
            // Rows are rebuilt on every update, so the delegates always capture the current
            // EvmResult object.
            ClearNumericResults();
            if (Enabled)
            {
                AddResults(this.wlanOfdmEvmMeasurement.EvmResult);
            }
        }

        /// <summary>
        /// Adds the EVM results
        /// </summary>
        /// <param name="result">The EVM result.</param>
        private void AddResults(WlanOfdmEvmResult result)
        {
            // With no leakage limit configured, the upper limit stays null and the row is shown
            // without a limit.
            Func<double> upperLimit = null;

            if (this.wlanOfdmEvmMeasurement.CentreFrequencyLeakageLimit != null)
            {
                upperLimit = () => this.wlanOfdmEvmMeasurement.CentreFrequencyLeakageLimit.Value;
            }

            Add(new BaseNumericResult(
                Properties.Resources.WlanCenterFrequencyLeakage,
                () => result.CentreFrequencyLeakage,
                NumericResultScaleFactor,
                upperLimit,
                null,
                () => result.CentreFrequencyLeakagePassed,
                null,
                "{0:F2}")
                );

            // The DC power row has no limits or pass state and only shows the value.
            string DCPowerName = 
                Properties.Resources.WlanCFL + " " + Properties.Resources.MeasureUnits_dBm;

            Add(new BaseNumericResult(
                DCPowerName,
                () => result.CentFreqLeakDCPwr,
                NumericResultScaleFactor,
                null,
                null,
                null,
                null,
                "{0:F2}")
                );
        }
        
        /// <summary>
        /// Opens the configure limits window.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            Window dialog = null;

            // A count of one selects the plain limits window built from the single entry. Any
            // other count, including zero, goes to the tree view model.
            if (this.wlanOfdmEvmMeasurement.TcflLimitsConfig.Count == 1)
            {
                // Single-core measurement, so we won't use the standard-specific window.

                dialog = new LimitConfigurationWindow(
                    this.wlanOfdmEvmMeasurement.TcflLimitsConfig[0].Limits);
            }
            else
            {
                // Dual-core measurement, so we'll use the standard-specific window
                // to ensure that all limits are persistent.

                var viewModel = new WlanOfdmEvmCentreFrequencyLeakageLTVM(
                    this.wlanOfdmEvmMeasurement.TcflLimitsConfig);

                dialog = new LimitConfigurationTreeWindow(viewModel);
            }

            OpenConfigurationDialog(dialog);
        }
    }
}
