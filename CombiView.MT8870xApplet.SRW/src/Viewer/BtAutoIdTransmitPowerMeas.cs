/*
 * Builds the numeric result rows for a Bluetooth auto-ID transmit power measurement and rebuilds
 * them whenever their shape may change. The rows are rebuilt at construction, when the Enabled
 * property changes, and before each numeric update; that last path is marshalled to the dispatcher
 * captured at construction. The identified standard decides the rows: BLE gets average power and
 * crest factor, anything else gets average and peak power. The limits command opens a limit-tree
 * dialog over the measurement's limit configuration.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Transmit power of a Bluetooth auto-ID segment: the BR/EDR rows (average and peak power) or
    /// the BLE rows (average power and crest factor), as the identified standard decides.
    /// </summary>
    public class BtAutoIdTransmitPowerMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// The rows, the segment's current standard and the limit configuration all come from this
        /// object.
        /// </summary>
        private BtAutoIdTransmitPowerMeasurement transmitPowerMeasurement;
        private Dispatcher dispatcher;
        private bool disposed;

        public BtAutoIdTransmitPowerMeas(BtAutoIdTransmitPowerMeasurement transmitPowerMeasurement)
            : base("Transmit Power", transmitPowerMeasurement)
        {
            this.transmitPowerMeasurement = transmitPowerMeasurement;

            this.HasLimits = true;
            LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => OpenConfigureLimitsWindow());

            PropertyChanged += ViewerPropertyChanged;

            // This captures the dispatcher of the constructing thread, so UpdateNumericResults
            // rebuilds the rows on that thread whichever thread calls it.
            dispatcher = Dispatcher.CurrentDispatcher;

            // The rows are built once here so that the list matches Enabled and the current
            // standard before any update arrives.
            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls unsubscribe and reach the base only once.
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;

                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke at Send priority runs synchronously, so the rows are rebuilt before
            // base.UpdateNumericResults runs. For example, if the segment switched from BR/EDR to
            // BLE, the crest factor row already exists when the update happens.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() => UpdateResults()));

            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Enabled changes which rows exist, so other property changes leave the list as
            // it is.
            if (e.PropertyName == "Enabled")
            {
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first drops rows of the previous standard, and a disabled viewer keeps an
            // empty list.
            ClearNumericResults();

            if (Enabled)
            {
                // Only BLE takes the BLE rows; every other standard value falls through to the
                // BR/EDR rows.
                if (transmitPowerMeasurement.Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
                {
                    AddBleResults();
                }
                else
                {
                    AddBtBrEdrResults();
                }
            }
        }

        private void AddBtBrEdrResults()
        {
            // Each value, limit and pass flag is passed as a delegate, so it is read from the
            // measurement when invoked rather than copied when the row is built.
            this.Add(new BaseNumericResult("Average Power (dBm)",
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePower,
                                           1d,
                                           () => transmitPowerMeasurement.AveragePowerUpperLimit.Value,
                                           () => transmitPowerMeasurement.AveragePowerLowerLimit.Value,
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePowerUpperLimitPass,
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePowerLowerLimitPass,
                                           "{0:F2}"));
            // Peak power has only an upper limit, so the lower-limit and lower-pass delegates are
            // null.
            this.Add(new BaseNumericResult("Peak Power (dBm)",
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.PeakPower,
                                           1d,
                                           () => transmitPowerMeasurement.PeakPowerUpperLimit.Value,
                                           null,
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.PeakPowerLimitPass,
                                           null,
                                           "{0:F2}"));
        }

        private void AddBleResults()
        {
            // The limit values are shared with BR/EDR, while the pass flags come from the BLE
            // result.
            this.Add(new BaseNumericResult("Average Power (dBm)",
                                           () => transmitPowerMeasurement.BleTransmitPowerResult.AveragePower,
                                           1d,
                                           () => transmitPowerMeasurement.AveragePowerUpperLimit.Value,
                                           () => transmitPowerMeasurement.AveragePowerLowerLimit.Value,
                                           () => transmitPowerMeasurement.BleTransmitPowerResult.AveragePowerUpperLimitPass,
                                           () => transmitPowerMeasurement.BleTransmitPowerResult.AveragePowerLowerLimitPass,
                                           "{0:F2}"));
            // Like peak power, crest factor is checked against an upper limit only.
            this.Add(new BaseNumericResult("Crest Factor (dB)",
                                           () => transmitPowerMeasurement.BleTransmitPowerResult.CrestFactor,
                                           1d,
                                           () => transmitPowerMeasurement.CrestFactorUpperLimit.Value,
                                           null,
                                           () => transmitPowerMeasurement.BleTransmitPowerResult.CrestFactorLimitPass,
                                           null,
                                           "{0:F2}"));
        }

        private void OpenConfigureLimitsWindow()
        {
            // The tree view model wraps the measurement's limit configuration, and the window is
            // shown through the base class's dialog helper.
            var treeViewModel = new BluetoothAutoIdTransmitPowerLTVM(transmitPowerMeasurement.TransmitPowerLimitsConfig);
            OpenConfigurationDialog(new LimitConfigurationTreeWindow(treeViewModel));
        }
    }
}
