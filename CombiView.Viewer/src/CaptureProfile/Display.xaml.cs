/*
 * A WPF user control that shows a capture trace inside a horizontal scroll viewer, lets the user
 * zoom in steps, and scrolls the trace through time. The pixels-per-second scale given to the
 * trace is the zoom factor multiplied by a one-to-one factor that fits the whole capture into the
 * viewport width, and changing either one pushes the product to the trace. A zoom snaps the
 * visible time span to a 1-2-5 sequence, then recentres on the time that UpdateTimeInformation
 * last recorded at the viewport middle. Trace collection and property events are run on the
 * dispatcher to refresh the start and end labels, the buttons and the scroll bars.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;

namespace Rendalor.SELNOVAN.CombiView.Viewer.CaptureProfile
{
    public partial class Display : UserControl, IDisposable
    {
        /// <summary>
        /// Smallest visible span in seconds. Zooming in clamps to it, and the zoom-in button turns
        /// off once timeSpan reaches it.
        /// </summary>
        private const double MinimumTimeSpan = 0.00001; //0.01 milliseconds

        /// <summary>
        /// Seconds of trace meant to fill the viewport; PerformZoom derives the zoom as CaptureTime
        /// / timeSpan.
        /// </summary>
        private double timeSpan;
        private double zoom;
        private double oneToOneScaleFactor;
        /// <summary>
        /// Absolute time in seconds at the viewport centre, stored on every time update and read by
        /// CentreDisplay after a zoom.
        /// </summary>
        private double viewportMidTime;

        private Trace trace;

        public Display(ITraceInfo traceInfo)
            : this()
        {
            // Set on the field rather than through Zoom because the Zoom setter writes
            // trace.ScaleFactor, and trace does not exist yet.
            zoom = 1;
            //In Preferences scrollViewer.ViewportWidth has not been initialised so we can't use it as part 
            //of the following condition
            if (traceInfo.CaptureTime != 0)
            {
                timeSpan = traceInfo.CaptureTime;
            }
            else
            {
                //Temporary time span in seconds to allow time column to display values in milliseconds 
                //instead of seconds until the viewportwidth has been set
                timeSpan = 0.001;
            }
            //At this stage scrollViewer.ViewportWidth gives bogus value so set oneToOneScaleFactor later on
            oneToOneScaleFactor = scrollViewer.ViewportWidth / timeSpan;

            //Create trace, add event handlers then add to gui
            trace = new Trace(traceInfo, AppliedScaleFactor);
            // Handlers are attached before the trace becomes the scroll viewer content, so changes
            // raised from then on reach this control.
            trace.CollectionChanged += TraceCollectionChangedHandler;
            trace.PropertyChanged += TracePropertyChangedHandler;
            scrollViewer.Content = trace;

            //Set time gui
            SetStartStopLabels();

            UpdateGoToButtonStates();
            UpdateZoomButtonStates();
            UpdateScrollBarVisibility();

            // Wheel zoom and viewport-width tracking are hooked only after trace is assigned,
            // because both handlers dereference it.
            scrollViewer.PreviewMouseWheel += OnPreviewMouseWheel;
            scrollViewer.ScrollChanged += OnScrollChanged;
        }

        private Display()
        {
            InitializeComponent();
            // DisplayLoaded recomputes the one-to-one scale once layout has given the viewport its
            // real width.
            Loaded += DisplayLoaded;
        }

        protected double ScrollStartTime
        {
            get
            {
                double time = TraceStartTime;
                if (AppliedScaleFactor != 0)
                {
                    // Pixel offset divided by pixels-per-second gives seconds, e.g. offset 200 px
                    // at 1000 px/s from start 0 gives 0.2 s, shown as 200 ms; a zero scale leaves
                    // the raw start time unconverted.
                    time = TimeInMilliseconds(time + scrollViewer.HorizontalOffset / AppliedScaleFactor);
                }
                return time;
            }
        }

        protected double ScrollEndTime
        {
            get
            {
                // Right edge of the viewport in ms, capped at the trace end so a viewport wider
                // than the trace never shows a time past the capture.
                double dEndTime = TimeInMilliseconds(TraceStartTime +
                    (scrollViewer.HorizontalOffset + scrollViewer.ViewportWidth) / AppliedScaleFactor);
                double traceEndTime = TimeInMilliseconds(TraceStartTime + trace.CaptureTime);
                if (dEndTime > traceEndTime)
                {
                    dEndTime = traceEndTime;
                }
                return dEndTime;
            }
        }

        private double Zoom
        {
            get { return zoom; }
            set
            {
                // Writes to the trace only on a real change, so repeated sets do not rescale it
                // again.
                if (zoom != value)
                {
                    zoom = value;
                    trace.ScaleFactor = zoom * OneToOneScaleFactor;
                }
            }
        }

        private double OneToOneScaleFactor
        {
            get { return oneToOneScaleFactor; }
            set
            {
                if (oneToOneScaleFactor != value)
                {
                    oneToOneScaleFactor = value;
                    trace.ScaleFactor = Zoom * oneToOneScaleFactor;
                }
            }
        }

        /// <summary>
        /// Pixels per second actually applied to the trace.
        /// </summary>
        private double AppliedScaleFactor
        {
            get { return Zoom * OneToOneScaleFactor; }
        }

        private enum ZoomDirection
        {
            Inwards,
            Outwards
        }

        private double TraceStartTime
        {
            // Absolute start of the trace in seconds; every scroll time is measured from here.
            get { return trace.StartTime + trace.CaptureOffset; }
        }

        /// <summary>
        /// Standard dispose pattern: the managed trace is released and finalization is skipped.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (trace != null)
                {
                    trace.Dispose();
                }
            }
        }

        /// <summary>
        /// NaN prints as "---"; other values get three decimals using the current culture's number
        /// format.
        /// </summary>
        private static string GetTimeString(double time)
        {
            string timeString;
            if (double.IsNaN(time))
            {
                timeString = "---";
            }
            else
            {
                timeString = String.Format("{0:F3}", time);
            }
            return timeString + " ms";
        }

        private static double TimeInMilliseconds(double timeInSeconds)
        {
          // Seconds become 100 ns ticks; adding or subtracting 5 before the integer divide by 10
          // rounds half away from zero to whole microseconds, and dividing ticks by 10000 gives
          // ms. Example: 0.0012345678 s becomes 12345 ticks, then 12350, then 1235 and 12350
          // again, so 1.235 ms.
          long timeTicks = (long)(timeInSeconds*1E7);
          if (timeTicks >= 0)
          {
            timeTicks += 5;
          }
          else
          {
            timeTicks -= 5;
          }
          timeTicks /= 10;
          timeTicks *= 10;
          double time = timeTicks;
          time /= 10000;
          return time;
        }

        private void SetStartStopLabels()
        {
            startTimeLabel.Content = GetTimeString(TimeInMilliseconds(TraceStartTime));
            endTimeLabel.Content = GetTimeString(TimeInMilliseconds(TraceStartTime + trace.CaptureTime));
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel zoom is ignored while capturing; Handled is set only when a zoom ran, so
            // otherwise the scroll viewer still gets the wheel.
            if (!trace.CaptureIsRunning)
            {
                if (e.Delta > 0)
                {
                    PerformZoom(ZoomDirection.Inwards);
                }
                else
                {
                    PerformZoom(ZoomDirection.Outwards);
                }
                e.Handled = true;
            }
        }

        private void UpdateZoomButtonStates()
        {
            // With no data or a running capture every zoom control is off.
            if (trace == null || trace.Count == 0 || trace.CaptureIsRunning)
            {
                zoomInButton.IsEnabled = false;
                zoomOutButton.IsEnabled = false;
                goToFullButton.IsEnabled = false;
            }
            else
            {
                // At the minimum span only zooming out or going to full view makes sense; at or
                // beyond the full capture only zooming in does.
                if (timeSpan <= MinimumTimeSpan)
                {
                    zoomInButton.IsEnabled = false;
                    zoomOutButton.IsEnabled = true;
                    goToFullButton.IsEnabled = true;
                }
                else if (timeSpan >= trace.CaptureTime)
                {
                    zoomInButton.IsEnabled = true;
                    zoomOutButton.IsEnabled = false;
                    goToFullButton.IsEnabled = false;
                }
                else
                {
                    zoomInButton.IsEnabled = true;
                    zoomOutButton.IsEnabled = true;
                    goToFullButton.IsEnabled = true;
                }
            }
        }

        void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only width changes matter: the one-to-one factor is refitted so the whole capture
            // spans the new viewport width.
            if (e.ViewportWidthChange != 0)
            {
                //No need to update oneToOneScale factor if there are no traces to display
                if (trace.CaptureTime == 0)
                {
                    return;
                }
                //Viewport width has changed
                OneToOneScaleFactor = e.ViewportWidth / trace.CaptureTime;
            }
        }

        private void ZoomInButtonClick(object sender, RoutedEventArgs e)
        {
            PerformZoom(ZoomDirection.Inwards);
            e.Handled = true;
        }

        private void ZoomOutButtonClick(object sender, RoutedEventArgs e)
        {
            PerformZoom(ZoomDirection.Outwards);
            e.Handled = true;
        }

        private void PerformZoom(ZoomDirection direction)
        {
            // A zero capture time would make the new zoom CaptureTime / timeSpan zero.
            if (trace.CaptureTime == 0)
                return;
            //Get time span into range 1 - 10
            double multiple = 1;
            // Splits timeSpan into a mantissa in [1, 10) and a power of ten, e.g. 0.037 becomes
            // 3.7 with multiple 0.01.
            double newTimeSpan = timeSpan;
            if (newTimeSpan < 1)
            {
                while (newTimeSpan < 1)
                {
                    newTimeSpan *= 10;
                    multiple /= 10;
                }
            }
            else if (newTimeSpan >= 1)
            {
                while (newTimeSpan >= 10)
                {
                    newTimeSpan /= 10;
                    multiple *= 10;
                }
            }
            else
            {
                // Reached only when timeSpan is NaN, since both comparisons above are then false.
                return;
            }

            //Get new time span in range 1 - 10, rounding down (decreasing magnification) as necessary
            if (direction == ZoomDirection.Inwards)
            {
                // Zooming in steps the mantissa down to the next of 5, 2 and 1, e.g. 3.7 gives 2,
                // so 0.037 s becomes 0.02 s. A mantissa of exactly 1 drops a decade to 5, e.g.
                // 0.01 s becomes 0.005 s.
                if (newTimeSpan > 5)
                {
                    newTimeSpan = 5;
                }
                else if (newTimeSpan > 2)
                {
                    newTimeSpan = 2;
                }
                else if (newTimeSpan > 1)
                {
                    newTimeSpan = 1;
                }
                else
                {
                    newTimeSpan = 5;
                    multiple /= 10;
                }
            }
            else
            {
                // Zooming out steps up through 2 and 5, and from 5 or more to 1 in the next
                // decade, e.g. 3.7 gives 5, so 0.037 s becomes 0.05 s, and 0.06 s becomes 0.1 s.
                if (newTimeSpan >= 5)
                {
                    newTimeSpan = 1;
                    multiple *= 10;
                }
                else if (newTimeSpan >= 2)
                {
                    newTimeSpan = 5;
                }
                else if (newTimeSpan >= 1)
                {
                    newTimeSpan = 2;
                }
            }

            //Get new actual time span
            timeSpan = newTimeSpan * multiple;

            // The span is held between the full capture time, which gives zoom 1, and
            // MinimumTimeSpan.
            if (timeSpan > trace.CaptureTime)
            {
                timeSpan = trace.CaptureTime;
            }
            else if (timeSpan < MinimumTimeSpan)
            {
                timeSpan = MinimumTimeSpan;
            }

            //Calculate new zoom factor and apply
            var newZoom = trace.CaptureTime / timeSpan;
            // The Zoom setter rescales the trace first, so CentreDisplay computes with the new
            // AppliedScaleFactor.
            Zoom = newZoom;

            CentreDisplay();

            UpdateZoomButtonStates();
            UpdateScrollBarVisibility();
        }

        private void CentreDisplay()
        {
            // Seconds visible at the new scale. The start is placed half of that before the stored
            // mid time, then pulled inside the trace: first not before its start, then not past
            // the point where the viewport would overrun its end.
            double viewportTime = scrollViewer.ViewportWidth / AppliedScaleFactor;
            //Scroll to viewport the mid time of the old scroll viewer
            double viewportHalfTime = viewportTime / 2;
            double viewportStartTime = viewportMidTime - viewportHalfTime;
            //Constrain a scroll start time that would leave the display with some trace off to the left side
            viewportStartTime = Math.Max(viewportStartTime, TraceStartTime);
            //Constrain a scroll start time that would leave the display with some trace off to the right side
            double viewportEndTime = TraceStartTime + trace.CaptureTime - viewportTime;
            viewportStartTime = Math.Min(viewportStartTime, viewportEndTime);
            // The chosen start time, turned back into a pixel offset from the trace start.
            double viewportStartX = (viewportStartTime - TraceStartTime) * AppliedScaleFactor;
            scrollViewer.ScrollToHorizontalOffset(viewportStartX);
        }

        private void GoToStartButtonClick(object sender, RoutedEventArgs e)
        {
            scrollViewer.ScrollToLeftEnd();
        }

        private void GoToFullButtonClick(object sender, RoutedEventArgs e)
        {
            if (trace.CaptureTime == 0) 
                return; 
            // Full view resets span and zoom without recentring; the scroll offset is left to the
            // scroll viewer.
            timeSpan = trace.CaptureTime;
            Zoom = 1;

            UpdateZoomButtonStates();
            UpdateScrollBarVisibility();
        }

        private void GoToEndButtonClick(object sender, RoutedEventArgs e)
        {
            scrollViewer.ScrollToRightEnd();
        }

        /// <summary>
        /// Each scroll refreshes the labels and button states and records the new mid time.
        /// </summary>
        private void ScrollViewerScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            UpdateTimeInformation();
        }

        private void UpdateScrollBarVisibility()
        {
            // At zoom 1 the content fits, so the dummy scroll bar keeps the layout height while
            // the real scroll bar is hidden.
            if (Zoom == 1)
            {
                dummyScrollBar.Visibility = Visibility.Visible;
                scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            else
            {
                dummyScrollBar.Visibility = Visibility.Collapsed;
                scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
        }

        private void DisplayLoaded(object sender, RoutedEventArgs e)
        {
            // The dummyScrollbar (which takes up same amount of space as a real scroll bar would) 
            //needs hiding of its Track.Thumb since 
            // the entire user control is always visible, so no scrolling takes place.
            dummyScrollBar.Track.Thumb.Visibility = Visibility.Collapsed;
            
            //Set up at runtime here, since we now know the true scrollViewer.ViewportWidth value
            oneToOneScaleFactor = scrollViewer.ViewportWidth / timeSpan;
            // Set on the field and pushed by hand, so the trace gets the scale even when the value
            // has not changed.
            trace.ScaleFactor = AppliedScaleFactor;

            UpdateTimeInformation();
        }

        private void TraceCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Dispatcher.Invoke runs the refresh synchronously on the control's own thread,
            // whichever thread raised the event.
            Dispatcher.Invoke(new Action(() =>
                {
                    UpdateGoToButtonStates();
                    UpdateScrollBarVisibility();
                    UpdateZoomButtonStates();
                    UpdateTimeInformation();
                }));
        }

        private void TracePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CaptureIsRunning")
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    UpdateZoomButtonStates();
                    UpdateGoToButtonStates();

                    // When a capture starts, the view returns to the full unzoomed span.
                    if (trace.CaptureIsRunning)
                    {
                        Zoom = 1;
                        timeSpan = trace.CaptureTime;
                        UpdateScrollBarVisibility();
                    }
                }));
            }
            else if (e.PropertyName == "CaptureTime")
            {
                // Zero, NaN or infinite capture times are skipped because dividing the viewport
                // width by them gives no usable scale.
                if ((trace.CaptureTime == 0) || Double.IsNaN(trace.CaptureTime) || Double.IsInfinity(trace.CaptureTime))
                {
                    return;
                }

                // zoom is set on the field, so the OneToOneScaleFactor setter below pushes 1 × new
                // factor to the trace in one write.
                Dispatcher.Invoke(new Action(() =>
                    {
                        //Attach no zoom:
                        zoom = 1;
                        //... and show the entire graph:
                        timeSpan = trace.CaptureTime;


                        //rebase the oneToOneScaleFactor
                        OneToOneScaleFactor = scrollViewer.ViewportWidth / timeSpan;

                        UpdateGoToButtonStates();
                        UpdateScrollBarVisibility();
                        UpdateZoomButtonStates();
                        UpdateTimeInformation();
                    }));
            }
        }

        private void UpdateTimeInformation()
        {
            startTimeLabel.Content = GetTimeString(ScrollStartTime);
            endTimeLabel.Content = GetTimeString(ScrollEndTime);

            UpdateGoToButtonStates();
            // Kept in unrounded seconds, the same unit CentreDisplay uses.
            viewportMidTime = TraceStartTime + ((scrollViewer.HorizontalOffset +
                scrollViewer.ViewportWidth / 2.0) / AppliedScaleFactor);
        }

        private void UpdateGoToButtonStates()
        {
            // Both values are rounded to ms, so an offset below the rounding step does not enable
            // Go To Start. Go To End works the same way against the trace end.
            goToStartButton.IsEnabled = (trace != null) && (trace.Count > 0)
                                        && !trace.CaptureIsRunning && 
                                        (ScrollStartTime > TimeInMilliseconds(TraceStartTime));

            goToEndButton.IsEnabled = (trace != null) && (trace.Count > 0) 
                && !trace.CaptureIsRunning 
                && (ScrollEndTime < TimeInMilliseconds(TraceStartTime + trace.CaptureTime));
        }
    }
}
