/*
 * Plots a Bluetooth frequency deviation profile as one time/frequency line trace with two markers.
 * Derived classes override SegmentMeasurementPropertyChanged and pass new results to UpdateTrace.
 * UpdateTrace scales times by 1000 and values by 0.001, resets the X range and pan limits when the
 * time span changes, and replaces the trace points. The dispatcher of the constructing thread is
 * captured and exposed to derived classes.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Threading;
    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
    using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    public class BluetoothFrequencyDeviationMeas : BaseSegmentMeasurementWithScalableGraph
    {
        private const double ConvertusTomsFactor = 1000.0;
        private const double ConvertHzTokHzFactor = 0.001;
        private const double InitialxMin = 0;
        private const double InitialxMax = 10.0;

        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 200;
        private const double MaximumReferenceValue = 1000.0;
        private const double MinimumReferenceValue = -1000.0;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Middle;
        /// <summary>
        /// Never assigned, so the initial reference value is 0. With the Middle line position, this
        /// centres the Y axis on 0 kHz.
        /// </summary>
        private static readonly double InitialyReferenceValue;

        private ISegmentMeasurement frequencyDeviationProfileMeasurement;
        private Dispatcher dispatcher;
        private DataTrace trace;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        private bool firstTraceUpdate;
        private double currentStartTime;
        private double currentStopTime;

        private bool disposed = false;

        /// <summary>
        /// The initial scale per division spreads the given Y span over NumberOfTickMarks. The
        /// minimum X spacing argument is the 0.001 constant, one step of the three-decimal time
        /// rounding.
        /// </summary>
        public BluetoothFrequencyDeviationMeas(
            ISegmentMeasurement bluetoothFrequencyDeviationProfileMeasurement,
            double initialYMinimum,
            double initialYMaximum)
            : base(
               "Frequency Deviation",
               bluetoothFrequencyDeviationProfileMeasurement,
               new GraphSize(new Point(RoundTo1Microsecond(InitialxMin), initialYMinimum), new Point(RoundTo1Microsecond(InitialxMax), initialYMaximum)),
               "Frequency (kHz)",
               true,
               ((initialYMaximum - initialYMinimum) / TickMarks.ScalableTickMark.NumberOfTickMarks),
               "kHz",
               MinimumScalePerDivision,
               MaximumScalePerDivision,
               InitialyReferenceValue,
               "kHz",
               MinimumReferenceValue,
               MaximumReferenceValue,
               InitialReferenceLinePosition,
               false,
               "Time (ms)",
               RoundTo1Microsecond(InitialxMin),
               RoundTo1Microsecond(InitialxMax),
               ConvertHzTokHzFactor)
        {
            this.frequencyDeviationProfileMeasurement = bluetoothFrequencyDeviationProfileMeasurement;

            // The base constructors only set the range, so axes and markers are built here. The
            // markers start at one third and two thirds of 0..10 ms, about 3.333 and 6.667.
            this.CreateAxes();
            this.CreateMarkers();

            this.firstTraceUpdate = true;
            this.CurrentStartTime = RoundTo1Microsecond(InitialxMin);
            this.CurrentStopTime = RoundTo1Microsecond(InitialxMax);

            // Subscribes the overridable handler, where derived classes react to new results.
            this.frequencyDeviationProfileMeasurement.PropertyChanged += new PropertyChangedEventHandler(this.SegmentMeasurementPropertyChanged);
            this.PropertyChanged += new PropertyChangedEventHandler(this.ViewerPropertyChanged);

            // Captures the dispatcher of the thread running this constructor.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            this.trace = new DataTrace("Average", "Time", "ms", "Frequency", "kHz", "LinePlot");
            this.TraceCollection.Add(this.trace);
        }

        protected double CurrentStartTime
        {
            get
            {
                return this.currentStartTime;
            }

            private set
            {
                this.currentStartTime = value;
            }
        }

        protected double CurrentStopTime
        {
            get
            {
                return this.currentStopTime;
            }

            private set
            {
                this.currentStopTime = value;
            }
        }

        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get
            {
                return this.dispatcher;
            }

            private set
            {
                this.dispatcher = value;
            }
        }

        protected static double RoundTo1Microsecond(double time)
        {
            // Rounds to three decimals of a millisecond. Math.Round uses round-half-to-even by
            // default; for example, 0.6254 gives 0.625.
            return Math.Round(time, 3);
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Detaches the two handlers this constructor added. The flag stops a second pass.
                this.frequencyDeviationProfileMeasurement.PropertyChanged -= new PropertyChangedEventHandler(this.SegmentMeasurementPropertyChanged);
                this.PropertyChanged -= new PropertyChangedEventHandler(this.ViewerPropertyChanged);

                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        protected virtual void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    
        protected void UpdateTrace(
            double resultStartTime,
            double resultStopTime, 
            IndexedEnumerable<float> frequencyDeviationProfileResult)
        {
            // Null or empty results clear the trace and keep the current time span.
            if (frequencyDeviationProfileResult != null && frequencyDeviationProfileResult.Count > 0)
            {
                // Result times are multiplied by 1000 and rounded, so 0.000625 becomes 0.625 on
                // the ms axis.
                double startTimeUs = RoundTo1Microsecond(resultStartTime * ConvertusTomsFactor);
                double stopTimeUs = RoundTo1Microsecond(resultStopTime * ConvertusTomsFactor);

                // A new span leaves zoom first, so the saved ranges are restored before the X
                // range and its pan limits are replaced by the new start and stop.
                if (this.TimeBaseChanged(startTimeUs, stopTimeUs))
                {   
                    if (this.IsZoomed)
                    {
                        this.RestoreFullView();
                    }

                    this.CurrentStartTime = startTimeUs;
                    this.CurrentStopTime = stopTimeUs;

                    this.XMin = startTimeUs;
                    this.XMax = stopTimeUs;
                    this.MinimumXValue = this.XMin;
                    this.MaximumXValue = this.XMax;
                    this.ReSize();
                }

                this.trace.Replace(this.GetTraceData(frequencyDeviationProfileResult));

                // Markers move to one third and two thirds of the range only on the first
                // non-empty result. Later updates leave them where they are.
                if (this.firstTraceUpdate)
                {
                    this.SetDefaultMarkerPositions();
                    this.firstTraceUpdate = false;
                }
            }
            else
            {
                this.trace.Clear();
            }
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                this.frequencyDeviationProfileMeasurement.Enabled = this.Enabled;
            }
        }

        private void CreateMarkers()
        {
            this.marker1Info = new MarkerInfo();
            this.marker1Info.UnitsX = "ms";
            this.marker1Info.UnitsY = "kHz";
            this.marker1Info.PositionFormat = "{0:F3} {1}";
            this.marker1Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker1Info);

            this.marker2Info = new MarkerInfo();
            this.marker2Info.UnitsX = "ms";
            this.marker2Info.UnitsY = "kHz";
            this.marker2Info.PositionFormat = "{0:F3} {1}";
            this.marker2Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker2Info);

            this.SetDefaultMarkerPositions();
        }

        private void SetDefaultMarkerPositions()
        {
            this.SetMarker1DefaultPosition();
            this.SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            this.marker1Info.Position = ((this.XMax - this.XMin) / 3.0) + this.XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            this.marker2Info.Position = (((this.XMax - this.XMin) / 3.0) * 2.0) + this.XMin;
        }

        private bool TimeBaseChanged(double startTime, double stopTime)
        {
            // Times are rounded to 0.001, so a difference larger than one rounding step counts as
            // a change.
            double epsilon = 0.001;
            if (Math.Abs(startTime - this.CurrentStartTime) > epsilon || Math.Abs(stopTime - this.CurrentStopTime) > epsilon)
            {
                return true;
            }
            return false;
        }

        private List<Point> GetTraceData(IndexedEnumerable<float> profileData)
        {
            List<Point> data = new List<Point>();

            double x = this.CurrentStartTime;
            // Samples are spread evenly from start to stop. For example, four samples over 0 to
            // 0.6 give a step of 0.2 and x values 0, 0.2, 0.4 and 0.6. With a single sample the
            // loop does not run, and the one point is placed at the stop time.
            double increment = (this.CurrentStopTime - this.CurrentStartTime) / (profileData.Count - 1);

            for (int i = 0; i < profileData.Count - 1; i++)
            {
                // Values are scaled by 0.001, so 2500 becomes 2.5 on the kHz axis.
                data.Add(new Point(x, profileData[i] * ConvertHzTokHzFactor));
                x = x + increment;
            }

            // The last point is placed at the stop time itself rather than at the summed x, so
            // rounding in the running sum cannot move it.
            data.Add(new Point(this.CurrentStopTime, profileData[profileData.Count - 1] * ConvertHzTokHzFactor));

            return data;
        }
    }
}
