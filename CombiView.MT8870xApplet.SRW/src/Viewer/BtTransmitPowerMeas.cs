/*
 * Presents a Bluetooth BR/EDR transmit power measurement as a segment measurement named "Transmit
 * Power" with two numeric results, average and peak power, each checked against limits. The result
 * list is rebuilt when the object is built, when Enabled changes, and on each numeric update. That
 * update is run on the dispatcher of the thread that created the object. A limits command opens a
 * modal window over the measurement's limits.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtTransmitPowerMeas : BaseSegmentMeasurement
    {
        readonly BtBrEdrTransmitPowerMeasurement transmitPowerMeasurement;
        System.Windows.Threading.Dispatcher dispatcher;
        public BtTransmitPowerMeas(BtBrEdrTransmitPowerMeasurement transmitPowerMeasurement)
            : base("Transmit Power", transmitPowerMeasurement)
        {
            this.transmitPowerMeasurement = transmitPowerMeasurement;

            this.HasLimits = true;
            this.LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());
            this.PropertyChanged += new PropertyChangedEventHandler(ViewerPropertyChanged);

            // The creating thread's dispatcher is kept so UpdateNumericResults can rebuild results
            // on that thread, whatever thread calls it.
            dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            UpdateResults();
        }

        protected override void UpdateNumericResults()
        {
            // Invoke at Send priority blocks until the rebuild is done, so the base call runs only
            // after it.
            dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send,
                              new Action(() => { UpdateResults(); }));

            base.UpdateNumericResults();
        }

        void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The Enabled switch adds or drops all results at once.
            if (e.PropertyName == "Enabled")
                UpdateResults();
        }

        void UpdateResults()
        {
            // Clearing first stops results being added twice across rebuilds. A disabled
            // measurement ends with an empty list.
            ClearNumericResults();
            if (this.Enabled)
            {
                AddResults();
            }
        }
        private void AddResults()
        {
            // The getters are read each time they are called, so the values and pass flags stay
            // current. Average power has both limits and both pass flags and is shown to two
            // decimals.
            this.Add(new BaseNumericResult("Average Power (dBm)",
                                                  () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePower, 1.0,
                                          () => transmitPowerMeasurement.AveragePowerUpperLimit.Value,
                                          () => transmitPowerMeasurement.AveragePowerLowerLimit.Value,
                                          () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePowerUpperLimitPass,
                                          () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePowerLowerLimitPass, "{0:F2}"));
            // Peak power has only an upper limit, so the lower-limit getter and its pass flag are
            // null.
            this.Add(new BaseNumericResult("Peak Power (dBm)",
                                                  () => transmitPowerMeasurement.BtTransmitPowerResult.PeakPower, 1.0,
                                          () => transmitPowerMeasurement.PeakPowerUpperLimit.Value, null,
                                          () => transmitPowerMeasurement.BtTransmitPowerResult.PeakPowerLimitPass, null, "{0:F2}"));
        }

        private void OpenConfigureLimitsWindow()
        {
            // Edits go straight to the measurement's limits object. The dialog's result is not
            // checked.
            var limitConfigurationWindow = new LimitConfigurationWindow(transmitPowerMeasurement.MeasurementLimits);
            limitConfigurationWindow.ShowDialog();
        }
    }
}
