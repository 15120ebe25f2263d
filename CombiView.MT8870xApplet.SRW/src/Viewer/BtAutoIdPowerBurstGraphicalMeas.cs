/*
 * Shows the power burst profile for an auto-identify measurement, which publishes separate BT and
 * BLE average and peak results. The override reacts only to the two average-result property names.
 * For each one it redraws through the base UpdateTrace with the matching average and peak start
 * times, stop times and data. Peak results are read at that same moment, so they must already be
 * current when the average property is raised.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Graphical representation of the B Power Burst Profile outputs
    /// </summary>
    public class BtAutoIdPowerBurstGraphicalMeas : BluetoothPowerBurstGraphicalMeas
	{
        #region Constructor members

        /// <summary>
        /// This typed reference gives the handler access to the BT and BLE result properties.
        /// </summary>
        private BtAutoIdPowerBurstProfileMeasurement btAutoIdPowerBurstProfileMeasurement;

        #endregion

		#region Constructor

        public BtAutoIdPowerBurstGraphicalMeas(BtAutoIdPowerBurstProfileMeasurement btAutoIdPowerBurstProfileMeasurement)
            : base(btAutoIdPowerBurstProfileMeasurement)
        {
            this.btAutoIdPowerBurstProfileMeasurement = btAutoIdPowerBurstProfileMeasurement;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The base handler is not called, so only the two names below lead to a redraw in this
        /// viewer.
        /// </summary>
        protected override void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            switch (e.PropertyName)
            {
                case "BtAverageGraphicalResult":
                    // The redraw runs synchronously at Send priority on the viewer's Dispatcher.
                    // It passes the BT average start time, stop time and data, followed by the
                    // same three values from the BT peak result.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, (System.Action)(() =>
                    {
                        this.UpdateTrace(this.btAutoIdPowerBurstProfileMeasurement.BtAverageGraphicalResult.StartTime,
                                        this.btAutoIdPowerBurstProfileMeasurement.BtAverageGraphicalResult.StopTime,
                                        this.btAutoIdPowerBurstProfileMeasurement.BtAverageGraphicalResult,
                                        this.btAutoIdPowerBurstProfileMeasurement.BtPeakGraphicalResult.StartTime,
                                        this.btAutoIdPowerBurstProfileMeasurement.BtPeakGraphicalResult.StopTime,
                                        this.btAutoIdPowerBurstProfileMeasurement.BtPeakGraphicalResult);
                    }));
                    break;
                // Follows the same pattern as the BT case, but reads the BLE average and peak
                // results instead.
                case "BleAverageGraphicalResult":
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, (System.Action)(() =>
                    {
                        this.UpdateTrace(this.btAutoIdPowerBurstProfileMeasurement.BleAverageGraphicalResult.StartTime,
                                        this.btAutoIdPowerBurstProfileMeasurement.BleAverageGraphicalResult.StopTime,
                                        this.btAutoIdPowerBurstProfileMeasurement.BleAverageGraphicalResult,
                                        this.btAutoIdPowerBurstProfileMeasurement.BlePeakGraphicalResult.StartTime,
                                        this.btAutoIdPowerBurstProfileMeasurement.BlePeakGraphicalResult.StopTime,
                                        this.btAutoIdPowerBurstProfileMeasurement.BlePeakGraphicalResult);
                    }));
                    break;
            }
        }

        #endregion
    };
}
