/*
 * Draws the Bluetooth auto-identify frequency deviation profile, choosing the classic or BLE
 * result by the name of the property the measurement raises. A second trace holds an overlay
 * template: for classic results the Y range becomes -200 to 200 and the overlay is emptied, while
 * for BLE results the range returns to -300 to 300 and the overlay is rebuilt from the segment's
 * packet settings and the result's count and zero position. Both trace updates run synchronously
 * on the dispatcher at Send priority.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  public class BtAutoIdFrequencyDeviationMeas : BluetoothFrequencyDeviationMeas
  {
    /// <summary>
    /// Range in kHz, the trace's frequency unit; the base constructor receives it and BLE results
    /// restore it.
    /// </summary>
    private const double InitialYMaximum = 300.0;
    private const double InitialYMinimum = -300.0;

    private BtAutoIdFrequencyDeviationProfileMeasurement btAutoIdFrequencyDeviationProfileMeasurement;
    private DataTrace profileTemplateOverlayTrace;

    public BtAutoIdFrequencyDeviationMeas(BtAutoIdFrequencyDeviationProfileMeasurement btAutoIdFrequencyDeviationProfileMeasurement)
      : base(btAutoIdFrequencyDeviationProfileMeasurement, InitialYMinimum, InitialYMaximum)
    {
      this.btAutoIdFrequencyDeviationProfileMeasurement = btAutoIdFrequencyDeviationProfileMeasurement;
      // Uses the same axes as the profile trace and is added once; its content is only replaced or
      // cleared afterwards.
      profileTemplateOverlayTrace = new DataTrace("OverlayTemplate", "Time", "ms", "Frequency", "kHz", "LinePlot");
      TraceCollection.Add(profileTemplateOverlayTrace);
    }
    
    protected override void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Property names other than the two result names are ignored.
      if (e.PropertyName == "BtFrequencyDeviationProfileResult")
      {
        // The range is set before the dispatcher call that redraws the trace.
        YMin = -200;
        YMax = 200;

        Dispatcher.Invoke(DispatcherPriority.Send,
        new Action(() =>
        {
          UpdateTrace(
            btAutoIdFrequencyDeviationProfileMeasurement.BtFrequencyDeviationProfileResult.StartTime,
            btAutoIdFrequencyDeviationProfileMeasurement.BtFrequencyDeviationProfileResult.StopTime,
            btAutoIdFrequencyDeviationProfileMeasurement.BtFrequencyDeviationProfileResult);

          // Emptied so that a template drawn for an earlier BLE result does not stay over a
          // classic profile.
          profileTemplateOverlayTrace.Clear();
        }
        ));
      }
      else if (e.PropertyName == "BleFrequencyDeviationProfileResult")
      {
        YMin = InitialYMinimum;
        YMax = InitialYMaximum;

        Dispatcher.Invoke(DispatcherPriority.Send,
        new Action(() =>
        {
          UpdateTrace(
            btAutoIdFrequencyDeviationProfileMeasurement.BleFrequencyDeviationProfileResult.StartTime,
            btAutoIdFrequencyDeviationProfileMeasurement.BleFrequencyDeviationProfileResult.StopTime,
            btAutoIdFrequencyDeviationProfileMeasurement.BleFrequencyDeviationProfileResult);

          // Update the overlay template trace
          BluetoothAutoIdentifySegment bluetoothAutoIdentifySegment = btAutoIdFrequencyDeviationProfileMeasurement.Segment as BluetoothAutoIdentifySegment;

          // Runs after UpdateTrace in the same dispatcher call and takes CurrentStartTime and
          // CurrentStopTime rather than the result's own start and stop times.
          BLROverlayTemplateHelper.UpdateTemplateTrace(
            bluetoothAutoIdentifySegment.BlePacketType,
            CurrentStartTime,
            CurrentStopTime,
            btAutoIdFrequencyDeviationProfileMeasurement.BleFrequencyDeviationProfileResult.Count,
            btAutoIdFrequencyDeviationProfileMeasurement.BleFrequencyDeviationProfileResult.PZeroPosition,
            bluetoothAutoIdentifySegment.PayloadLength,
            bluetoothAutoIdentifySegment.BluetoothPayloadType,
            bluetoothAutoIdentifySegment.BlrCodingScheme,
            profileTemplateOverlayTrace,
            ParentViewer.ErrorReporter as ErrorReporter);
        }
        ));
      }
    }
  }
}
