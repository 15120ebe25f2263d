/*
 * Draws a Bluetooth power burst profile as two line traces, average and peak, of power in dBm
 * against time in ms on a scalable graph whose vertical scale and reference value are limited to
 * fixed ranges. The constructor sets up the axes, two markers and both traces, and it captures the
 * dispatcher of the thread that creates the viewer. A subclass reacts to measurement changes and
 * calls UpdateTrace on that dispatcher. UpdateTrace merges the two result time ranges into one
 * time base, resets the X axis when that base moves, rebuilds both traces over it, and places the
 * markers the first time data arrives.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BluetoothPowerBurstGraphicalMeas : BaseSegmentMeasurementWithScalableGraph
    {
        /// <summary>
        /// Multiplies result start and stop times by 1000 before they are rounded onto the
        /// millisecond axis.
        /// </summary>
        private const double ConvertusTomsFactor = 1000.0;

        private const double InitialxMin = 0;
        private const double InitialxMax = 10;
        private static readonly double InitialyScalePerDivision = 10;
        private static readonly double InitialyReferenceValue = 20;
        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The bottom of the default view lies a whole number of divisions below the top reference
        /// value, one division fewer than the tick mark count.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1));
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50;
        private const double MinimumReferenceValue = -200;
        private const double MaximumReferenceValue = 100;

        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        private ISegmentMeasurement powerBurstProfileMeasurement;
        private Dispatcher dispatcher;
        private DataTrace averageTrace;
        private DataTrace peakTrace;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        /// <summary>
        /// Stays true until the first non-empty update, so markers move to the real data range only
        /// once; after that, user-placed markers are left alone.
        /// </summary>
        private bool firstTraceUpdate;
        private double currentStartTime;
        private double currentStopTime;
        private bool disposed;

        public BluetoothPowerBurstGraphicalMeas(ISegmentMeasurement powerBurstProfileMeasurement)
            : base("Power Burst Profile", powerBurstProfileMeasurement, new GraphSize(new System.Windows.Point(RoundTo1Microsecond(InitialxMin), InitialyMin), new System.Windows.Point(RoundTo1Microsecond(InitialxMax), InitialyMax)), "Power (dBm)", true, InitialyScalePerDivision, "dB", MinimumScalePerDivision, MaximumScalePerDivision, InitialyReferenceValue, "dBm", MinimumReferenceValue, MaximumReferenceValue, InitialReferenceLinePosition, true, "Time (ms)", RoundTo1Microsecond(InitialxMin), RoundTo1Microsecond(InitialxMax), 0.001)
        {
            this.powerBurstProfileMeasurement = powerBurstProfileMeasurement;
            CreateAxes();
            CreateMarkers();
            firstTraceUpdate = true;
            currentStartTime = RoundTo1Microsecond(InitialxMin);
            currentStopTime = RoundTo1Microsecond(InitialxMax);
            this.powerBurstProfileMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;
            PropertyChanged += ViewerPropertyChanged;
            // The thread that constructs the viewer owns this dispatcher, and subclasses marshal
            // trace updates onto it.
            Dispatcher = Dispatcher.CurrentDispatcher;
            averageTrace = new DataTrace("Average", "Time", "ms", "Power", "dBm", "LinePlot");
            TraceCollection.Add(averageTrace);
            peakTrace = new DataTrace("Peak", "Time", "ms", "Power", "dBm", "LinePlot");
            TraceCollection.Add(peakTrace);
        }

        protected Dispatcher Dispatcher
        {
            get { return dispatcher; }
            private set { dispatcher = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag ensures the handlers are removed and the base is disposed only once, even
            // if Dispose is called repeatedly.
            if (!disposed)
            {
                powerBurstProfileMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Does nothing here; subclasses override it to react to changes in their concrete
        /// measurement.
        /// </summary>
        protected virtual void SegmentMeasurementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Both traces share one time base, from the earlier of the two starts to the later of the
        /// two stops. For example, average 0.0001 to 0.0005 and peak 0.00008 to 0.0004 give 0.08 ms
        /// to 0.5 ms.
        /// </summary>
        protected void UpdateTrace(double averageResultStartTime, double averageResultStopTime, IndexedEnumerable<float> averageResult, double peakResultStartTime, double peakResultStopTime, IndexedEnumerable<float> peakResult)
        {
            // A null or empty result on either side clears both traces, so the graph never shows
            // one trace without the other.
            if ((averageResult != null) && (peakResult != null) && (averageResult.Count > 0) && (peakResult.Count > 0))
            {
                double startTime = 0;
                if (peakResultStartTime < averageResultStartTime)
                {
                    startTime = RoundTo1Microsecond(peakResultStartTime * ConvertusTomsFactor);
                }
                else
                {
                    startTime = RoundTo1Microsecond(averageResultStartTime * ConvertusTomsFactor);
                }

                double stopTime = 0;
                if (peakResultStopTime > averageResultStopTime)
                {
                    stopTime = RoundTo1Microsecond(peakResultStopTime * ConvertusTomsFactor);
                }
                else
                {
                    stopTime = RoundTo1Microsecond(averageResultStopTime * ConvertusTomsFactor);
                }

                // The axis is rebuilt only when either end moves by more than 0.001 ms, so
                // repeated bursts with the same timing keep the user's zoom.
                if (TimebaseChanged(startTime, stopTime))
                {
                    // Zoom is undone first so that the new limits replace the full view rather
                    // than a zoomed sub-range.
                    if (IsZoomed)
                    {
                        RestoreFullView();
                    }

                    // These fields must be updated before GetTraceData runs below, because it
                    // spreads the samples over them.
                    currentStartTime = startTime;
                    currentStopTime = stopTime;
                    XMin = startTime;
                    XMax = stopTime;
                    // The allowed X range follows the data range, so panning or zooming cannot go
                    // past the burst.
                    MinimumXValue = XMin;
                    MaximumXValue = XMax;
                    ReSize();
                }

                averageTrace.Replace(GetTraceData(averageResult));
                peakTrace.Replace(GetTraceData(peakResult));

                // At this point XMin and XMax reflect the data, so the markers land at one third
                // and two thirds of the real burst.
                if (firstTraceUpdate)
                {
                    SetDefaultMarkerPositions();
                    firstTraceUpdate = false;
                }
            }
            else
            {
                averageTrace.Clear();
                peakTrace.Clear();
            }
        }

        /// <summary>
        /// Rounding to three decimals on a millisecond axis gives 1 µs resolution, for example
        /// 0.0804999 becomes 0.08.
        /// </summary>
        private static double RoundTo1Microsecond(double time)
        {
            return Math.Round(time, 3);
        }

        /// <summary>
        /// Mirrors the viewer's Enabled flag onto the measurement, so hiding or disabling the
        /// viewer also switches the measurement.
        /// </summary>
        private void ViewerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                powerBurstProfileMeasurement.Enabled = Enabled;
            }
        }

        private void CreateMarkers()
        {
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = "ms";
            marker1Info.UnitsY = "dBm";
            // Marker position shows three decimals (1 µs in ms) and marker value shows two
            // decimals in dBm.
            marker1Info.PositionFormat = "{0:F3} {1}";
            marker1Info.ValueFormat = "{0:F2} {1}";
            MarkerCollection.Add(marker1Info);
            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = "ms";
            marker2Info.UnitsY = "dBm";
            marker2Info.PositionFormat = "{0:F3} {1}";
            marker2Info.ValueFormat = "{0:F2} {1}";
            MarkerCollection.Add(marker2Info);
            SetDefaultMarkerPositions();
        }

        private void SetDefaultMarkerPositions()
        {
            SetMarker1DefaultPosition();
            SetMarker2DefaultPosition();
        }

        /// <summary>
        /// With XMin 0 and XMax 10, marker 1 sits at 3.333 and marker 2 sits at 6.667.
        /// </summary>
        private void SetMarker1DefaultPosition()
        {
            marker1Info.Position = ((XMax - XMin) / 3) + XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            marker2Info.Position = ((XMax - XMin) / 3 * 2) + XMin;
        }

        private bool TimebaseChanged(double startTime, double stopTime)
        {
            double accuracy = 0.001; // 1us
            if ((Math.Abs(startTime - currentStartTime) > accuracy) || (Math.Abs(stopTime - currentStopTime) > accuracy))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// N samples are spaced evenly by (stop - start) / N starting at the start time. For
        /// example, 0 to 1 ms with 4 samples gives 0, 0.25, 0.5 and 0.75.
        /// </summary>
        private List<System.Windows.Point> GetTraceData(IndexedEnumerable<float> profileData)
        {
            List<System.Windows.Point> traceData = new List<System.Windows.Point>();
            double profileTime = currentStartTime;
            double profileStep = (currentStopTime - currentStartTime) / profileData.Count;

            for (int index = 0; index < profileData.Count; index++)
            {
                traceData.Add(new System.Windows.Point(profileTime, profileData[index]));
                profileTime += profileStep;
            }

            // The last sample sits one step before the stop time, so an extra point repeating the
            // last value at the stop time draws the line to the right edge; the list holds N + 1
            // points.
            traceData.Add(new System.Windows.Point(currentStopTime, profileData[profileData.Count - 1]));
            return traceData;
        }
    }
}
