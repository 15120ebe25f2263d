/*
 * Draws the average power of each resource unit as a scatter graph with two markers, on an x axis
 * sized to the number of RUs in the latest result. The measurement's property-changed events drive
 * it: any property whose name ends in "Result" is marshalled to the dispatcher captured at
 * construction, where UpdateTrace rebuilds the points from PowerVsRUResult. The RU count is stored
 * between updates. A change in it clears the trace, undoes any zoom, resets the x range and
 * resizes the graph. The tick marks and the default marker positions branch on that same count,
 * and Dispose detaches the handler.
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
    /// Class for Power Vs Resource Unit Graph Function.
    /// </summary>
    public class WlanOfdmPowerVsRUMeas : BaseSegmentMeasurementWithScalableGraph
    {
        #region Private Constants or Static Variables

        private static readonly double InitialyScalePerDivision = 5.0;
        private static readonly double InitialyReferenceValue = 0.0;
        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The reference value sits at the top of the graph, so the initial bottom is the reference
        /// minus one scale step for each division between the first and last tick mark.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1));
        private const int InitialxMin = 1;
        private const int InitialxMax = 100;
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50.0;
        private const double MinimumReferenceValue = -200.0;
        private const double MaximumReferenceValue = 100.0;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        #endregion Private Constants or Static Variables

        #region Private Fields

        // Instance of a Wlan VsRUResult Measurement
        private WlanOfdmPowerVsRUMeasurement wlanOfdmPowerVsRUMeasurement;

        // Dispatcher to marshal events from one thread to another.
        private Dispatcher dispatcher;

        // Instance of a Data Trace object for Power Vs Resource Unit Graph
        private DataTrace trace;

        // The marker which stores the marker display values
        private MarkerInfo marker1Info;

        // The delta marker stores the second marker display values and is enabled/disabled by the user.
        private MarkerInfo marker2Info;

        // Flag which indicates that the first update happens or not.
        private bool firstTraceUpdate;

        // Track the number of RU index in case of change.
        private int numberOfRUIndex;

        // Disposed Flag.
        private bool disposed;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the WlanOfdmPowerVsRUMeas class using the specified segment measurement.
        /// </summary>
        /// <param name="wlanOfdmPowerVsRUMeasurement">
        /// Reference to the wlanOfdmPowerVsRUMeasurement object
        /// </param>
        public WlanOfdmPowerVsRUMeas(WlanOfdmPowerVsRUMeasurement wlanOfdmPowerVsRUMeasurement)
            : base("Power v RU",
                   wlanOfdmPowerVsRUMeasurement,
                   new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
                   "Power (dB)",
                   true,
                   InitialyScalePerDivision,
                   "dBm",
                   MinimumScalePerDivision,
                   MaximumScalePerDivision,
                   InitialyReferenceValue,
                   "dBm",
                   MinimumReferenceValue,
                   MaximumReferenceValue,
                   InitialReferenceLinePosition,
                   true,
                   "RU Index",
                   InitialxMin,
                   InitialxMax,
                   InitialxMin)
        {
            this.UniqueIdentity = wlanOfdmPowerVsRUMeasurement.UniqueIdentity;
            // Starting at InitialxMax means the first result resizes the axis only if its RU count
            // differs from 100; a 100-RU result keeps the initial 1..100 range.
            this.numberOfRUIndex = InitialxMax;

            #region Create objects:

            // Markers are created here, before any data arrives, so their first positions come
            // from the initial 1..100 range.
            this.CreateAxes();
            this.CreateMarkers();

            #endregion Create objects:

            this.firstTraceUpdate = true;

            #region Add event handlers:

            this.wlanOfdmPowerVsRUMeasurement = wlanOfdmPowerVsRUMeasurement;
            // The handler runs on the measurement's thread, so it relies on the dispatcher stored
            // just below to reach the graph.
            this.wlanOfdmPowerVsRUMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged; ;

            this.dispatcher = Dispatcher.CurrentDispatcher;

            #endregion Add event handlers:

            #region Construct, add trace:

            this.trace = new DataTrace(
                "Power v RU",
                "RU Index",
                string.Empty,
                "Power",
                "dBm",
                "ScatterPlot");

            // The trace starts empty; points are supplied only by UpdateTrace.
            this.TraceCollection.Add(this.trace);

            #endregion Construct, add trace:
        }

        #endregion Public Constructors

        #region Protected Methods        

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls harmless: the handler is detached and the base
            // disposed only once.
            if (!this.disposed)
            {
                // Remove the event handlers from the object. 
                this.wlanOfdmPowerVsRUMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;

                base.Dispose(disposing);

                this.disposed = true;
            }
        }

        /// <summary>
        /// With more than one RU the base class lays out scaled ticks; with a single RU the axis
        /// runs from 0 to 2, so a single tick at 1 is drawn under the lone point.
        /// </summary>
        protected override TickMark CreateXAxisTickMarks()
        {
            TickMark xAxis = null;
            if (this.numberOfRUIndex > 1)
            {
                xAxis = base.CreateXAxisTickMarks();
            }
            else
            {
                // The format string is "F" followed by the x scale accuracy, so an accuracy of 0
                // gives "F0" and a label of "1".
                xAxis = new TickMarkCollection(string.Format("F{0}", this.XScaleAccuracy));
                (xAxis as TickMarkCollection).Add(1);
                xAxis.Placement = Placement.Below;
            }

            return xAxis;
        }

        #endregion Protected Methods        

        #region Private Methods

        /// <summary>
        /// Create markers for the Power Vs RU Graph Function.
        /// </summary>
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

            #region Marker positions:
            this.SetDefaultMarkerPositions();
            #endregion Marker positions:
        }

        /// <summary>
        /// Set marker default positions for Power Vs RU Graph function.
        /// </summary>
        private void SetDefaultMarkerPositions()
        {
            this.SetMarker1DefaultPosition();
            this.SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            if (this.numberOfRUIndex > 1)
            {
                // A third of the way across the range, e.g. for XMin 1 and XMax 100: (99 / 3) + 1
                // = 34.
                this.marker1Info.Position = ((XMax - XMin) / 3) + XMin;
            }
            else
            {
                // For a single RU both markers sit on the only point, at x = 1.
                this.marker1Info.Position = 1;
            }
        }

        private void SetMarker2DefaultPosition()
        {
            if (this.numberOfRUIndex > 1)
            {
                // Two thirds of the way across the range, e.g. for 1..100: (33 * 2) + 1 = 67.
                this.marker2Info.Position = (((XMax - XMin) / 3) * 2) + XMin;
            }
            else
            {
                this.marker2Info.Position = 1;
            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property whose name ends in "Result" triggers a redraw, but the trace is always
            // rebuilt from PowerVsRUResult.
            if (e.PropertyName.EndsWith("Result"))
            {
                // Invoke with Send priority runs the update synchronously on the UI thread, so the
                // event thread waits until the trace has been replaced.
                this.dispatcher.Invoke(DispatcherPriority.Send, new System.Action(() =>
                {
                    this.UpdateTrace(this.wlanOfdmPowerVsRUMeasurement.PowerVsRUResult);
                }));
            }
        }

        /// <summary>
        /// Updates the powerVsRURes trace with the provided power vs ru results.
        /// </summary>
        private void UpdateTrace(WlanOfdmPowerRUResult result)
        {
            // A null result or one with zero RUs empties the trace but leaves the axis range and
            // the stored RU count unchanged.
            if (result != null && result.NumberOfRUs > 0)
            {
                bool resizeRequired = false;
                // A resize happens only when the number of power values differs from the stored
                // count, so repeated results of the same size redraw without touching zoom or
                // axes.
                if (this.numberOfRUIndex != result.PowerAvgdB.Count && result.PowerAvgdB.Count > 0)
                {
                    this.numberOfRUIndex = result.PowerAvgdB.Count;
                    resizeRequired = true;
                }

                if (resizeRequired)
                {
                    #region First updating trace. New results or new Traces
                    this.trace.Clear();
                    if (this.IsZoomed)
                    {
                        this.RestoreFullView();
                    }

                    // The zoom flag is cleared to match the restored full view.
                    this.IsZoomed = false;

                    // Updating the grid parameters
                    this.XMin = this.numberOfRUIndex > 1 ? 1 : 0;
                    // For n RUs the x range is 1..n, e.g. 26 RUs give 1..26; a single RU gives
                    // 0..2 so its point is centred.
                    this.XMax = this.numberOfRUIndex > 1 ? this.numberOfRUIndex : this.numberOfRUIndex + 1;
                    // MaximumXValue follows XMax, so the x range is capped at the new RU count.
                    this.MaximumXValue = this.XMax;

                    // Update the whole graph
                    ReSize();
                    #endregion New results or new Traces
                }

                #region Replacing trace with new trace values
                // Each x value is the 1-based RU position.
                List<Point> points = new List<Point>();
                int temp = 1;
                for (int i = 0; i < result.PowerAvgdB.Count; i++)
                {
                    // NaN values are skipped, but the position still advances, so later RUs keep
                    // their own x. For example [-10, NaN, -12] gives the points (1, -10) and (3,
                    // -12).
                    if (double.IsNaN(result.PowerAvgdB[i]))
                    {
                        temp++;
                    }
                    else
                    {
                        points.Add(new Point(temp++, result.PowerAvgdB[i]));
                    }
                }

                // Replacing all the points at once means nothing from the previous result is left
                // on the trace.
                this.trace.Replace(points);
                #endregion Replacing trace with new trace values

                // The default marker positions are set again after the first data only, once the
                // axis has been resized to the real RU count; after that, user-placed markers are
                // left where they are.
                if (this.firstTraceUpdate)
                {
                    this.SetDefaultMarkerPositions();
                    this.firstTraceUpdate = false;
                }
            }
            else
            {
                // The graph keeps its last range, so the next valid result of the same size
                // redraws without a resize.
                this.trace.Clear();
            }
        }

        #endregion Private Methods
    }
}
