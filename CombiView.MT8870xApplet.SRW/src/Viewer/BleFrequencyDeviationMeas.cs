/*
 * Plots a BLE frequency deviation profile over time and overlays a reference template on the same
 * graph. The base class draws the measured profile within a fixed y range, and this class adds one
 * extra trace for the template. When the measurement reports a new
 * FrequencyDeviationProfileResult, both traces are rebuilt on the dispatcher thread. The measured
 * trace is rebuilt first, then the template is built from the segment's packet settings and the
 * result's point count and PZeroPosition.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BleFrequencyDeviationMeas : BluetoothFrequencyDeviationMeas
    {
        #region Fields
        /// <summary>
        /// Fixed, symmetric y-axis limits passed to the base constructor, giving a 600-unit span
        /// centred on zero.
        /// </summary>
        private const double YMaximum = 300.0;
        private const double YMinimum = -300.0;
        private BleFrequencyDeviationProfileMeasurement bleFrequencyDeviationProfileMeasurement;
        /// <summary>
        /// Template overlay plotted as ms against kHz. It is in TraceCollection from construction
        /// onwards and is handed to the template helper on each new result instead of being
        /// recreated.
        /// </summary>
        private DataTrace profileTemplateOverlayTrace;
        #endregion

        #region Constructors
        public BleFrequencyDeviationMeas(BleFrequencyDeviationProfileMeasurement bleFrequencyDeviationProfileMeasurement) 
            : base(bleFrequencyDeviationProfileMeasurement, YMinimum, YMaximum)
        {
            this.bleFrequencyDeviationProfileMeasurement = bleFrequencyDeviationProfileMeasurement;
            this.profileTemplateOverlayTrace = new DataTrace("OverlayTemplate", "Time", "ms", "Frequency", "kHz", "LinePlot");
            this.TraceCollection.Add(this.profileTemplateOverlayTrace);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Reacts only to FrequencyDeviationProfileResult changes and ignores every other property
        /// name. Invoke with Send priority runs the update synchronously on this element's
        /// dispatcher, so the raising thread waits until both traces are rebuilt.
        /// </summary>
        protected override void SegmentMeasurementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FrequencyDeviationProfileResult")
            {
                this.Dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    // Runs before the template update, so CurrentStartTime and CurrentStopTime,
                    // which are read below, hold whatever values follow from the new result.
                    this.UpdateTrace(
                        this.bleFrequencyDeviationProfileMeasurement.FrequencyDeviationProfileResult.StartTime,
                        this.bleFrequencyDeviationProfileMeasurement.FrequencyDeviationProfileResult.StopTime,
                        this.bleFrequencyDeviationProfileMeasurement.FrequencyDeviationProfileResult);

                    var trace = this.bleFrequencyDeviationProfileMeasurement.Segment as BleSegment;
                    var packetType = trace.PacketType;
                    var errorReporter = this.ParentViewer.ErrorReporter as ErrorReporter;

                    // The template is computed from the segment's packet type, payload length,
                    // payload type and coding scheme, together with the result's point count and
                    // PZeroPosition. It is written into the overlay trace, and problems go to the
                    // parent viewer's error reporter.
                    BLROverlayTemplateHelper.UpdateTemplateTrace(packetType,
                                                                 this.CurrentStartTime,
                                                                 this.CurrentStopTime,
                                                                 this
                                                                    .bleFrequencyDeviationProfileMeasurement
                                                                    .FrequencyDeviationProfileResult.Count,
                                                                 this
                                                                    .bleFrequencyDeviationProfileMeasurement
                                                                    .FrequencyDeviationProfileResult
                                                                    .PZeroPosition,
                                                                 trace.PayloadLength,
                                                                 trace.PayloadType,
                                                                 trace.BlrCodingScheme,
                                                                 this.profileTemplateOverlayTrace,
                                                                 errorReporter);
                }));
            }
        }
        #endregion
    }
}
