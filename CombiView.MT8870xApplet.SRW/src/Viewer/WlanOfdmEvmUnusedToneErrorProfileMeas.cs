/*
 * Draws an unused-tone error profile and its per-index upper limit on a scalable graph, with two
 * markers and a limit-configuration dialog. The measurement raises PropertyChanged; events whose
 * name ends in "Result" are marshalled onto the dispatcher captured in the constructor. There a
 * boolean flag alternates the work: one event stores the error result, and the next draws it
 * together with the upper-limit result. Drawing resets both axes to span the two arrays, replaces
 * the points of the result trace, and joins consecutive limit values with segments taken from a
 * table of 300 LimitLine objects built in the constructor. Marker ranges and positions live in
 * fields shared by the marker setup methods and IsMarkerValid. The limits dialog subscribes its
 * default buttons when it opens and unsubscribes them when the window closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using ScatterPlot = Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

    namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
   
    /// <summary>
    /// Graph viewer for one unused-tone measurement. Axes, zoom, trace, marker and limit
    /// collections, ReSize and the configuration dialog come from
    /// BaseSegmentMeasurementWithScalableGraph; this class fills them from measurement results.
    /// </summary>
    public class WlanOfdmEvmUnusedToneErrorProfileMeas : BaseSegmentMeasurementWithScalableGraph
    {

        #region Public Methods

        /// <summary>
        /// Constructor for the WlanOFDM Unused Tone segment measurement.
        /// </summary>
        /// <param name="wlanOfdmAdvancedUnusedToneMeasurement">A reference to the measurement this viewer is perfoming</param>
        
        public WlanOfdmEvmUnusedToneErrorProfileMeas(
               WlanOfdmAdvancedUnusedToneMeasurement
               wlanOfdmAdvancedUnusedToneMeasurement)
            : base("Unused Tone Error Profile",
                   wlanOfdmAdvancedUnusedToneMeasurement,
                   new GraphSize(new Point(0, InitialyMin), new Point(36, InitialyMax)),
                   "Unused Tone Error (dB)",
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
                   false,
                   RUIndexString,
                   InitialxMin,
                   InitialxMax,
                    1)
        {
            // The viewer takes the measurement's unused-tone identity, so this viewer is tied to
            // that specific measurement instance.
            UniqueIdentity = wlanOfdmAdvancedUnusedToneMeasurement.UnusedToneUniqueIdentity;

            // The short range starts as the single point 0 and the marker positions start as NaN.
            // IsMarkerValid therefore rejects both positions, and the first Setup call places the
            // markers at thirds of the real data range.
            shortTrainingSequenceMarkerMin = 0;
            shortTrainingSequenceMarkerMax = 0;
            shortTrainingSequenceMarker1Pos = double.NaN;
            shortTrainingSequenceMarker2Pos = double.NaN;
            // The long range starts at 36, the same value as the initial x maximum passed to the
            // base constructor. With 0 to 0 and 36 to 36, any position strictly between 0 and 36
            // fails the gap test in IsMarkerValid.
            longTrainingSequenceMarkerMin = 36;
            longTrainingSequenceMarkerMax = 36;
            longTrainingSequenceMarker1Pos = double.NaN;
            longTrainingSequenceMarker2Pos = double.NaN;
          

            // Both markers begin on the short sequence. SetupShortTrainingSequenceMarkers sets
            // them back to Short whenever it recomputes positions.
            marker1TrainingSequence = TrainingSequence.Short;
            marker2TrainingSequence = TrainingSequence.Short;

            // With the initial x range of 0 to 36 this gives 36, provided the base constructor has
            // applied the graph size by this point.
            currentTimeBase = XMax - XMin;

            // CreateMarkers places the markers from the XMin and XMax values current at this
            // point, so it runs after the axes are set up.
            CreateAxes();
            CreateMarkers();

            // This trace receives the error points in UpdateTrace. It is added to TraceCollection
            // before the second trace, so it comes first in collection order.
            shortTrainingSequenceTrace = new DataTrace("Result", "Time", "μs", "Frequency Error", "kHz", "LinePlot");
            TraceCollection.Add(shortTrainingSequenceTrace);

            longTrainingSequenceTrace = new DataTrace("Upper Limit Line", "Time", "μs", "Frequency Error", "kHz", "LinePlot");
            TraceCollection.Add(longTrainingSequenceTrace);

            // The field is read by the event handler and by Dispose, so it must hold the
            // measurement for as long as the subscription below exists.
            this.wlanOfdmAdvancedUnusedToneMeasurement = wlanOfdmAdvancedUnusedToneMeasurement;

            // From here on, every property change on the measurement reaches
            // SegmentMeasurementPropertyChanged until Dispose removes the handler.
            wlanOfdmAdvancedUnusedToneMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;

            // CurrentDispatcher belongs to the thread running the constructor. The handler invokes
            // its work on this dispatcher, so graph objects are touched on the thread that created
            // the viewer.
            dispatcher = Dispatcher.CurrentDispatcher;
            // Fills the 300-entry upperLimitTBL, which holds only null references until this call.
            // UpdateTrace and upperLimitTBLClear index into it, so this call must happen before
            // any result is drawn.
            ConfigureLimitLineCollection();
        }

      
        /// <summary>
        /// The disposed flag makes repeat calls do nothing, so the handler is removed once and the
        /// base class is disposed once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed == false)
            {
                // Removing the handler stops the measurement's event list from keeping this viewer
                // reachable and from calling into it after disposal.
                wlanOfdmAdvancedUnusedToneMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Updates the position of the Upper Limit lines on the given graph.
        /// </summary>
        /// <param name="trace">The trace object to update</param>
        /// <param name="start">Start position of the limit line</param>
        /// <param name="stop">End position of the limit line</param>
        private static void UpdateLimitLine(LimitLine trace, Point start, Point stop)
        {
            // Only the end points of an existing line are moved. The caller decides which line to
            // move and where.
            trace.Start = start;
            trace.Stop = stop;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Configure and launch Configuration Limit Window
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            // Both default buttons are subscribed each time the window opens.
            // LimitConfigurationWindowClosingHandler removes them again, which keeps a second
            // opening from adding the handlers twice.
            limitsdefaultControl.DefaultTo2012Values += DefaultTo2012ValuesHandler;
            limitsdefaultControl.DefaultToPre2012Values += DefaultToPre2012ValuesHandler;

            // Clearing the selection makes UpdateLimitsDefaultControlVisibility collapse the
            // default buttons until a limits set is chosen.
            selectedLimits = null;
            UpdateLimitsDefaultControlVisibility();

            // The base class shows the dialog. The selection and the closing work come back
            // through SelectedLimitsChangedHandler and LimitConfigurationWindowClosingHandler.
            OpenConfigurationDialog(limitConfigurationWindow);
        }

        /// <summary>
        /// The view model reports every property through the same event, so only the
        /// "SelectedLimits" name updates the cached selection and the button visibility.
        /// </summary>
        private void SelectedLimitsChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedLimits")
            {
                selectedLimits = limitsConfigurationViewModel.SelectedLimits;
                UpdateLimitsDefaultControlVisibility();
            }
        }

        /// <summary>
        /// The default buttons are visible only when a limits set is selected and the measurement
        /// reports that this set can be defaulted. In every other case they are collapsed.
        /// </summary>
        private void UpdateLimitsDefaultControlVisibility()
        {
            if (selectedLimits == null)
            {
                limitsdefaultControl.Visibility = Visibility.Collapsed;
                return;
            }

            if (wlanOfdmAdvancedUnusedToneMeasurement.CanDefault(selectedLimits))
            {
                limitsdefaultControl.Visibility = Visibility.Visible;
            }
            else
            {
                limitsdefaultControl.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Handler for Limits Configuration Window Closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LimitConfigurationWindowClosingHandler(object sender, CancelEventArgs e)
        {
            // These removals mirror the subscriptions made in OpenConfigureLimitsWindow. The view
            // model is checked for null because it may not exist when the window closes.
            limitsdefaultControl.DefaultTo2012Values -= DefaultTo2012ValuesHandler;
            limitsdefaultControl.DefaultToPre2012Values -= DefaultToPre2012ValuesHandler;
            if (limitsConfigurationViewModel != null)
            {
                limitsConfigurationViewModel.PropertyChanged -= SelectedLimitsChangedHandler;
            }
            // The handler removes itself, so a closed window keeps no reference back to this
            // viewer through its Closing event.
            limitConfigurationWindow.Closing -= LimitConfigurationWindowClosingHandler;
        }

        private void DefaultToPre2012ValuesHandler(object sender, RoutedEventArgs e)
        {
            // The currently cached selection is passed on, so this button acts on whatever set
            // SelectedLimitsChangedHandler stored last.
            wlanOfdmAdvancedUnusedToneMeasurement.SetToPre2012Default(selectedLimits);
        }

        private void DefaultTo2012ValuesHandler(object sender, RoutedEventArgs e)
        {
            // Like the handler above, this passes the cached selection to the measurement, which
            // applies its own default values.
            wlanOfdmAdvancedUnusedToneMeasurement.SetTo2012Default(selectedLimits);
        }

        /// <summary>
        /// This method creates a marker for the graph.
        /// </summary>
        private void CreateMarkers()
        {
            // Both markers have an empty x unit and dB on the y axis. A position therefore formats
            // as the bare index followed by a space.
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = string.Empty;
            marker1Info.UnitsY = "dB";
            marker1Info.PositionFormat = "{0} {1}";
            // F2 shows marker values with two decimals; for example, -43.456 dB is shown as
            // "-43.46 dB".
            marker1Info.ValueFormat = "{0:F2} {1}";
            MarkerCollection.Add(marker1Info);

            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = string.Empty;
            marker2Info.UnitsY = "dB";
            marker2Info.PositionFormat = "{0} {1}";
            marker2Info.ValueFormat = "{0:F2} {1}";
            MarkerCollection.Add(marker2Info);

            // The markers must be added to MarkerCollection before their positions are set,
            // because the positions are written through the same MarkerInfo objects.
            SetDefaultMarkerPositions();
        }

        /// <summary>
        /// Builds a scatter trace whose x axis is subcarriers and y axis is power in dB, and sets
        /// firstTraceUpdate so the caller can tell that the trace has received no data yet.
        /// </summary>
        private void ConfigureDataTrace()
        {
            firstTraceUpdate = true;

            trace = new DataTrace(
                "Spectral Flatness",
                "Subcarrier",
                string.Empty,
                "Power",
                "dB",
                "ScatterPlot");
            // Each point is drawn as a circle with a size setting of 1.
            trace.Settings = new ScatterPlot.Settings(ScatterPlot.Shape.Circle, 1);

            TraceCollection.Add(trace);
        }
        /// <summary>
        /// Creates one LimitLine per possible segment between consecutive upper-limit points. With
        /// 300 lines, a limit array can be drawn over at most 301 points, because UpdateTrace uses
        /// table index i for the segment from point i to point i+1.
        /// </summary>
        private void ConfigureLimitLineCollection()
        {
            for (int i1 = 0; i1 < 300; i1++)
            {
                // Each line gets a unique name from its index ("UpperLimit0" through
                // "UpperLimit299") and starts collapsed at the origin. Registering it in
                // LimitCollection now lets later updates change the table entry without touching
                // the collection.
                upperLimitTBL[i1] = new LimitLine("UpperLimit" + i1.ToString(), new Point(0, 0), new Point(0, 0));
                LimitCollection.Add(upperLimitTBL[i1]);
            }


        }

        /// <summary>
        /// This method sets the default marker positions
        /// </summary>
        private void SetDefaultMarkerPositions()
        {
            SetMarker1DefaultPosition();
            SetMarker2DefaultPosition();
        }

        /// <summary>
        /// Set the first marker to its default position
        /// </summary>
        private void SetMarker1DefaultPosition()
        {
            // The first marker sits at one third of the x span; with XMin 0 and XMax 36 it lands
            // at 12.
            marker1Info.Position = ((XMax - XMin) / 3) + XMin;
        }

        /// <summary>
        /// Set the second marker to its default position
        /// </summary>
        private void SetMarker2DefaultPosition()
        {
            // The second marker sits at two thirds of the x span; with XMin 0 and XMax 36 it lands
            // at 24.
            marker2Info.Position = (((XMax - XMin) / 3) * 2) + XMin;
        }

        /// <summary>
        /// Event handler for segment measurement property change, so that graph can be updated with new data.
        /// </summary>
        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {   
            // Any property whose name ends in "Result" triggers a redraw step. Other property
            // names are ignored.
            if (e.PropertyName.EndsWith("Result"))
            {
                 // Invoke with Send priority runs the lambda synchronously on the viewer's
                 // dispatcher. The event-raising thread waits until the flag toggle and drawing
                 // are finished.
                 dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                   {
                       // Two-step cycle driven by the flag, which starts false. On the first event
                       // the error result is stored and the flag becomes true. On the next event
                       // the limit result is drawn against it and the flag returns to false. While
                       // the error result is null and the flag is false, events change nothing.
                       if (wlanOfdmAdvancedUnusedToneMeasurement.UTERrorAdvancedResult != null && !UTERrorULIMitAdvancedResult)
                       {
                           UpdateTrace( wlanOfdmAdvancedUnusedToneMeasurement.UTERrorAdvancedResult); 
                           UTERrorULIMitAdvancedResult = true;
                       }
                       else if (UTERrorULIMitAdvancedResult == true)
                       {
                           // The call resolves to the overload taking an upper-limit result, so
                           // this branch does the actual drawing using the error result stored one
                           // event earlier.
                           UpdateTrace(wlanOfdmAdvancedUnusedToneMeasurement.UTERrorULIMitAdvancedResult);
                           UTERrorULIMitAdvancedResult = false;
                       }

                     
                   }));
            }
        }
        /// <summary>
        /// Update the graph trace with the new data.
        /// </summary>
        /// <param name="result">Unused tone error results.</param>
        private void UpdateTrace(WlanOfdmAdvancedUTERrorResult result)
        {
            // Only stores the error result. The graph is not touched until the upper-limit
            // overload runs on the following event.
            UTERrorResult = result;
        }
        /// <summary>
        /// Update the graph trace with the new data.
        /// </summary>
        /// <param name="UTERrorULIMitResult">Unused tone error upper limit results.</param>
        private void UpdateTrace(WlanOfdmAdvancedUTERrorULIMitResult UTERrorULIMitResult)
        {
            // Draws the stored error result and the given upper-limit result together. Nothing is
            // drawn unless both hold at least one element; in that case the trace and the limit
            // table are emptied instead. Both arrays are plotted with their index as x, so they
            // share one x axis.
            float inpos;
            var validData = false;
            bool UTERrorDataFlg = false;
            bool UTERrorULIMitDataFlg = false;



               // Each list must hold at least NumberOfElement values, because the loops below
               // index up to NumberOfElement - 1.
               if ((UTERrorResult != null) && (UTERrorResult.NumberOfElement > 0) && (UTERrorULIMitResult != null) && (UTERrorULIMitResult.NumberOfElement > 0))
            {
                // Old error points and old limit segments are removed first, so a shorter new
                // result leaves nothing from the previous one on screen.
                shortTrainingSequenceTrace.Clear();
                upperLimitTBLClear();
                UTERrorDataFlg = true;

                if (UTERrorDataFlg == true)
                {
                    //Set up Graph
                    if (IsZoomed)
                        RestoreFullView();          // Get rid of zoomed view to set up next graph
                    // Any zoom is undone before the new ranges are written. IsZoomed is then set
                    // to true whenever data is drawn.
                    IsZoomed = true;
                    XMin = 0;
                    // The x axis spans the error indices; for example, 37 elements give an x range
                    // of 0 to 36. originalXMax keeps that value as well.
                    originalXMax = XMax = (double)(UTERrorResult.NumberOfElement - 1);
                    // The minimum and maximum skip NaN values in both arrays, so gaps in the limit
                    // data do not pull the y range toward a sentinel.
                    var minV1 = MinGet
                            (UTERrorResult.UTERror, UTERrorResult.NumberOfElement);
                    var minV2 = MinGet
                                (UTERrorULIMitResult.UTERrorULIMit, UTERrorULIMitResult.NumberOfElement);

                    var maxV1 = MaxGet
                            (UTERrorResult.UTERror,UTERrorResult.NumberOfElement);
                    var maxV2 = MaxGet
                                (UTERrorULIMitResult.UTERrorULIMit, UTERrorULIMitResult.NumberOfElement);
                    // The y range is the overall data extent padded by 10 dB on each side. For
                    // example, errors from -50 to -30 with limits from -25 to -20 give YMin -60
                    // and YMax -10.
                    if (minV1 > minV2)
                    { YMin = minV2 - 10.0; }
                    else
                    { YMin = minV1 - 10.0; }

                    if (maxV1 > maxV2)
                    { YMax = maxV1 + 10.0; }
                    else
                    { YMax = maxV2 + 10.0; }


                    // The x bounds are written to the minimum and maximum x values as well, and
                    // then ReSize applies the new ranges.
                    MinimumXValue = XMin;
                    MaximumXValue = XMax;
                    ReSize();
                }


                    // Point i is at x = i, with the error value at index i as y. NaN values are
                    // plotted unchanged.
                    List<Point> points = new List<Point>();
                    for (int i1 = 0; i1 < UTERrorResult.NumberOfElement; i1++)
                    {
                        inpos = i1;
                        points.Add(new Point(inpos, UTERrorResult.UTERror[i1]));
                    }

                    // The short-sequence marker range becomes 0 to N-1 of the error data. The
                    // markers move only if their current positions fail IsMarkerValid.
                    SetupShortTrainingSequenceMarkers(points[0].X, points[UTERrorResult.NumberOfElement - 1].X);
                    // Replace swaps the whole point set at once rather than appending to the
                    // trace.
                    shortTrainingSequenceTrace.Replace(points);
                    validData = true;
            }

            // Reached when the guard above failed. This clears the trace and the limit table, so
            // stale data is not shown next to missing results.
            if (validData == false)    // Nothing valid 
            { shortTrainingSequenceTrace.Clear();
              upperLimitTBLClear();
            }

            else
            {
                // validData is reused as the result of the limit drawing. It stays false unless
                // the block below completes.
                validData = false; 

                 // The outer guard already required a non-empty limit result for this branch to be
                 // reached.
                 if ((UTERrorULIMitResult != null)  && (UTERrorULIMitResult.NumberOfElement > 0))
                {

                    UTERrorULIMitDataFlg = true;

               

                // Limit point i is at x = i, with the limit value at index i as y, matching the x
                // positions of the error points.
                List<Point> points = new List<Point>();
                for (int i1 = 0; i1 < UTERrorULIMitResult.NumberOfElement; i1++)
                {
                    inpos = i1;
                    points.Add(new Point(inpos, UTERrorULIMitResult.UTERrorULIMit[i1]));
                }

                // The long-sequence range is stored from the limit indices. Unlike the short
                // setup, it moves only the stored positions and not the visible markers.
                SetupLongTrainingSequenceMarkers(points[0].X, points[UTERrorULIMitResult.NumberOfElement - 1].X);
                int i3;
                // After this loop, i3 is the index of the first NaN limit value, or
                // NumberOfElement when there is none. Only this first NaN splits the limit line
                // into two runs.
                for ( i3 = 0; i3 < UTERrorULIMitResult.NumberOfElement; i3++)
                {
                    Point pt = (Point)points[(i3)];
                    if (Double.IsNaN(pt.Y))
                    {
                        break;
                    }

             }
                int i4 = 0;
                // Segments are drawn for every start index below i3. For example, with 5 values
                // and a NaN at index 2, segments 0–1 and 1–2 are handled here.
                if (i3 > 0)
                { 
                // The (i4 + 1) bound keeps the last start index at NumberOfElement - 2, so
                // points[i4 + 1] stays inside the list when no NaN was found.
                for (i4 = 0; (i4 < i3) && ((i4 + 1) < UTERrorULIMitResult.NumberOfElement); i4++)
                {
                    // A line that already holds points is moved with UpdateLimitLine. An empty
                    // line gets its two end points added.
                    if(upperLimitTBL[i4].Count != 0)
                    {
                        UpdateLimitLine(upperLimitTBL[i4], new Point(points[(i4)].X, points[(i4)].Y), new Point(points[(i4 + 1)].X, points[(i4 + 1)].Y));
                    }
                    else
                    {
                        upperLimitTBL[i4].Add(new Point(points[(i4)].X, points[(i4)].Y));
                        upperLimitTBL[i4].Add(new Point(points[(i4 + 1)].X, points[(i4 + 1)].Y));
                    }
                }
                   
                }

                // The second run starts one past the first NaN. With 5 values and a NaN at index
                // 2, this loop draws only segment 3–4, so the segment starting at the NaN (2–3) is
                // skipped.
                if (((i3 + 1) < UTERrorULIMitResult.NumberOfElement))
                {
                    // This run stops at NumberOfElement - 2, so every segment has a following
                    // point. Later NaN values are not skipped here.
                    for (i4 = (i3 + 1); i4 < UTERrorULIMitResult.NumberOfElement - 1; i4++)
                    {
                        if (upperLimitTBL[i4].Count != 0)
                        {
                            UpdateLimitLine(upperLimitTBL[i4], new Point(points[(i4)].X, points[(i4)].Y), new Point(points[(i4 + 1)].X, points[(i4 + 1)].Y));
                        }
                        else
                        {
                            upperLimitTBL[i4].Add(new Point(points[(i4)].X, points[(i4)].Y));
                            upperLimitTBL[i4].Add(new Point(points[(i4 + 1)].X, points[(i4 + 1)].Y));
                        }                       
                    }
                }

                   
                    // Set once the limit segments are drawn, so the final check below leaves the
                    // graph as drawn.
                    validData = true;
            }
            
            }

            // If neither block drew anything, the trace and the limit table are emptied so that no
            // partial state stays visible.
            if (validData == false)    // Nothing valid 
                {
               shortTrainingSequenceTrace.Clear();
               upperLimitTBLClear();
           }


        }
        /// <summary>
        /// Empties all 300 table lines in place; the lines stay registered in LimitCollection and
        /// are refilled by the next draw.
        /// </summary>
        private void upperLimitTBLClear()
        {
            for (int i1 = 0; i1 < 300; i1++)
            {   
                        upperLimitTBL[i1].Clear();                   
            }

        }
            /// <summary>
            /// Get Minimum input and return Minimum value
            /// </summary>
        private double MinGet(List<double> UTERror, int NumberOfElement)
        {
           // Returns the smallest non-NaN value among the first NumberOfElement entries. The first
           // element is read before the sentinel is written, so an empty list throws here.
           var minimumV1 =  UTERror[0];

            // This large positive sentinel loses to any real value. If every value is NaN, the
            // sentinel itself is returned, and UpdateTrace then derives the y range from it.
            minimumV1 = 99999999;

            for (int i4 = 0; i4 < NumberOfElement ; i4++)
            {
                // NaN entries are skipped explicitly, because a comparison with NaN is false in
                // both directions and would otherwise leave the result unchanged at random.
                if (( double.IsNaN(UTERror[i4]) == false ) && (minimumV1 > UTERror[i4]))
                {
                    minimumV1 = (double)UTERror[i4];
                }
                       
            }
            return minimumV1;
      }
        /// <summary>
        /// Get maximum input and return maximum value
        /// </summary>
        private double MaxGet(List<double> UTERror, int NumberOfElement)
        {
            // Returns the largest non-NaN value among the first NumberOfElement entries. The first
            // element is read first, so an empty list throws here as well.
            var maximumV1 = UTERror[0];

            // This large negative sentinel loses to any real value. It is returned unchanged when
            // all values are NaN.
            maximumV1 = -99999999;

            for (int i4 = 0; i4 < NumberOfElement; i4++)
            {
                if ((double.IsNaN(UTERror[i4]) == false) && (maximumV1 < UTERror[i4]))
                {
                    maximumV1 = (double)UTERror[i4];
                }

            }
            return maximumV1;
        }

        /// <summary>
        /// Our X-Axis range has changed and we need to update the current limits of the markers.
        /// </summary>
        /// <param name="markerMin"></param>
        /// <param name="markerMax"></param>
        private void SetupShortTrainingSequenceMarkers(double markerMin, double markerMax)
        {
            // save limits
            shortTrainingSequenceMarkerMin = markerMin;
            shortTrainingSequenceMarkerMax = markerMax;

            // The range is stored before the test, because IsMarkerValid checks positions against
            // these bounds. Both markers are recomputed if either position falls outside the
            // accepted ranges.
            if (!IsMarkerValid(shortTrainingSequenceMarker1Pos) ||
                !IsMarkerValid(shortTrainingSequenceMarker2Pos))
            {
                // If our markers are not valid then update them.
                shortTrainingSequenceMarker1Pos = ((markerMax - markerMin) / 3) + markerMin;
                // Thirds of the new range; for example, a range of 0 to 30 gives positions 10 and
                // 20, which are then copied to the visible markers.
                shortTrainingSequenceMarker2Pos = (((markerMax - markerMin) / 3) * 2) + markerMin;

                marker1Info.Position = shortTrainingSequenceMarker1Pos;
                marker2Info.Position = shortTrainingSequenceMarker2Pos;

                // Recomputed markers are tagged as belonging to the short sequence.
                marker1TrainingSequence = TrainingSequence.Short;
                marker2TrainingSequence = TrainingSequence.Short;
            }
        }

        /// <summary>
        /// Our X-Axis range has changed and we need to update the current limits of the markers.
        /// </summary>
        /// <param name="markerMin"></param>
        /// <param name="markerMax"></param>
        private void SetupLongTrainingSequenceMarkers(double markerMin, double markerMax)
        {
            // save limits
            longTrainingSequenceMarkerMin = markerMin;
            longTrainingSequenceMarkerMax = markerMax;

            // Same validity rule as the short setup, but the recomputed positions only update the
            // long-sequence fields, not marker1Info or marker2Info.
            if (!IsMarkerValid(longTrainingSequenceMarker1Pos) ||
                !IsMarkerValid(longTrainingSequenceMarker2Pos))
            {
                // If our markers are not valid then update them.
                longTrainingSequenceMarker1Pos = ((markerMax - markerMin) / 3) + markerMin;
                longTrainingSequenceMarker2Pos = (((markerMax - markerMin) / 3) * 2) + markerMin;
            }
        }
        /// <summary>
        /// A position is valid when it is not NaN and lies in either the short range or the long
        /// range, inclusive at both ends. Values in the open gap between the two ranges are
        /// rejected.
        /// </summary>
        private bool IsMarkerValid(double markerPos)
        {
            if (Double.IsNaN(markerPos))
            {
                return false;
            }
            if (markerPos < shortTrainingSequenceMarkerMin)
            {
                return false;
            }
            // This gap test can only reject values when the short maximum is below the long
            // minimum. For example, with 0 to 0 and 36 to 36, a position of 12 is rejected, while
            // once both ranges span 0 to 36 it is accepted.
            if ((markerPos > shortTrainingSequenceMarkerMax) && (markerPos < longTrainingSequenceMarkerMin))
            {
                return false;
            }
            if (markerPos > longTrainingSequenceMarkerMax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Update the limit line positions based on the selected limits set
        /// </summary>
        private void UpdateLimitLines()
        {
            // Reads the segment's current standard and installed options.
            var segment = wlanOfdmAdvancedUnusedToneMeasurement.Segment;
            var standard = segment.CurrentStandard;


            // Returns when the standard is 802.11ac but the ac TX measurement option is off, and
            // likewise for 802.11ax below.
            if (!segment.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn && WirelessStandard.WLan_AC == standard)
            {
                return;
            }

            if (!segment.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn && WirelessStandard.WLan_AX == standard)
            {
                return;
            }
   
        }

        /// <summary>
        /// Sets all 16 limit lines from one 802.11a/g limits object. Lines L4, L3 and L2 share the
        /// L2 values over subcarriers -26 to -17, and U4, U3 and U2 share the U2 values over 17 to
        /// 26. A null limits object leaves every line unchanged.
        /// </summary>
        private void Update80211agLimitLines(WlanOfdmEvmSpectralFlatnessLimits limits)
        {
            if (limits != null)
            {
                UpdateLimitLine(upperLimitL4, new Point(-26, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                UpdateLimitLine(lowerLimitL4, new Point(-26, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));
                                                                                     
                UpdateLimitLine(upperLimitL3, new Point(-26, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                UpdateLimitLine(lowerLimitL3, new Point(-26, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));
                                                                                     
                UpdateLimitLine(upperLimitL2, new Point(-26, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                UpdateLimitLine(lowerLimitL2, new Point(-26, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));
                                                                                     
                // The inner bands run from -16 to -1 and from 1 to 16, so no line covers
                // subcarrier 0.
                UpdateLimitLine(upperLimitL1, new Point(-16, limits.UpperLimitL1), new Point(-1, limits.UpperLimitL1));
                UpdateLimitLine(lowerLimitL1, new Point(-16, limits.LowerLimitL1), new Point(-1, limits.LowerLimitL1));
                                                                                     
                UpdateLimitLine(upperLimitU1, new Point(1, limits.UpperLimitU1), new Point(16, limits.UpperLimitU1));
                UpdateLimitLine(lowerLimitU1, new Point(1, limits.LowerLimitU1), new Point(16, limits.LowerLimitU1));
                                                                                     
                UpdateLimitLine(upperLimitU2, new Point(17, limits.UpperLimitU2), new Point(26, limits.UpperLimitU2));
                UpdateLimitLine(lowerLimitU2, new Point(17, limits.LowerLimitU2), new Point(26, limits.LowerLimitU2));
                
                UpdateLimitLine(upperLimitU3, new Point(17, limits.UpperLimitU2), new Point(26, limits.UpperLimitU2));
                UpdateLimitLine(lowerLimitU3, new Point(17, limits.LowerLimitU2), new Point(26, limits.LowerLimitU2));
                                                                                     
                UpdateLimitLine(upperLimitU4, new Point(17, limits.UpperLimitU2), new Point(26, limits.UpperLimitU2));
                UpdateLimitLine(lowerLimitU4, new Point(17, limits.LowerLimitU2), new Point(26, limits.LowerLimitU2));
            }
        }

        /// <summary>
        /// Chooses x positions by PPDU type and y values from the matching limit fields. PPDU types
        /// without a case leave the lines unchanged.
        /// </summary>
        private void Update80211nLimitLines(Wlan80211nEvmSpectralFlatnessLimits limits, Wlan80211nPpduType ppduType)
        {
            if (limits != null)
            {
                switch (ppduType)
                {
                    // For 20 MHz the outer band widens to ±28, and the L4/L3/L2 and U4/U3/U2 pairs
                    // still share the L2 and U2 values.
                    case Wlan80211nPpduType.Ppdu20MHz: // Support 20MHz bandwidth
                        UpdateLimitLine(upperLimitL4, new Point(-28, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                        UpdateLimitLine(lowerLimitL4, new Point(-28, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));

                        UpdateLimitLine(upperLimitL3, new Point(-28, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                        UpdateLimitLine(lowerLimitL3, new Point(-28, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));

                        UpdateLimitLine(upperLimitL2, new Point(-28, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                        UpdateLimitLine(lowerLimitL2, new Point(-28, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));

                        UpdateLimitLine(upperLimitL1, new Point(-16, limits.UpperLimitL1), new Point(-1, limits.UpperLimitL1));
                        UpdateLimitLine(lowerLimitL1, new Point(-16, limits.LowerLimitL1), new Point(-1, limits.LowerLimitL1));

                        UpdateLimitLine(upperLimitU1, new Point(1, limits.UpperLimitU1), new Point(16, limits.UpperLimitU1));
                        UpdateLimitLine(lowerLimitU1, new Point(1, limits.LowerLimitU1), new Point(16, limits.LowerLimitU1));

                        UpdateLimitLine(upperLimitU2, new Point(17, limits.UpperLimitU2), new Point(28, limits.UpperLimitU2));
                        UpdateLimitLine(lowerLimitU2, new Point(17, limits.LowerLimitU2), new Point(28, limits.LowerLimitU2));

                        UpdateLimitLine(upperLimitU3, new Point(17, limits.UpperLimitU2), new Point(28, limits.UpperLimitU2));
                        UpdateLimitLine(lowerLimitU3, new Point(17, limits.LowerLimitU2), new Point(28, limits.LowerLimitU2));

                        UpdateLimitLine(upperLimitU4, new Point(17, limits.UpperLimitU2), new Point(28, limits.UpperLimitU2));
                        UpdateLimitLine(lowerLimitU4, new Point(17, limits.LowerLimitU2), new Point(28, limits.LowerLimitU2));
                        break;
                    // The three 40 MHz variants share one layout: outer bands from ±43 to ±58,
                    // inner bands from ±2 to ±42, all from the 40 MHz fields.
                    case Wlan80211nPpduType.Ppdu40MHz:
                    case Wlan80211nPpduType.Ppdu40MHzUpper:
                    case Wlan80211nPpduType.Ppdu40MHzLower: // Support 40MHz bandwidth
                        UpdateLimitLine(upperLimitL4, new Point(-58, limits.L2UpperLimit40MHz), new Point(-43, limits.L2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitL4, new Point(-58, limits.L2LowerLimit40MHz), new Point(-43, limits.L2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitL3, new Point(-58, limits.L2UpperLimit40MHz), new Point(-43, limits.L2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitL3, new Point(-58, limits.L2LowerLimit40MHz), new Point(-43, limits.L2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitL2, new Point(-58, limits.L2UpperLimit40MHz), new Point(-43, limits.L2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitL2, new Point(-58, limits.L2LowerLimit40MHz), new Point(-43, limits.L2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitL1, new Point(-42, limits.L1UpperLimit40MHz), new Point(-2, limits.L1UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitL1, new Point(-42, limits.L1LowerLimit40MHz), new Point(-2, limits.L1LowerLimit40MHz));

                        UpdateLimitLine(upperLimitU1, new Point(2, limits.U1UpperLimit40MHz), new Point(42, limits.U1UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitU1, new Point(2, limits.U1LowerLimit40MHz), new Point(42, limits.U1LowerLimit40MHz));

                        UpdateLimitLine(upperLimitU2, new Point(43, limits.U2UpperLimit40MHz), new Point(58, limits.U2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitU2, new Point(43, limits.U2LowerLimit40MHz), new Point(58, limits.U2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitU3, new Point(43, limits.U2UpperLimit40MHz), new Point(58, limits.U2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitU3, new Point(43, limits.U2LowerLimit40MHz), new Point(58, limits.U2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitU4, new Point(43, limits.U2UpperLimit40MHz), new Point(58, limits.U2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitU4, new Point(43, limits.U2LowerLimit40MHz), new Point(58, limits.U2LowerLimit40MHz));
                        break;
                    // The duplex case uses the fields whose names carry an Mcs32 suffix. It also
                    // splits the range differently: the outer band spans 43 to 58 for L4/L3 and
                    // U3/U4, an L2/U2 band spans 33 to 42, and the inner band spans 6 to 31 on
                    // each side.
                    case Wlan80211nPpduType.Ppdu40MHzDuplex: // Support 40MHz bandwidth
                        UpdateLimitLine(upperLimitL4, new Point(-58, limits.L3UpperLimit40MHzMcs32), new Point(-43, limits.L3UpperLimit40MHzMcs32));
                        UpdateLimitLine(lowerLimitL4, new Point(-58, limits.L3LowerLimit40MHzMcs32), new Point(-43, limits.L3LowerLimit40MHzMcs32));

                        UpdateLimitLine(upperLimitL3, new Point(-58, limits.L3UpperLimit40MHzMcs32), new Point(-43, limits.L3UpperLimit40MHzMcs32));
                        UpdateLimitLine(lowerLimitL3, new Point(-58, limits.L3LowerLimit40MHzMcs32), new Point(-43, limits.L3LowerLimit40MHzMcs32));

                        UpdateLimitLine(upperLimitL2, new Point(-42, limits.L2UpperLimit40MHzMcs32), new Point(-33, limits.L2UpperLimit40MHzMcs32));
                        UpdateLimitLine(lowerLimitL2, new Point(-42, limits.L2LowerLimit40MHzMcs32), new Point(-33, limits.L2LowerLimit40MHzMcs32));

                        UpdateLimitLine(upperLimitL1, new Point(-31, limits.L1UpperLimit40MHzMcs32), new Point(-6, limits.L1UpperLimit40MHzMcs32));
                        UpdateLimitLine(lowerLimitL1, new Point(-31, limits.L1LowerLimit40MHzMcs32), new Point(-6, limits.L1LowerLimit40MHzMcs32));

                        UpdateLimitLine(upperLimitU1, new Point(6, limits.U1UpperLimit40MHzMcs32), new Point(31, limits.U1UpperLimit40MHzMcs32));
                        UpdateLimitLine(lowerLimitU1, new Point(6, limits.U1LowerLimit40MHzMcs32), new Point(31, limits.U1LowerLimit40MHzMcs32));

                        UpdateLimitLine(upperLimitU2, new Point(33, limits.U2UpperLimit40MHzMcs32), new Point(42, limits.U2UpperLimit40MHzMcs32));
                        UpdateLimitLine(lowerLimitU2, new Point(33, limits.U2LowerLimit40MHzMcs32), new Point(42, limits.U2LowerLimit40MHzMcs32));

                        UpdateLimitLine(upperLimitU3, new Point(43, limits.U3UpperLimit40MHzMcs32), new Point(58, limits.U3UpperLimit40MHzMcs32));
                        UpdateLimitLine(lowerLimitU3, new Point(43, limits.U3LowerLimit40MHzMcs32), new Point(58, limits.U3LowerLimit40MHzMcs32));

                        UpdateLimitLine(upperLimitU4, new Point(43, limits.U3UpperLimit40MHzMcs32), new Point(58, limits.U3UpperLimit40MHzMcs32));
                        UpdateLimitLine(lowerLimitU4, new Point(43, limits.U3LowerLimit40MHzMcs32), new Point(58, limits.U3LowerLimit40MHzMcs32));
                        break;
                }
            }
        }

        /// <summary>
        /// Works like Update80211nLimitLines, with one case per 802.11ac bandwidth; other PPDU
        /// types and a null limits object leave the lines unchanged.
        /// </summary>
        private void Update80211acLimitLines(Wlan80211acEvmSpectralFlatnessLimits limits, Wlan80211acPpduType ppduType)
        {
            if (limits != null)
            {
                switch (ppduType)
                {
                    case Wlan80211acPpduType.Ppdu20MHz: // Support 20MHz bandwidth
                        UpdateLimitLine(upperLimitL4, new Point(-28, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                        UpdateLimitLine(lowerLimitL4, new Point(-28, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));

                        UpdateLimitLine(upperLimitL3, new Point(-28, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                        UpdateLimitLine(lowerLimitL3, new Point(-28, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));

                        UpdateLimitLine(upperLimitL2, new Point(-28, limits.UpperLimitL2), new Point(-17, limits.UpperLimitL2));
                        UpdateLimitLine(lowerLimitL2, new Point(-28, limits.LowerLimitL2), new Point(-17, limits.LowerLimitL2));

                        UpdateLimitLine(upperLimitL1, new Point(-16, limits.UpperLimitL1), new Point(-1, limits.UpperLimitL1));
                        UpdateLimitLine(lowerLimitL1, new Point(-16, limits.LowerLimitL1), new Point(-1, limits.LowerLimitL1));

                        UpdateLimitLine(upperLimitU1, new Point(1, limits.UpperLimitU1), new Point(16, limits.UpperLimitU1));
                        UpdateLimitLine(lowerLimitU1, new Point(1, limits.LowerLimitU1), new Point(16, limits.LowerLimitU1));

                        UpdateLimitLine(upperLimitU2, new Point(17, limits.UpperLimitU2), new Point(28, limits.UpperLimitU2));
                        UpdateLimitLine(lowerLimitU2, new Point(17, limits.LowerLimitU2), new Point(28, limits.LowerLimitU2));

                        UpdateLimitLine(upperLimitU3, new Point(17, limits.UpperLimitU2), new Point(28, limits.UpperLimitU2));
                        UpdateLimitLine(lowerLimitU3, new Point(17, limits.LowerLimitU2), new Point(28, limits.LowerLimitU2));

                        UpdateLimitLine(upperLimitU4, new Point(17, limits.UpperLimitU2), new Point(28, limits.UpperLimitU2));
                        UpdateLimitLine(lowerLimitU4, new Point(17, limits.LowerLimitU2), new Point(28, limits.LowerLimitU2));
                        break;
                    case Wlan80211acPpduType.Ppdu40MHz:
                        UpdateLimitLine(upperLimitL4, new Point(-58, limits.L2UpperLimit40MHz), new Point(-43, limits.L2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitL4, new Point(-58, limits.L2LowerLimit40MHz), new Point(-43, limits.L2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitL3, new Point(-58, limits.L2UpperLimit40MHz), new Point(-43, limits.L2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitL3, new Point(-58, limits.L2LowerLimit40MHz), new Point(-43, limits.L2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitL2, new Point(-58, limits.L2UpperLimit40MHz), new Point(-43, limits.L2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitL2, new Point(-58, limits.L2LowerLimit40MHz), new Point(-43, limits.L2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitL1, new Point(-42, limits.L1UpperLimit40MHz), new Point(-2, limits.L1UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitL1, new Point(-42, limits.L1LowerLimit40MHz), new Point(-2, limits.L1LowerLimit40MHz));

                        UpdateLimitLine(upperLimitU1, new Point(2, limits.U1UpperLimit40MHz), new Point(42, limits.U1UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitU1, new Point(2, limits.U1LowerLimit40MHz), new Point(42, limits.U1LowerLimit40MHz));

                        UpdateLimitLine(upperLimitU2, new Point(43, limits.U2UpperLimit40MHz), new Point(58, limits.U2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitU2, new Point(43, limits.U2LowerLimit40MHz), new Point(58, limits.U2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitU3, new Point(43, limits.U2UpperLimit40MHz), new Point(58, limits.U2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitU3, new Point(43, limits.U2LowerLimit40MHz), new Point(58, limits.U2LowerLimit40MHz));

                        UpdateLimitLine(upperLimitU4, new Point(43, limits.U2UpperLimit40MHz), new Point(58, limits.U2UpperLimit40MHz));
                        UpdateLimitLine(lowerLimitU4, new Point(43, limits.U2LowerLimit40MHz), new Point(58, limits.U2LowerLimit40MHz));
                        break;
                    // For 80 MHz the outer band covers ±85 to ±122 and the inner band ±2 to ±84,
                    // with L4/L3/L2 and U4/U3/U2 again sharing the L2 and U2 values.
                    case Wlan80211acPpduType.Ppdu80MHz:
                        UpdateLimitLine(upperLimitL4, new Point(-122, limits.L2UpperLimit80MHz), new Point(-85, limits.L2UpperLimit80MHz));
                        UpdateLimitLine(lowerLimitL4, new Point(-122, limits.L2LowerLimit80MHz), new Point(-85, limits.L2LowerLimit80MHz));

                        UpdateLimitLine(upperLimitL3, new Point(-122, limits.L2UpperLimit80MHz), new Point(-85, limits.L2UpperLimit80MHz));
                        UpdateLimitLine(lowerLimitL3, new Point(-122, limits.L2LowerLimit80MHz), new Point(-85, limits.L2LowerLimit80MHz));

                        UpdateLimitLine(upperLimitL2, new Point(-122, limits.L2UpperLimit80MHz), new Point(-85, limits.L2UpperLimit80MHz));
                        UpdateLimitLine(lowerLimitL2, new Point(-122, limits.L2LowerLimit80MHz), new Point(-85, limits.L2LowerLimit80MHz));

                        UpdateLimitLine(upperLimitL1, new Point(-84, limits.L1UpperLimit80MHz), new Point(-2, limits.L1UpperLimit80MHz));
                        UpdateLimitLine(lowerLimitL1, new Point(-84, limits.L1LowerLimit80MHz), new Point(-2, limits.L1LowerLimit80MHz));

                        UpdateLimitLine(upperLimitU1, new Point(2, limits.U1UpperLimit80MHz), new Point(84, limits.U1UpperLimit80MHz));
                        UpdateLimitLine(lowerLimitU1, new Point(2, limits.U1LowerLimit80MHz), new Point(84, limits.U1LowerLimit80MHz));

                        UpdateLimitLine(upperLimitU2, new Point(85, limits.U2UpperLimit80MHz), new Point(122, limits.U2UpperLimit80MHz));
                        UpdateLimitLine(lowerLimitU2, new Point(85, limits.U2LowerLimit80MHz), new Point(122, limits.U2LowerLimit80MHz));

                        UpdateLimitLine(upperLimitU3, new Point(85, limits.U2UpperLimit80MHz), new Point(122, limits.U2UpperLimit80MHz));
                        UpdateLimitLine(lowerLimitU3, new Point(85, limits.U2LowerLimit80MHz), new Point(122, limits.U2LowerLimit80MHz));

                        UpdateLimitLine(upperLimitU4, new Point(85, limits.U2UpperLimit80MHz), new Point(122, limits.U2UpperLimit80MHz));
                        UpdateLimitLine(lowerLimitU4, new Point(85, limits.U2LowerLimit80MHz), new Point(122, limits.U2LowerLimit80MHz));
                        break;
                    // 160 MHz is the only 802.11ac case where all four bands on each side have
                    // their own x ranges and their own limit fields.
                    case Wlan80211acPpduType.Ppdu160MHz:
                        UpdateLimitLine(upperLimitL4, new Point(-250, limits.L4UpperLimit160MHz), new Point(-173, limits.L4UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitL4, new Point(-250, limits.L4LowerLimit160MHz), new Point(-173, limits.L4LowerLimit160MHz));

                        UpdateLimitLine(upperLimitL3, new Point(-172, limits.L3UpperLimit160MHz), new Point(-130, limits.L3UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitL3, new Point(-172, limits.L3LowerLimit160MHz), new Point(-130, limits.L3LowerLimit160MHz));

                        UpdateLimitLine(upperLimitL2, new Point(-126, limits.L2UpperLimit160MHz), new Point(-44, limits.L2UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitL2, new Point(-126, limits.L2LowerLimit160MHz), new Point(-44, limits.L2LowerLimit160MHz));

                        UpdateLimitLine(upperLimitL1, new Point(-43, limits.L1UpperLimit160MHz), new Point(-6, limits.L1UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitL1, new Point(-43, limits.L1LowerLimit160MHz), new Point(-6, limits.L1LowerLimit160MHz));

                        UpdateLimitLine(upperLimitU1, new Point(43, limits.U1UpperLimit160MHz), new Point(6, limits.U1UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitU1, new Point(43, limits.U1LowerLimit160MHz), new Point(6, limits.U1LowerLimit160MHz));

                        UpdateLimitLine(upperLimitU2, new Point(44, limits.U2UpperLimit160MHz), new Point(126, limits.U2UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitU2, new Point(44, limits.U2LowerLimit160MHz), new Point(126, limits.U2LowerLimit160MHz));

                        UpdateLimitLine(upperLimitU3, new Point(130, limits.U3UpperLimit160MHz), new Point(172, limits.U3UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitU3, new Point(130, limits.U3LowerLimit160MHz), new Point(172, limits.U3LowerLimit160MHz));

                        UpdateLimitLine(upperLimitU4, new Point(173, limits.U4UpperLimit160MHz), new Point(250, limits.U4UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitU4, new Point(173, limits.U4LowerLimit160MHz), new Point(250, limits.U4LowerLimit160MHz));
                        break;
                }
            }
        }

        /// <summary>
        /// Update the limit line positions based on the selected limits set
        /// </summary>
        private void Update80211axLimitLines(Wlan80211axEvmSpectralFlatnessLimits limits, Wlan80211axPpduType ppduType)
        {
            // Computes the lower-side band bounds for each PPDU type and mirrors them to the upper
            // side by negation. The lines are then set once, either inside the 160 MHz case or in
            // the shared block after the switch.
            if (limits != null)
            {
                double Nstart4 = 0;
                double Nstop4 = 0;
                double Nstart3 = 0;
                double Nstop3 = 0;
                double Nstart2 = 0;
                double Nstop2 = 0;
                double Nstart1 = 0;
                double Nstop1 = 0;
                double Pstart1 = 0;
                double Pstop1 = 0;
                double Pstart2 = 0;
                double Pstop2 = 0;
                double Pstart3 = 0;
                double Pstop3 = 0;
                double Pstart4 = 0;
                double Pstop4 = 0;

                // These hold the y values chosen per bandwidth, so the shared block below can draw
                // 20, 40 and 80 MHz with the same calls.
                double UpperY = 0;
                double LowerY = 0;
                double UpperL1Y = 0;
                double LowerL1Y = 0;
                double UpperU1Y = 0;
                double LowerU1Y = 0;
                double UpperU2Y = 0;
                double LowerU2Y = 0;

                switch (ppduType)
                {
                    case Wlan80211axPpduType.Ppdu20MHz: // Support 20MHz bandwidth
                        // For 20 MHz the outer band is -122 to -85 and the inner band starts one
                        // index higher, giving -84 to -2.
                        Nstart2 = -122;
                        Nstop2 = -85;
                        Nstart1 = Nstop2 + 1;
                        Nstop1 = -2;

                        // Start and stop swap when mirrored, so each upper-side band still runs
                        // from low to high. For 20 MHz this gives 2 to 84 and 85 to 122.
                        Pstart1 = Nstop1 * -1;
                        Pstop1 = Nstart1 * -1;
                        Pstart2 = Nstop2 * -1;
                        Pstop2 = Nstart2 * -1;

                        UpperY = limits.UpperLimitL2;
                        LowerY = limits.LowerLimitL2;
                        UpperL1Y = limits.UpperLimitL1;
                        LowerL1Y = limits.LowerLimitL1;
                        UpperU1Y = limits.UpperLimitU1;
                        LowerU1Y = limits.LowerLimitU1;
                        UpperU2Y = limits.UpperLimitU2;
                        LowerU2Y = limits.LowerLimitU2;
                        break;
                    case Wlan80211axPpduType.Ppdu40MHz: // Support 40MHz bandwidth
                        Nstart2 = -244;
                        Nstop2 = -169;
                        Nstart1 = Nstop2 + 1;
                        Nstop1 = -3;

                        Pstart1 = Nstop1 * -1;
                        Pstop1 = Nstart1 * -1;
                        Pstart2 = Nstop2 * -1;
                        Pstop2 = Nstart2 * -1;

                        UpperY = limits.L2UpperLimit40MHz;
                        LowerY = limits.L2LowerLimit40MHz;
                        UpperL1Y = limits.L1UpperLimit40MHz;
                        LowerL1Y = limits.L1LowerLimit40MHz;
                        UpperU1Y = limits.U1UpperLimit40MHz;
                        LowerU1Y = limits.U1LowerLimit40MHz;
                        UpperU2Y = limits.U2UpperLimit40MHz;
                        LowerU2Y = limits.U2LowerLimit40MHz;
                        break;
                    case Wlan80211axPpduType.Ppdu80MHz: // Support 80MHz bandwidth
                        Nstart2 = -500;
                        Nstop2 = -345;
                        Nstart1 = Nstop2 + 1;
                        Nstop1 = -3;

                        Pstart1 = Nstop1 * -1;
                        Pstop1 = Nstart1 * -1;
                        Pstart2 = Nstop2 * -1;
                        Pstop2 = Nstart2 * -1;

                        UpperY = limits.L2UpperLimit80MHz;
                        LowerY = limits.L2LowerLimit80MHz;
                        UpperL1Y = limits.L1UpperLimit80MHz;
                        LowerL1Y = limits.L1LowerLimit80MHz;
                        UpperU1Y = limits.U1UpperLimit80MHz;
                        LowerU1Y = limits.U1LowerLimit80MHz;
                        UpperU2Y = limits.U2UpperLimit80MHz;
                        LowerU2Y = limits.U2LowerLimit80MHz;
                        break;
                    // 160 MHz defines four separate lower bands and mirrors all four. For example,
                    // L4 covers -1012 to -697, so U4 covers 697 to 1012.
                    case Wlan80211axPpduType.Ppdu160MHz:
                        Nstart4 = -1012;
                        Nstop4 = -697;
                        Nstart3 = -696;
                        Nstop3 = -515;
                        Nstart2 = -509;
                        Nstop2 = -166;
                        Nstart1 = -165;
                        Nstop1 = -12;

                        Pstart1 = Nstop1 * -1;
                        Pstop1 = Nstart1 * -1;
                        Pstart2 = Nstop2 * -1;
                        Pstop2 = Nstart2 * -1;
                        Pstart3 = Nstop3 * -1;
                        Pstop3 = Nstart3 * -1;
                        Pstart4 = Nstop4 * -1;
                        Pstop4 = Nstart4 * -1;

                        UpdateLimitLine(upperLimitL4, new Point(Nstart4, limits.L4UpperLimit160MHz), new Point(Nstop4, limits.L4UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitL4, new Point(Nstart4, limits.L4LowerLimit160MHz), new Point(Nstop4, limits.L4LowerLimit160MHz));
                        UpdateLimitLine(upperLimitL3, new Point(Nstart3, limits.L3UpperLimit160MHz), new Point(Nstop3, limits.L3UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitL3, new Point(Nstart3, limits.L3LowerLimit160MHz), new Point(Nstop3, limits.L3LowerLimit160MHz));
                        UpdateLimitLine(upperLimitL2, new Point(Nstart2, limits.L2UpperLimit160MHz), new Point(Nstop2, limits.L2UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitL2, new Point(Nstart2, limits.L2LowerLimit160MHz), new Point(Nstop2, limits.L2LowerLimit160MHz));
                        UpdateLimitLine(upperLimitL1, new Point(Nstart1, limits.L1UpperLimit160MHz), new Point(Nstop1, limits.L1UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitL1, new Point(Nstart1, limits.L1LowerLimit160MHz), new Point(Nstop1, limits.L1LowerLimit160MHz));
                        UpdateLimitLine(upperLimitU1, new Point(Pstart1, limits.U1UpperLimit160MHz), new Point(Pstop1, limits.U1UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitU1, new Point(Pstart1, limits.U1LowerLimit160MHz), new Point(Pstop1, limits.U1LowerLimit160MHz));
                        UpdateLimitLine(upperLimitU2, new Point(Pstart2, limits.U2UpperLimit160MHz), new Point(Pstop2, limits.U2UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitU2, new Point(Pstart2, limits.U2LowerLimit160MHz), new Point(Pstop2, limits.U2LowerLimit160MHz));
                        UpdateLimitLine(upperLimitU3, new Point(Pstart3, limits.U3UpperLimit160MHz), new Point(Pstop3, limits.U3UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitU3, new Point(Pstart3, limits.U3LowerLimit160MHz), new Point(Pstop3, limits.U3LowerLimit160MHz));
                        UpdateLimitLine(upperLimitU4, new Point(Pstart4, limits.U4UpperLimit160MHz), new Point(Pstop4, limits.U4UpperLimit160MHz));
                        UpdateLimitLine(lowerLimitU4, new Point(Pstart4, limits.U4LowerLimit160MHz), new Point(Pstop4, limits.U4LowerLimit160MHz));
                        // Returns early so that the shared block, which uses only the two-band
                        // variables, does not overwrite the four-band lines.
                        return;
                }

                // For 20, 40 and 80 MHz, L4, L3 and L2 all take the outer lower band and U4, U3
                // and U2 all take the outer upper band. A PPDU type without a case reaches this
                // block with every bound and y value still 0.
                UpdateLimitLine(upperLimitL4, new Point(Nstart2, UpperY), new Point(Nstop2, UpperY));
                UpdateLimitLine(lowerLimitL4, new Point(Nstart2, LowerY), new Point(Nstop2, LowerY));
                UpdateLimitLine(upperLimitL3, new Point(Nstart2, UpperY), new Point(Nstop2, UpperY));
                UpdateLimitLine(lowerLimitL3, new Point(Nstart2, LowerY), new Point(Nstop2, LowerY));
                UpdateLimitLine(upperLimitL2, new Point(Nstart2, UpperY), new Point(Nstop2, UpperY));
                UpdateLimitLine(lowerLimitL2, new Point(Nstart2, LowerY), new Point(Nstop2, LowerY));
                UpdateLimitLine(upperLimitL1, new Point(Nstart1, UpperL1Y), new Point(Nstop1, UpperL1Y));
                UpdateLimitLine(lowerLimitL1, new Point(Nstart1, LowerL1Y), new Point(Nstop1, LowerL1Y));
                UpdateLimitLine(upperLimitU1, new Point(Pstart1, UpperU1Y), new Point(Pstop1, UpperU1Y));
                UpdateLimitLine(lowerLimitU1, new Point(Pstart1, LowerU1Y), new Point(Pstop1, LowerU1Y));
                UpdateLimitLine(upperLimitU2, new Point(Pstart2, UpperU2Y), new Point(Pstop2, UpperU2Y));
                UpdateLimitLine(lowerLimitU2, new Point(Pstart2, LowerU2Y), new Point(Pstop2, LowerU2Y));
                UpdateLimitLine(upperLimitU3, new Point(Pstart2, UpperU2Y), new Point(Pstop2, UpperU2Y));
                UpdateLimitLine(lowerLimitU3, new Point(Pstart2, LowerU2Y), new Point(Pstop2, LowerU2Y));
                UpdateLimitLine(upperLimitU4, new Point(Pstart2, UpperU2Y), new Point(Pstop2, UpperU2Y));
                UpdateLimitLine(lowerLimitU4, new Point(Pstart2, LowerU2Y), new Point(Pstop2, LowerU2Y));
            }
        }
        #endregion

        #region Nested Enumerations

        /// <summary>
        /// Tags which marker range each marker was placed in.
        /// </summary>
        private enum TrainingSequence
        {
            Short,
            Long,
        }
       
        #endregion

        #region Fields

        /// <summary>
        /// The initial vertical scale is 2 dB per division with the reference value at 0 dB.
        /// </summary>
        private static readonly double InitialyScalePerDivision = 2;
        private static readonly double InitialyReferenceValue = 0;
        /// <summary>
        /// The initial y axis runs from -60 up to -20 in the base graph size.
        /// </summary>
        private static readonly double InitialyMax = -20;
        private static readonly double InitialyMin = -60;

        /// <summary>
        /// The initial x axis runs over indices 0 to 36, matching the graph size given to the base
        /// constructor.
        /// </summary>
        private const int InitialxMin = 0;
        private const int InitialxMax = 36;
        /// <summary>
        /// Limits passed to the base class for the user-adjustable scale (0.1 to 50 per division)
        /// and reference value (-200 to 200).
        /// </summary>
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50;
        private const double MinimumReferenceValue = -200;
        private const double MaximumReferenceValue = 200;
        private const string RUIndexString = "RU Index";

        private WlanOfdmAdvancedUnusedToneMeasurement wlanOfdmAdvancedUnusedToneMeasurement;


        /// <summary>
        /// The reference line is placed at the top of the graph when the graph is first created.
        /// </summary>
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        // This is so we can fetch and update the trace 
        private Dispatcher dispatcher;
        /// <summary>
        /// Scatter trace created by ConfigureDataTrace.
        /// </summary>
        private DataTrace trace;
        /// <summary>
        /// The default-buttons control whose visibility follows the selected limits set.
        /// </summary>
        private WlanOfdmSpectralFlatnessLimitsDefaultsSetter limitsdefaultControl;
        private Window limitConfigurationWindow;
        private WlanOfdmSpectralFlatnessLTVM limitsConfigurationViewModel;
        /// <summary>
        /// Last selection reported by the limits view model. Null means that nothing is selected,
        /// and the default buttons are hidden.
        /// </summary>
        private ConfigLimitsStd selectedLimits;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        /// <summary>
        /// Set to true by ConfigureDataTrace when the scatter trace is created.
        /// </summary>
        private bool firstTraceUpdate;
        private int numberOfSubCarriers;
        private bool disposed;

        /// <summary>
        /// The two index ranges accepted by IsMarkerValid. They are rewritten on each draw from the
        /// first and last x of the plotted data.
        /// </summary>
        private double shortTrainingSequenceMarkerMin;
        private double shortTrainingSequenceMarkerMax;
        /// <summary>
        /// NaN means that no valid position has been set yet, and this forces a recompute on the
        /// next Setup call.
        /// </summary>
        private double shortTrainingSequenceMarker1Pos;
        private double shortTrainingSequenceMarker2Pos;
        private double longTrainingSequenceMarkerMin;
        private double longTrainingSequenceMarkerMax;
        private double longTrainingSequenceMarker1Pos;
                          
        private double longTrainingSequenceMarker2Pos;
       
        /// <summary>
        /// Which range each visible marker was last placed in; the short setup resets both to Short
        /// when it recomputes.
        /// </summary>
        private TrainingSequence marker1TrainingSequence;
        private TrainingSequence marker2TrainingSequence;
        private WlanOfdmFrequencyErrorVsTimeMeasurement wlanOfdmFrequencyErrorVsTimeMeasurement;
        /// <summary>
        /// Receives the error points on each successful draw; it is cleared when the data is
        /// missing.
        /// </summary>
        private DataTrace shortTrainingSequenceTrace;
        private DataTrace longTrainingSequenceTrace;
        /// <summary>
        /// Holds the x span captured in the constructor.
        /// </summary>
        private double currentTimeBase = 0;

        /// <summary>
        /// Toggle for SegmentMeasurementPropertyChanged. False means that the next result event
        /// stores the error result; true means that the next event draws the stored result against
        /// the upper limit.
        /// </summary>
        private bool UTERrorULIMitAdvancedResult;
        /// <summary>
        /// Fixed lines for per-band limit layouts, all starting collapsed at the origin. Each
        /// layout method moves them with UpdateLimitLine.
        /// </summary>
        private LimitLine upperLimitL4 = new LimitLine("UpperLimitL4", new Point(0, 0), new Point(0, 0));
        private LimitLine lowerLimitL4 = new LimitLine("LowerLimitL4", new Point(0, 0), new Point(0, 0));
        private LimitLine upperLimitL3 = new LimitLine("UpperLimitL3", new Point(0, 0), new Point(0, 0));
        private LimitLine lowerLimitL3 = new LimitLine("LowerLimitL3", new Point(0, 0), new Point(0, 0));
        private LimitLine upperLimitL2 = new LimitLine("UpperLimitL2", new Point(0, 0), new Point(0, 0));
        private LimitLine lowerLimitL2 = new LimitLine("LowerLimitL2", new Point(0, 0), new Point(0, 0));
        private LimitLine upperLimitL1 = new LimitLine("UpperLimitL1", new Point(0, 0), new Point(0, 0));
        private LimitLine lowerLimitL1 = new LimitLine("LowerLimitL1", new Point(0, 0), new Point(0, 0));
        private LimitLine upperLimitU1 = new LimitLine("UpperLimitU1", new Point(0, 0), new Point(0, 0));
        private LimitLine lowerLimitU1 = new LimitLine("LowerLimitU1", new Point(0, 0), new Point(0, 0));
        private LimitLine upperLimitU2 = new LimitLine("UpperLimitU2", new Point(0, 0), new Point(0, 0));
        private LimitLine lowerLimitU2 = new LimitLine("LowerLimitU2", new Point(0, 0), new Point(0, 0));
        private LimitLine upperLimitU3 = new LimitLine("UpperLimitU3", new Point(0, 0), new Point(0, 0));
        private LimitLine lowerLimitU3 = new LimitLine("LowerLimitU3", new Point(0, 0), new Point(0, 0));
        private LimitLine upperLimitU4 = new LimitLine("UpperLimitU4", new Point(0, 0), new Point(0, 0));
        private LimitLine lowerLimitU4 = new LimitLine("LowerLimitU4", new Point(0, 0), new Point(0, 0));

  
        /// <summary>
        /// Built from an array of 300 nulls, so the list has 300 slots before
        /// ConfigureLimitLineCollection fills them. Index i holds the segment from limit point i to
        /// point i+1.
        /// </summary>
        private List<LimitLine> upperLimitTBL = new List<LimitLine>(new LimitLine[300]);

        /// <summary>
        /// Error result stored by one event and read when the following event draws the graph; it
        /// stays set until the next error result replaces it.
        /// </summary>
        private WlanOfdmAdvancedUTERrorResult UTERrorResult;
        #endregion
    }
}
