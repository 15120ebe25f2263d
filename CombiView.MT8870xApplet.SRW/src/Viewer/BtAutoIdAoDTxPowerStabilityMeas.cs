/*
 * Shows the BLE AoD Tx power stability results as a list of numeric rows that is rebuilt from
 * scratch. It is rebuilt on construction, on a change of Enabled and on every numeric refresh. A
 * non-BLE standard gets one placeholder row. The limits command exists only when the measurement
 * carries a limits configuration.
 */
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtAutoIdAoDTxPowerStabilityMeas : BaseSegmentMeasurement
    {
        private readonly BtAutoIdAoDTxPowerStabilityMeasurement aoDTxPowerStabilityMeasurement;
        /// <summary>
        /// Dispatcher of the constructing thread; the result list is always rebuilt on it.
        /// </summary>
        private Dispatcher dispatcher;
        /// <summary>
        /// Makes a repeated Dispose a no-op, so the handler is detached and the base disposed only
        /// once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="aoDTxPowerStabilityMeasurement">BtAutoIdAoDTxPowerStabilityMeasurement instance</param>
        public BtAutoIdAoDTxPowerStabilityMeas(BtAutoIdAoDTxPowerStabilityMeasurement aoDTxPowerStabilityMeasurement)
            : base("AoD Tx Power Stability", aoDTxPowerStabilityMeasurement)
        {
            // Enabled is copied before the handler is subscribed, so this first assignment is not
            // pushed back into the measurement.
            Enabled = aoDTxPowerStabilityMeasurement.Enabled;
            this.aoDTxPowerStabilityMeasurement = aoDTxPowerStabilityMeasurement;
            if (this.aoDTxPowerStabilityMeasurement.AoDTxPowerStabilityLimitsConfig != null)
            {
                // Without a limits configuration, HasLimits keeps its base value and no command is
                // created, so the window cannot be opened.
                HasLimits = true;
                LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => OpenConfigureLimitsWindow());
            }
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
            // The list is rebuilt synchronously on the UI thread before the base refresh runs, so
            // the base always sees the current rows.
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
                // Keeps the measurement's Enabled in step with the view and rebuilds the rows.
                // When disabled, the list stays empty.
                aoDTxPowerStabilityMeasurement.Enabled = Enabled;
                UpdateResults();
            }
        }

        /// <summary>
        /// Update results
        /// </summary>
        private void UpdateResults()
        {
            // Clearing first prevents duplicate rows, because each rebuild adds every row again.
            ClearNumericResults();

            if (Enabled)
            {
                AddResults();
            }
        }

        /// <summary>
        /// Add results
        /// </summary>
        private void AddResults()
        {
            // Any standard other than BluetoothLowEnergy falls back to the placeholder row, so the
            // list is never empty while enabled.
            if (aoDTxPowerStabilityMeasurement.Segment.CurrentStandard != WirelessStandard.BluetoothLowEnergy)
            {
                AddEmptyResults();
                return;
            }
            AddBleResults();
        }

        private void AddBleResults()
        {
            // Values are read through lambdas, so each refresh reads the latest
            // BleAoDTxPowerStabilityResult rather than a copy.
            Add(new BaseNumericResult("Average of P_REF (dBm)",
                          () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.AverageOfP_REF, "{0:F2}"));
            Add(new BaseNumericResult("Maximum deviation of P_REF (dB)",
                          () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.MaximumDeviationOfP_REF, "{0:F2}"));
            Add(new BaseNumericResult("Average of P_n (dBm)",
                          () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.AverageOfP_n, "{0:F2}"));
            Add(new BaseNumericResult("Maximum deviation of P_n (dB)",
                          () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.MaximumDeviationOfP_n, "{0:F2}"));
            // Only the two ratio rows carry a limit and a pass flag. The limits are read lazily
            // from TxPowerStabilityREFLimit and TxPowerStabilityNLimit.
            Add(new BaseNumericResult("P_REF ratio",
                          () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.P_REFRatio, 1.0,
                          () => aoDTxPowerStabilityMeasurement.TxPowerStabilityREFLimit.Value, null,
                          () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.P_REFRatioTestPassed, null, "{0:F2}"));
            Add(new BaseNumericResult("Maximum of P_n ratio",
                          () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.MaximumOfP_nRatio, 1.0,
                          () => aoDTxPowerStabilityMeasurement.TxPowerStabilityNLimit.Value, null,
                          () => aoDTxPowerStabilityMeasurement.BleAoDTxPowerStabilityResult.P_nRatioTestPassed, null, "{0:F2}"));
        }

        private void AddEmptyResults()
        {
            // The placeholder passes null value and limit getters, so the row shows a name with no
            // value.
            Add(new BaseNumericResult("Average Power (dBm)", null, 1.0, null, null, null, null, "{0:F2}"));
        }

        /// <summary>
        /// Opens the window to configure limits for the this.measurement
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            // Wraps the limits configuration in a BluetoothAutoIdLTVM and shows it in a tree
            // window through the base dialog helper.
            var ltvm = new BluetoothAutoIdLTVM(aoDTxPowerStabilityMeasurement.AoDTxPowerStabilityLimitsConfig);
            var configurationWindow = new LimitConfigurationTreeWindow(ltvm);
            OpenConfigurationDialog(configurationWindow);
        }
    }
}
