/*
 * Segment measurement viewer that lists BLE transmit power results: average power with upper and
 * lower limits, and crest factor with an upper limit. The result list is rebuilt in the
 * constructor, whenever Enabled changes, and on every numeric update. Numeric updates marshal the
 * rebuild to the creating thread's dispatcher before the base update runs. The packet type picks
 * the limits: B1LEC and B2LEC use the CTE limits, and every other type uses the standard ones. The
 * limits command opens a tree window for the measurement's limit configuration.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BleTransmitPowerMeas : BaseSegmentMeasurement
    {
        private BleTransmitPowerMeasurement transmitPowerMeasurement;
        /// <summary>
        /// Captured in the constructor, so this is the dispatcher of the thread that created the
        /// viewer. UpdateNumericResults rebuilds the results on that thread.
        /// </summary>
        private Dispatcher dispatcher;

        /// <summary>
        /// Makes Dispose run only once, so the handler is removed and the base is disposed a single
        /// time.
        /// </summary>
        private bool disposed;

        public BleTransmitPowerMeas(BleTransmitPowerMeasurement transmitPowerMeasurement)
            :
                base("Transmit Power",
                     transmitPowerMeasurement
                    )
        {
            this.transmitPowerMeasurement = transmitPowerMeasurement;

            this.HasLimits = true;
            this.LimitsConfigurationCommand = new ConfigurationCommand(this.OpenConfigureLimitsWindow);

            this.PropertyChanged += this.ViewerPropertyChanged;

            this.dispatcher = Dispatcher.CurrentDispatcher;

            // Builds the initial result list, which is empty when the viewer starts disabled.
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
            // Invoke at Send priority runs synchronously, so the rebuild finishes before
            // base.UpdateNumericResults is called.
            this.dispatcher.Invoke(DispatcherPriority.Send, (System.Action)(() => this.UpdateResults()));

            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                this.UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first means that disabling leaves an empty list and re-enabling does not
            // add duplicates.
            this.ClearNumericResults();

            if (this.Enabled)
            {
                this.AddResults();
            }
        }

        private void AddResults()
        {
            // The packet type is read once, at build time. Which set of limits is used changes
            // only on the next rebuild.
            var segment = this.transmitPowerMeasurement.Segment as BleSegment;
            Func<double> averagePowerUpperLimit = null;
            Func<double> averagePowerLowerLimit = null;
            Func<double> crestFactorUpperLimit = null;

            switch (segment.PacketType)
            {
                case BlePacketType.B1LEC:
                case BlePacketType.B2LEC:
                    // The limits are wrapped in lambdas so their current values are read each time
                    // the result is evaluated, not copied here.
                    averagePowerUpperLimit =
                        () => this.transmitPowerMeasurement.CTEAveragePowerUpperLimit.Value;
                    averagePowerLowerLimit =
                        () => this.transmitPowerMeasurement.CTEAveragePowerLowerLimit.Value;
                    crestFactorUpperLimit =
                        () => this.transmitPowerMeasurement.CTECrestFactorUpperLimit.Value;
                    break;

                default:
                    averagePowerUpperLimit =
                        () => this.transmitPowerMeasurement.AveragePowerUpperLimit.Value;
                    averagePowerLowerLimit =
                        () => this.transmitPowerMeasurement.AveragePowerLowerLimit.Value;
                    crestFactorUpperLimit =
                        () => this.transmitPowerMeasurement.CrestFactorUpperLimit.Value;

                    break;
            }

            // The format "{0:F2}" shows two decimals; for example, 3.14159 is shown as 3.14.
            this.Add(new BaseNumericResult("Average Power (dBm)",
                                           () =>
                                           this.transmitPowerMeasurement.BleTransmitPowerResult.AveragePower,
                                           1,
                                           averagePowerUpperLimit,
                                           averagePowerLowerLimit,
                                           () =>
                                           this.transmitPowerMeasurement.BleTransmitPowerResult
                                               .AveragePowerUpperLimitPass,
                                           () =>
                                           this.transmitPowerMeasurement.BleTransmitPowerResult
                                               .AveragePowerLowerLimitPass,
                                           "{0:F2}"
                         )
                );
            // Crest factor has only an upper limit, so the lower limit and its pass getter are
            // null.
            this.Add(new BaseNumericResult("Crest Factor (dB)",
                                           () =>
                                           this.transmitPowerMeasurement.BleTransmitPowerResult.CrestFactor,
                                           1,
                                           crestFactorUpperLimit,
                                           null,
                                           () =>
                                           this.transmitPowerMeasurement.BleTransmitPowerResult.CrestFactorLimitPass,
                                           null,
                                           "{0:F2}"
                         )
                );
        }

        private void OpenConfigureLimitsWindow()
        {
            Window configurationWindow = null;

            // Wraps the measurement's TransmitPowerLimitsConfig in a limits tree view model and
            // opens it through the base dialog helper.
            var ltvm = new BleTransmitPowerLTVM(transmitPowerMeasurement.TransmitPowerLimitsConfig);
            configurationWindow = new LimitConfigurationTreeWindow(ltvm);


            this.OpenConfigurationDialog(configurationWindow);
        }
    }
}
