/*
 * Connects a concrete Bluetooth power burst profile measurement to the power burst graph. When the
 * measurement reports a new average graphical result, it reads both the average and the peak
 * results and passes their times and samples to UpdateTrace on the viewer's dispatcher thread.
 */
using System;
using System.ComponentModel;
using System.Windows;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtPowerBurstGraphicalMeas : BluetoothPowerBurstGraphicalMeas
    {
        private BtPowerBurstProfileMeasurement btPowerBurstProfileMeasurement;

        public BtPowerBurstGraphicalMeas(BtPowerBurstProfileMeasurement btPowerBurstProfileMeasurement)
            : base(btPowerBurstProfileMeasurement)
        {
            this.btPowerBurstProfileMeasurement = btPowerBurstProfileMeasurement;
        }

        protected override void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the average result's change notice triggers a redraw; the peak result is read
            // at the same moment.
            if (e.PropertyName == "AverageGraphicalResult")
            {
                // Invoke blocks the notifying thread until the update has run on the UI dispatcher
                // at Send, its highest priority.
                Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() =>
                {
                    UpdateTrace(btPowerBurstProfileMeasurement.AverageGraphicalResult.StartTime,btPowerBurstProfileMeasurement.AverageGraphicalResult.StopTime, btPowerBurstProfileMeasurement.AverageGraphicalResult, btPowerBurstProfileMeasurement.PeakGraphicalResult.StartTime, btPowerBurstProfileMeasurement.PeakGraphicalResult.StopTime, btPowerBurstProfileMeasurement.PeakGraphicalResult);
                }));
            }
        }
    }
}
