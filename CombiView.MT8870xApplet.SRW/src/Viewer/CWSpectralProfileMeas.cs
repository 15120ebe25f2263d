/*
 * Draws a spectral profile result as a power-versus-frequency line graph, with the x axis in MHz
 * as an offset from the segment's center frequency. The constructor sets up the graph limits, two
 * markers and one trace, then subscribes to the measurement's PropertyChanged. When
 * GraphicalResult changes, the handler moves onto the dispatcher captured at construction and
 * UpdateTrace rebuilds the trace. UpdateTrace picks a 160 or 80 MHz span from the center
 * frequency, resets the axis only when that span changes, and spreads the samples evenly across
 * it. Dispose detaches the handler once, guarded by the disposed flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Graph;
using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class CWSpectralProfileMeas : BaseSegmentMeasurementWithScalableGraph
    {
        const double StartFrequency200MHzSampleRate = 1900; // in MHz
        const double Bandwidth200MHzSampleRate = 160; // in MHz
        const double Bandwidth100MHzSampleRate = 80; // in MHz
        /// <summary>
        /// The graph starts at the 160 MHz span, so the initial x range is -80 to +80 MHz around
        /// the center.
        /// </summary>
        const double InitialBandwidth = Bandwidth200MHzSampleRate;

        const double InitialxMax = InitialBandwidth / 2;
        const double InitialxMin = -InitialxMax;

        static readonly double InitialyScalePerDivision = 10;
        static readonly double InitialyReferenceValue = 20;

        static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The bottom of the y axis is one division below the top for each gap between tick marks:
        /// 20 dBm minus 10 dB times (tick marks minus one).
        /// </summary>
        static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (TickMarks.ScalableTickMark.NumberOfTickMarks - 1));

        const double MinimumScalePerDivision = 0.1;
        const double MaximumScalePerDivision = 50;
        const double MinimumReferenceValue = -200;
        const double MaximumReferenceValue = 100;
        const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        private CWSpectralProfileMeasurement cwSpectralProfileMeasurement;
        
        /// <summary>
        /// The thread that constructs this object supplies the dispatcher that later applies every
        /// trace update.
        /// </summary>
        private Dispatcher dispatcher;
        private Data.DataTrace trace;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        /// <summary>
        /// Stays true until the first non-empty result is drawn; at that point the markers are
        /// moved back to their default positions.
        /// </summary>
        private bool firstTraceUpdate;

        /// <summary>
        /// The span currently shown on the x axis; each new result is compared against it so the
        /// axis limits are reset only when it changes.
        /// </summary>
        private double bandwidth;

        private bool disposed;

        /// <summary>
        /// Constructor for Spectral Profile Measurement object.
        /// </summary>
        /// <param name="cwSpectralProfileMeasurement"> Spectral Profile Objects </param>        
        public CWSpectralProfileMeas(CWSpectralProfileMeasurement cwSpectralProfileMeasurement) : base("Spectral Profile", 
            cwSpectralProfileMeasurement, new GraphSize(new Point(InitialxMin, InitialyMin), 
            new Point(InitialxMax, InitialyMax)), "Power (dBm)", true, InitialyScalePerDivision, "dB", MinimumScalePerDivision, 
            MaximumScalePerDivision, InitialyReferenceValue, "dBm", MinimumReferenceValue, MaximumReferenceValue, 
            InitialReferenceLinePosition, true, "Frequency (MHz)", InitialxMin, InitialxMax, 1)
        {
            // It's possible to be passed a spectral profile with 100M (for future use), and we want to default to the maximum measurement bandwidth.
            bandwidth = Bandwidth200MHzSampleRate;
            CreateAxes();

            CreateMarkers();

            firstTraceUpdate = true;

            trace = new Data.DataTrace("Spectral Profile", "Frequency", "MHz", "Power", "dBm", "LinePlot");
            TraceCollection.Add(trace);

            this.cwSpectralProfileMeasurement = cwSpectralProfileMeasurement;
            this.cwSpectralProfileMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;

            dispatcher = Dispatcher.CurrentDispatcher;
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Unsubscribing stops the measurement from holding a reference to this viewer and
                // from driving UpdateTrace after disposal.
                cwSpectralProfileMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        private void CreateMarkers()
        {
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = "MHz";
            marker1Info.UnitsY = "dBm";
            marker1Info.PositionFormat = "{0:F1} {1}";
            marker1Info.ValueFormat = "{0:F2} {1}"; ;
            MarkerCollection.Add(marker1Info);

            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = "MHz";
            marker2Info.UnitsY = "dBm";
            marker2Info.PositionFormat = "{0:F1} {1}"; ;
            marker2Info.ValueFormat = "{0:F2} {1}"; ;
            MarkerCollection.Add(marker2Info);

            SetDefaultMarkerPositions();
        }

        private void SetDefaultMarkerPositions()
        {
            SetMarker1DefaultPosition();
            SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            // Places marker 1 one third of the way into the visible x range; for -80 to 80 MHz
            // that is -80 + 160/3 ≈ -26.7 MHz.
            marker1Info.Position = ((XMax - XMin) / 3) + XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            // Places marker 2 two thirds of the way in; for -80 to 80 MHz that is -80 + 320/3 ≈
            // +26.7 MHz.
            marker2Info.Position = (((XMax - XMin) / 3) * 2) + XMin;
        }

        #region CWSpectralProfile
        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GraphicalResult")
            {
                // Invoke at Send priority blocks the raising thread until the trace has been
                // rebuilt on the dispatcher's thread, where the graph state is changed.
                dispatcher.Invoke(DispatcherPriority.Send, new Action(delegate()
                {
                    // The result is read from the measurement inside the delegate rather than
                    // passed in with the event.
                    UpdateTrace(cwSpectralProfileMeasurement.GraphicalResult);
                }));
            }
        }

        private void UpdateTrace(CwSpectralProfileBinary spectralProfile)
        {
            // A null or empty result clears the trace and leaves the axis limits and marker
            // positions unchanged.
            if (spectralProfile != null && spectralProfile.Count > 0)
            {
                double fcMHz = cwSpectralProfileMeasurement.Segment.FrequencyMHz;

                // If the center frequency is greater than or equal to 1.9GHz, the sample rate of the spectrum profile is 200MHz.
                // If the center frequency is less than 1.9GHz, the sample rate of the spectrum profile is 100MHz.
                double newBandwidth = (fcMHz >= StartFrequency200MHzSampleRate) ? Bandwidth200MHzSampleRate : Bandwidth100MHzSampleRate;

                // If the bandwidth has changed, update the x limit min and max and the tick marks accordingly.
                bool bandwidthChanged = false;
                // For example, a 1000 MHz center arriving after a 2400 MHz one changes the span
                // from 160 to 80 MHz, so the axis is reset to -40..40 MHz.
                if (bandwidth != newBandwidth)
                {
                    bandwidth = newBandwidth;
                    bandwidthChanged = true;
                }

                // The spectral profile measurement covers the center frequency +/- half of the bandwidth.
                double xMaxMHz = bandwidth / 2;
                double xMinMHz = -xMaxMHz;
                if (bandwidthChanged)
                {
                    // If the bandwidth has changed back the graph out to a full view.
                    if (IsZoomed)
                    {
                        // Zoom is left before the new limits are written, so the graph shows the
                        // whole new span.
                        RestoreFullView();
                    }

                    XMin = xMinMHz;
                    XMax = xMaxMHz;
                    // The MinimumXValue/MaximumXValue bounds follow the new span along with the
                    // visible limits, and ReSize then applies them.
                    MinimumXValue = XMin;
                    MaximumXValue = XMax;
                    ReSize();
                }

                // Each point in the spectral profile is spread evenly across the bandwidth.
                List<Point> points = new List<Point>();
                double index = xMinMHz;
                // Example: 5 samples over 160 MHz give (80 - (-80)) / 4 = 40 MHz steps, producing
                // points at -80, -40, 0, 40 and 80. With a single sample the divisor is zero, but
                // that point still sits at xMinMHz because the step is added only after each
                // point.
                double resolutionMHz = (xMaxMHz - xMinMHz) / (spectralProfile.Count - 1);
                for (int i = 0; i < spectralProfile.Count; i++)
                {
                    points.Add(new Point(index, spectralProfile[i]));
                    index = index + resolutionMHz;
                }

                trace.Replace(points);

                // Markers are reset only on the first drawn result, so later updates keep wherever
                // the markers have been moved to.
                if (firstTraceUpdate)
                {
                    SetDefaultMarkerPositions();
                    firstTraceUpdate = false;
                }
            }
            else
            {
                trace.Clear();
            }
        }

        #endregion
    }
}
