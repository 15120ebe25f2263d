/*
 * Bluetooth frequency deviation viewer that fixes the base graph's Y range to -200 through 200. It
 * redraws the trace whenever the profile measurement reports a new
 * FrequencyDeviationProfileResult. The redraw runs on the base Dispatcher at DataBind priority. It
 * passes the result's start and stop times, together with the result itself, to the base
 * UpdateTrace.
 */
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtFrequencyDeviationMeas : BluetoothFrequencyDeviationMeas
    {
        /// <summary>
        /// Passed to the base constructor in the order minimum, then maximum.
        /// </summary>
        private const double YMaximum = 200.0;
        private const double YMinimum = -200.0;

        private BtFrequencyDeviationProfileMeasurement bluetoothFrequencyDeviationProfileMeasurement;

        public BtFrequencyDeviationMeas(
            BtFrequencyDeviationProfileMeasurement bluetoothFrequencyDeviationProfileMeasurement)
            :
                base(
                    bluetoothFrequencyDeviationProfileMeasurement,
                    YMinimum,
                    YMaximum
                    )
        {
            this.bluetoothFrequencyDeviationProfileMeasurement = bluetoothFrequencyDeviationProfileMeasurement;
        }

        /// <summary>
        /// Only the FrequencyDeviationProfileResult notification triggers a redraw; all other
        /// property names are ignored.
        /// </summary>
        protected override void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FrequencyDeviationProfileResult")
            {
                // Invoke blocks the notifying thread until the trace is updated. The result
                // properties are read inside the lambda, on the dispatcher thread, when it runs.
                this.Dispatcher.Invoke(DispatcherPriority.DataBind,
                                       (System.Action)(
                                                          () =>
                                                          this.UpdateTrace(
                                                              this
                                                                  .bluetoothFrequencyDeviationProfileMeasurement
                                                                  .FrequencyDeviationProfileResult.StartTime,
                                                              this.bluetoothFrequencyDeviationProfileMeasurement
                                                                  .FrequencyDeviationProfileResult.StopTime,
                                                              this.bluetoothFrequencyDeviationProfileMeasurement
                                                                  .FrequencyDeviationProfileResult)
                                                          )
                    );
            }
        }
    }
}
