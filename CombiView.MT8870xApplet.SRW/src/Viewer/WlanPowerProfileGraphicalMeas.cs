/*
 * Draws the average and peak WLAN power profile results as two line traces over time in
 * milliseconds, with two markers and one graph gate per measurement gate of the segment. The
 * constructor builds the axes, markers and gates, then hooks change events. When the measurement
 * reports a new AverageGraphicalResult, the update is run synchronously through the dispatcher
 * captured at construction, the X range is widened to cover both results, and both traces are
 * replaced. Gate edits flow both ways between the graph's GateInfo items and the segment's
 * MeasurementGate objects, and a shared flag stops one side's update from echoing back. Dispose
 * removes the handlers on the measurement, on the viewer and on each measurement gate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Viewer that shows the average and peak WLAN power profile traces in a scalable graph.
    /// </summary>
    public class WlanPowerProfileGraphicalMeas : BaseSegmentMeasurementWithScalableGraph
    {
        /// <summary>
        /// Result start and stop times are multiplied by this to get the millisecond values used on
        /// the X axis; for example, a StartTime of 0.0025 becomes 2.5 ms.
        /// </summary>
        private const double ConvertusTomsFactor = 1000.0;

        // xMin and Max define the default range to display along the X axis.
        private const double InitialxMin = 0.0;
        /// <summary>
        /// These bounds are rounded to three decimals before use, so the X axis runs from 0 to 10
        /// ms until the first valid trace replaces them.
        /// </summary>
        private const double InitialxMax = 10.00;

        // Minimum scale per division is 0.1 dB and maximum scale per division is 50.0 dB.
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50.0;

        // Reference Level has a minimum of -200.0 and a maximum of 100.0 
        private const double MinimumReferenceValue = -200.0;
        private const double MaximumReferenceValue = 100.0;

        // The reference line can be left right top or bottom
        private const GraphReferenceLinePosition InitialReferenceLinePosition =
            GraphReferenceLinePosition.Top;

        // The screen will initially be displayed with grid lines using the
        // following values and the currently set number of tick marks.
        private static readonly double InitialyScalePerDivision = 10.0;
        private static readonly double InitialyReferenceValue = 20.0;
        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The Y axis starts with its top at the 20 dBm reference and extends downward 10 dB for
        /// each of the NumberOfTickMarks - 1 grid divisions, so the grid lines fall on whole
        /// divisions.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (TickMarks.ScalableTickMark.NumberOfTickMarks - 1));

        // The power profile measurement object.
        private WlanPowerProfileGraphicalMeasurement wlanPowerProfileGraphicalMeasurement;

        // The dispatcher to use to update changing objects on the GUI thread.
        private Dispatcher dispatcher;

        // The Average and Peak Measurement Result Data Traces.
        private DataTrace averageTrace;
        private DataTrace peakTrace;

        // Marker information.
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;

        /// <summary>
        /// Set while a gate change is being copied between a GateInfo and its MeasurementGate, so
        /// that any property change the copy raises on the other side is ignored instead of being
        /// copied back.
        /// </summary>
        private bool updatingGate;

        /// <summary>
        /// True until the first trace with a valid time range is drawn; the markers are then placed
        /// again against that range.
        /// </summary>
        private bool firstTraceUpdate;
        /// <summary>
        /// The last X range applied to the graph, in ms. Each new result is compared with it to
        /// decide whether the axes must be rebuilt.
        /// </summary>
        private double currentStartTime;
        private double currentStopTime;

        /// <summary>
        /// Makes a second Dispose call a no-op.
        /// </summary>
        private bool disposed = false;

        public WlanPowerProfileGraphicalMeas(WlanPowerProfileGraphicalMeasurement wlanPowerProfileGraphicalMeasurement)
            : base(
                 // Needs to be unique amongst all viewers.
                "Power Profile",
                 // The Segment Measurement in the Function Layer
                 wlanPowerProfileGraphicalMeasurement,
                 // Graph Size
                 new GraphSize(new Point(RoundTo1Microsecond(InitialxMin), InitialyMin), new Point(RoundTo1Microsecond(InitialxMax), InitialyMax)),
                 //  Y axis title and scaling.
                 "Power (dBm)", true, InitialyScalePerDivision, "dB", MinimumScalePerDivision, MaximumScalePerDivision,
                 //  Y axis reference value, postfix, minimum and maximum values and line position.
                 InitialyReferenceValue, "dBm", MinimumReferenceValue, MaximumReferenceValue, InitialReferenceLinePosition,
                 //  X axis title, range and minimum step size.
                 true, "Time (ms)", RoundTo1Microsecond(InitialxMin), RoundTo1Microsecond(InitialxMax), 1e-3)
        {
            this.wlanPowerProfileGraphicalMeasurement = wlanPowerProfileGraphicalMeasurement;

            this.CreateAxes();

            // Markers are first placed against the initial X range and are placed again after the
            // first valid trace arrives.
            this.CreateMarkers();

            this.currentStartTime = RoundTo1Microsecond(InitialxMin);
            this.currentStopTime = RoundTo1Microsecond(InitialxMax);
            
            this.firstTraceUpdate = true;

            // Gates are created in the segment's MeasurementGates order, which the index lookups
            // in both gate handlers rely on.
            this.CreateGateCollection();

            this.wlanPowerProfileGraphicalMeasurement.PropertyChanged +=
                new PropertyChangedEventHandler(SegmentMeasurementPropertyChanged);

            this.PropertyChanged += new PropertyChangedEventHandler(ViewerPropertyChanged);

            this.updatingGate = false;

            // Get a reference to the GUI dispatcher to make sure that the updates
            // occur on the GUI thread.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            // Create the Data Traces.
            this.averageTrace = new DataTrace("Average", "Time", "ms", "Power", "dBm", "LinePlot");
            this.TraceCollection.Add(this.averageTrace);

            this.peakTrace = new DataTrace("Peak", "Time", "ms", "Power", "dBm", "LinePlot");
            this.TraceCollection.Add(this.peakTrace);
        }

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // Removing a new delegate instance still detaches the handler, because delegates
                // compare equal when they share a target and a method.
                this.wlanPowerProfileGraphicalMeasurement.PropertyChanged -=
                    new PropertyChangedEventHandler(SegmentMeasurementPropertyChanged);
                this.PropertyChanged -= new PropertyChangedEventHandler(ViewerPropertyChanged);
                // Without a segment, CreateGateCollection subscribed to no gates, so there is
                // nothing to remove.
                if (this.wlanPowerProfileGraphicalMeasurement.Segment != null)
                {
                    foreach (MeasurementGate measurementGate in this.wlanPowerProfileGraphicalMeasurement.Segment.MeasurementGates)
                    {
                        measurementGate.PropertyChanged -= new PropertyChangedEventHandler(MeasurementGatePropertyChanged);
                    }
                }
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Copies a gate's start and width onto the graph item. The item is enabled only when the
        /// gate is assigned and of User type; unassigned gates, and assigned gates of any other
        /// type, are shown disabled.
        /// </summary>
        private static void UpdateGateInfo(GateInfo gateInfo, MeasurementGate measurementGate)
        {
            gateInfo.Offset = measurementGate.Start;
            gateInfo.Width = measurementGate.Width;
            if(measurementGate.IsAssigned)
            {
                if (measurementGate.GateType == SegmentGateType.User)
                {
                    gateInfo.Enabled = true;
                }
                else
                {
                    gateInfo.Enabled = false;
                }
            }
            else
            {
                gateInfo.Enabled = false;
            }
        }

        /// <summary>
        /// Check that the stop time is larger than the start time. Time is in ms
        /// </summary>
        private static bool StartStopTimeValid(double startTime, double stopTime)
        {
            // Equal start and stop times count as invalid, so a zero-width result is shown as an
            // empty trace.
            return (stopTime > startTime) ? true : false;
        }

        /// <summary>
        /// Rounds to three decimal places, which for millisecond values is one microsecond; for
        /// example, 2.34567 ms becomes 2.346 ms.
        /// </summary>
        private static double RoundTo1Microsecond(double time)
        {
            return System.Math.Round(time, 3);
        }
        
        // Note: This method may be executed on a Background thread.
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Keeps the measurement's Enabled in step with the viewer's, so enabling or disabling
            // the viewer does the same to the measurement it shows.
            if (e.PropertyName == "Enabled")
            {
                this.wlanPowerProfileGraphicalMeasurement.Enabled = this.Enabled;
            }
        }

        private void CreateGateCollection()
        {
            // A measurement without a segment gets an empty gate collection.
            if(this.wlanPowerProfileGraphicalMeasurement.Segment != null)
            {
                foreach(MeasurementGate measurementGate in this.wlanPowerProfileGraphicalMeasurement.Segment.MeasurementGates)
                {                  
                    this.AddGate(measurementGate);
                    measurementGate.PropertyChanged += new PropertyChangedEventHandler(MeasurementGatePropertyChanged);
                }
            }
        }

        private void AddGate(MeasurementGate measurementGate)
        {
            GateInfo gateInfo = new GateInfo();
            WlanPowerProfileGraphicalMeas.UpdateGateInfo(gateInfo, measurementGate);
            // Edits made to a gate on the graph reach the segment through this handler.
            gateInfo.PropertyChanged += new PropertyChangedEventHandler(GateInfoPropertyChanged);
            this.GateCollection.Add(gateInfo);
        }

        private void GateInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!this.updatingGate)
            {
                this.updatingGate = true;
                GateInfo gateInfo = sender as GateInfo;
                // The GateInfo's position in GateCollection is used as the index of its
                // MeasurementGate. This holds because CreateGateCollection added both in the same
                // order.
                MeasurementGate measurementGate = this.wlanPowerProfileGraphicalMeasurement.Segment.MeasurementGates[GateCollection.IndexOf(gateInfo)];
                // Setting Start and Width may raise the gate's PropertyChanged; updatingGate makes
                // MeasurementGatePropertyChanged ignore that echo.
                measurementGate.Start = gateInfo.Offset;
                measurementGate.Width = gateInfo.Width;
                this.updatingGate = false;
            }
        }

        private void MeasurementGatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!this.updatingGate)
            {
                if (this.GateCollection != null)
                {
                    this.updatingGate = true;
                    MeasurementGate measurementGate = sender as MeasurementGate;
                    // Gate Number is treated as one-based: gate 1 maps to GateCollection[0], gate
                    // 2 to GateCollection[1], and so on.
                    GateInfo gateInfo = this.GateCollection[measurementGate.Number - 1];
                    // Every field is copied again on any property change, so a change to the
                    // gate's type or assignment also updates Enabled.
                    WlanPowerProfileGraphicalMeas.UpdateGateInfo(gateInfo, measurementGate);
                    this.updatingGate = false;
                }
            }
        }

        private void CreateMarkers()
        {
            this.marker1Info = new MarkerInfo();

            this.marker1Info.UnitsX = "ms";
            this.marker1Info.UnitsY = "dBm";
            // Positions print with three decimals, one microsecond in ms, and values print with
            // two, for example "3.333 ms" and "-12.50 dBm".
            this.marker1Info.PositionFormat = "{0:F3} {1}";
            this.marker1Info.ValueFormat = "{0:F2} {1}";

            this.MarkerCollection.Add(this.marker1Info);

            this.marker2Info = new MarkerInfo();

            this.marker2Info.UnitsX = "ms";
            this.marker2Info.UnitsY = "dBm";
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

        /// <summary>
        /// With XMin 0 and XMax 10, this places marker 1 at 3.333 ms, and the method below places
        /// marker 2 at 6.667 ms.
        /// </summary>
        private void SetMarker1DefaultPosition()
        {
            // Set Marker1 position to 1/3 of X range.
            this.marker1Info.Position = ((this.XMax - this.XMin) / 3.0) + this.XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            // Set Marker2 position to 2/3 of X range.
            this.marker2Info.Position = ((this.XMax - this.XMin) / 3.0 * 2.0) + this.XMin;
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AverageGraphicalResult")
            {
                // Invoke blocks the measurement's thread until the GUI thread has redrawn the
                // traces. It uses the dispatcher captured in the constructor, so the constructor
                // has to run on the GUI thread. Only AverageGraphicalResult triggers a redraw; the
                // peak result is read at that same moment.
                this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    this.UpdateTrace(this.wlanPowerProfileGraphicalMeasurement.AverageGraphicalResult, this.wlanPowerProfileGraphicalMeasurement.PeakGraphicalResult);
                }));
            }
        }

        private void UpdateTrace(WlanPowerProfileBinary averageResult, WlanPowerProfileBinary peakResult)
        {
            // If either result is missing or empty, both traces are cleared.
            if ((averageResult != null) && (peakResult != null) && (averageResult.Count > 0) && (peakResult.Count > 0))
            {
                // The display range is the union of both results, from the earlier start to the
                // later stop. For example, peak 0.0002 to 0.0030 and average 0.0005 to 0.0031 give
                // 0.2 ms to 3.1 ms.
                double displayStartTime = 0.0;

                //Determine the startTime of the plot (converte sec to msec)
                if (peakResult.StartTime < averageResult.StartTime)
                {
                    displayStartTime = RoundTo1Microsecond(peakResult.StartTime * ConvertusTomsFactor);
                }
                else
                {
                    displayStartTime = RoundTo1Microsecond(averageResult.StartTime * ConvertusTomsFactor);
                }

                double displayStopTime = 0.0;

                // Determine the stoptime of the plot (converte sec to msec)
                if (peakResult.StopTime > averageResult.StopTime)
                {   
                    displayStopTime = RoundTo1Microsecond(peakResult.StopTime * ConvertusTomsFactor);
                }
                else
                {
                    displayStopTime = RoundTo1Microsecond(averageResult.StopTime * ConvertusTomsFactor);
                }

                if (StartStopTimeValid(displayStartTime, displayStopTime))
                {
                    // The axes are rebuilt only when the range moves by more than 1 µs, so a
                    // repeated result on the same time base keeps the user's current view.
                    if (this.TimeBaseChanged(displayStartTime, displayStopTime))
                    {
                        // A new time base ends any zoom, since the zoomed window belonged to the
                        // old axes.
                        if (IsZoomed)
                        {
                            RestoreFullView();
                        }

                        //Set the stop and starttime of the plot
                        this.currentStartTime = displayStartTime;
                        this.currentStopTime = displayStopTime;
                        this.XMin = displayStartTime;
                        this.XMax = displayStopTime;
                        this.MinimumXValue = this.XMin;
                        this.MaximumXValue = this.XMax;

                        this.ReSize();
                    }

                    // Generate the display curves.
                    this.averageTrace.Replace(this.GetTraceData(averageResult));
                    this.peakTrace.Replace(this.GetTraceData(peakResult));

                    // This runs after XMin and XMax are updated, so the markers land at 1/3 and
                    // 2/3 of the real result range rather than of the initial 0 to 10 ms.
                    if (this.firstTraceUpdate)
                    {
                        this.SetDefaultMarkerPositions();
                        this.firstTraceUpdate = false;
                    }
                }
                else
                {
                    // An inverted or zero-length range shows empty traces instead of the previous
                    // data; the axes and markers are left as they were.
                    this.DisplayBlankTrace();
                }
            }
            else
            {
                this.averageTrace.Clear();
                this.peakTrace.Clear();
            }
        }

        private void DisplayBlankTrace()
        {
            this.averageTrace.Replace(new List<Point>());
            this.peakTrace.Replace(new List<Point>());
        }

        private bool TimeBaseChanged(double startTime, double stopTime)
        {
            // Times are rounded to 0.001 ms, so only shifts larger than one rounding step count as
            // a change; for example, 2.500 ms against 2.505 ms is a change.
            double precision = 1e-3; // Rounding is in 1 us for ms.

            if ((System.Math.Abs(startTime - this.currentStartTime) > precision) ||
                (System.Math.Abs(stopTime - this.currentStopTime) > precision))
            {
                return true;
            }

            return false;
        }

        private List<Point> GetTraceData(WlanPowerProfileBinary profileData)
        {
            List<Point> traceData = new List<Point>();
            
            // Each profile uses its own start and stop, so the average and peak traces can cover
            // different spans within the shared axis range.
            double profileStartTime = RoundTo1Microsecond(profileData.StartTime * ConvertusTomsFactor); // ms
            double profileStopTime = RoundTo1Microsecond(profileData.StopTime * ConvertusTomsFactor); // ms
            double currentTime = profileStartTime;
            // Samples are treated as evenly spaced: Count points span Count - 1 intervals.
            double timeStep = (profileStopTime - profileStartTime) / (profileData.Count - 1);

            // Every sample except the last is placed at an accumulated time. The last is pinned to
            // the exact stop time, so drift in currentTime cannot move the end of the trace. For
            // example, start 1.0, stop 3.0 and Count 5 give a step of 0.5 and points at 1.0, 1.5,
            // 2.0, 2.5 and then 3.0.
            for (int dataIndex = 0; dataIndex < (profileData.Count) - 1; dataIndex++)
            {
                traceData.Add(new Point(currentTime, profileData[dataIndex]));

                currentTime += timeStep;
            }

            traceData.Add(new Point(profileStopTime, profileData[profileData.Count - 1]));

            return traceData;
        }
    }
}
