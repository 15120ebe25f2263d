/*
 * Viewer that draws a Bluetooth spectral profile as a power-versus-frequency line trace, with two
 * markers, on a scalable graph. Each new SpectralProfileResult from the measurement is marshalled
 * to the creating thread's dispatcher. There it is spread evenly across a span centred on zero
 * whose width is the result's bandwidth in MHz, and it replaces the trace. A change in bandwidth
 * undoes any zoom and resets the X range. The viewer's Enabled state is copied to the measurement,
 * and Dispose unhooks both handlers once.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtSpectralProfileMeas : BaseSegmentMeasurementWithScalableGraph
    {
        private const int MaxGates = 8;
        /// <summary>
        /// Matches the initial X range of -5 to 5 MHz. The first result with a different bandwidth
        /// resets that range.
        /// </summary>
        private const double InitialBandwidth = 10.0;
        private static readonly double InitialyScalePerDivision = 10.0;
        private static readonly double InitialyReferenceValue = 10.0;
        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// Derived from the reference value minus one scale step for each division below it. For
        /// example, with 11 tick marks this is 10 - 10 * 10 = -90 dBm.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - InitialyScalePerDivision *
                                                     (TickMarks.ScalableTickMark.NumberOfTickMarks - 1);

        private const double InitialxMin = -5.0;
        private const double InitialxMax = 5.0;
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50;
        private const double MinimumReferenceValue = -200;
        private const double MaximumReferenceValue = 100;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        private double bandwidth;
        private Mt8870x.Functions.Srw.BtSpectralProfileMeasurement spectralProfileMeasurement;

        private Dispatcher dispatcher;

        private DataTrace trace;

        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;

        /// <summary>
        /// Stays true until the first non-empty trace arrives. At that point the markers are placed
        /// again on the real X range.
        /// </summary>
        private bool firstTraceUpdate;

        private bool disposed;

        public BtSpectralProfileMeas(Mt8870x.Functions.Srw.BtSpectralProfileMeasurement spectralProfileMeasurement)
            :
                base(
                    "Spectral Profile",
                    spectralProfileMeasurement,
                    new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
                    "Power (dBm)", true,
                    InitialyScalePerDivision, "dB", MinimumScalePerDivision, MaximumScalePerDivision,
                    InitialyReferenceValue, "dBm", MinimumReferenceValue, MaximumReferenceValue, InitialReferenceLinePosition,
                    true, "Frequency (MHz)", InitialxMin, InitialxMax, MinimumScalePerDivision
                    )
        {
            this.bandwidth = InitialBandwidth;

            this.CreateAxes();
            // Relies on XMin and XMax already being set by the base from the GraphSize, so the
            // markers start at about -1.67 and 1.67 MHz.
            this.CreateMarkers();

            this.firstTraceUpdate = true;

            this.spectralProfileMeasurement = spectralProfileMeasurement;

            // Subscribed after the field is assigned, because the handler reads the measurement
            // through this field.
            this.spectralProfileMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;

            this.PropertyChanged += this.ViewerPropertyChanged;

            this.dispatcher = Dispatcher.CurrentDispatcher;

            trace = new DataTrace("Spectral Profile", "Frequency", "MHz", "Power", "dBm", "LinePlot");

            this.TraceCollection.Add(this.trace);
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.spectralProfileMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        private void CreateMarkers()
        {
            this.marker1Info = new MarkerInfo();
            this.marker1Info.UnitsX = "MHz";
            this.marker1Info.UnitsY = "dBm";
            this.marker1Info.PositionFormat = "{0:F1} {1}";
            this.marker1Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker1Info);

            this.marker2Info = new MarkerInfo();
            this.marker2Info.UnitsX = "MHz";
            this.marker2Info.UnitsY = "dBm";
            this.marker2Info.PositionFormat = "{0:F1} {1}";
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
            // Places marker 1 one third of the way across the range. For example, XMin -5 and XMax
            // 5 give -5 + 10 / 3 ≈ -1.67.
            this.marker1Info.Position = ((this.XMax - this.XMin) / 3.0) + this.XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            // Places marker 2 two thirds of the way across the range. For example, XMin -5 and
            // XMax 5 give -5 + 20 / 3 ≈ 1.67.
            this.marker2Info.Position = ((this.XMax - this.XMin) / 3.0 * 2) + this.XMin;
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // Keeps the measurement's own Enabled in step with the viewer's.
                this.spectralProfileMeasurement.Enabled = this.Enabled;
            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SpectralProfileResult")
            {
                // Runs synchronously at DataBind priority, and the result is read inside the
                // lambda on the dispatcher thread.
                this.dispatcher.Invoke(DispatcherPriority.DataBind,
                                       (System.Action)(() => this.UpdateTrace(this.spectralProfileMeasurement.SpectralProfileResult))
                    );
            }
        }

        private void UpdateTrace(SRWireless.Common.BtSpectralProfileBinary spectralProfile)
        {
            if (spectralProfile != null && spectralProfile.Count > 0)
            {
                // The bandwidth is scaled by 1E-6 to MHz. For example, 2,000,000 becomes 2.0,
                // which gives a span of -1 to 1.
                double bw = spectralProfile.Bandwidth * 1E-6;
                bool bwChange = false;

                // An exact comparison, so any change in the value counts as a bandwidth change.
                if (this.bandwidth != bw)
                {
                    this.bandwidth = bw;
                    bwChange = true;
                }

                double offset = this.bandwidth / 2;

                double min = -offset;
                double max = offset;

                if (bwChange)
                {
                    // Any zoom is undone first. Then both the visible range and the allowed X
                    // limits are set to the new span, and the graph is resized.
                    if (this.IsZoomed)
                    {
                        this.RestoreFullView();
                    }

                    this.XMin = min;
                    this.XMax = max;
                    this.MinimumXValue = this.XMin;
                    this.MaximumXValue = this.XMax;
                    ReSize();
                }

                var points = new List<Point>();

                // Spreads Count points evenly from min to max, with both ends included. For
                // example, -1 to 1 with 5 points gives a step of 0.5: -1, -0.5, 0, 0.5, 1. With a
                // single value, only the first point, at min, is used.
                double step = (max - min) / (spectralProfile.Count - 1);
                double val = min;

                for (int i = 0; i < spectralProfile.Count; i++)
                {
                    points.Add(new Point(val, spectralProfile[i]));

                    val += step;
                }

                // The whole point set is replaced on each update rather than appended.
                this.trace.Replace(points);

                if (this.firstTraceUpdate)
                {
                    // Done only on the first non-empty trace, so later updates keep positions the
                    // user has set. The markers land at thirds of whatever span was just applied.
                    this.SetDefaultMarkerPositions();
                    this.firstTraceUpdate = false;
                }
            }
            else
            {
                // A null or empty result clears the trace; the X range and the markers stay as
                // they are.
                this.trace.Clear();
            }
        }
    }
}
