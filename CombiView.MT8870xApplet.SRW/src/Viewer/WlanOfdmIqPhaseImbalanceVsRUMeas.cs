/*
 * Plots the average IQ phase imbalance of each resource unit as a line trace on a scalable graph.
 * The constructor sets the initial axes and two markers, then subscribes to the measurement's
 * PropertyChanged. A change to any property ending in "Result" is sent to the creating thread's
 * dispatcher, where UpdateTrace rebuilds the points. When the number of RUs in a result differs
 * from the current count, the x axis is reset to span them. A single-RU result gets its own tick
 * and marker layout. Dispose removes the subscription once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// IQ Phase Imbalance vs RU
    /// </summary>
    public class WlanOfdmIqPhaseImbalanceVsRUMeas: BaseSegmentMeasurementWithScalableGraph
    {
        #region Initial Values

        private const int InitialxMax = 100;
        private const int InitialxMin = 1;
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50.0;
        private const double MinimumReferenceValue = -200.0;
        private const double MaximumReferenceValue = 100.0;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Bottom;
        private static readonly double InitialyScalePerDivision = 5.0;
        private static readonly double InitialyReferenceValue = 10.0;
        /// <summary>
        /// The initial y span is symmetric about zero: with a reference value of 10, the graph
        /// starts at -10 to 10.
        /// </summary>
        private static readonly double InitialyMax = InitialyReferenceValue;
        private static readonly double InitialyMin = -InitialyReferenceValue;
        #endregion
        private Rendalor.SELNOVAN.Mt8870x.Functions.Srw.WlanOfdmIqPhaseImbalanceVsRUMeasurement wlanOfdmIqPhaseImbalanceVsRUMeasurement;
        private Dispatcher dispatcher;
        private DataTrace trace;

        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        private bool firstTraceUpdate;

        /// <summary>
        /// This is the RU count currently laid out on the x axis. It starts at InitialxMax (100)
        /// and then follows the point count of the last non-empty result. A value of 1 selects the
        /// single-point layout for ticks and markers.
        /// </summary>
        private int numberOfRUIndex;

        #region IDisposable
        private bool disposed = false;

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops, so the handler is removed and the base
            // is disposed only once.
            if (!disposed)
            {
                // Detaching the handler stops the measurement from calling back into this view
                // after disposal.
                wlanOfdmIqPhaseImbalanceVsRUMeasurement.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(SegmentMeasurementPropertyChanged);

                base.Dispose(disposing);
                disposed = true;
            }
        }
        #endregion

        public WlanOfdmIqPhaseImbalanceVsRUMeas(Rendalor.SELNOVAN.Mt8870x.Functions.Srw.WlanOfdmIqPhaseImbalanceVsRUMeasurement wlanOfdmIqPhaseImbalanceVsRUMeasurement):
            base("IQ Phase Imbalance v RU", wlanOfdmIqPhaseImbalanceVsRUMeasurement, new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)), "Phase [degree]", true, InitialyScalePerDivision, "", MinimumScalePerDivision, MaximumScalePerDivision, InitialyReferenceValue, "dBm", MinimumReferenceValue, MaximumReferenceValue, InitialReferenceLinePosition, true, "RU Index", InitialxMin, InitialxMax, 1)
        {
            this.UniqueIdentity = wlanOfdmIqPhaseImbalanceVsRUMeasurement.UniqueIdentity;

            // This must be set before CreateMarkers, because the default marker positions branch
            // on it.
            numberOfRUIndex = InitialxMax;
            
            CreateAxes();
            CreateMarkers();

            // Lets the first plotted result re-place the markers against the axis range that
            // result produces.
            firstTraceUpdate = true;

            this.wlanOfdmIqPhaseImbalanceVsRUMeasurement = wlanOfdmIqPhaseImbalanceVsRUMeasurement;
            this.wlanOfdmIqPhaseImbalanceVsRUMeasurement.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SegmentMeasurementPropertyChanged);

            // Captures the dispatcher of the constructing thread. Result notifications raised on
            // other threads are marshalled to it in SegmentMeasurementPropertyChanged.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            this.trace = new DataTrace("IQ Phase Imbalance v RU", "RU Index", "", "Phase", "degree", "LinePlot");

            this.TraceCollection.Add(this.trace);
        }

        /// <summary>
        /// Creates x-axis TickMarks.
        /// This function is virtual so that child classes can override if needed.
        /// </summary>
        /// <returns></returns>
        protected override TickMark CreateXAxisTickMarks()
        {
            TickMark tickMarks = null;
            // With more than one RU, the base class generates the ticks. With one RU, a single
            // tick at index 1 is drawn below the axis.
            if (numberOfRUIndex > InitialxMin)
            {
                tickMarks = base.CreateXAxisTickMarks();
            }
            else
            {
                // The format string becomes, for example, "F2" when XScaleAccuracy is 2.
                tickMarks = new TickMarkCollection(string.Format("F{0}", this.XScaleAccuracy));
                ((TickMarkCollection)tickMarks).Add(1);
                tickMarks.Placement = Placement.Below;
            }
            return tickMarks;
        }

        private void CreateMarkers()
        {
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = "";
            marker1Info.UnitsY = "dB";
            marker1Info.PositionFormat = "{0} {1}";
            marker1Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(marker1Info);

            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = "";
            marker2Info.UnitsY = "dB";
            marker2Info.PositionFormat = "{0} {1}";
            marker2Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(marker2Info);

            SetDefaultMarkerPositions();
        }

        private void SetDefaultMarkerPositions()
        {
            SetMarker1DefaultPosition();
            SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            if (numberOfRUIndex > InitialxMin)
            {
                // Marker 1 sits a third of the way across the range. For XMin 1 and XMax 100: (99
                // / 3) + 1 = 34.
                marker1Info.Position = ((XMax - XMin) / 3) + XMin;
            }
            else
            {
                // With a single RU, both markers sit on the only point, index 1.
                marker1Info.Position = 1;
            }
        }

        private void SetMarker2DefaultPosition()
        {
            if (numberOfRUIndex > InitialxMin)
            {
                // Marker 2 sits two thirds of the way across the range. For XMin 1 and XMax 100:
                // (99 / 3) * 2 + 1 = 67.
                marker2Info.Position = (((XMax - XMin) / 3) * 2) + XMin;
            }
            else
            {
                marker2Info.Position = 1;
            }
        }

        void SegmentMeasurementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property whose name ends in "Result" triggers a redraw. Every such redraw reads
            // PhaseVsRUResult, whichever property actually changed.
            if (e.PropertyName.EndsWith("Result"))
            {
                // Invoke blocks the notifying thread until the trace has been updated at Send
                // priority.
                dispatcher.Invoke(DispatcherPriority.Send, new System.Action(() =>
                {
                    UpdateTrace(wlanOfdmIqPhaseImbalanceVsRUMeasurement.PhaseVsRUResult);
                }));
            }
        }

        private void UpdateTrace(WlanOfdmIqImbalanceRUResult result)
        {
            // A null result, or one reporting zero RUs, clears the trace instead of plotting.
            if (result != null && result.NumberOfRUs>0)
            {
                bool ruIndexChanged = false;
                // The axis is rebuilt only when the point count changes and is non-zero. An empty
                // PhaseAvgdB keeps the previous axis and plots no points.
                if (this.numberOfRUIndex != result.PhaseAvgdB.Count)
                {
                    if (result.PhaseAvgdB.Count > 0)
                    {
                        this.numberOfRUIndex = result.PhaseAvgdB.Count;
                        ruIndexChanged = true;
                    }
                }

                if (ruIndexChanged)
                {
                    // The old trace is cleared and any zoom is undone before the new limits are
                    // written. IsZoomed is then set before XMin and XMax are changed and ReSize is
                    // called.
                    this.trace.Clear();
                    if (IsZoomed)
                    {
                        RestoreFullView();
                    }
                    IsZoomed = true;
                    // For 26 RUs the x axis spans 1 to 26. For a single RU it spans 0 to 2, so the
                    // lone point at 1 sits mid-axis.
                    this.XMin = this.numberOfRUIndex > InitialxMin ? InitialxMin : 0;
                    this.XMax = this.numberOfRUIndex > InitialxMin ? this.numberOfRUIndex : 2;//if only 1 point, the graph seems weird.So plot a empty point. It can be any placeholder number.
                    // Keeps the graph's maximum x value equal to the new XMax.
                    this.MaximumXValue = this.XMax;
                    ReSize();
                }
                List<Point> resultPoints = new List<Point>();
                // RU indices are 1-based: PhaseAvgdB[0] is plotted at x = 1, matching the axis
                // minimum of InitialxMin.
                int ruIndex = 1;
                for (int i = 0; i < result.PhaseAvgdB.Count; i++)
                {
                    resultPoints.Add(new Point(ruIndex++, result.PhaseAvgdB[i]));
                }
                this.trace.Replace(resultPoints);

                // Markers are re-placed only after the first plotted result. Later results, even
                // ones that change the RU count, never move them.
                if (this.firstTraceUpdate)
                {
                    SetDefaultMarkerPositions();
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
