/*
 * Drives a chart of power against sample number or time for the capture held by a
 * CapturePowerProfileControl, and publishes the visible window, the y-axis limits and the scroll
 * bar settings as bindable properties. Zoom, zoom out, restore and segment-selection commands each
 * pick a new sample range, ask the control for it with GetPowerProfileBetween and then rebuild the
 * chart with UpdatePowerProfile. UpdatePowerProfile copies the control's current profile into the
 * DataSeries on the dispatcher captured at construction. A stack of earlier windows lets zoom out
 * step back, and it is cleared whenever the whole capture is shown again. The object also listens
 * to its own PropertyChanged: a new ViewMiddleSample pans the window and a new SampleDisplayMode
 * switches the x axis between sample numbers and times.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.CapturePowerProfile;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Every window value here is in sample numbers except ViewStartValue and ViewEndValue, which
    /// are in the x-axis units of the current display mode.
    /// </summary>
    public class CapturePowerProfileViewModel : BindableObject, IDisposable
    {
        /// <summary>
        /// Axis label, numeric format and unit for each display mode; HandlePropertyChanged swaps
        /// the whole set when SampleDisplayMode changes.
        /// </summary>
        private const string XLabelSampleNumber = @"Sample Number";
        private const string XFormatSampleNumber = @"F0";
        private const string XUnitsSampleNumber = @"";
        private const string XLabelTime = @"Time";
        private const string XFormatTime = @"F3";
        private const string XUnitsTime = @"ms";

        private CapturePowerProfileControl capturePowerProfileControl;
        private DataSeries powerProfileData;
        /// <summary>
        /// Visible window in sample numbers, inclusive at both ends, so 100..199 is a 100-sample
        /// window.
        /// </summary>
        private int viewStartSample;
        private int viewEndSample;
        private int viewMiddleSample;
        /// <summary>
        /// Window edges in x-axis units: sample numbers or sample times, matching
        /// SampleDisplayMode.
        /// </summary>
        private double viewStartValue;
        private double viewEndValue;
        private double minimumPower;
        private double maximumPower;
        private DisplayMode sampleDisplayMode;
        private DelegateCommand closeCommand;
        private string chartXLabel;
        private string chartXFormat;
        private string chartXUnits;
        private DelegateCommand zoomCommand;
        private DelegateCommand restoreCommand;
        private DelegateCommand zoomOutCommand;
        private DelegateCommand scrollViewToStartCommand;
        private DelegateCommand scrollViewToEndCommand;
        private DelegateCommand displayCaptureInfoItemCommand;
        /// <summary>
        /// Earlier windows, most recent on top; zoom out reuses only the width of the popped entry,
        /// not its position.
        /// </summary>
        private bool isZoomed;
        private Stack<ZoomData> previousZoomLevels;
        /// <summary>
        /// When true, the next UpdatePowerProfile fits the y range to the data; panning sets it
        /// false so the y axis stays put while scrolling.
        /// </summary>
        private bool autoScaleEnabled;
        /// <summary>
        /// Raised while UpdatePowerProfile sets the range properties one by one, and lowered just
        /// before the new points are stored.
        /// </summary>
        private bool suppressChartUpdates;
        /// <summary>
        /// True while a display-mode switch rebuilds the chart; every UpdatePowerProfile ends by
        /// clearing it, including the single-sample early exit.
        /// </summary>
        private bool profileDisplayModeOnlyChange;
        private ReadOnlyCollection<SegmentViewModel> segments;
        /// <summary>
        /// Segment item currently marked IsDisplayed; null when no segment is being shown.
        /// </summary>
        private CaptureInfoViewModel currentDisplayedCaptureInfoItem;
        /// <summary>
        /// Dispatcher of the thread that created this object; UpdatePowerProfile queues its work
        /// there.
        /// </summary>
        private Dispatcher uiDispatcher;

        /// <summary>
        /// Commands and the placeholder series are built before the control is hooked and
        /// activated, and HandlePropertyChanged is attached last, so the initial property sets here
        /// do not trigger a fetch or a redraw.
        /// </summary>
        public CapturePowerProfileViewModel(CapturePowerProfileControl capturePowerProfileControl)
        {
            uiDispatcher = Dispatcher.CurrentDispatcher;
            currentDisplayedCaptureInfoItem = null;
            IsZoomed = false;
            previousZoomLevels = new Stack<ZoomData>();
            autoScaleEnabled = true;

            CreateCommands();
            CreatePowerProfileData();
            SampleDisplayMode = DisplayMode.SampleNumber;
            ChartXLabel = XLabelSampleNumber;
            chartXFormat = XFormatSampleNumber;
            ChartXUnits = XUnitsSampleNumber;
            SuppressChartUpdates = false;

            this.capturePowerProfileControl = capturePowerProfileControl;
            this.capturePowerProfileControl.CapturePowerProfileUpdated += HandleCapturePowerProfileUpdated;
            this.capturePowerProfileControl.PropertyChanged += HandleCapturePowerProfileControlPropertyChanged;
            this.capturePowerProfileControl.Activate();


            PropertyChanged += HandlePropertyChanged;
        }

        /// <summary>
        /// The same DataSeries instance is kept for the object's whole life; rebuilds replace its
        /// points and then re-announce PlotData.
        /// </summary>
        public DataSeries PlotData
        {
            get
            {
                return powerProfileData;
            }
        }

        public int ViewStartSample
        {
            get
            {
                return viewStartSample;
            }
            private set
            {
                if (value != viewStartSample)
                {
                    viewStartSample = value;
                    OnPropertyChanged(() => ViewStartSample);
                }
            }
        }

        public int ViewEndSample
        {
            get
            {
                return viewEndSample;
            }
            private set
            {
                if (value != viewEndSample)
                {
                    viewEndSample = value;
                    OnPropertyChanged(() => ViewEndSample);
                }
            }
        }

        /// <summary>
        /// Public setter, bound to the scroll bar; a new value reaches HandlePropertyChanged, which
        /// fetches a window of the current width centred on it.
        /// </summary>
        public int ViewMiddleSample
        {
            get
            {
                return viewMiddleSample;
            }
            set
            {
                if (value != viewMiddleSample)
                {
                    viewMiddleSample = value;
                    OnPropertyChanged(() => ViewMiddleSample);
                }
            }
        }

        public double ViewStartValue
        {
            get
            {
                return viewStartValue;
            }
            private set
            {
                if (value != viewStartValue)
                {
                    viewStartValue = value;
                    OnPropertyChanged(() => ViewStartValue);
                }
            }
        }

        public double ViewEndValue
        {
            get
            {
                return viewEndValue;
            }
            private set
            {
                if (value != viewEndValue)
                {
                    viewEndValue = value;
                    OnPropertyChanged(() => ViewEndValue);
                }
            }
        }

        public double MinimumPower
        {
            get
            {
                return minimumPower;
            }
            private set
            {
                if (value != minimumPower)
                {
                    minimumPower = value;
                    OnPropertyChanged(() => MinimumPower);
                }
            }
        }

        public double MaximumPower
        {
            get
            {
                return maximumPower;
            }
            private set
            {
                if (value != maximumPower)
                {
                    maximumPower = value;
                    OnPropertyChanged(() => MaximumPower);
                }
            }
        }

        /// <summary>
        /// Bound by the view; a change relabels the x axis and replots the current window through
        /// HandlePropertyChanged.
        /// </summary>
        public DisplayMode SampleDisplayMode
        {
            get
            {
                return sampleDisplayMode;
            }
            set
            {
                if (value != sampleDisplayMode)
                {
                    sampleDisplayMode = value;
                    OnPropertyChanged(() => SampleDisplayMode);
                }
            }
        }

        public string ChartXLabel
        {
            get
            {
                return chartXLabel;
            }
            private set
            {
                if (value != chartXLabel)
                {
                    chartXLabel = value;
                    OnPropertyChanged(() => ChartXLabel);
                }
            }
        }

        public string ChartXUnits
        {
            get
            {
                return chartXUnits;
            }
            private set
            {
                if (value != chartXUnits)
                {
                    chartXUnits = value;
                    OnPropertyChanged(() => ChartXUnits);
                }
            }
        }

        public string ChartXFormat
        {
            get
            {
                return chartXFormat;
            }
            private set
            {
                if (value != chartXFormat)
                {
                    chartXFormat = value;
                    OnPropertyChanged(() => ChartXFormat);
                }
            }
        }

        public bool SuppressChartUpdates
        {
            get
            {
                return suppressChartUpdates;
            }
            private set
            {
                if (value != suppressChartUpdates)
                {
                    suppressChartUpdates = value;
                    OnPropertyChanged(() => SuppressChartUpdates);
                }
            }
        }

        public bool ProfileDisplayModeOnlyChange
        {
            get
            {
                return profileDisplayModeOnlyChange;
            }
            private set
            {
                if (value != profileDisplayModeOnlyChange)
                {
                    profileDisplayModeOnlyChange = value;
                    OnPropertyChanged(() => ProfileDisplayModeOnlyChange);
                }
            }
        }

        public bool IsZoomed
        {
            get
            {
                return isZoomed;
            }
            private set
            {
                if (value != isZoomed)
                {
                    isZoomed = value;
                    OnPropertyChanged(() => IsZoomed);
                }
            }
        }

        /// <summary>
        /// Smallest centre that keeps the window inside the capture, e.g. capture 0..999 with a
        /// 100-sample window gives 0 + 50 = 50.
        /// </summary>
        public int ScrollMinimum
        {
            get
            {
                return CaptureStartSample + GetViewWidth() / 2;
            }
        }

        /// <summary>
        /// Largest such centre; for the same example 999 - 50 = 949. Both depend on the window
        /// width, so UpdatePowerProfile re-announces them.
        /// </summary>
        public int ScrollMaximum
        {
            get
            {
                return CaptureEndSample - GetViewWidth() / 2;
            }
        }

        /// <summary>
        /// One page equals the window width.
        /// </summary>
        public int ScrollLargeChange
        {
            get
            {
                return GetViewWidth();
            }
        }

        /// <summary>
        /// A small step is a tenth of the width with integer division, so a 100-sample window steps
        /// 10 and any window under 10 samples steps 0.
        /// </summary>
        public int ScrollSmallChange
        {
            get
            {
                return GetViewWidth() / 10;
            }
        }

        /// <summary>
        /// Has no backing field, so it is re-announced whenever IsZoomed or the control's
        /// CaptureIsRunning changes.
        /// </summary>
        public bool CanScroll
        {
            get
            {
                return IsZoomed && !capturePowerProfileControl.CaptureIsRunning;
            }
        }

        public ReadOnlyCollection<SegmentViewModel> Segments
        {
            get
            {
                return segments;
            }
        }

        /// <summary>
        /// Set by the owning view; CloseCommand calls it when present and does nothing otherwise.
        /// </summary>
        public Action CloseAction { get; set; }

        public ICommand CloseCommand
        {
            get
            {
                return closeCommand;
            }
        }

        public ICommand ZoomCommand
        {
            get
            {
                return zoomCommand;
            }
        }

        public ICommand RestoreCommand
        {
            get
            {
                return restoreCommand;
            }
        }

        public ICommand ZoomOutCommand
        {
            get
            {
                return zoomOutCommand;
            }
        }

        public ICommand ScrollViewToStartCommand
        {
            get
            {
                return scrollViewToStartCommand;
            }
        }

        public ICommand ScrollViewToEndCommand
        {
            get
            {
                return scrollViewToEndCommand;
            }
        }

        public ICommand DisplayCaptureInfoItemCommand
        {
            get
            {
                return displayCaptureInfoItemCommand;
            }
        }

        /// <summary>
        /// Capture bounds are read live from the control; every clamp in this class uses them.
        /// </summary>
        private int CaptureStartSample
        {
            get
            {
                return capturePowerProfileControl.FirstSample;
            }
        }

        private int CaptureEndSample
        {
            get
            {
                return capturePowerProfileControl.LastSample;
            }
        }

        /// <summary>
        /// Any manual scroll clears the segment marker, because the view no longer matches that
        /// segment.
        /// </summary>
        public void HandleProfileScrolling(object sender, ScrollEventArgs e)
        {
            ResetDisplayedCaptureInfoItem();
        }


        #region Dispose
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Detaches from the control's update event and deactivates the control, so new captures no
        /// longer rebuild this chart.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                PropertyChanged -= HandlePropertyChanged;
                capturePowerProfileControl.CapturePowerProfileUpdated -= HandleCapturePowerProfileUpdated;
                capturePowerProfileControl.Deactivate();
            }
        }
        #endregion

        #region Private methods
        private void CloseExecute()
        {
            if (CloseAction != null)
            {
                CloseAction();
            }
        }

        #region Dealing with Commands
        /// <summary>
        /// Each command that has a CanExecute check is disabled while a capture is running; close
        /// and segment display have no check.
        /// </summary>
        private void CreateCommands()
        {
            closeCommand = new DelegateCommand(p => CloseExecute());
            zoomCommand = new DelegateCommand(param => ZoomExecute(param), canExecute => ZoomCanExecute());
            zoomOutCommand = new DelegateCommand(param => ZoomOutExecute(), canExecute => ZoomOutCanExecute());
            restoreCommand = new DelegateCommand(execute => RestoreExecute(), canExecute => RestoreCanExecute());
            scrollViewToStartCommand = new DelegateCommand(param => ScrollViewToStartExecute(), canExecute => ScrollViewToStartCanExecute());
            scrollViewToEndCommand = new DelegateCommand(param => ScrollViewToEndExecute(), canExecute => ScrollViewToEndCanExecute());
            displayCaptureInfoItemCommand = new DelegateCommand(param => DisplayCaptureInfoItemExecute(param));
        }

        /// <summary>
        /// Starts with an empty series and a placeholder window of samples 0..10 and power 0..10
        /// until the first update arrives.
        /// </summary>
        private void CreatePowerProfileData()
        {
            powerProfileData = new DataSeries();
            powerProfileData.LineColor = CommonBrushes.Trace1;
            powerProfileData.Linepattern = LinePattern.Style.Solid;
            powerProfileData.LineThickness = 1;

            ViewStartSample = 0;
            viewStartValue = ViewStartSample;
            ViewEndSample = 10;
            ViewEndValue = ViewEndSample;
            ViewMiddleSample = 5;
            MinimumPower = 0.0;
            MaximumPower = 10.0;
        }

        // parameter is used for mouse-based zoom; it is null for keyboard-based zoom
        private void ZoomExecute(object parameter)
        {
            // With two or fewer plotted points there is nothing worth zooming into, so the request
            // is ignored.
            if (powerProfileData.Count <= 2)
            {
                return;
            }

            int sample1;
            int sample2;
            
            if (SampleDisplayMode == DisplayMode.SampleNumber)
            {
                var sample1AndSample2 = (List<object>)parameter;
                // Each entry is a boxed double, so it is unboxed as double and then truncated,
                // e.g. 120.7 becomes sample 120.
                sample1 = (int)(double)sample1AndSample2[0];
                sample2 = (int)(double)sample1AndSample2[1];
            }
            else
            {
                // Time is Display Mode.
                var sample1Time = (double)((List<object>)parameter)[0];
                var sample2Time = (double)((List<object>)parameter)[1];
                // In time mode each x value is snapped to the nearest plotted point, and that
                // point's exact time is then matched in the profile to get its sample number.
                var sample1Index = powerProfileData.GetIndexOfNearestPointTo(sample1Time);
                var sample2Index = powerProfileData.GetIndexOfNearestPointTo(sample2Time);
                sample1Time = powerProfileData[sample1Index].X;
                sample2Time = powerProfileData[sample2Index].X;
                // We're going to find the sample number for the given Time.
                sample1 = capturePowerProfileControl.CapturePowerProfile.FirstOrDefault(d => d.SampleTime == sample1Time).SampleNumber;
                sample2 = capturePowerProfileControl.CapturePowerProfile.FirstOrDefault(d => d.SampleTime == sample2Time).SampleNumber;
                // Security: only zoom in if the requested point is available.
                if (sample1 == 0 || sample2 == 0)
                {
                    return;
                }
            }

            // Ordering the two points lets a drag go either way; clamping then keeps it inside the
            // capture, e.g. 80 and 120 in capture 100..999 become 100..120.
            var zoomStartSample = sample1 < sample2 ? sample1 : sample2;
            var zoomEndSample = sample1 > sample2 ? sample1 : sample2;

            if (zoomStartSample < CaptureStartSample)
            {
                zoomStartSample = CaptureStartSample;
            }

            if (zoomEndSample > CaptureEndSample)
            {
                zoomEndSample = CaptureEndSample;
            }

            // Zooming to the window already shown pushes nothing, so zoom out never pops a level
            // that changes nothing.
            if (zoomStartSample == ViewStartSample && zoomEndSample == ViewEndSample)
            {
                return;
            }

            // save current zoom level in case 'ZoomOut' command is run
            previousZoomLevels.Push(new ZoomData(ViewStartSample, ViewEndSample));

            // display the new zoomed portion of the power profile
            capturePowerProfileControl.GetPowerProfileBetween(zoomStartSample, zoomEndSample);
            // A zoom refits the y axis to the newly fetched data.
            autoScaleEnabled = true;
            UpdatePowerProfile();

            IsZoomed = true;

            // remove display marker from capture info item
            ResetDisplayedCaptureInfoItem();
        }

        private bool ZoomCanExecute()
        {
            // NOTE: CaptureIsValid is false only if there was a failure while running the script; any failure besides synching
            return !capturePowerProfileControl.CaptureIsRunning && capturePowerProfileControl.CaptureIsValid;
        }

        /// <summary>
        /// Shows the whole capture again and drops every saved level, so zoom out and scrolling
        /// stay disabled until the next zoom.
        /// </summary>
        private void RestoreExecute()
        {
            capturePowerProfileControl.GetPowerProfileBetween(capturePowerProfileControl.FirstSample, capturePowerProfileControl.LastSample);
            autoScaleEnabled = true;
            UpdatePowerProfile();

            IsZoomed = false;
            previousZoomLevels.Clear();

            // remove display marker from capture info item
            ResetDisplayedCaptureInfoItem();
        }

        private bool RestoreCanExecute()
        {
            return !capturePowerProfileControl.CaptureIsRunning && IsZoomed;
        }
        
        private void ZoomOutExecute()
        {
            // Only the width of the popped window is reused; it is re-centred on the current
            // middle and shifted to fit the capture, e.g. popped 0..999 with middle 300 gives
            // start -200, clamped to 0, end 999.
            var prevZoomStartEndSample = previousZoomLevels.Pop();
            var zoomOutViewWidth = prevZoomStartEndSample.EndSample - prevZoomStartEndSample.StartSample + 1;
            var zoomStartSample = viewMiddleSample - zoomOutViewWidth / 2;
            if (zoomStartSample < CaptureStartSample)
            {
                zoomStartSample = CaptureStartSample;
            }
            var zoomEndSample = zoomStartSample + zoomOutViewWidth - 1;
            if (zoomEndSample > CaptureEndSample)
            {
                // don't allow zoom end sample beyond end of capture
                zoomEndSample = CaptureEndSample;
                // Moving the start back keeps the full width when the end hits the capture end,
                // e.g. width 1000, middle 900, capture 0..1199: start 400, end 1399, which becomes
                // end 1199 and start 200.
                zoomStartSample = zoomEndSample - zoomOutViewWidth + 1;
            }

            capturePowerProfileControl.GetPowerProfileBetween(zoomStartSample, zoomEndSample);
            autoScaleEnabled = true;
            UpdatePowerProfile();

            // The view stays zoomed while earlier levels remain on the stack.
            IsZoomed = previousZoomLevels.Count > 0;

            // remove display marker from capture info item
            ResetDisplayedCaptureInfoItem();
        }

        private bool ZoomOutCanExecute()
        {
            return !capturePowerProfileControl.CaptureIsRunning && IsZoomed;
        }

        private void ScrollViewToStartExecute()
        {
            // Setting ViewMiddleSample goes through HandlePropertyChanged, which fetches and draws
            // the window at the new position.
            ViewMiddleSample = ScrollMinimum;

            // remove display marker from capture info item
            ResetDisplayedCaptureInfoItem();
        }

        private bool ScrollViewToStartCanExecute()
        {
            // Disabled once the window already sits at the start, so the command greys out there.
            return !capturePowerProfileControl.CaptureIsRunning && IsZoomed && ViewMiddleSample != ScrollMinimum;
        }
        
        private void ScrollViewToEndExecute()
        {
            // Same path as scrolling to the start, with the centre at the last position that keeps
            // the window inside the capture.
            ViewMiddleSample = ScrollMaximum;

            // remove display marker from capture info item
            ResetDisplayedCaptureInfoItem();
        }

        private bool ScrollViewToEndCanExecute()
        {
            return !capturePowerProfileControl.CaptureIsRunning && IsZoomed && ViewMiddleSample != ScrollMaximum;
        }

        /// <summary>
        /// Zooms straight to a segment's samples; the stack is rebuilt with one whole-capture
        /// entry, so a single zoom out returns to a window as wide as the whole capture.
        /// </summary>
        private void DisplayCaptureInfoItemExecute(object parameter)
        {
            // remove display marker from previous capture info item, if one was selected
            ResetDisplayedCaptureInfoItem();

            // save chosen capture info view model in case selection changes
            currentDisplayedCaptureInfoItem = parameter as CaptureInfoViewModel;

            // reset zoom stack so zoom out leads back to entire capture
            previousZoomLevels.Clear();
            previousZoomLevels.Push(new ZoomData(CaptureStartSample, CaptureEndSample));

            // display power profile between the selected segment's start and stop samples
            capturePowerProfileControl.GetPowerProfileBetween(currentDisplayedCaptureInfoItem.StartSample, currentDisplayedCaptureInfoItem.StopSample);
            autoScaleEnabled = true;
            UpdatePowerProfile();

            IsZoomed = true;

            // add display marker to chosen capture info item
            currentDisplayedCaptureInfoItem.IsDisplayed = true;
        }

        /// <summary>
        /// Clears the marker and forgets the item; when none is shown it does nothing.
        /// </summary>
        private void ResetDisplayedCaptureInfoItem()
        {
            if (currentDisplayedCaptureInfoItem != null)
            {
                currentDisplayedCaptureInfoItem.IsDisplayed = false;
                currentDisplayedCaptureInfoItem = null;
            }
        }
        #endregion

        #region Handle Property Changes
        /// <summary>
        /// Reacts to this object's own property changes, so a binding only has to set
        /// SampleDisplayMode or ViewMiddleSample to cause a redraw.
        /// </summary>
        private void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == @"SampleDisplayMode")
            {
                if (SampleDisplayMode == DisplayMode.SampleNumber)
                {
                    ChartXLabel = XLabelSampleNumber;
                    ChartXFormat = XFormatSampleNumber;
                    ChartXUnits = XUnitsSampleNumber;
                }
                else
                {
                    ChartXLabel = XLabelTime;
                    ChartXFormat = XFormatTime;
                    ChartXUnits = XUnitsTime;
                }

                // Marks the coming rebuild as a units switch only; UpdatePowerProfile clears the
                // flag when it finishes.
                ProfileDisplayModeOnlyChange = true;
                UpdatePowerProfile();
            }
            else if (e.PropertyName == @"ViewMiddleSample")
            {
                // Re-centres the current width on the new middle; for an even width the end drops
                // by one to keep the width, e.g. width 100, middle 150 gives 100..199.
                var viewWidth = GetViewWidth();
                var zoomStartSample = ViewMiddleSample - viewWidth / 2;
                var zoomEndSample = ViewMiddleSample + viewWidth / 2;
                if (viewWidth % 2 == 0)
                {
                    zoomEndSample -= 1;
                }

                if (zoomEndSample > CaptureEndSample)
                {
                    // don't allow zoom end sample beyond end of capture
                    zoomEndSample = CaptureEndSample;
                    zoomStartSample = zoomEndSample - viewWidth;
                }

                // The start clamp runs second, so if both clamps apply the start edge wins.
                if (zoomStartSample < CaptureStartSample)
                {
                    // don't allow zoom start sample before beginning of capture
                    zoomStartSample = CaptureStartSample;
                    zoomEndSample = zoomStartSample + (viewWidth - 1);
                }

                // After UpdatePowerProfile sets the middle itself, the recomputed window equals
                // the current one, e.g. 100..199 with middle 150, so this returns without a fetch
                // and no redraw loop forms.
                if (zoomStartSample == ViewStartSample && zoomEndSample == ViewEndSample)
                {
                    return;
                }

                capturePowerProfileControl.GetPowerProfileBetween(zoomStartSample, zoomEndSample);
                // Panning keeps the current y limits so the axis does not jump while scrolling.
                autoScaleEnabled = false;
                UpdatePowerProfile();
            }
            else if(e.PropertyName == @"IsZoomed")
            {
                OnPropertyChanged(() => CanScroll);
            }
        }

        private void HandleCapturePowerProfileControlPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == @"CaptureIsRunning")
            {
                OnPropertyChanged(() => CanScroll);
            }
        }

        /// <summary>
        /// New capture data: it draws whatever range the control now holds without calling
        /// GetPowerProfileBetween, drops the zoom history and rebuilds the segment list.
        /// </summary>
        private void HandleCapturePowerProfileUpdated(object sender, CapturePowerProfileUpdatedEventArgs e)
        {
            autoScaleEnabled = true;
            UpdatePowerProfile();

            IsZoomed = false;
            previousZoomLevels.Clear();

            UpdateSegmentInformation();
        }
        #endregion


        private void UpdateSegmentInformation()
        {
            if (capturePowerProfileControl.CaptureIsValid)
            {
                // Each IQ segment is paired with the capture segment of the same Index; if one has
                // no match, First() throws InvalidOperationException.
                var segmentViewModels = from segmentIQInfo in capturePowerProfileControl.CaptureIQInfo.SegmentIqInfo
                                        join segmentCaptureInfo in capturePowerProfileControl.CaptureInfo.SegmentInfo on segmentIQInfo.Index equals segmentCaptureInfo.Index into segInfo
                                        select new SegmentViewModel(segmentIQInfo, segInfo.First().PacketInfo);

                segments = new ReadOnlyCollection<SegmentViewModel>(segmentViewModels.ToList());
            }
            else
            {
                // An invalid capture shows an empty list instead of the previous segments.
                segments = new ReadOnlyCollection<SegmentViewModel>(new List<SegmentViewModel>());
            }

            // Segments has no setter, so its change is announced here.
            OnPropertyChanged(() => Segments);
        }

        // Called by worker thread; Uses UI thread 
        private void UpdatePowerProfile()
        {
            // A single-sample profile leaves the chart as it was and only clears the mode-switch
            // flag.
            if (capturePowerProfileControl.CapturePowerProfile.Count == 1)
            {
                ProfileDisplayModeOnlyChange = false;
                return;
            }

            // Use the UI thread to set the power profile in the data series
            uiDispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(() => 
            {
                // The profile is read when the queued work runs, so it reflects the control's data
                // at that moment; an empty profile just clears the series.
                if (capturePowerProfileControl.CapturePowerProfile.Count == 0)
                {
                    powerProfileData.Clear();
                    OnPropertyChanged(() => PlotData);
                    return;
                }

                SuppressChartUpdates = true;

                int startIndex = 0;
                int endIndex = capturePowerProfileControl.CapturePowerProfile.Count - 1;
                // With autoscale the limits start at the opposite extremes and close in on the
                // data; without it they start at the current axis limits and the loop leaves them
                // as they are.
                var min = autoScaleEnabled ? double.MaxValue : MinimumPower;
                var max = autoScaleEnabled ? double.MinValue : MaximumPower;
                List<Point> dataPoints = new List<Point>();
                for (int i = startIndex; i <= endIndex; ++i)
                {
                    var datum = capturePowerProfileControl.CapturePowerProfile[i];
                    // Infinite and NaN powers become +100 or -100 so they plot and scale as finite
                    // values; NaN is put on the low side.
                    if (Double.IsPositiveInfinity(datum.Power))
                    {
                        datum = new CapturePowerProfileDatum(100, datum.SampleNumber, datum.SampleTime);
                    }
                    else if (Double.IsNegativeInfinity(datum.Power) || Double.IsNaN(datum.Power))
                    {
                        datum = new CapturePowerProfileDatum(-100, datum.SampleNumber, datum.SampleTime);
                    }

                    // The x coordinate follows the display mode, while the window itself is always
                    // tracked in sample numbers.
                    if (SampleDisplayMode == DisplayMode.SampleNumber)
                    {
                        dataPoints.Add(new Point(datum.SampleNumber, datum.Power));
                    }
                    else
                    {
                        dataPoints.Add(new Point(datum.SampleTime, datum.Power));
                    }

                    if (autoScaleEnabled)
                    {
                        if (datum.Power < min) min = datum.Power;
                        if (datum.Power > max) max = datum.Power;
                    }
                }

                // The axis limits come from OneTwoFiveData for the chart's tick count, not
                // straight from the data's min and max.
                OneTwoFiveData yData = new OneTwoFiveData(min, max,
                                                                     SimpleLineChart.NumberOfYTickMarks, false);
                MinimumPower = yData.Minimum;
                MaximumPower = yData.Maximum;

                // The window is taken from the first and last entries of the fetched profile, so
                // it matches the range the control returned.
                ViewStartSample = capturePowerProfileControl.CapturePowerProfile[startIndex].SampleNumber;
                ViewEndSample = capturePowerProfileControl.CapturePowerProfile[endIndex].SampleNumber;

                if (SampleDisplayMode == DisplayMode.SampleNumber)
                {
                    ViewStartValue = capturePowerProfileControl.CapturePowerProfile[startIndex].SampleNumber;
                    ViewEndValue = capturePowerProfileControl.CapturePowerProfile[endIndex].SampleNumber;
                }
                else
                {
                    ViewStartValue = capturePowerProfileControl.CapturePowerProfile[startIndex].SampleTime;
                    ViewEndValue = capturePowerProfileControl.CapturePowerProfile[endIndex].SampleTime;
                }

                // This sets the middle through the property, and the resulting
                // HandlePropertyChanged call stops at its unchanged-window check.
                ViewMiddleSample = ViewStartSample + GetViewWidth() / 2;

                // Lowered before Replace so the new points are stored after every range property
                // already holds its final value.
                SuppressChartUpdates = false;

                powerProfileData.Replace(dataPoints);

                // Scroll limits and steps are derived from the window width, so each is
                // re-announced after the window changes.
                OnPropertyChanged(() => PlotData);
                OnPropertyChanged(() => ScrollMinimum);
                OnPropertyChanged(() => ScrollMaximum);
                OnPropertyChanged(() => ScrollLargeChange);
                OnPropertyChanged(() => ScrollSmallChange);
                ProfileDisplayModeOnlyChange = false;
            }));
        }

        /// <summary>
        /// Inclusive count, so window 100..199 gives 100.
        /// </summary>
        private int GetViewWidth()
        {
            return ViewEndSample - ViewStartSample + 1;
        }
        #endregion
    }
}
