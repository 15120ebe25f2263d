/*
 * Plots the average EVM in dB of each resource unit against a one-based RU index on a scalable
 * scatter graph with two markers. The graph redraws when the measurement raises a change whose
 * property name ends in "Result". When the RU count changes, the x range is rebuilt, any zoom is
 * dropped and the graph is resized. NaN values are skipped but still use up an index.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System.Windows.Threading;

    /// <summary>
    /// EVM versus resource unit graph: the average EVM of each RU.
    /// </summary>
    public class WlanOfdmEvmVsRUMeas : BaseSegmentMeasurementWithScalableGraph
    {
        private static readonly double InitialyScalePerDivision = 5.0;
        private static readonly double InitialyReferenceValue = 0.0;
        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The initial bottom lies (NumberOfTickMarks - 1) divisions of 5 dB below the 0 dB top,
        /// matching the reference line at the top.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1));
        private const int InitialxMin = 1;
        /// <summary>
        /// The graph starts sized for RU indices 1 to 100 until a result supplies the real count.
        /// </summary>
        private const int InitialxMax = 100;
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50.0;
        private const double MinimumReferenceValue = -200.0;
        private const double MaximumReferenceValue = 100.0;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;
        private WlanOfdmEvmVsRUMeasurement wlanOfdmEvmVsRUMeasurement;

        private Dispatcher dispatcher;
        private DataTrace trace;

        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;

        private bool firstTraceUpdate;
        private int numberOfRUIndex;

        private bool disposed;

        public WlanOfdmEvmVsRUMeas(WlanOfdmEvmVsRUMeasurement wlanOfdmEvmVsRUMeasurement)
            : base("EVM v RU",
                   wlanOfdmEvmVsRUMeasurement,
                   new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
                   "EVM (dB)",
                   true,
                   InitialyScalePerDivision,
                   "dB",
                   MinimumScalePerDivision,
                   MaximumScalePerDivision,
                   InitialyReferenceValue,
                   "dB",
                   MinimumReferenceValue,
                   MaximumReferenceValue,
                   InitialReferenceLinePosition,
                   true,
                   "RU Index",
                   InitialxMin,
                   InitialxMax,
                   InitialxMin)
        {
            this.UniqueIdentity = wlanOfdmEvmVsRUMeasurement.UniqueIdentity;
            // The marker default positions and the x tick override both branch on this count, so
            // it is set before the axes and markers are created.
            this.numberOfRUIndex = InitialxMax;

            this.CreateAxes();
            this.CreateMarkers();

            this.firstTraceUpdate = true;

            this.wlanOfdmEvmVsRUMeasurement = wlanOfdmEvmVsRUMeasurement;
            this.wlanOfdmEvmVsRUMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged; ;

            this.dispatcher = Dispatcher.CurrentDispatcher;

            this.trace = new DataTrace(
                "EVM v RU",
                "RU Index",
                string.Empty,
                "EVM",
                "dB",
                "ScatterPlot");

            this.TraceCollection.Add(this.trace);
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.wlanOfdmEvmVsRUMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;

                base.Dispose(disposing);

                this.disposed = true;
            }
        }

        protected override TickMark CreateXAxisTickMarks()
        {
            TickMark xAxis = null;
            // With a single RU, UpdateTrace sets the x range to 0 to 2, so only one tick is drawn,
            // at index 1 under that RU's point. The format is "F" plus XScaleAccuracy, so F0 shows
            // "1".
            if (this.numberOfRUIndex > 1)
            {
                xAxis = base.CreateXAxisTickMarks();
            }
            else
            {
                xAxis = new TickMarkCollection(string.Format("F{0}", this.XScaleAccuracy));
                (xAxis as TickMarkCollection).Add(1);
                xAxis.Placement = Placement.Below;
            }

            return xAxis;
        }

        private void CreateMarkers()
        {
            this.marker1Info = new MarkerInfo();
            this.marker1Info.UnitsX = string.Empty;
            this.marker1Info.UnitsY = "dB";
            this.marker1Info.PositionFormat = "{0} {1}";
            this.marker1Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker1Info);

            this.marker2Info = new MarkerInfo();
            this.marker2Info.UnitsX = string.Empty;
            this.marker2Info.UnitsY = "dB";
            this.marker2Info.PositionFormat = "{0} {1}";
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
            if (this.numberOfRUIndex > 1)
            {
                // For XMin 1 and XMax 100, marker 1 sits at 99 / 3 + 1 = 34, and marker 2 (below)
                // sits at 33 * 2 + 1 = 67.
                this.marker1Info.Position = ((XMax - XMin) / 3) + XMin;
            }
            else
            {
                // A single RU is plotted at index 1, the middle of the 0 to 2 range, so both
                // markers go there.
                this.marker1Info.Position = 1;
            }
        }

        private void SetMarker2DefaultPosition()
        {
            if (this.numberOfRUIndex > 1)
            {
                this.marker2Info.Position = (((XMax - XMin) / 3) * 2) + XMin;
            }
            else
            {
                this.marker2Info.Position = 1;
            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property ending in "Result" triggers a full redraw from EvmVsRUResult; Invoke
            // waits until the redraw has run.
            if (e.PropertyName.EndsWith("Result"))
            {
                this.dispatcher.Invoke(DispatcherPriority.Send, new System.Action(() =>
                {
                    this.UpdateTrace(this.wlanOfdmEvmVsRUMeasurement.EvmVsRUResult);
                }));
            }
        }

        private void UpdateTrace(WlanOfdmEvmRUResult result)
        {
            // A null result, or one with no RUs, empties the trace but keeps the current axes and
            // markers.
            if (result != null && result.NumberOfRUs > 0)
            {
                bool resizeRequired = false;
                // The count is taken from the number of EVM values, not from NumberOfRUs, and an
                // empty list never triggers a resize.
                if (this.numberOfRUIndex != result.EvmAvgdB.Count && result.EvmAvgdB.Count > 0)
                {
                    this.numberOfRUIndex = result.EvmAvgdB.Count;
                    resizeRequired = true;
                }

                if (resizeRequired)
                {
                    this.trace.Clear();
                    if (this.IsZoomed)
                    {
                        // Any zoom is undone before the new limits are written, so they are not
                        // applied to a zoomed view.
                        this.RestoreFullView();
                    }

                    this.IsZoomed = false;

                    // With several RUs the axis runs from 1 to the count, for example 1 to 16.
                    // With one RU it runs from 0 to 2, centring its point at 1.
                    this.XMin = this.numberOfRUIndex > 1 ? 1 : 0;
                    this.XMax = this.numberOfRUIndex > 1 ? this.numberOfRUIndex : this.numberOfRUIndex + 1;
                    this.MaximumXValue = this.XMax;

                    ReSize();
                }

                List<Point> points = new List<Point>();
                // temp is the one-based RU index and advances for every entry. Values [-30, NaN,
                // -28] therefore give the points (1, -30) and (3, -28), leaving a gap at 2.
                int temp = 1;
                for (int i = 0; i < result.EvmAvgdB.Count; i++)
                {
                    if (double.IsNaN(result.EvmAvgdB[i]))
                    {
                        temp++;
                    }
                    else
                    {
                        points.Add(new Point(temp++, result.EvmAvgdB[i]));
                    }
                }

                this.trace.Replace(points);

                // Only the first plotted result moves the markers into the real RU range; later
                // results leave the marker positions as they are.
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
    }
}
