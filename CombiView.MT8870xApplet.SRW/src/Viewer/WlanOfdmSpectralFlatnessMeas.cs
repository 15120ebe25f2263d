/*
 * Shows one spectral flatness result per segment: power in dB at each subcarrier, drawn as a
 * scatter plot on a scalable graph, with ten upper and ten lower limit line segments around it.
 * The constructor sets up the axes, markers, trace and limit lines, then subscribes to the
 * measurement's PropertyChanged. When any property whose name ends in "Result" changes, the update
 * is marshalled onto the dispatcher captured at construction. UpdateTrace turns the array into
 * points, widens or narrows the x axis when the sample count changes, and then calls
 * UpdateLimitLines. UpdateLimitLines picks a standard-specific method that moves the shared
 * LimitLine fields. A separate path opens a limits configuration window, attaches default-value
 * handlers and detaches them again when that window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
   /// <summary>
   /// Graph view for the spectral flatness profile. The base class receives the title, the initial
   /// graph size, the y-axis scaling and reference bounds, and the x-axis label and range from the
   /// constants below.
   /// </summary>
   public class WlanOfdmSpectralFlatnessMeas : BaseSegmentMeasurementWithScalableGraph
   {
      /// <summary>
      /// Source of results, segment settings, limit objects and limit configurations. It is
      /// assigned only after the setup calls in the constructor, so those calls must not read it.
      /// </summary>
      private WlanOfdmAdvancedEvmMeasurement wlanOfdmAdvancedEvmMeasurement;
      /// <summary>
      /// Dispatcher of the thread that ran the constructor. Every trace update is run through it,
      /// so the view must be constructed on the thread that owns the graph.
      /// </summary>
      private Dispatcher dispatcher;
      /// <summary>
      /// Only data trace of this view. It is created in ConfigureDataTrace and then refilled or
      /// cleared by UpdateTrace.
      /// </summary>
      private DataTrace trace;
      /// <summary>
      /// Each limit line starts as a zero-length segment at the origin and stays there until an
      /// update method gives it coordinates. A method that skips a line leaves the line's previous
      /// coordinates unchanged. In the shown update code, the L lines always take negative
      /// subcarrier x values and the U lines positive ones.
      /// </summary>
      private LimitLine upperLimitL5 = new LimitLine("UpperLimitL5", new Point(0, 0), new Point(0, 0));
      private LimitLine lowerLimitL5 = new LimitLine("LowerLimitL5", new Point(0, 0), new Point(0, 0));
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
      private LimitLine upperLimitU5 = new LimitLine("UpperLimitU5", new Point(0, 0), new Point(0, 0));
      private LimitLine lowerLimitU5 = new LimitLine("LowerLimitU5", new Point(0, 0), new Point(0, 0));
      /// <summary>
      /// Created once in the constructor and reused for every configuration window that is opened
      /// later. Its visibility is switched by UpdateLimitsDefaultControlVisibility, and its two
      /// default events are attached and detached around each window.
      /// </summary>
      private WlanOfdmSpectralFlatnessLimitsDefaultsSetter limitsdefaultControl;

      /// <summary>
      /// Window from the most recent OpenConfigureLimitsWindow call. The closing handler detaches
      /// itself from this field, so it must still refer to the window that raised Closing.
      /// </summary>
      private Window limitConfigurationWindow;
      /// <summary>
      /// Non-null only when the tree window was chosen, that is, when the measurement holds a
      /// number of limit configurations other than one. The closing handler uses the null check to
      /// know whether there is a view model to detach from.
      /// </summary>
      private WlanOfdmSpectralFlatnessLTVM limitsConfigurationViewModel;
      /// <summary>
      /// Configuration that the two default handlers act on. It is reset to null on each opening,
      /// set directly in the single-configuration case, and otherwise follows the view model's
      /// SelectedLimits.
      /// </summary>
      private ConfigLimitsStd selectedLimits;

      /// <summary>
      /// Two markers that share one format. They are repositioned to the thirds of the x range at
      /// creation and once more after the first non-empty trace.
      /// </summary>
      private MarkerInfo marker1Info;
      private MarkerInfo marker2Info;

      /// <summary>
      /// Initial y scaling: 2 dB per division, with the reference at 0 dB.
      /// </summary>
      private static readonly double InitialyScalePerDivision = 2.0;
      private static readonly double InitialyReferenceValue = 0;
      /// <summary>
      /// The initial y range is symmetric around the reference: the half-height is the number of
      /// divisions between tick marks times the scale, divided by two. If
      /// ScalableTickMark.NumberOfTickMarks were 11, this gives 0 + 2.0 * 10 / 2 = 10, so the y
      /// axis would start at -10 to 10 dB.
      /// </summary>
      private static readonly double InitialyMax = InitialyReferenceValue + InitialyScalePerDivision * (Graph.TickMarks.ScalableTickMark.NumberOfTickMarks - 1) / 2;
      private static readonly double InitialyMin = -InitialyMax;
      /// <summary>
      /// The initial x range of -32 to 32 matches the 64 subcarriers set in the constructor,
      /// because UpdateTrace uses 64 / 2 = 32. A first result of 64 values therefore needs no
      /// resize.
      /// </summary>
      private const int InitialxMin = -32;
      private const int InitialxMax = 32;
      /// <summary>
      /// Bounds that the base class gets for the user-adjustable scale per division.
      /// </summary>
      private const double MinimumScalePerDivision = 0.1;
      private const double MaximumScalePerDivision = 50.0;
      /// <summary>
      /// Bounds that the base class gets for the user-adjustable reference value, in dB.
      /// </summary>
      private const double MinimumReferenceValue = -200.0;
      private const double MaximumReferenceValue = 200.0;
      private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

      /// <summary>
      /// True until the first non-empty trace has been drawn. At that point the markers are placed
      /// again against the x range that the data has set.
      /// </summary>
      private bool firstTraceUpdate;
      /// <summary>
      /// Sample count that the current x axis was sized for. UpdateTrace compares each new result
      /// against it to decide whether to resize, and also derives the x bounds from it.
      /// </summary>
      private int numberOfSubCarriers;
      /// <summary>
      /// Guards Dispose, so that the event is unsubscribed and the base disposed only on the first
      /// call.
      /// </summary>
      private bool disposed;

      /// <summary>
      /// Fixed setup order: the base constructor builds the graph from the constants, then the
      /// axes, markers, trace and limit lines are created. After that the measurement is stored and
      /// subscribed, and the dispatcher is captured. Marker placement here uses the base's initial
      /// XMin and XMax of -32 and 32.
      /// </summary>
      public WlanOfdmSpectralFlatnessMeas(WlanOfdmAdvancedEvmMeasurement wlanOfdmAdvancedEvmMeasurement) :
         base("Spectral Flatness Profile", wlanOfdmAdvancedEvmMeasurement,
         new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
         "Power (dB)", true, InitialyScalePerDivision, "dB", MinimumScalePerDivision, MaximumScalePerDivision,
         InitialyReferenceValue, "dB", MinimumReferenceValue, MaximumReferenceValue,
         InitialReferenceLinePosition, false, "Subcarrier", InitialxMin, InitialxMax, 1)
      {
         // Identity is taken from the measurement's spectral flatness identity rather than from
         // the measurement itself.
         UniqueIdentity = wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessUniqueIdentity;
         // Must agree with InitialxMin and InitialxMax; otherwise the first result of that size
         // would keep an axis that does not fit its data.
         numberOfSubCarriers = 64;
         CreateAxes();
         CreateMarkers();
         ConfigureDataTrace();
         ConfigureLimitLineCollection();
         // Set after the setup calls; those calls work only on the base collections and this
         // class's own fields.
         this.wlanOfdmAdvancedEvmMeasurement = wlanOfdmAdvancedEvmMeasurement;
         // Detached again in Dispose. Without the detach, the measurement's event would keep
         // calling into a disposed view.
         this.wlanOfdmAdvancedEvmMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;
         // CurrentDispatcher belongs to the calling thread. Capturing it here is what binds later
         // updates to the constructing thread.
         this.dispatcher = Dispatcher.CurrentDispatcher;
         HasLimits = true;

         // One shared defaults control is handed to every window opened by the command below.
         this.limitsdefaultControl = new WlanOfdmSpectralFlatnessLimitsDefaultsSetter();
         // Each execution of the command builds a new window. No earlier window is reused.
         this.LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());
      }

      /// <summary>
      /// Repeated calls are ignored after the first. The first call detaches from the measurement
      /// before handing off to the base.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (!disposed)
         {
            // Relies on the measurement field having been set, which the constructor always does
            // before it returns.
            wlanOfdmAdvancedEvmMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;
            base.Dispose(disposing);
            disposed = true;
         }
      }

      /// <summary>
      /// Sets both ends of one limit line. The update methods below assign Start and Stop directly
      /// instead of calling it.
      /// </summary>
      private static void UpdateLimitLine(LimitLine trace, Point start, Point stop)
      {
         trace.Start = start;
         trace.Stop = stop;
      }

      /// <summary>
      /// Builds a configuration window that matches how many limit configurations the measurement
      /// holds. Exactly one gives a plain LimitConfigurationWindow on that configuration's Limits.
      /// Any other count, including zero, gives a tree window driven by a new view model. Handlers
      /// attached here are removed by LimitConfigurationWindowClosingHandler.
      /// </summary>
      private void OpenConfigureLimitsWindow()
      {
         // These two attachments pair with the two detachments in the closing handler. Keep them
         // balanced, or a single button press would apply the defaults more than once.
         limitsdefaultControl.DefaultTo2012Values += DefaultTo2012ValuesHandler;
         limitsdefaultControl.DefaultToPre2012Values += DefaultToPre2012ValuesHandler;

         // Clears the previous window's selection, so that the default handlers never act on a
         // configuration picked in an earlier window.
         selectedLimits = null;

         // With a single configuration there is nothing to choose, so that configuration is
         // selected outright.
         if (wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessMaskLimitsConfig.Count == 1)
         {
            selectedLimits = wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessMaskLimitsConfig[0];
            // Nulling the view model afterwards tells the closing handler that no PropertyChanged
            // subscription exists for this window.
            limitConfigurationWindow = new LimitConfigurationWindow(selectedLimits.Limits, limitsdefaultControl);
            limitsConfigurationViewModel = null;
         }
         else
         {
            // With several configurations, or none, the view model wraps the whole collection and
            // owns the selection.
            limitsConfigurationViewModel = new WlanOfdmSpectralFlatnessLTVM(wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessMaskLimitsConfig);
            limitConfigurationWindow = new LimitConfigurationTreeWindow(limitsConfigurationViewModel, limitsdefaultControl, 560);
            // Keeps selectedLimits and the defaults control in step with each selection made in
            // the tree.
            limitsConfigurationViewModel.PropertyChanged += SelectedLimitsChangedHandler;
            // Takes the view model's initial selection, which may be null. The visibility update
            // below then hides the defaults control.
            selectedLimits = limitsConfigurationViewModel.SelectedLimits;
         }

         // Attached before the dialog is shown, so that closing the window always runs the
         // cleanup.
         limitConfigurationWindow.Closing += LimitConfigurationWindowClosingHandler;
         // Must run after selectedLimits is set on both branches, because it reads that field.
         UpdateLimitsDefaultControlVisibility();
         OpenConfigurationDialog(limitConfigurationWindow);
      }

	  /// <summary>
	  /// Reacts only to a change named "SelectedLimits". The name is matched as a literal string,
	  /// so renaming the view-model property would silently stop these updates.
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
      /// The defaults control is shown only when a configuration is selected and the measurement
      /// reports, through CanDefault, that it can be reset. In every other case it is collapsed.
      /// This also means the two default handlers can only be triggered with a non-null
      /// selectedLimits that CanDefault accepted.
      /// </summary>
      private void UpdateLimitsDefaultControlVisibility()
      {
         if (selectedLimits == null)
            limitsdefaultControl.Visibility = Visibility.Collapsed;
         else
            if (wlanOfdmAdvancedEvmMeasurement.CanDefault(selectedLimits))
            limitsdefaultControl.Visibility = Visibility.Visible;
         else
            limitsdefaultControl.Visibility = Visibility.Collapsed;
      }

      /// <summary>
      /// Undoes every subscription that OpenConfigureLimitsWindow made for this window. The shared
      /// defaults control and the measurement then hold no reference to a closed window. It cancels
      /// nothing: the CancelEventArgs is left untouched, so the close goes ahead.
      /// </summary>
      private void LimitConfigurationWindowClosingHandler(object sender, CancelEventArgs e)
      {
         // Both default events are detached here, because the defaults control outlives each
         // window.
         limitsdefaultControl.DefaultTo2012Values -= DefaultTo2012ValuesHandler;
         limitsdefaultControl.DefaultToPre2012Values -= DefaultToPre2012ValuesHandler;
         // Only the tree path created a view model and subscribed to it, so the
         // single-configuration path skips this.
         if (limitsConfigurationViewModel != null)
         {
            limitsConfigurationViewModel.PropertyChanged -= SelectedLimitsChangedHandler;
         }

         // The handler removes itself, so the window keeps no link back to this view.
         limitConfigurationWindow.Closing -= LimitConfigurationWindowClosingHandler;
      }

      /// <summary>
      /// Passes the current selection to the measurement's SetToPre2012Default. The button that
      /// raises this is visible only while a default-capable configuration is selected.
      /// </summary>
      private void DefaultToPre2012ValuesHandler(object sender, RoutedEventArgs e)
      {
         wlanOfdmAdvancedEvmMeasurement.SetToPre2012Default(selectedLimits);
      }

      /// <summary>
      /// Same pattern as the pre-2012 handler, but calls SetTo2012Default on the selected
      /// configuration.
      /// </summary>
      private void DefaultTo2012ValuesHandler(object sender, RoutedEventArgs e)
      {
         wlanOfdmAdvancedEvmMeasurement.SetTo2012Default(selectedLimits);
      }

      /// <summary>
      /// Builds two markers with identical settings and adds them to the base marker collection in
      /// order, marker 1 first. Then it places them at the thirds of the current x range.
      /// </summary>
      private void CreateMarkers()
      {
         marker1Info = new MarkerInfo();
         // The x position carries no unit, so PositionFormat shows the subcarrier number followed
         // by an empty unit.
         marker1Info.UnitsX = string.Empty;
         marker1Info.UnitsY = "dB";
         marker1Info.PositionFormat = "{0} {1}";
         // Marker values are shown with two decimals, for example -0.5 formats as "-0.50" before
         // the unit.
         marker1Info.ValueFormat = "{0:F2} {1}";
         MarkerCollection.Add(marker1Info);

         marker2Info = new MarkerInfo();
         marker2Info.UnitsX = string.Empty;
         marker2Info.UnitsY = "dB";
         marker2Info.PositionFormat = "{0} {1}";
         marker2Info.ValueFormat = "{0:F2} {1}";
         MarkerCollection.Add(marker2Info);
         // Runs before any data has arrived, against the base's initial x range; UpdateTrace
         // places the markers again after the first result.
         SetDefaultMarkerPositions();
      }

      /// <summary>
      /// Creates the scatter trace and arms firstTraceUpdate. A later call would also reset that
      /// flag.
      /// </summary>
      private void ConfigureDataTrace()
      {
         // Arms the one-time marker placement that UpdateTrace performs on the first non-empty
         // result.
         firstTraceUpdate = true;
         
         trace = new DataTrace(
         /* name           */   "Spectral Flatness",
         /* xAxisUnit      */   "Subcarrier",
         /* xAxisSITag     */   string.Empty,
         /* yAxisUnit      */   "Power",
         /* yAxisSITag     */   "dB",
         /* view           */   "ScatterPlot");

         // Every sample is drawn as a separate star, with no connecting line between samples.
         trace.Settings = new Graph.ScatterPlot.Settings(Graph.ScatterPlot.Shape.Star, 1);
         // The trace is the only entry this class adds to TraceCollection.
         TraceCollection.Add(trace);
      }

      /// <summary>
      /// Registers all twenty limit lines once: the ten upper lines from L5 to U5 first, then the
      /// ten lower lines in the same order. Later updates only move the registered objects; they
      /// never add or remove lines.
      /// </summary>
      private void ConfigureLimitLineCollection()
      {
         // The list order from L5 to U5 follows the x order of the segments, from the most
         // negative subcarriers to the most positive.
         LimitCollection.Add(upperLimitL5);
         LimitCollection.Add(upperLimitL4);
         LimitCollection.Add(upperLimitL3);
         LimitCollection.Add(upperLimitL2);
         LimitCollection.Add(upperLimitL1);
         LimitCollection.Add(upperLimitU1);
         LimitCollection.Add(upperLimitU2);
         LimitCollection.Add(upperLimitU3);
         LimitCollection.Add(upperLimitU4);
         LimitCollection.Add(upperLimitU5);
         // The lower lines follow the same L5-to-U5 order as the upper lines above.
         LimitCollection.Add(lowerLimitL5);
         LimitCollection.Add(lowerLimitL4);
         LimitCollection.Add(lowerLimitL3);
         LimitCollection.Add(lowerLimitL2);
         LimitCollection.Add(lowerLimitL1);
         LimitCollection.Add(lowerLimitU1);
         LimitCollection.Add(lowerLimitU2);
         LimitCollection.Add(lowerLimitU3);
         LimitCollection.Add(lowerLimitU4);
         LimitCollection.Add(lowerLimitU5);
      }

      /// <summary>
      /// Places both markers against the current XMin and XMax. With the initial -32 to 32 range,
      /// they land at about -10.67 and 10.67.
      /// </summary>
      private void SetDefaultMarkerPositions()
      {
         SetMarker1DefaultPosition();
         SetMarker2DefaultPosition();
      }

      /// <summary>
      /// One third into the x range. With 64 subcarriers, 64 / 3.0 + (-32) ≈ -10.67; with 256, 256
      /// / 3.0 - 128 ≈ -42.67.
      /// </summary>
      private void SetMarker1DefaultPosition()
      {
         marker1Info.Position = ((XMax - XMin) / 3.0) + XMin;
      }

      private void SetMarker2DefaultPosition()
      {
         // Two thirds into the x range. With 64 subcarriers, 128 / 3.0 - 32 ≈ 10.67; with 256,
         // about 42.67.
         marker2Info.Position = ((XMax - XMin) / 3.0 * 2.0) + XMin;
      }

      /// <summary>
      /// Runs on whichever thread raises the measurement's PropertyChanged. It filters by property
      /// name and hands the work to the UI dispatcher.
      /// </summary>
      private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         // Any property whose name ends in "Result" triggers a redraw, not only one specific
         // result. All such changes lead to the same spectral flatness read.
         if (e.PropertyName.EndsWith("Result"))
         {
            // Invoke is synchronous, so the raising thread waits until the trace and limit lines
            // have been updated. Send is the highest dispatcher priority, so this work runs ahead
            // of other queued items.
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
               // The result is read inside the delegate, that is, on the UI thread at execution
               // time, rather than taken from the event. ToArray gives UpdateTrace an array of its
               // own to iterate.
               UpdateTrace(wlanOfdmAdvancedEvmMeasurement.EvmAdvancedResult.SpectralFlatness.ToArray());
            }));
         }
      }

      /// <summary>
      /// Turns one result array into plotted points. A null or empty array clears the trace and
      /// leaves the axis, markers and limit lines as they were. Otherwise the axis is resized when
      /// the count changes, invalid subcarriers are dropped, the trace is replaced, and the limit
      /// lines are redrawn.
      /// </summary>
      private void UpdateTrace(double[] data)
      {
         // Both the null case and the zero-length case go to the Clear branch, so the code below
         // always has at least one sample.
         if (data != null && data.Length > 0)
         {
            bool reSizingGraphRequired = false;
            // A change in sample count, such as from 64 to 256, means the axis was sized for a
            // different count. The new count is stored so that later results of the same size skip
            // the resize.
            if (data.Length != numberOfSubCarriers)
            {
               numberOfSubCarriers = data.Length;
               reSizingGraphRequired = true;
            }

            // Halves with integer division: 64 samples give -32 to 32, 256 give -128 to 128, and
            // an odd count such as 245 gives -122 to 122.
            int right = numberOfSubCarriers / 2;
            int left = -right;
            if (reSizingGraphRequired)
            {
               // A zoomed view is returned to full view before the range changes underneath it.
               if (IsZoomed)
               {
                  RestoreFullView();
               }

               // The visible range and its outer bounds are both set to the new symmetric range
               // before ReSize is called.
               XMin = left;
               XMax = right;
               MinimumXValue = XMin;
               MaximumXValue = XMax;
               // Called only when the count changed; a result of the same size keeps the current
               // axis, including any zoom.
               ReSize();
            }

            // Samples are laid out from the left edge; index i maps to x = left + i * subCStep.
            int subC = left;
            // numberOfSubCarriers equals data.Length at this point, so the step is always 1 and
            // samples land on consecutive integers. With 64 samples, x runs from -32 to 31; with
            // 245 samples, it runs from -122 to 122.
            int subCStep = numberOfSubCarriers / data.Length;
            List<Point> points = new List<Point>();
            for (int i = 0; i < data.Length; i++)
            {
               // Only positions that WlanOfdmSubCarrier.IsValid accepts for the current segment
               // are plotted. The index still advances for rejected positions, so every later
               // sample keeps its x value.
               if (WlanOfdmSubCarrier.IsValid(subC, wlanOfdmAdvancedEvmMeasurement.Segment))
               {
                  points.Add(new Point(subC, data[i]));
               }

               // Advanced unconditionally, so that array position and subcarrier stay aligned even
               // when a point is skipped.
               subC += subCStep;
            }

            // The whole point set is swapped in one call; no points from the previous result
            // remain.
            trace.Replace(points);
            // Limit lines are redrawn on every non-empty result, so changes to the standard,
            // bandwidth or limit values take effect with the next result.
            UpdateLimitLines();
            // Runs only once per view, after the first resize has set XMin and XMax from real
            // data. Later results leave marker positions alone.
            if (firstTraceUpdate)
            {
               SetDefaultMarkerPositions();
               firstTraceUpdate = false;
            }
         }
         else
         {
            // Only the trace is emptied; numberOfSubCarriers keeps its value, so a later result of
            // the old size will not resize the axis.
            trace.Clear();
         }
      }

      /// <summary>
      /// Chooses how to draw the limit lines from the segment's current standard. The
      /// Mt8870xOptions checks decide whether any drawing happens at all.
      /// </summary>
      private void UpdateLimitLines()
      {
         // Standard and options are read from the live segment on every call, not cached.
         var segment = wlanOfdmAdvancedEvmMeasurement.Segment;
         var standard = segment.CurrentStandard;

         // Each option check returns before anything moves when the flag for the current standard
         // is off, so every line keeps its previous coordinates.
         if (!segment.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn && standard == WirelessStandard.WLan_AC)
         {
            return;
         }
         if (!segment.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn && standard == WirelessStandard.WLan_AX)
         {
            return;
         }
         if (!segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn && standard == WirelessStandard.WLan_BE)
         {
            return;
         }
         // WLan_B is grouped with A, G and N under one option flag.
         if (!segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn && (standard == WirelessStandard.WLan_A || standard == WirelessStandard.WLan_G || standard == WirelessStandard.WLan_N || standard == WirelessStandard.WLan_B))
         {
            return;
         }

         // For AC, AX, BE and N, the segment is cast to its configuration interface for the PPDU
         // type, and the limits are cast to the matching subclass. When the limits cast yields
         // null, the called method's null check leaves all lines as they were.
         if (standard == WirelessStandard.WLan_AC)
         {
            // The PPDU type read from this configuration selects the bandwidth case inside
            // Update80211acLimitLines.
            var config = segment as IWlan80211acConfig;
            // as gives null instead of throwing when the limits are of another type.
            var limits = wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessLimits as Wlan80211acEvmSpectralFlatnessLimits;
            Update80211acLimitLines(limits, config.acPpduType);
         }
         else if (standard == WirelessStandard.WLan_AX)
         {
            var config = segment as IWlan80211axConfig;
            var limits = wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessLimits as Wlan80211axEvmSpectralFlatnessLimits;
            Update80211axLimitLines(limits, config.axPpduType);
         }
         else if (standard == WirelessStandard.WLan_BE)
         {
            var config = segment as IWlan80211beConfig;
            var limits = wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessLimits as Wlan80211beEvmSpectralFlatnessLimits;
            Update80211beLimitLines(limits, config.bePpduType);
         }
         else if (standard == WirelessStandard.WLan_N)
         {
            var config = segment as IWlan80211nConfig;
            var limits = wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessLimits as Wlan80211nEvmSpectralFlatnessLimits;
            Update80211nLimitLines(limits, config.nPpduType);
         }
         else
         {
            // Every standard not matched above, including A, G and B, ends here and is passed the
            // uncast base limits object.
            Update80211agLimitLines(wlanOfdmAdvancedEvmMeasurement.SpectralFlatnessLimits);
         }
      }

      /// <summary>
      /// Draws the layout for a ±26 subcarrier span: the L1 and U1 inner segments are -16 to -1 and
      /// 1 to 16, and the outer segments are -26 to -17 and 17 to 26. L2, L3 and L4 are drawn on
      /// the same outer range with the L2 values, and U2, U3 and U4 likewise with the U2 values, so
      /// each side shows one visible outer segment. L5 and U5 are never touched here.
      /// </summary>
      private void Update80211agLimitLines(WlanOfdmEvmSpectralFlatnessLimits limits)
      {
         // A null limits object leaves all twenty lines unchanged.
         if (limits != null)
         {
            // L4 and L3 are placed exactly over L2 and use its limit values.
            upperLimitL4.Start = new Point(-26, limits.UpperLimitL2);
            upperLimitL4.Stop = new Point(-17, limits.UpperLimitL2);
            lowerLimitL4.Start = new Point(-26, limits.LowerLimitL2);
            lowerLimitL4.Stop = new Point(-17, limits.LowerLimitL2);

            upperLimitL3.Start = new Point(-26, limits.UpperLimitL2);
            upperLimitL3.Stop = new Point(-17, limits.UpperLimitL2);
            lowerLimitL3.Start = new Point(-26, limits.LowerLimitL2);
            lowerLimitL3.Stop = new Point(-17, limits.LowerLimitL2);

            upperLimitL2.Start = new Point(-26, limits.UpperLimitL2);
            upperLimitL2.Stop = new Point(-17, limits.UpperLimitL2);
            lowerLimitL2.Start = new Point(-26, limits.LowerLimitL2);
            lowerLimitL2.Stop = new Point(-17, limits.LowerLimitL2);

            // Inner lower segment. It stops at -1, so subcarrier 0 lies between the L1 and U1
            // segments.
            upperLimitL1.Start = new Point(-16, limits.UpperLimitL1);
            upperLimitL1.Stop = new Point(-1, limits.UpperLimitL1);
            lowerLimitL1.Start = new Point(-16, limits.LowerLimitL1);
            lowerLimitL1.Stop = new Point(-1, limits.LowerLimitL1);

            // Inner upper segment, mirroring L1 from 1 to 16.
            upperLimitU1.Start = new Point(1, limits.UpperLimitU1);
            upperLimitU1.Stop = new Point(16, limits.UpperLimitU1);
            lowerLimitU1.Start = new Point(1, limits.LowerLimitU1);
            lowerLimitU1.Stop = new Point(16, limits.LowerLimitU1);

            // Outer upper segment, mirroring L2 from 17 to 26.
            upperLimitU2.Start = new Point(17, limits.UpperLimitU2);
            upperLimitU2.Stop = new Point(26, limits.UpperLimitU2);
            lowerLimitU2.Start = new Point(17, limits.LowerLimitU2);
            lowerLimitU2.Stop = new Point(26, limits.LowerLimitU2);

            // U3 and U4 overlay U2 with identical coordinates and values.
            upperLimitU3.Start = new Point(17, limits.UpperLimitU2);
            upperLimitU3.Stop = new Point(26, limits.UpperLimitU2);
            lowerLimitU3.Start = new Point(17, limits.LowerLimitU2);
            lowerLimitU3.Stop = new Point(26, limits.LowerLimitU2);

            upperLimitU4.Start = new Point(17, limits.UpperLimitU2);
            upperLimitU4.Stop = new Point(26, limits.UpperLimitU2);
            lowerLimitU4.Start = new Point(17, limits.LowerLimitU2);
            lowerLimitU4.Stop = new Point(26, limits.LowerLimitU2);
         }
      }

      /// <summary>
      /// Draws the layout for the N standard's PPDU types. For 20 MHz the span is ±28; for the
      /// three ordinary 40 MHz types it is ±58, built from the 40MHz limit fields; for the duplex
      /// type it uses the separate Mcs32 fields, which set up three distinct segments per side. A
      /// null limits object or an unlisted PPDU type leaves every line unchanged.
      /// </summary>
      private void Update80211nLimitLines(Wlan80211nEvmSpectralFlatnessLimits limits, Wlan80211nPpduType ppduType)
      {
         if (limits != null)
         {
            // The case chosen here decides both the x ranges and which group of limit properties
            // is read.
            switch (ppduType)
            {
               // 20 MHz: outer segments from ±17 to ±28, and inner segments from ±1 to ±16.
               case Wlan80211nPpduType.Ppdu20MHz:
                  {
                     upperLimitL4.Start = new Point(-28, limits.UpperLimitL2);
                     upperLimitL4.Stop = new Point(-17, limits.UpperLimitL2);
                     lowerLimitL4.Start = new Point(-28, limits.LowerLimitL2);
                     lowerLimitL4.Stop = new Point(-17, limits.LowerLimitL2);

                     upperLimitL3.Start = new Point(-28, limits.UpperLimitL2);
                     upperLimitL3.Stop = new Point(-17, limits.UpperLimitL2);
                     lowerLimitL3.Start = new Point(-28, limits.LowerLimitL2);
                     lowerLimitL3.Stop = new Point(-17, limits.LowerLimitL2);

                     upperLimitL2.Start = new Point(-28, limits.UpperLimitL2);
                     upperLimitL2.Stop = new Point(-17, limits.UpperLimitL2);
                     lowerLimitL2.Start = new Point(-28, limits.LowerLimitL2);
                     lowerLimitL2.Stop = new Point(-17, limits.LowerLimitL2);

                     upperLimitL1.Start = new Point(-16, limits.UpperLimitL1);
                     upperLimitL1.Stop = new Point(-1, limits.UpperLimitL1);
                     lowerLimitL1.Start = new Point(-16, limits.LowerLimitL1);
                     lowerLimitL1.Stop = new Point(-1, limits.LowerLimitL1);

                     upperLimitU1.Start = new Point(1, limits.UpperLimitU1);
                     upperLimitU1.Stop = new Point(16, limits.UpperLimitU1);
                     lowerLimitU1.Start = new Point(1, limits.LowerLimitU1);
                     lowerLimitU1.Stop = new Point(16, limits.LowerLimitU1);

                     upperLimitU2.Start = new Point(17, limits.UpperLimitU2);
                     upperLimitU2.Stop = new Point(28, limits.UpperLimitU2);
                     lowerLimitU2.Start = new Point(17, limits.LowerLimitU2);
                     lowerLimitU2.Stop = new Point(28, limits.LowerLimitU2);

                     upperLimitU3.Start = new Point(17, limits.UpperLimitU2);
                     upperLimitU3.Stop = new Point(28, limits.UpperLimitU2);
                     lowerLimitU3.Start = new Point(17, limits.LowerLimitU2);
                     lowerLimitU3.Stop = new Point(28, limits.LowerLimitU2);

                     upperLimitU4.Start = new Point(17, limits.UpperLimitU2);
                     upperLimitU4.Stop = new Point(28, limits.UpperLimitU2);
                     lowerLimitU4.Start = new Point(17, limits.LowerLimitU2);
                     lowerLimitU4.Stop = new Point(28, limits.LowerLimitU2);
                     break;
                  }

               // Plain, upper and lower 40 MHz PPDUs share one layout and one set of 40MHz limit
               // values.
               case Wlan80211nPpduType.Ppdu40MHz:
               case Wlan80211nPpduType.Ppdu40MHzUpper:
               case Wlan80211nPpduType.Ppdu40MHzLower:
                 {
                     // The outer segment runs from -58 to -43, and L4 and L3 overlay L2 on it.
                     upperLimitL4.Start = new Point(-58, limits.L2UpperLimit40MHz);
                     upperLimitL4.Stop = new Point(-43, limits.L2UpperLimit40MHz);
                     lowerLimitL4.Start = new Point(-58, limits.L2LowerLimit40MHz);
                     lowerLimitL4.Stop = new Point(-43, limits.L2LowerLimit40MHz);

                     upperLimitL3.Start = new Point(-58, limits.L2UpperLimit40MHz);
                     upperLimitL3.Stop = new Point(-43, limits.L2UpperLimit40MHz);
                     lowerLimitL3.Start = new Point(-58, limits.L2LowerLimit40MHz);
                     lowerLimitL3.Stop = new Point(-43, limits.L2LowerLimit40MHz);

                     upperLimitL2.Start = new Point(-58, limits.L2UpperLimit40MHz);
                     upperLimitL2.Stop = new Point(-43, limits.L2UpperLimit40MHz);
                     lowerLimitL2.Start = new Point(-58, limits.L2LowerLimit40MHz);
                     lowerLimitL2.Stop = new Point(-43, limits.L2LowerLimit40MHz);

                     // The inner segment runs from -42 to -2, so subcarriers -1 to 1 fall between
                     // L1 and U1.
                     upperLimitL1.Start = new Point(-42, limits.L1UpperLimit40MHz);
                     upperLimitL1.Stop = new Point(-2, limits.L1UpperLimit40MHz);
                     lowerLimitL1.Start = new Point(-42, limits.L1LowerLimit40MHz);
                     lowerLimitL1.Stop = new Point(-2, limits.L1LowerLimit40MHz);

                     upperLimitU1.Start = new Point(2, limits.U1UpperLimit40MHz);
                     upperLimitU1.Stop = new Point(42, limits.U1UpperLimit40MHz);
                     lowerLimitU1.Start = new Point(2, limits.U1LowerLimit40MHz);
                     lowerLimitU1.Stop = new Point(42, limits.U1LowerLimit40MHz);

                     upperLimitU2.Start = new Point(43, limits.U2UpperLimit40MHz);
                     upperLimitU2.Stop = new Point(58, limits.U2UpperLimit40MHz);
                     lowerLimitU2.Start = new Point(43, limits.U2LowerLimit40MHz);
                     lowerLimitU2.Stop = new Point(58, limits.U2LowerLimit40MHz);

                     upperLimitU3.Start = new Point(43, limits.U2UpperLimit40MHz);
                     upperLimitU3.Stop = new Point(58, limits.U2UpperLimit40MHz);
                     lowerLimitU3.Start = new Point(43, limits.U2LowerLimit40MHz);
                     lowerLimitU3.Stop = new Point(58, limits.U2LowerLimit40MHz);

                     upperLimitU4.Start = new Point(43, limits.U2UpperLimit40MHz);
                     upperLimitU4.Stop = new Point(58, limits.U2UpperLimit40MHz);
                     lowerLimitU4.Start = new Point(43, limits.U2LowerLimit40MHz);
                     lowerLimitU4.Stop = new Point(58, limits.U2LowerLimit40MHz);
                     break;
                  }

               // The duplex type uses the Mcs32 limit fields, and the L3 range from -58 to -43 is
               // distinct from the L2 range from -42 to -33.
               case Wlan80211nPpduType.Ppdu40MHzDuplex:
                  {
                     // L4 overlays L3 here and shares the L3 Mcs32 values.
                     upperLimitL4.Start = new Point(-58, limits.L3UpperLimit40MHzMcs32);
                     upperLimitL4.Stop = new Point(-43, limits.L3UpperLimit40MHzMcs32);
                     lowerLimitL4.Start = new Point(-58, limits.L3LowerLimit40MHzMcs32);
                     lowerLimitL4.Stop = new Point(-43, limits.L3LowerLimit40MHzMcs32);

                     upperLimitL3.Start = new Point(-58, limits.L3UpperLimit40MHzMcs32);
                     upperLimitL3.Stop = new Point(-43, limits.L3UpperLimit40MHzMcs32);
                     lowerLimitL3.Start = new Point(-58, limits.L3LowerLimit40MHzMcs32);
                     lowerLimitL3.Stop = new Point(-43, limits.L3LowerLimit40MHzMcs32);

                     // L2 covers -42 to -33. The following L1 segment starts at -31, so -32 lies
                     // between them.
                     upperLimitL2.Start = new Point(-42, limits.L2UpperLimit40MHzMcs32);
                     upperLimitL2.Stop = new Point(-33, limits.L2UpperLimit40MHzMcs32);
                     lowerLimitL2.Start = new Point(-42, limits.L2LowerLimit40MHzMcs32);
                     lowerLimitL2.Stop = new Point(-33, limits.L2LowerLimit40MHzMcs32);

                     upperLimitL1.Start = new Point(-31, limits.L1UpperLimit40MHzMcs32);
                     upperLimitL1.Stop = new Point(-6, limits.L1UpperLimit40MHzMcs32);
                     lowerLimitL1.Start = new Point(-31, limits.L1LowerLimit40MHzMcs32);
                     lowerLimitL1.Stop = new Point(-6, limits.L1LowerLimit40MHzMcs32);

                     upperLimitU1.Start = new Point(6, limits.U1UpperLimit40MHzMcs32);
                     upperLimitU1.Stop = new Point(31, limits.U1UpperLimit40MHzMcs32);
                     lowerLimitU1.Start = new Point(6, limits.U1LowerLimit40MHzMcs32);
                     lowerLimitU1.Stop = new Point(31, limits.U1LowerLimit40MHzMcs32);

                     upperLimitU2.Start = new Point(33, limits.U2UpperLimit40MHzMcs32);
                     upperLimitU2.Stop = new Point(42, limits.U2UpperLimit40MHzMcs32);
                     lowerLimitU2.Start = new Point(33, limits.U2LowerLimit40MHzMcs32);
                     lowerLimitU2.Stop = new Point(42, limits.U2LowerLimit40MHzMcs32);

                     // U3 mirrors L3 from 43 to 58, and U4 overlays it with the same values.
                     upperLimitU3.Start = new Point(43, limits.U3UpperLimit40MHzMcs32);
                     upperLimitU3.Stop = new Point(58, limits.U3UpperLimit40MHzMcs32);
                     lowerLimitU3.Start = new Point(43, limits.U3LowerLimit40MHzMcs32);
                     lowerLimitU3.Stop = new Point(58, limits.U3LowerLimit40MHzMcs32);

                     upperLimitU4.Start = new Point(43, limits.U3UpperLimit40MHzMcs32);
                     upperLimitU4.Stop = new Point(58, limits.U3UpperLimit40MHzMcs32);
                     lowerLimitU4.Start = new Point(43, limits.U3LowerLimit40MHzMcs32);
                     lowerLimitU4.Stop = new Point(58, limits.U3LowerLimit40MHzMcs32);

                     break;
                  }

               // Any other PPDU type moves nothing, so the previous coordinates remain.
               default:
                  break;
            }
         }
      }

      private void Update80211acLimitLines(Wlan80211acEvmSpectralFlatnessLimits limits, Wlan80211acPpduType ppduType)
      {
         if (limits != null)
         {
            switch (ppduType)
            {
               // Same ranges as the N 20 MHz case, but read from the AC limits subclass.
               case Wlan80211acPpduType.Ppdu20MHz:
                  {
                     upperLimitL4.Start = new Point(-28, limits.UpperLimitL2);
                     upperLimitL4.Stop = new Point(-17, limits.UpperLimitL2);
                     lowerLimitL4.Start = new Point(-28, limits.LowerLimitL2);
                     lowerLimitL4.Stop = new Point(-17, limits.LowerLimitL2);

                     upperLimitL3.Start = new Point(-28, limits.UpperLimitL2);
                     upperLimitL3.Stop = new Point(-17, limits.UpperLimitL2);
                     lowerLimitL3.Start = new Point(-28, limits.LowerLimitL2);
                     lowerLimitL3.Stop = new Point(-17, limits.LowerLimitL2);

                     upperLimitL2.Start = new Point(-28, limits.UpperLimitL2);
                     upperLimitL2.Stop = new Point(-17, limits.UpperLimitL2);
                     lowerLimitL2.Start = new Point(-28, limits.LowerLimitL2);
                     lowerLimitL2.Stop = new Point(-17, limits.LowerLimitL2);

                     upperLimitL1.Start = new Point(-16, limits.UpperLimitL1);
                     upperLimitL1.Stop = new Point(-1, limits.UpperLimitL1);
                     lowerLimitL1.Start = new Point(-16, limits.LowerLimitL1);
                     lowerLimitL1.Stop = new Point(-1, limits.LowerLimitL1);

                     upperLimitU1.Start = new Point(1, limits.UpperLimitU1);
                     upperLimitU1.Stop = new Point(16, limits.UpperLimitU1);
                     lowerLimitU1.Start = new Point(1, limits.LowerLimitU1);
                     lowerLimitU1.Stop = new Point(16, limits.LowerLimitU1);

                     upperLimitU2.Start = new Point(17, limits.UpperLimitU2);
                     upperLimitU2.Stop = new Point(28, limits.UpperLimitU2);
                     lowerLimitU2.Start = new Point(17, limits.LowerLimitU2);
                     lowerLimitU2.Stop = new Point(28, limits.LowerLimitU2);

                     upperLimitU3.Start = new Point(17, limits.UpperLimitU2);
                     upperLimitU3.Stop = new Point(28, limits.UpperLimitU2);
                     lowerLimitU3.Start = new Point(17, limits.LowerLimitU2);
                     lowerLimitU3.Stop = new Point(28, limits.LowerLimitU2);

                     upperLimitU4.Start = new Point(17, limits.UpperLimitU2);
                     upperLimitU4.Stop = new Point(28, limits.UpperLimitU2);
                     lowerLimitU4.Start = new Point(17, limits.LowerLimitU2);
                     lowerLimitU4.Stop = new Point(28, limits.LowerLimitU2);
                     break;
                  }

               // Same ranges as the N 40 MHz case: the outer segment is ±43 to ±58 and the inner
               // one ±2 to ±42.
               case Wlan80211acPpduType.Ppdu40MHz:
                  {
                     upperLimitL4.Start = new Point(-58, limits.L2UpperLimit40MHz);
                     upperLimitL4.Stop = new Point(-43, limits.L2UpperLimit40MHz);
                     lowerLimitL4.Start = new Point(-58, limits.L2LowerLimit40MHz);
                     lowerLimitL4.Stop = new Point(-43, limits.L2LowerLimit40MHz);

                     upperLimitL3.Start = new Point(-58, limits.L2UpperLimit40MHz);
                     upperLimitL3.Stop = new Point(-43, limits.L2UpperLimit40MHz);
                     lowerLimitL3.Start = new Point(-58, limits.L2LowerLimit40MHz);
                     lowerLimitL3.Stop = new Point(-43, limits.L2LowerLimit40MHz);

                     upperLimitL2.Start = new Point(-58, limits.L2UpperLimit40MHz);
                     upperLimitL2.Stop = new Point(-43, limits.L2UpperLimit40MHz);
                     lowerLimitL2.Start = new Point(-58, limits.L2LowerLimit40MHz);
                     lowerLimitL2.Stop = new Point(-43, limits.L2LowerLimit40MHz);

                     upperLimitL1.Start = new Point(-42, limits.L1UpperLimit40MHz);
                     upperLimitL1.Stop = new Point(-2, limits.L1UpperLimit40MHz);
                     lowerLimitL1.Start = new Point(-42, limits.L1LowerLimit40MHz);
                     lowerLimitL1.Stop = new Point(-2, limits.L1LowerLimit40MHz);

                     upperLimitU1.Start = new Point(2, limits.U1UpperLimit40MHz);
                     upperLimitU1.Stop = new Point(42, limits.U1UpperLimit40MHz);
                     lowerLimitU1.Start = new Point(2, limits.U1LowerLimit40MHz);
                     lowerLimitU1.Stop = new Point(42, limits.U1LowerLimit40MHz);

                     upperLimitU2.Start = new Point(43, limits.U2UpperLimit40MHz);
                     upperLimitU2.Stop = new Point(58, limits.U2UpperLimit40MHz);
                     lowerLimitU2.Start = new Point(43, limits.U2LowerLimit40MHz);
                     lowerLimitU2.Stop = new Point(58, limits.U2LowerLimit40MHz);

                     upperLimitU3.Start = new Point(43, limits.U2UpperLimit40MHz);
                     upperLimitU3.Stop = new Point(58, limits.U2UpperLimit40MHz);
                     lowerLimitU3.Start = new Point(43, limits.U2LowerLimit40MHz);
                     lowerLimitU3.Stop = new Point(58, limits.U2LowerLimit40MHz);

                     upperLimitU4.Start = new Point(43, limits.U2UpperLimit40MHz);
                     upperLimitU4.Stop = new Point(58, limits.U2UpperLimit40MHz);
                     lowerLimitU4.Start = new Point(43, limits.U2LowerLimit40MHz);
                     lowerLimitU4.Stop = new Point(58, limits.U2LowerLimit40MHz);
                     break;
                  }

               // 80 MHz: the outer segment runs from ±85 to ±122 and the inner one from ±2 to ±84.
               case Wlan80211acPpduType.Ppdu80MHz:
                  {
                     // L4 and L3 overlay L2 on -122 to -85 using the 80MHz L2 values.
                     upperLimitL4.Start = new Point(-122, limits.L2UpperLimit80MHz);
                     upperLimitL4.Stop = new Point(-85, limits.L2UpperLimit80MHz);
                     lowerLimitL4.Start = new Point(-122, limits.L2LowerLimit80MHz);
                     lowerLimitL4.Stop = new Point(-85, limits.L2LowerLimit80MHz);

                     upperLimitL3.Start = new Point(-122, limits.L2UpperLimit80MHz);
                     upperLimitL3.Stop = new Point(-85, limits.L2UpperLimit80MHz);
                     lowerLimitL3.Start = new Point(-122, limits.L2LowerLimit80MHz);
                     lowerLimitL3.Stop = new Point(-85, limits.L2LowerLimit80MHz);

                     upperLimitL2.Start = new Point(-122, limits.L2UpperLimit80MHz);
                     upperLimitL2.Stop = new Point(-85, limits.L2UpperLimit80MHz);
                     lowerLimitL2.Start = new Point(-122, limits.L2LowerLimit80MHz);
                     lowerLimitL2.Stop = new Point(-85, limits.L2LowerLimit80MHz);

                     upperLimitL1.Start = new Point(-84, limits.L1UpperLimit80MHz);
                     upperLimitL1.Stop = new Point(-2, limits.L1UpperLimit80MHz);
                     lowerLimitL1.Start = new Point(-84, limits.L1LowerLimit80MHz);
                     lowerLimitL1.Stop = new Point(-2, limits.L1LowerLimit80MHz);

                     upperLimitU1.Start = new Point(2, limits.U1UpperLimit80MHz);
                     upperLimitU1.Stop = new Point(84, limits.U1UpperLimit80MHz);
                     lowerLimitU1.Start = new Point(2, limits.U1LowerLimit80MHz);
                     lowerLimitU1.Stop = new Point(84, limits.U1LowerLimit80MHz);

                     upperLimitU2.Start = new Point(85, limits.U2UpperLimit80MHz);
                     upperLimitU2.Stop = new Point(122, limits.U2UpperLimit80MHz);
                     lowerLimitU2.Start = new Point(85, limits.U2LowerLimit80MHz);
                     lowerLimitU2.Stop = new Point(122, limits.U2LowerLimit80MHz);

                     upperLimitU3.Start = new Point(85, limits.U2UpperLimit80MHz);
                     upperLimitU3.Stop = new Point(122, limits.U2UpperLimit80MHz);
                     lowerLimitU3.Start = new Point(85, limits.U2LowerLimit80MHz);
                     lowerLimitU3.Stop = new Point(122, limits.U2LowerLimit80MHz);

                     upperLimitU4.Start = new Point(85, limits.U2UpperLimit80MHz);
                     upperLimitU4.Stop = new Point(122, limits.U2UpperLimit80MHz);
                     lowerLimitU4.Start = new Point(85, limits.U2LowerLimit80MHz);
                     lowerLimitU4.Stop = new Point(122, limits.U2LowerLimit80MHz);
                     break;
                  }

               // 160 MHz: four separately valued segments per side. On the lower side, L4 runs
               // from -250 to -173, L3 from -172 to -130, L2 from -126 to -44, and L1 from -43 to
               // -6.
               case Wlan80211acPpduType.Ppdu160MHz:
                  {
                     // Each line here reads its own 160MHz property, unlike the narrower cases,
                     // where they share the L2 values.
                     upperLimitL4.Start = new Point(-250.0, limits.L4UpperLimit160MHz);
                     upperLimitL4.Stop = new Point(-173, limits.L4UpperLimit160MHz);
                     lowerLimitL4.Start = new Point(-250.0, limits.L4LowerLimit160MHz);
                     lowerLimitL4.Stop = new Point(-173, limits.L4LowerLimit160MHz);

                     upperLimitL3.Start = new Point(-172, limits.L3UpperLimit160MHz);
                     upperLimitL3.Stop = new Point(-130, limits.L3UpperLimit160MHz);
                     lowerLimitL3.Start = new Point(-172, limits.L3LowerLimit160MHz);
                     lowerLimitL3.Stop = new Point(-130, limits.L3LowerLimit160MHz);

                     upperLimitL2.Start = new Point(-126, limits.L2UpperLimit160MHz);
                     upperLimitL2.Stop = new Point(-44, limits.L2UpperLimit160MHz);
                     lowerLimitL2.Start = new Point(-126, limits.L2LowerLimit160MHz);
                     lowerLimitL2.Stop = new Point(-44, limits.L2LowerLimit160MHz);

                     upperLimitL1.Start = new Point(-43, limits.L1UpperLimit160MHz);
                     upperLimitL1.Stop = new Point(-6, limits.L1UpperLimit160MHz);
                     lowerLimitL1.Start = new Point(-43, limits.L1LowerLimit160MHz);
                     lowerLimitL1.Stop = new Point(-6, limits.L1LowerLimit160MHz);

                     upperLimitU1.Start = new Point(43, limits.U1UpperLimit160MHz);
                     upperLimitU1.Stop = new Point(6, limits.U1UpperLimit160MHz);
                     lowerLimitU1.Start = new Point(43, limits.U1LowerLimit160MHz);
                     lowerLimitU1.Stop = new Point(6, limits.U1LowerLimit160MHz);

                     upperLimitU2.Start = new Point(44, limits.U2UpperLimit160MHz);
                     upperLimitU2.Stop = new Point(126, limits.U2UpperLimit160MHz);
                     lowerLimitU2.Start = new Point(44, limits.U2LowerLimit160MHz);
                     lowerLimitU2.Stop = new Point(126, limits.U2LowerLimit160MHz);

                     upperLimitU3.Start = new Point(130, limits.U3UpperLimit160MHz);
                     upperLimitU3.Stop = new Point(172, limits.U3UpperLimit160MHz);
                     lowerLimitU3.Start = new Point(130, limits.U3LowerLimit160MHz);
                     lowerLimitU3.Stop = new Point(172, limits.U3LowerLimit160MHz);

                     upperLimitU4.Start = new Point(173, limits.U4UpperLimit160MHz);
                     upperLimitU4.Stop = new Point(250, limits.U4UpperLimit160MHz);
                     lowerLimitU4.Start = new Point(173, limits.U4LowerLimit160MHz);
                     lowerLimitU4.Stop = new Point(250, limits.U4LowerLimit160MHz);
                     break;
                  }

               // Any other PPDU type moves nothing.
               default:
                  break;
            }
         }
      }

      /// <summary>
      /// Draws the layout for the AX standard. Each case sets lower-side x bounds, and the upper
      /// side is built by negating and swapping them, so U1 runs from -L1Stopx2 to -L1Stopx1. The
      /// 20, 40 and 80 MHz cases only fill locals and fall through to the shared drawing block. The
      /// 160 MHz case draws all four segments per side itself and returns early.
      /// </summary>
      private void Update80211axLimitLines(Wlan80211axEvmSpectralFlatnessLimits limits, Wlan80211axPpduType ppduType)
      {
         if (limits != null)
         {
            // Locals start at zero. An unlisted PPDU type reaches the shared block with all of
            // them at zero, and every line collapses to a point at the origin.
            double L4Stopx1 = 0;
            double L4Stopx2 = 0;
            double L3Stopx1 = 0;
            double L3Stopx2 = 0;
            double L2Stopx1 = 0;
            double L2Stopx2 = 0;
            double L1Stopx1 = 0;
            double L1Stopx2 = 0;
            double U1Startx1 = 0;
            double U1Startx2 = 0;
            double U2Startx1 = 0;
            double U2Startx2 = 0;
            double U3Startx1 = 0;
            double U3Startx2 = 0;
            double U4Startx1 = 0;
            double U4Startx2 = 0;
            // Limit values that the shared block draws with, chosen per bandwidth case.
            double upperL2Limit = 0;
            double lowerL2Limit = 0;
            double upperL1Limit = 0;
            double lowerL1Limit = 0;
            double upperU1Limit = 0;
            double lowerU1Limit = 0;
            double upperU2Limit = 0;
            double lowerU2Limit = 0;

            // The case chosen here decides which x bounds and which limit properties are loaded.
            switch (ppduType)
            {
               // 20 MHz: L2 runs from -122 to -85, L1 from -84 to -2, U1 from 2 to 84, and U2 from
               // 85 to 122.
               case Wlan80211axPpduType.Ppdu20MHz:
                  {
                     L2Stopx1 = -122;
                     L2Stopx2 = -85;
                     // L1 begins one subcarrier after L2 ends, so the two lower segments meet
                     // without a gap.
                     L1Stopx1 = L2Stopx2 + 1;
                     L1Stopx2 = -2;
                     // Mirroring by negation: L1 from -84 to -2 becomes U1 from 2 to 84, with
                     // start and end swapped so that each segment still runs left to right.
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;

                     upperL2Limit = limits.UpperLimitL2;
                     lowerL2Limit = limits.LowerLimitL2;
                     upperL1Limit = limits.UpperLimitL1;
                     lowerL1Limit = limits.LowerLimitL1;
                     upperU1Limit = limits.UpperLimitU1;
                     lowerU1Limit = limits.LowerLimitU1;
                     upperU2Limit = limits.UpperLimitU2;
                     lowerU2Limit = limits.LowerLimitU2;
                     break;
                  }

               // 40 MHz: L2 runs from -244 to -169, L1 from -168 to -3, U1 from 3 to 168, and U2
               // from 169 to 244.
               case Wlan80211axPpduType.Ppdu40MHz:
                  {
                     L2Stopx1 = -244;
                     L2Stopx2 = -169;
                     L1Stopx1 = L2Stopx2 + 1;
                     L1Stopx2 = -3;
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;

                     upperL2Limit = limits.L2UpperLimit40MHz;
                     lowerL2Limit = limits.L2LowerLimit40MHz;
                     upperL1Limit = limits.L1UpperLimit40MHz;
                     lowerL1Limit = limits.L1LowerLimit40MHz;
                     upperU1Limit = limits.U1UpperLimit40MHz;
                     lowerU1Limit = limits.U1LowerLimit40MHz;
                     upperU2Limit = limits.U2UpperLimit40MHz;
                     lowerU2Limit = limits.U2LowerLimit40MHz;
                     break;
                  }

               // 80 MHz: L2 runs from -500 to -345, L1 from -344 to -3, U1 from 3 to 344, and U2
               // from 345 to 500.
               case Wlan80211axPpduType.Ppdu80MHz:
                  {
                     L2Stopx1 = -500;
                     L2Stopx2 = -345;
                     L1Stopx1 = L2Stopx2 + 1;
                     L1Stopx2 = -3;
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;

                     upperL2Limit = limits.L2UpperLimit80MHz;
                     lowerL2Limit = limits.L2LowerLimit80MHz;
                     upperL1Limit = limits.L1UpperLimit80MHz;
                     lowerL1Limit = limits.L1LowerLimit80MHz;
                     upperU1Limit = limits.U1UpperLimit80MHz;
                     lowerU1Limit = limits.U1LowerLimit80MHz;
                     upperU2Limit = limits.U2UpperLimit80MHz;
                     lowerU2Limit = limits.U2LowerLimit80MHz;
                     break;
                  }

               // 160 MHz: four lower ranges are set explicitly, L4 from -1012 to -697, L3 from
               // -696 to -515, L2 from -509 to -166 and L1 from -165 to -12. These are mirrored
               // into U1 to U4, from 12 up to 1012.
               case Wlan80211axPpduType.Ppdu160MHz:
                  {
                     L4Stopx1 = -1012;
                     L4Stopx2 = -697;
                     L3Stopx1 = -696;
                     L3Stopx2 = -515;
                     L2Stopx1 = -509;
                     L2Stopx2 = -166;
                     L1Stopx1 = -165;
                     L1Stopx2 = -12;
                     // Each upper bound is the negated lower bound with the ends swapped, for
                     // example U4 runs from 697 to 1012.
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;
                     U3Startx1 = L3Stopx2 * -1;
                     U3Startx2 = L3Stopx1 * -1;
                     U4Startx1 = L4Stopx2 * -1;
                     U4Startx2 = L4Stopx1 * -1;

                     upperLimitL4.Start = new Point(L4Stopx1, limits.L4UpperLimit160MHz);
                     upperLimitL4.Stop = new Point(L4Stopx2, limits.L4UpperLimit160MHz);
                     lowerLimitL4.Start = new Point(L4Stopx1, limits.L4LowerLimit160MHz);
                     lowerLimitL4.Stop = new Point(L4Stopx2, limits.L4LowerLimit160MHz);

                     upperLimitL3.Start = new Point(L3Stopx1, limits.L3UpperLimit160MHz);
                     upperLimitL3.Stop = new Point(L3Stopx2, limits.L3UpperLimit160MHz);
                     lowerLimitL3.Start = new Point(L3Stopx1, limits.L3LowerLimit160MHz);
                     lowerLimitL3.Stop = new Point(L3Stopx2, limits.L3LowerLimit160MHz);

                     upperLimitL2.Start = new Point(L2Stopx1, limits.L2UpperLimit160MHz);
                     upperLimitL2.Stop = new Point(L2Stopx2, limits.L2UpperLimit160MHz);
                     lowerLimitL2.Start = new Point(L2Stopx1, limits.L2LowerLimit160MHz);
                     lowerLimitL2.Stop = new Point(L2Stopx2, limits.L2LowerLimit160MHz);

                     upperLimitL1.Start = new Point(L1Stopx1, limits.L1UpperLimit160MHz);
                     upperLimitL1.Stop = new Point(L1Stopx2, limits.L1UpperLimit160MHz);
                     lowerLimitL1.Start = new Point(L1Stopx1, limits.L1LowerLimit160MHz);
                     lowerLimitL1.Stop = new Point(L1Stopx2, limits.L1LowerLimit160MHz);

                     upperLimitU1.Start = new Point(U1Startx1, limits.U1UpperLimit160MHz);
                     upperLimitU1.Stop = new Point(U1Startx2, limits.U1UpperLimit160MHz);
                     lowerLimitU1.Start = new Point(U1Startx1, limits.U1LowerLimit160MHz);
                     lowerLimitU1.Stop = new Point(U1Startx2, limits.U1LowerLimit160MHz);

                     upperLimitU2.Start = new Point(U2Startx1, limits.U2UpperLimit160MHz);
                     upperLimitU2.Stop = new Point(U2Startx2, limits.U2UpperLimit160MHz);
                     lowerLimitU2.Start = new Point(U2Startx1, limits.U2LowerLimit160MHz);
                     lowerLimitU2.Stop = new Point(U2Startx2, limits.U2LowerLimit160MHz);

                     upperLimitU3.Start = new Point(U3Startx1, limits.U3UpperLimit160MHz);
                     upperLimitU3.Stop = new Point(U3Startx2, limits.U3UpperLimit160MHz);
                     lowerLimitU3.Start = new Point(U3Startx1, limits.U3LowerLimit160MHz);
                     lowerLimitU3.Stop = new Point(U3Startx2, limits.U3LowerLimit160MHz);

                     upperLimitU4.Start = new Point(U4Startx1, limits.U4UpperLimit160MHz);
                     upperLimitU4.Stop = new Point(U4Startx2, limits.U4UpperLimit160MHz);
                     lowerLimitU4.Start = new Point(U4Startx1, limits.U4LowerLimit160MHz);
                     lowerLimitU4.Stop = new Point(U4Startx2, limits.U4LowerLimit160MHz);
                     // Returns so that the shared block below does not overwrite these lines with
                     // the zero-valued locals.
                     return;
                  }

               // Unlisted types fall through to the shared block with zeros.
               default:
                  break;
            }

            // Shared drawing for 20, 40 and 80 MHz: L4, L3 and L2 all sit on the L2 range with the
            // L2 values, so only one outer segment per side is visible.
            upperLimitL4.Start = new Point(L2Stopx1, upperL2Limit);
            upperLimitL4.Stop = new Point(L2Stopx2, upperL2Limit);
            lowerLimitL4.Start = new Point(L2Stopx1, lowerL2Limit);
            lowerLimitL4.Stop = new Point(L2Stopx2, lowerL2Limit);

            upperLimitL3.Start = new Point(L2Stopx1, upperL2Limit);
            upperLimitL3.Stop = new Point(L2Stopx2, upperL2Limit);
            lowerLimitL3.Start = new Point(L2Stopx1, lowerL2Limit);
            lowerLimitL3.Stop = new Point(L2Stopx2, lowerL2Limit);

            upperLimitL2.Start = new Point(L2Stopx1, upperL2Limit);
            upperLimitL2.Stop = new Point(L2Stopx2, upperL2Limit);
            lowerLimitL2.Start = new Point(L2Stopx1, lowerL2Limit);
            lowerLimitL2.Stop = new Point(L2Stopx2, lowerL2Limit);

            upperLimitL1.Start = new Point(L1Stopx1, upperL1Limit);
            upperLimitL1.Stop = new Point(L1Stopx2, upperL1Limit);
            lowerLimitL1.Start = new Point(L1Stopx1, lowerL1Limit);
            lowerLimitL1.Stop = new Point(L1Stopx2, lowerL1Limit);

            upperLimitU1.Start = new Point(U1Startx1, upperU1Limit);
            upperLimitU1.Stop = new Point(U1Startx2, upperU1Limit);
            lowerLimitU1.Start = new Point(U1Startx1, lowerU1Limit);
            lowerLimitU1.Stop = new Point(U1Startx2, lowerU1Limit);

            upperLimitU2.Start = new Point(U2Startx1, upperU2Limit);
            upperLimitU2.Stop = new Point(U2Startx2, upperU2Limit);
            lowerLimitU2.Start = new Point(U2Startx1, lowerU2Limit);
            lowerLimitU2.Stop = new Point(U2Startx2, lowerU2Limit);

            // U3 and U4 overlay U2, matching the overlay of L3 and L4 on L2.
            upperLimitU3.Start = new Point(U2Startx1, upperU2Limit);
            upperLimitU3.Stop = new Point(U2Startx2, upperU2Limit);
            lowerLimitU3.Start = new Point(U2Startx1, lowerU2Limit);
            lowerLimitU3.Stop = new Point(U2Startx2, lowerU2Limit);

            upperLimitU4.Start = new Point(U2Startx1, upperU2Limit);
            upperLimitU4.Stop = new Point(U2Startx2, upperU2Limit);
            lowerLimitU4.Start = new Point(U2Startx1, lowerU2Limit);
            lowerLimitU4.Stop = new Point(U2Startx2, lowerU2Limit);
         }
      }

      /// <summary>
      /// Draws the layout for the BE standard. The structure is that of the AX method, extended to
      /// 320 MHz. The 20, 40 and 80 MHz cases use the same bounds as AX and fall through to a
      /// shared block. The 160 MHz case draws three segments per side, the 320 MHz case five, and
      /// both return early. L4, U4, L5 and U5 are never moved by the shared block or the 160 MHz
      /// case, so they keep earlier coordinates.
      /// </summary>
      private void Update80211beLimitLines(Wlan80211beEvmSpectralFlatnessLimits limits, Wlan80211bePpduType ppduType)
      {
         if (limits != null)
         {
            // Zero-initialised bounds. An unlisted type reaches the shared block with every value
            // at zero, so the lines it draws collapse to the origin.
            double L5Stopx1 = 0;
            double L5Stopx2 = 0;
            double L4Stopx1 = 0;
            double L4Stopx2 = 0;
            double L3Stopx1 = 0;
            double L3Stopx2 = 0;
            double L2Stopx1 = 0;
            double L2Stopx2 = 0;
            double L1Stopx1 = 0;
            double L1Stopx2 = 0;
            double U1Startx1 = 0;
            double U1Startx2 = 0;
            double U2Startx1 = 0;
            double U2Startx2 = 0;
            double U3Startx1 = 0;
            double U3Startx2 = 0;
            double U4Startx1 = 0;
            double U4Startx2 = 0;
            double U5Startx1 = 0;
            double U5Startx2 = 0;
            double upperL2Limit = 0;
            double lowerL2Limit = 0;
            double upperL1Limit = 0;
            double lowerL1Limit = 0;
            double upperU1Limit = 0;
            double lowerU1Limit = 0;
            double upperU2Limit = 0;
            double lowerU2Limit = 0;

            // The case chosen here decides which bounds and limit properties are loaded, or
            // whether lines are drawn directly.
            switch (ppduType)

            {
               // 20 MHz: the bounds are identical to the AX 20 MHz case, from ±2 to ±84 inner and
               // ±85 to ±122 outer.
               case Wlan80211bePpduType.Ppdu20MHz:
                  {
                     L2Stopx1 = -122;
                     L2Stopx2 = -85;
                     L1Stopx1 = L2Stopx2 + 1;
                     L1Stopx2 = -2;
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;

                     upperL2Limit = limits.UpperLimitL2;
                     lowerL2Limit = limits.LowerLimitL2;
                     upperL1Limit = limits.UpperLimitL1;
                     lowerL1Limit = limits.LowerLimitL1;
                     upperU1Limit = limits.UpperLimitU1;
                     lowerU1Limit = limits.LowerLimitU1;
                     upperU2Limit = limits.UpperLimitU2;
                     lowerU2Limit = limits.LowerLimitU2;
                     break;
                  }

               case Wlan80211bePpduType.Ppdu40MHz:
                  {
                     L2Stopx1 = -244;
                     L2Stopx2 = -169;
                     L1Stopx1 = L2Stopx2 + 1;
                     L1Stopx2 = -3;
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;

                     upperL2Limit = limits.L2UpperLimit40MHz;
                     lowerL2Limit = limits.L2LowerLimit40MHz;
                     upperL1Limit = limits.L1UpperLimit40MHz;
                     lowerL1Limit = limits.L1LowerLimit40MHz;
                     upperU1Limit = limits.U1UpperLimit40MHz;
                     lowerU1Limit = limits.U1LowerLimit40MHz;
                     upperU2Limit = limits.U2UpperLimit40MHz;
                     lowerU2Limit = limits.U2LowerLimit40MHz;
                     break;
                  }

               case Wlan80211bePpduType.Ppdu80MHz:
                  {
                     L2Stopx1 = -500;
                     L2Stopx2 = -345;
                     L1Stopx1 = L2Stopx2 + 1;
                     L1Stopx2 = -3;
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;

                     upperL2Limit = limits.L2UpperLimit80MHz;
                     lowerL2Limit = limits.L2LowerLimit80MHz;
                     upperL1Limit = limits.L1UpperLimit80MHz;
                     lowerL1Limit = limits.L1LowerLimit80MHz;
                     upperU1Limit = limits.U1UpperLimit80MHz;
                     lowerU1Limit = limits.U1LowerLimit80MHz;
                     upperU2Limit = limits.U2UpperLimit80MHz;
                     lowerU2Limit = limits.U2LowerLimit80MHz;
                     break;
                  }

               // 160 MHz here uses three lower ranges, L3 from -1012 to -697, L2 from -696 to -515
               // and L1 from -509 to -12, mirrored into U1 to U3.
               case Wlan80211bePpduType.Ppdu160MHz:
                  {
                     // These bounds differ from the AX 160 MHz layout: BE has no L4 range, and L1
                     // extends out to -509.
                     L3Stopx1 = -1012;
                     L3Stopx2 = -697;
                     L2Stopx1 = -696;
                     L2Stopx2 = -515;
                     L1Stopx1 = -509;
                     L1Stopx2 = -12;
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;
                     U3Startx1 = L3Stopx2 * -1;
                     U3Startx2 = L3Stopx1 * -1;

                     upperLimitL3.Start = new Point(L3Stopx1, limits.L3UpperLimit160MHz);
                     upperLimitL3.Stop = new Point(L3Stopx2, limits.L3UpperLimit160MHz);
                     lowerLimitL3.Start = new Point(L3Stopx1, limits.L3LowerLimit160MHz);
                     lowerLimitL3.Stop = new Point(L3Stopx2, limits.L3LowerLimit160MHz);

                     upperLimitL2.Start = new Point(L2Stopx1, limits.L2UpperLimit160MHz);
                     upperLimitL2.Stop = new Point(L2Stopx2, limits.L2UpperLimit160MHz);
                     lowerLimitL2.Start = new Point(L2Stopx1, limits.L2LowerLimit160MHz);
                     lowerLimitL2.Stop = new Point(L2Stopx2, limits.L2LowerLimit160MHz);

                     upperLimitL1.Start = new Point(L1Stopx1, limits.L1UpperLimit160MHz);
                     upperLimitL1.Stop = new Point(L1Stopx2, limits.L1UpperLimit160MHz);
                     lowerLimitL1.Start = new Point(L1Stopx1, limits.L1LowerLimit160MHz);
                     lowerLimitL1.Stop = new Point(L1Stopx2, limits.L1LowerLimit160MHz);

                     upperLimitU1.Start = new Point(U1Startx1, limits.U1UpperLimit160MHz);
                     upperLimitU1.Stop = new Point(U1Startx2, limits.U1UpperLimit160MHz);
                     lowerLimitU1.Start = new Point(U1Startx1, limits.U1LowerLimit160MHz);
                     lowerLimitU1.Stop = new Point(U1Startx2, limits.U1LowerLimit160MHz);

                     upperLimitU2.Start = new Point(U2Startx1, limits.U2UpperLimit160MHz);
                     upperLimitU2.Stop = new Point(U2Startx2, limits.U2UpperLimit160MHz);
                     lowerLimitU2.Start = new Point(U2Startx1, limits.U2LowerLimit160MHz);
                     lowerLimitU2.Stop = new Point(U2Startx2, limits.U2LowerLimit160MHz);

                     upperLimitU3.Start = new Point(U3Startx1, limits.U3UpperLimit160MHz);
                     upperLimitU3.Stop = new Point(U3Startx2, limits.U3UpperLimit160MHz);
                     lowerLimitU3.Start = new Point(U3Startx1, limits.U3LowerLimit160MHz);
                     lowerLimitU3.Stop = new Point(U3Startx2, limits.U3LowerLimit160MHz);
                     // Returns so that the shared block cannot overwrite these lines with zeros.
                     return;
                  }

               // 320 MHz: five lower ranges, L5 from -2036 to -1539, L4 from -1533 to -1401, L3
               // from -1400 to -1036, L2 from -1012 to -515 and L1 from -509 to -12. They are
               // mirrored into U1 to U5, from 12 up to 2036.
               case Wlan80211bePpduType.Ppdu320MHz:
                  {
                     L5Stopx1 = -2036;
                     L5Stopx2 = -1539;
                     L4Stopx1 = -1533;
                     L4Stopx2 = -1401;
                     L3Stopx1 = -1400;
                     L3Stopx2 = -1036;
                     L2Stopx1 = -1012;
                     L2Stopx2 = -515;
                     L1Stopx1 = -509;
                     L1Stopx2 = -12;
                     // Mirroring by negating and swapping, for example L5 from -2036 to -1539
                     // gives U5 from 1539 to 2036.
                     U1Startx1 = L1Stopx2 * -1;
                     U1Startx2 = L1Stopx1 * -1;
                     U2Startx1 = L2Stopx2 * -1;
                     U2Startx2 = L2Stopx1 * -1;
                     U3Startx1 = L3Stopx2 * -1;
                     U3Startx2 = L3Stopx1 * -1;
                     U4Startx1 = L4Stopx2 * -1;
                     U4Startx2 = L4Stopx1 * -1;
                     U5Startx1 = L5Stopx2 * -1;
                     U5Startx2 = L5Stopx1 * -1;

                     // The only place where L5 and U5 receive coordinates; they use the 320MHz
                     // properties.
                     upperLimitL5.Start = new Point(L5Stopx1, limits.L5UpperLimit320MHz);
                     upperLimitL5.Stop = new Point(L5Stopx2, limits.L5UpperLimit320MHz);
                     lowerLimitL5.Start = new Point(L5Stopx1, limits.L5LowerLimit320MHz);
                     lowerLimitL5.Stop = new Point(L5Stopx2, limits.L5LowerLimit320MHz);

                     upperLimitL4.Start = new Point(L4Stopx1, limits.L4UpperLimit320MHz);
                     upperLimitL4.Stop = new Point(L4Stopx2, limits.L4UpperLimit320MHz);
                     lowerLimitL4.Start = new Point(L4Stopx1, limits.L4LowerLimit320MHz);
                     lowerLimitL4.Stop = new Point(L4Stopx2, limits.L4LowerLimit320MHz);

                     upperLimitL3.Start = new Point(L3Stopx1, limits.L3UpperLimit320MHz);
                     upperLimitL3.Stop = new Point(L3Stopx2, limits.L3UpperLimit320MHz);
                     lowerLimitL3.Start = new Point(L3Stopx1, limits.L3LowerLimit320MHz);
                     lowerLimitL3.Stop = new Point(L3Stopx2, limits.L3LowerLimit320MHz);

                     upperLimitL2.Start = new Point(L2Stopx1, limits.L2UpperLimit320MHz);
                     upperLimitL2.Stop = new Point(L2Stopx2, limits.L2UpperLimit320MHz);
                     lowerLimitL2.Start = new Point(L2Stopx1, limits.L2LowerLimit320MHz);
                     lowerLimitL2.Stop = new Point(L2Stopx2, limits.L2LowerLimit320MHz);

                     upperLimitL1.Start = new Point(L1Stopx1, limits.L1UpperLimit320MHz);
                     upperLimitL1.Stop = new Point(L1Stopx2, limits.L1UpperLimit320MHz);
                     lowerLimitL1.Start = new Point(L1Stopx1, limits.L1LowerLimit320MHz);
                     lowerLimitL1.Stop = new Point(L1Stopx2, limits.L1LowerLimit320MHz);

                     upperLimitU1.Start = new Point(U1Startx1, limits.U1UpperLimit320MHz);
                     upperLimitU1.Stop = new Point(U1Startx2, limits.U1UpperLimit320MHz);
                     lowerLimitU1.Start = new Point(U1Startx1, limits.U1LowerLimit320MHz);
                     lowerLimitU1.Stop = new Point(U1Startx2, limits.U1LowerLimit320MHz);

                     upperLimitU2.Start = new Point(U2Startx1, limits.U2UpperLimit320MHz);
                     upperLimitU2.Stop = new Point(U2Startx2, limits.U2UpperLimit320MHz);
                     lowerLimitU2.Start = new Point(U2Startx1, limits.U2LowerLimit320MHz);
                     lowerLimitU2.Stop = new Point(U2Startx2, limits.U2LowerLimit320MHz);

                     upperLimitU3.Start = new Point(U3Startx1, limits.U3UpperLimit320MHz);
                     upperLimitU3.Stop = new Point(U3Startx2, limits.U3UpperLimit320MHz);
                     lowerLimitU3.Start = new Point(U3Startx1, limits.U3LowerLimit320MHz);
                     lowerLimitU3.Stop = new Point(U3Startx2, limits.U3LowerLimit320MHz);

                     upperLimitU4.Start = new Point(U4Startx1, limits.U4UpperLimit320MHz);
                     upperLimitU4.Stop = new Point(U4Startx2, limits.U4UpperLimit320MHz);
                     lowerLimitU4.Start = new Point(U4Startx1, limits.U4LowerLimit320MHz);
                     lowerLimitU4.Stop = new Point(U4Startx2, limits.U4LowerLimit320MHz);

                     upperLimitU5.Start = new Point(U5Startx1, limits.U5UpperLimit320MHz);
                     upperLimitU5.Stop = new Point(U5Startx2, limits.U5UpperLimit320MHz);
                     lowerLimitU5.Start = new Point(U5Startx1, limits.U5LowerLimit320MHz);
                     lowerLimitU5.Stop = new Point(U5Startx2, limits.U5LowerLimit320MHz);
                     // Returns before the shared block, as in the 160 MHz case.
                     return;
                  }

               // An unlisted type falls through to the shared block with all bounds and limits at
               // zero.
               default:
                  break;
            }

            // Shared drawing for 20, 40 and 80 MHz: L3 overlays L2 with the L2 values. L4 and L5
            // are not set here, so they keep earlier positions.
            upperLimitL3.Start = new Point(L2Stopx1, upperL2Limit);
            upperLimitL3.Stop = new Point(L2Stopx2, upperL2Limit);
            lowerLimitL3.Start = new Point(L2Stopx1, lowerL2Limit);
            lowerLimitL3.Stop = new Point(L2Stopx2, lowerL2Limit);

            upperLimitL2.Start = new Point(L2Stopx1, upperL2Limit);
            upperLimitL2.Stop = new Point(L2Stopx2, upperL2Limit);
            lowerLimitL2.Start = new Point(L2Stopx1, lowerL2Limit);
            lowerLimitL2.Stop = new Point(L2Stopx2, lowerL2Limit);

            upperLimitL1.Start = new Point(L1Stopx1, upperL1Limit);
            upperLimitL1.Stop = new Point(L1Stopx2, upperL1Limit);
            lowerLimitL1.Start = new Point(L1Stopx1, lowerL1Limit);
            lowerLimitL1.Stop = new Point(L1Stopx2, lowerL1Limit);

            upperLimitU1.Start = new Point(U1Startx1, upperU1Limit);
            upperLimitU1.Stop = new Point(U1Startx2, upperU1Limit);
            lowerLimitU1.Start = new Point(U1Startx1, lowerU1Limit);
            lowerLimitU1.Stop = new Point(U1Startx2, lowerU1Limit);

            upperLimitU2.Start = new Point(U2Startx1, upperU2Limit);
            upperLimitU2.Stop = new Point(U2Startx2, upperU2Limit);
            lowerLimitU2.Start = new Point(U2Startx1, lowerU2Limit);
            lowerLimitU2.Stop = new Point(U2Startx2, lowerU2Limit);

            // U3 overlays U2, mirroring the overlay of L3 on L2; U4 and U5 are left untouched.
            upperLimitU3.Start = new Point(U2Startx1, upperU2Limit);
            upperLimitU3.Stop = new Point(U2Startx2, upperU2Limit);
            lowerLimitU3.Start = new Point(U2Startx1, lowerU2Limit);
            lowerLimitU3.Stop = new Point(U2Startx2, lowerU2Limit);
         }
      }
   }
}
