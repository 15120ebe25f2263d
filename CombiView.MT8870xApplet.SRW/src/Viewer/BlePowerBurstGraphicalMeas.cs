/*
 * Draws BLE power burst traces from a BlePowerBurstProfileMeasurement. The overridden base handler
 * reacts to the measurement's change notifications and redraws both the average and the peak trace
 * in one call on the UI dispatcher.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BlePowerBurstGraphicalMeas : BluetoothPowerBurstGraphicalMeas
    {   
        private readonly BlePowerBurstProfileMeasurement blePowerBurstProfileMeasurement;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="blePowerBurstProfileMeasurement">BlePowerBurstProfileMeasurement instance</param>
        public BlePowerBurstGraphicalMeas(BlePowerBurstProfileMeasurement blePowerBurstProfileMeasurement)
            : base(blePowerBurstProfileMeasurement)
        {
            this.blePowerBurstProfileMeasurement = blePowerBurstProfileMeasurement;
        }

        /// <summary>
        /// Segment measurement peroperty changed
        /// </summary>
        /// <param name="sender">sender event</param>
        /// <param name="e">property changed event args</param>
        protected override void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the average result redraws. A notification for the peak result
            // alone does not, but the peak values are re-read whenever the average changes.
            if (e.PropertyName == "AverageGraphicalResult")
            {
                // Invoke blocks the notifying thread until the trace is updated. Start and stop
                // times are read from each result, so average and peak can span different time
                // windows.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new System.Action(() => { UpdateTrace(blePowerBurstProfileMeasurement.AverageGraphicalResult.StartTime, blePowerBurstProfileMeasurement.AverageGraphicalResult.StopTime, blePowerBurstProfileMeasurement.AverageGraphicalResult, blePowerBurstProfileMeasurement.PeakGraphicalResult.StartTime, blePowerBurstProfileMeasurement.PeakGraphicalResult.StopTime, blePowerBurstProfileMeasurement.PeakGraphicalResult); }));
            }
        }
    }
}
