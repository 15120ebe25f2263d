namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
    using Rendalor.SELNOVAN.CombiView.UI;
    using RubberBandEventArgs = Rendalor.SELNOVAN.CombiView.Viewer.Graphs.RubberBandEventArgs;

    /// <summary>Interaction logic for SimpleLineChart.xaml</summary>
    public partial class SimpleLineChart : System.Windows.Controls.UserControl
    {
        /// <summary>Part way through converting to full routed events - old event, but will aid compatibility</summary>
        public static readonly RoutedEvent ZoomRequestedEvent = EventManager.RegisterRoutedEvent(
            "ZoomRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SimpleLineChart));

        /// <summary>Part way through converting to full routed events - preview event, but will aid compatibility</summary>
        public static readonly RoutedEvent PreviewZoomRequestedEvent = EventManager.RegisterRoutedEvent(
            "PreviewZoomRequested", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(SimpleLineChart));

        /// <summary>Part way through converting to full routed events - old event, but will aid compatibility</summary>
        public static readonly RoutedEvent RestoreRequestedEvent = EventManager.RegisterRoutedEvent(
            "RestoreRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SimpleLineChart));

        /// <summary>Part way through converting to full routed events - preview event, but will aid compatibility</summary>
        public static readonly RoutedEvent PreviewRestoreRequestedEvent = EventManager.RegisterRoutedEvent(
            "PreviewRestoreRequested", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(SimpleLineChart));

        /// <summary>Property part of read-only version of Dependency Property for the current value of Marker A.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "Needs to be declared before MarkerADataPointProperty.")]
        private static readonly DependencyPropertyKey MarkerADataPointKey = DependencyProperty.RegisterReadOnly(
            "MarkerADataPoint",
            typeof(Point),
            typeof(SimpleLineChart),
            new FrameworkPropertyMetadata(new Point(double.NaN, double.NaN)));

        /// <summary>Property part of read-only version of Dependency Property for the current value of Marker B.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "Needs to be declared before MarkerBDataPointProperty.")]
        private static readonly DependencyPropertyKey MarkerBDataPointKey = DependencyProperty.RegisterReadOnly(
            "MarkerBDataPoint",
            typeof(Point),
            typeof(SimpleLineChart),
            new FrameworkPropertyMetadata(new Point(double.NaN, double.NaN)));

        /// <summary>Read-only Dependency Property for the current value of Marker A.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static readonly DependencyProperty MarkerADataPointProperty = MarkerADataPointKey.DependencyProperty;

        /// <summary>Read-only Dependency Property for the current value of Marker B.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static readonly DependencyProperty MarkerBDataPointProperty = MarkerBDataPointKey.DependencyProperty;

        /// <summary>Dependency Property for data points to be displayed on the line chart.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty PlotDataProperty = DependencyProperty.Register(
            "PlotData",
            typeof(DataSeries),
            typeof(SimpleLineChart),
            new FrameworkPropertyMetadata(null, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the chart title.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata("Title"));

        /// <summary>Dependency Property for the X axis label.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty XLabelProperty = DependencyProperty.Register(
            "XLabel", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata("X Axis"));

        /// <summary>Dependency Property for the X axis units.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty XUnitsProperty = DependencyProperty.Register(
            "XUnits", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata(string.Empty, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the X axis value format string.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty XFormatProperty = DependencyProperty.Register(
            "XFormat", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata("F2", OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the Y axis label.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty YLabelProperty = DependencyProperty.Register(
            "YLabel", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata("Y Axis"));

        /// <summary>Dependency Property for the Y axis units.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty YUnitsProperty = DependencyProperty.Register(
            "YUnits", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata(string.Empty, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the Y axis value format string.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty YFormatProperty = DependencyProperty.Register(
            "YFormat", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata("F2", OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the minimum X value.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty XMinProperty = DependencyProperty.Register(
            "XMin", typeof(double), typeof(SimpleLineChart), new FrameworkPropertyMetadata(0d, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the maximum X value.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty XMaxProperty = DependencyProperty.Register(
            "XMax", typeof(double), typeof(SimpleLineChart), new FrameworkPropertyMetadata(10d, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the minimum Y value.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty YMinProperty = DependencyProperty.Register(
            "YMin", typeof(double), typeof(SimpleLineChart), new FrameworkPropertyMetadata(0d, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the maximum Y value.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty YMaxProperty = DependencyProperty.Register(
            "YMax", typeof(double), typeof(SimpleLineChart), new FrameworkPropertyMetadata(10d, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the gridline color.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty GridlineColorProperty = DependencyProperty.Register(
            "GridlineColor", typeof(Brush), typeof(SimpleLineChart), new FrameworkPropertyMetadata(Brushes.Gray, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the gridline pattern.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty GridlinePatternProperty = DependencyProperty.Register(
            "GridlinePattern", typeof(LinePattern.Style), typeof(SimpleLineChart), new FrameworkPropertyMetadata(LinePattern.Style.Dash, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for whether zooming has been enabled.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty CanZoomProperty = DependencyProperty.Register(
            "CanZoom", typeof(bool), typeof(SimpleLineChart), new FrameworkPropertyMetadata(false));

        /// <summary>Dependency Property for whether markers are displayed on the chart.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty HasMarkersProperty = DependencyProperty.Register(
            "HasMarkers", typeof(bool), typeof(SimpleLineChart), new FrameworkPropertyMetadata(false, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for whether markers remain within view when view is zoomed.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty MarkersFollowZoomProperty = DependencyProperty.Register(
            "MarkersFollowZoom", typeof(bool), typeof(SimpleLineChart), new FrameworkPropertyMetadata(false, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for the label for Marker A.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty MarkerALabelProperty = DependencyProperty.Register(
            "MarkerALabel", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>Dependency Property for the readout label for Marker A.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty MarkerAReadoutProperty = DependencyProperty.Register(
            "MarkerAReadout", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata("-"));

        /// <summary>Dependency Property for the label for Marker B.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty MarkerBLabelProperty = DependencyProperty.Register(
            "MarkerBLabel", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata(string.Empty));

        /// <summary>Dependency Property for the readout label for Marker B.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty MarkerBReadoutProperty = DependencyProperty.Register(
            "MarkerBReadout", typeof(string), typeof(SimpleLineChart), new FrameworkPropertyMetadata("-"));

        /// <summary>Dependency Property for whether the chart can decimate the data to improve performance.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty CanDecimateProperty = DependencyProperty.Register(
            "CanDecimate", typeof(bool), typeof(SimpleLineChart), new FrameworkPropertyMetadata(false, OnDependencyPropertyChanged));

        /// <summary>Dependency Property for whether updates to the display are performed.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "Public dependency properties are MS recommendation")]
        public static DependencyProperty SuppressUpdatesProperty = DependencyProperty.Register(
            "SuppressUpdates", typeof(bool), typeof(SimpleLineChart), new FrameworkPropertyMetadata(false));

        /// <summary>Amount of space to leave around text to avoid clipping</summary>
        private const double TextMargin = 2.0;

        /// <summary>Space between the start/end of the markers readouts and the start/end of the graticule - enough to fit one marker line and its text characters</summary>
        private const double MarkerLabelToGraticuleGap = 20.0;

        /// <summary>Offset of the tick mark text away from the axis</summary>
        private const double TextToGraticuleGap = 3.0;

        /// <summary>Mouse was clicked on the chart area</summary>
        private bool mouseClickedOnChart;

        /// <summary>Starting point for zoom rectangle</summary>
        private Point? rubberBandZoomStart = null;

        /// <summary>Visual for zoom rectangle</summary>
        private RubberBandAdorner rubberBandZoomAdorner;

        /// <summary>Marker A</summary>
        private Marker markerA;

        /// <summary>Index for Marker A if required to be preserved</summary>
        private int preservedMarkerAIndex;

        /// <summary>Marker B</summary>
        private Marker markerB;

        /// <summary>Index for Marker B if required to be preserved</summary>
        private int preservedMarkerBIndex;

        /// <summary>Preserve the index of the marker points when chart is updated</summary>
        private bool keepMarkerPointsOnChartUpdate;

        /// <summary>Data for the one two five x axis tick marks</summary>
        private OneTwoFiveData xOneTwoFive;

        /// <summary>Data for the one two five y axis tick marks</summary>
        private OneTwoFiveData yOneTwoFive;

        /// <summary>Initializes a new instance of the SimpleLineChart class.</summary>
        public SimpleLineChart()
        {
            this.InitializeComponent();
            this.SuppressUpdates = false;
            // Setting false only stores the flag. The true branch reads markerA and markerB, which
            // are still null at this point.
            this.KeepMarkerPointsOnChartUpdate = false;
            DataSeries plotData = new DataSeries();
            plotData.CollectionChanged += this.PlotDataCollectionChangedHandler;
            // SetValue fires the change callback, which draws once before layout while sizes are
            // still 0. The container's SizeChanged handler redraws when real sizes exist.
            this.SetValue(PlotDataProperty, plotData);
        }

        /// <summary>This event occurs when the Zoom is activated.</summary>
        public event RoutedEventHandler ZoomRequested
        {
            add { this.AddHandler(ZoomRequestedEvent, value); }
            remove { this.RemoveHandler(ZoomRequestedEvent, value); }
        }

        /// <summary>This event occurs when the Zoom is requested.</summary>
        public event RoutedEventHandler PreviewZoomRequested
        {
            add { this.AddHandler(PreviewZoomRequestedEvent, value); }
            remove { this.RemoveHandler(PreviewZoomRequestedEvent, value); }
        }

        /// <summary>This event occurs when the Zoom is deactivated.</summary>
        public event RoutedEventHandler RestoreRequested
        {
            add { this.AddHandler(RestoreRequestedEvent, value); }
            remove { this.RemoveHandler(RestoreRequestedEvent, value); }
        }

        /// <summary>This event occurs when the Zoom is requested to be deactivated.</summary>
        public event RoutedEventHandler PreviewRestoreRequested
        {
            add { this.AddHandler(PreviewRestoreRequestedEvent, value); }
            remove { this.RemoveHandler(PreviewRestoreRequestedEvent, value); }
        }

        /// <summary>Gets the number of X tick markers.</summary>
        public static int NumberOfXTickMarks
        {
            get { return 11; }
        }

        /// <summary>Gets the number of Y tick markers.</summary>
        public static int NumberOfYTickMarks
        {
            get { return 11; }
        }

        /// <summary>Gets or sets the chart title.</summary>
        public string Title
        {
            get { return (string)this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        /// <summary>Gets or sets the X axis label.</summary>
        public string XLabel
        {
            get { return (string)this.GetValue(XLabelProperty); }
            set { this.SetValue(XLabelProperty, value); }
        }

        /// <summary>Gets or sets the X axis units.</summary>
        public string XUnits
        {
            get { return (string)this.GetValue(XUnitsProperty); }
            set { this.SetValue(XUnitsProperty, value); }
        }

        /// <summary>Gets or sets the X axis format string.</summary>
        public string XFormat
        {
            get { return (string)this.GetValue(XFormatProperty); }
            set { this.SetValue(XFormatProperty, value); }
        }

        /// <summary>Gets or sets the Y axis label.</summary>
        public string YLabel
        {
            get { return (string)this.GetValue(YLabelProperty); }
            set { this.SetValue(YLabelProperty, value); }
        }

        /// <summary>Gets or sets the Y axis units.</summary>
        public string YUnits
        {
            get { return (string)this.GetValue(YUnitsProperty); }
            set { this.SetValue(YUnitsProperty, value); }
        }

        /// <summary>Gets or sets the Y axis format string.</summary>
        public string YFormat
        {
            get { return (string)this.GetValue(YFormatProperty); }
            set { this.SetValue(YFormatProperty, value); }
        }

        /// <summary>Gets or sets the minimum X value.</summary>
        public double XMin
        {
            get { return (double)this.GetValue(XMinProperty); }
            set { this.SetValue(XMinProperty, value); }
        }

        /// <summary>Gets or sets the maximum X value.</summary>
        public double XMax
        {
            get { return (double)this.GetValue(XMaxProperty); }
            set { this.SetValue(XMaxProperty, value); }
        }

        /// <summary>Gets or sets the minimum Y value</summary>
        public double YMin
        {
            get { return (double)this.GetValue(YMinProperty); }
            set { this.SetValue(YMinProperty, value); }
        }

        /// <summary>Gets or sets the maximum Y value.</summary>
        public double YMax
        {
            get { return (double)this.GetValue(YMaxProperty); }
            set { this.SetValue(YMaxProperty, value); }
        }

        /// <summary>Gets or sets the gridline color.</summary>
        public Brush GridlineColor
        {
            get { return (Brush)this.GetValue(GridlineColorProperty); }
            set { this.SetValue(GridlineColorProperty, value); }
        }

        /// <summary>Gets or sets the gridline pattern.</summary>
        public LinePattern.Style GridlinePattern
        {
            get { return (LinePattern.Style)this.GetValue(GridlinePatternProperty); }
            set { this.SetValue(GridlinePatternProperty, value); }
        }

        /// <summary>Gets or sets a value whether the chart can be zoomed.</summary>
        public bool CanZoom
        {
            get { return (bool)this.GetValue(CanZoomProperty); }
            set { this.SetValue(CanZoomProperty, value); }
        }

        /// <summary>Gets or sets a value whether the chart has markers.</summary>
        public bool HasMarkers
        {
            get { return (bool)this.GetValue(HasMarkersProperty); }
            set { this.SetValue(HasMarkersProperty, value); }
        }

        /// <summary>Gets or sets a value whether the markers maintain their data point if marker is outside the zoomed area.</summary>
        public bool MarkersFollowZoom
        {
            get { return (bool)this.GetValue(MarkersFollowZoomProperty); }
            set { this.SetValue(MarkersFollowZoomProperty, value); }
        }

        /// <summary>Gets the current value of Marker A.</summary>
        public Point MarkerADataPoint
        {
            get { return (Point)this.GetValue(MarkerADataPointProperty); }
        }

        /// <summary>Gets the label for Marker A.</summary>
        public string MarkerALabel
        {
            get { return (string)this.GetValue(MarkerALabelProperty); }
            private set { this.SetValue(MarkerALabelProperty, value); }
        }

        /// <summary>Gets the readout label for Marker A.</summary>
        public string MarkerAReadout
        {
            get { return (string)this.GetValue(MarkerAReadoutProperty); }
            private set { this.SetValue(MarkerAReadoutProperty, value); }
        }

        /// <summary>Gets the current value of Marker B.</summary>
        public Point MarkerBDataPoint
        {
            get { return (Point)this.GetValue(MarkerBDataPointProperty); }
        }

        /// <summary>Gets the label for Marker B.</summary>
        public string MarkerBLabel
        {
            get { return (string)this.GetValue(MarkerBLabelProperty); }
            private set { this.SetValue(MarkerBLabelProperty, value); }
        }

        /// <summary>Gets the readout label for Marker B.</summary>
        public string MarkerBReadout
        {
            get { return (string)this.GetValue(MarkerBReadoutProperty); }
            private set { this.SetValue(MarkerBReadoutProperty, value); }
        }

        /// <summary>Gets or sets a value whether the data decimation is performed.</summary>
        public bool CanDecimate
        {
            get { return (bool)this.GetValue(CanDecimateProperty); }
            set { this.SetValue(CanDecimateProperty, value); }
        }

        /// <summary>Gets or sets the plot data.</summary>
        public DataSeries PlotData
        {
            get { return (DataSeries)this.GetValue(PlotDataProperty); }
            set { this.SetValue(PlotDataProperty, value); }
        }

        /// <summary>Gets or sets a value whether to suppress chart draw updates.</summary>
        public bool SuppressUpdates
        {
            // NB:  SuppressUpdates is intended to be used when adding or updating multiple components of the chart
            //      e.g. graph data, X/Y Min/Max, gridline radix, Labels etc.
            //      UpdateChart is expensive.  Implementers may like to to update directly if frequent updates are required,
            //      such as showing changes in the chart data over time.
            get { return (bool)this.GetValue(SuppressUpdatesProperty); }
            // SuppressUpdates has no change callback, so clearing it does not redraw by itself.
            // The next redrawing property change, data change or resize draws the chart.
            set { this.SetValue(SuppressUpdatesProperty, value); }
        }

        /// <summary>Gets or sets a value whether to keep marker points when chart is updated.</summary>
        public bool KeepMarkerPointsOnChartUpdate
        {
            get
            {
                return this.keepMarkerPointsOnChartUpdate;
            }

            set
            {
                this.keepMarkerPointsOnChartUpdate = value;
                if (this.keepMarkerPointsOnChartUpdate)
                {
                    // The indices are captured only at the moment this is set to true, from the
                    // current marker positions. PlotData and both markers must exist then. Later
                    // redraws restore the markers from these indices.
                    this.preservedMarkerAIndex = this.PlotData.GetIndexOfNearestPointTo(this.markerA.Position);
                    this.preservedMarkerBIndex = this.PlotData.GetIndexOfNearestPointTo(this.markerB.Position);
                }
            }
        }

        /// <summary>Handles mouse down events - used for zooming</summary>
        /// <param name="e">MouseButtonEventArgs containing data for the event.</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (!this.CanZoom)
            {
                return;
            }

            this.mouseClickedOnChart = false;
            Point pt = e.GetPosition(this);
            // chartCanvas has a Transparent background, so hits register anywhere over the plot
            // area even where nothing is drawn. The callback only sets the flag.
            VisualTreeHelper.HitTest(this, null, this.ChartHitTest, new PointHitTestParameters(pt));
            if (this.mouseClickedOnChart)
            {
                // The start point is in this control's coordinates.
                // GetTransformToGraphCoordinateSystemGroup converts it later.
                this.rubberBandZoomStart = new Point(pt.X, pt.Y);
                e.Handled = true;
            }
        }

        /// <summary>Handles mouse move event - used for zooming</summary>
        /// <param name="e">MouseEventArgs containing data for the event.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!this.CanZoom)
            {
                return;
            }

            // Reset zoom start if mouse button is released
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                // Once the button is released, the start is cleared, so later moves create no
                // rubber band.
                this.rubberBandZoomStart = null;
            }

            // Create visual if required
            if (this.rubberBandZoomStart != null)
            {
                AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this);
                // With no adorner layer above this control, no rubber band is shown and no zoom
                // can be requested.
                if (adornerLayer != null)
                {
                    this.rubberBandZoomAdorner = new RubberBandAdorner(this, this.rubberBandZoomStart);
                    if (this.rubberBandZoomAdorner != null)
                    {
                        adornerLayer.Add(this.rubberBandZoomAdorner);
                        this.rubberBandZoomAdorner.RubberBandUpdated += new EventHandler<RubberBandEventArgs>(this.ZoomUpdateHandler);
                    }
                }
            }

            // While zooming is enabled, every mouse move is marked handled, whether or not a drag
            // is in progress.
            e.Handled = true;
        }

        /// <summary>Handles mouse double click events - used for zooming</summary>
        /// <param name="e">MouseButtonEventArgs containing data for the event.</param>
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!this.CanZoom)
            {
                return;
            }

            this.mouseClickedOnChart = false;
            VisualTreeHelper.HitTest(this, null, this.ChartHitTest, new PointHitTestParameters(e.GetPosition(this)));
            if (this.mouseClickedOnChart)
            {
                this.RaiseRestoreRequestedEvent();
                // The start set by the second click's mouse down is cleared, so moving afterwards
                // does not begin a rubber band from the double-click point.
                this.rubberBandZoomStart = null;
                e.Handled = true;
            }
        }

        /// <summary>Handles the events that should re-draw the chart.</summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnDependencyPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            SimpleLineChart chart = sender as SimpleLineChart;
            // When PlotData is replaced, the collection handler moves from the old series to the
            // new one, so changes to the old series no longer redraw.
            if (e.Property == PlotDataProperty)
            {
                // Need to update event handler for the collection changed event
                DataSeries oldGraphData = e.OldValue as DataSeries;
                DataSeries newGraphData = e.NewValue as DataSeries;
                if (oldGraphData != null)
                {
                    oldGraphData.CollectionChanged -= chart.PlotDataCollectionChangedHandler;
                }

                if (newGraphData != null)
                {
                    newGraphData.CollectionChanged += chart.PlotDataCollectionChangedHandler;
                }
            }

            // Every property registered with this callback triggers a full redraw unless
            // SuppressUpdates is set. Title, the axis labels, CanZoom and SuppressUpdates have no
            // callback and do not redraw.
            chart.UpdateChart();
        }

        /// <summary>Compares two double values to see if they are equal to the decimal places specified in the format string.</summary>
        /// <param name="valueA">First value.</param>
        /// <param name="valueB">Second value.</param>
        /// <param name="formatString">Format string to determine how many decimal places.</param>
        /// <returns>True if the values are equal - else false.</returns>
        private static bool CompareValuesToDecimalPlaces(double valueA, double valueB, string formatString)
        {
            // Values are compared as formatted text, so they are equal when they print the same.
            // With "F2", 0.999 and 1.0 both give "1.00". The format must be a valid numeric format
            // string or ToString throws.
            return valueA.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture) == valueB.ToString(formatString, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Handles changes to the plot data collection - added or removed items.</summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event arguments.</param>
        private void PlotDataCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each single change redraws the whole chart, so adding points one by one costs one
            // UpdateChart each unless SuppressUpdates is set.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
            case NotifyCollectionChangedAction.Remove:
            case NotifyCollectionChangedAction.Replace:
            case NotifyCollectionChangedAction.Move:
            case NotifyCollectionChangedAction.Reset:
                    this.UpdateChart();
                    break;
            default:
                    break;
            }
        }

        /// <summary>Checks whether the mouse click was on the chart.</summary>
        /// <param name="result">HitTestResult containing the results.</param>
        /// <returns>Indicates whether the visual tree can be thoroughly traversed.</returns>
        private HitTestResultBehavior ChartHitTest(HitTestResult result)
        {
            // The test uses the exact Canvas type and the element name. Hits on lines, the
            // polyline or markers do not set the flag themselves, so the walk continues to reach
            // the canvas underneath.
            if (result.VisualHit.GetType() == typeof(Canvas))
            {
                if (((Canvas)result.VisualHit).Name == this.chartCanvas.Name)
                {
                    this.mouseClickedOnChart = true;
                }
            }

            return HitTestResultBehavior.Continue;
        }

        /// <summary>Repaints the chart.</summary>
        private void UpdateChart()
        {
            // While suppressed, the previous drawing stays on screen unchanged.
            if (this.SuppressUpdates)
            {
                return;
            }

            // Wipe the canvasses for redrawing
            this.markerCanvas.Children.Clear();
            this.chartCanvas.Children.Clear();

            // and clear the text canvas - but leave the first two children in the collection
            this.textCanvas.Children.RemoveRange(2, this.textCanvas.Children.Count - 2);

            // If XMin and XMax print the same, there is no X tick data. The X gridlines and ticks
            // are then skipped, and the XMin and XMax labels are always drawn.
            if (CompareValuesToDecimalPlaces(this.XMin, this.XMax, this.XFormat))
            {
                this.xOneTwoFive = null;
            }
            else
            {
                // Only the exact string "F0" counts as integer formatting for the X ticks.
                bool isInteger = this.XFormat == "F0";
                this.xOneTwoFive = new OneTwoFiveData(this.XMin, this.XMax, SimpleLineChart.NumberOfXTickMarks, isInteger);
            }

            // Y tick data is always built. The Y range has no equal-bounds check here.
            this.yOneTwoFive = new OneTwoFiveData(this.YMin, this.YMax, SimpleLineChart.NumberOfYTickMarks, false);

            // Order matters. Sizes come first because the graticule, the plot and the markers all
            // scale to chartCanvas Width and Height. The graticule goes in before the polyline so
            // the line draws over the black border fill. The markers are positioned last, from the
            // final canvas position.
            this.SetCanvasSizesAndPositions();
            this.AddChartGraticule();
            this.PlotChartData();
            this.AddMarkers();
        }

        /// <summary>Sets the canvas size according the the longest strings on the labels and axes.</summary>
        private void SetCanvasSizesAndPositions()
        {
            // Bottom Margin (xLabel - Center)
            var xMaxLabelSize = this.MeasureText(this.XMax.ToString(this.XFormat, System.Globalization.CultureInfo.InvariantCulture));
            // The XMax label is centred on the right edge of the graticule, so half its width is
            // reserved. A 30 px label gives a 17 px right margin.
            double xLabelToRightMargin = (xMaxLabelSize.Width / 2) + SimpleLineChart.TextMargin;
            double bottomMargin = xMaxLabelSize.Height; 
            
            // Left Margin (yLabel - Right justified)
            double yLabelToLeftMargin = this.MeasureText(this.YMin.ToString(this.YFormat, System.Globalization.CultureInfo.InvariantCulture), TextAlignment.Right).Width;
            // Only the intermediate ticks are measured in this loop. The YMin and YMax labels are
            // measured on their own, before and after it.
            for (double y = this.yOneTwoFive.Minimum + this.yOneTwoFive.Spacing; y < this.yOneTwoFive.Maximum; y += this.yOneTwoFive.Spacing)
            {
                Size yLabelSize = this.MeasureText(y.ToString(this.YFormat, System.Globalization.CultureInfo.InvariantCulture), TextAlignment.Right);
                if (yLabelToLeftMargin < yLabelSize.Width)
                {
                    yLabelToLeftMargin = yLabelSize.Width;
                }
            }

            var yMaxLabelSize = this.MeasureText(this.YMax.ToString(this.YFormat, System.Globalization.CultureInfo.InvariantCulture), TextAlignment.Right);
            if (yLabelToLeftMargin < yMaxLabelSize.Width)
            {
                yLabelToLeftMargin = yMaxLabelSize.Width;
            }

            yLabelToLeftMargin += TextToGraticuleGap;

            // Check y left justified max label in case its wider than y labels right justified width
            yMaxLabelSize = this.MeasureText(this.YMax.ToString(this.YFormat, System.Globalization.CultureInfo.InvariantCulture), TextAlignment.Left);
            // The width of the widest right-aligned Y label plus the 3 px gap is replaced by half
            // of the left-aligned YMax width only if that half is larger. The 2 px text margin is
            // then added. For a widest label of 40 px the left margin becomes 45 px.
            if (yMaxLabelSize.Width / 2.0 > yLabelToLeftMargin)
            {
                yLabelToLeftMargin = yMaxLabelSize.Width / 2.0;
            }

            yLabelToLeftMargin += SimpleLineChart.TextMargin;

            bottomMargin += TextToGraticuleGap + TextMargin;
            // The top margin is 22 px, which leaves room for the marker labels above the
            // graticule.
            double topMargin = MarkerLabelToGraticuleGap + TextMargin;

            Canvas.SetLeft(this.chartCanvas, yLabelToLeftMargin);
            Canvas.SetTop(this.chartCanvas, topMargin);
            // Abs keeps the size non-negative when the container is smaller than the margins, for
            // example before the first layout when ActualWidth is 0. A negative Width would throw.
            this.chartCanvas.Width = Math.Abs(this.textCanvas.ActualWidth - (yLabelToLeftMargin + xLabelToRightMargin));
            this.chartCanvas.Height = Math.Abs(this.textCanvas.ActualHeight - (bottomMargin + topMargin));
        }

        /// <summary>Adds the graticule to the chart.</summary>
        private void AddChartGraticule()
        {
            // Border rectangle
            Rectangle borderRect = new Rectangle();
            borderRect.Stroke = this.GridlineColor;
            // The border rectangle is added first so its black fill lies under the gridlines.
            borderRect.Fill = Brushes.Black;
            borderRect.Width = this.chartCanvas.Width;
            borderRect.Height = this.chartCanvas.Height;
            this.chartCanvas.Children.Add(borderRect);

            // Gridlines
            Line gridline = null;

            double firstXTickValid = this.XMin;
            bool firstXTickFound = false;
            double lastXTickValid = this.XMin;
            bool lastXTickFound = false;

            // Vertical gridlines
            if (this.xOneTwoFive != null)
            {
                for (double x = this.xOneTwoFive.Minimum + this.xOneTwoFive.Spacing; x < this.XMax; x += this.xOneTwoFive.Spacing)
                {
                    if (x > this.XMin)
                    {
                        // A value that prints the same as the previous drawn line is skipped. The
                        // first comparison is against XMin, so no line is drawn on the left border
                        // and spacing finer than the format does not give duplicates.
                        if (!CompareValuesToDecimalPlaces(x, lastXTickValid, this.XFormat))
                        {
                            gridline = new Line();
                            this.AddGridlinePattern(gridline);
                            gridline.X1 = this.NormalizePoint(new Point(x, this.YMin)).X;
                            gridline.Y1 = this.NormalizePoint(new Point(x, this.YMin)).Y;
                            gridline.X2 = this.NormalizePoint(new Point(x, this.YMax)).X;
                            gridline.Y2 = this.NormalizePoint(new Point(x, this.YMax)).Y;
                            this.chartCanvas.Children.Add(gridline);
                            if (!firstXTickFound)
                            {
                                firstXTickValid = x;
                                firstXTickFound = true;
                            }

                            lastXTickValid = x;
                            lastXTickFound = true;
                        }
                    }
                }
            }

            // Horizontal gridlines
            for (double y = this.yOneTwoFive.Minimum + this.yOneTwoFive.Spacing; y < this.YMax; y += this.yOneTwoFive.Spacing)
            {
                gridline = new Line();
                this.AddGridlinePattern(gridline);
                gridline.X1 = this.NormalizePoint(new Point(this.XMin, y)).X;
                gridline.Y1 = this.NormalizePoint(new Point(this.XMin, y)).Y;
                gridline.X2 = this.NormalizePoint(new Point(this.XMax, y)).X;
                gridline.Y2 = this.NormalizePoint(new Point(this.XMax, y)).Y;
                this.chartCanvas.Children.Add(gridline);
            }

            // X Ticks
            double actualLeft = (double)this.chartCanvas.GetValue(Canvas.LeftProperty);
            double actualTop = (double)this.chartCanvas.GetValue(Canvas.TopProperty);
            double actualWidth = this.chartCanvas.Width;
            double actualHeight = this.chartCanvas.Height;
            double actualBottom = actualTop + this.chartCanvas.Height;

            firstXTickValid = this.XMin;
            Point firstXTickPoint = default(Point);
            firstXTickFound = false;
            lastXTickValid = this.XMin;
            Point lastXTickPoint = default(Point);
            lastXTickFound = false;

            // Vertical ticks
            if (this.xOneTwoFive != null)
            {
                // Draw the ticks one at a time to get overlap values - this allows us to decide whether to draw XMin and XMax
                // Measure the text each time rather than use a uniform size as this gives a better appearance
                for (double x = this.xOneTwoFive.Minimum + this.xOneTwoFive.Spacing; x < this.XMax; x += this.xOneTwoFive.Spacing)
                {
                    // >= lets a tick fall exactly on XMin, but the comparison below against XMin
                    // then skips it, so the left edge gets no tick here either.
                    if (x >= this.XMin)
                    {
                        if (!CompareValuesToDecimalPlaces(x, lastXTickValid, this.XFormat))
                        {
                            Point pt = this.NormalizePoint(new Point(x, this.YMin));
                            Line lin = new Line();
                            lin.Stroke = Brushes.WhiteSmoke;
                            lin.X1 = pt.X;
                            lin.Y1 = pt.Y;
                            lin.X2 = pt.X;
                            // The tick points 5 px up into the plot, because canvas Y grows
                            // downward.
                            lin.Y2 = pt.Y - 5.0;
                            this.chartCanvas.Children.Add(lin);
                            // The label's x position is in textCanvas coordinates, so the chart
                            // canvas left offset is added. AddTickLabel centres the text on it.
                            this.AddTickLabel(x, this.XFormat, actualLeft + pt.X, actualBottom + TextToGraticuleGap, Orientation.Horizontal);
                            if (!firstXTickFound)
                            {
                                firstXTickValid = x;
                                firstXTickPoint = new Point(pt.X, pt.Y);
                                firstXTickFound = true;
                            }

                            lastXTickValid = x;
                            lastXTickPoint = new Point(pt.X, pt.Y);
                            lastXTickFound = true;
                        }
                    }
                }
            }

            // Horizontal ticks
            for (double y = this.yOneTwoFive.Minimum + this.yOneTwoFive.Spacing; y < this.YMax; y += this.yOneTwoFive.Spacing)
            {
                Point pt = this.NormalizePoint(new Point(this.XMin, y));
                Line lin = new Line();
                lin.Stroke = Brushes.WhiteSmoke;
                lin.X1 = pt.X;
                lin.Y1 = pt.Y;
                lin.X2 = pt.X + 5.0;
                lin.Y2 = pt.Y;
                this.chartCanvas.Children.Add(lin);
                // Y labels are anchored by their right edge, measured from the right side of
                // textCanvas. With ActualWidth 400 and the graticule at left 45, Right is 358, so
                // the text ends at x = 42, which is 3 px before the graticule.
                this.AddTickLabel(y, this.YFormat, this.textCanvas.ActualWidth - (actualLeft - TextToGraticuleGap), pt.Y + actualTop, Orientation.Vertical);
            }
            
            // Add xmin, xmax, ymin, ymax labels if they weren't already displayed as part of the one-two-five steps
            bool displayXMin = this.xOneTwoFive == null || firstXTickFound && !CompareValuesToDecimalPlaces(this.XMin, firstXTickValid, this.XFormat);
            if (displayXMin)
            {
                // If we're displaying XMin, make sure it doesn't overlap XTick[0] 
                if (firstXTickFound)
                {
                    // Get the text size of left justified XMin string
                    Point ptStart = this.NormalizePoint(new Point(this.XMin, this.YMin));
                    double xMinTextPos = ptStart.X + (this.MeasureText(this.XMin.ToString(this.XFormat, System.Globalization.CultureInfo.InvariantCulture), TextAlignment.Left).Width / 2.0);

                    // Get the textsize of the left justified xTicks[0]
                    double firstXTextPos = firstXTickPoint.X - (this.MeasureText(firstXTickValid.ToString(this.XFormat, System.Globalization.CultureInfo.InvariantCulture), TextAlignment.Left).Width / 2.0);

                    // The XMin label, centred on the left edge, is dropped if its right end comes
                    // within 2 px of the first tick label's left end. A 30 px XMin label ends at
                    // 15. A first tick at 20 px with a 30 px label starts at 5, so XMin is
                    // dropped.
                    if (xMinTextPos + TextMargin >= firstXTextPos)
                    {
                        // don't add xmin label
                        displayXMin = false;
                    }
                }
            }

            if (displayXMin)
            {
                this.AddTickLabel(this.XMin, this.XFormat, actualLeft, actualBottom + TextToGraticuleGap, Orientation.Horizontal);
            }

            // Add XMax if it still looks sensible!
            bool displayXMax = this.xOneTwoFive == null || lastXTickFound && !CompareValuesToDecimalPlaces(this.XMax, lastXTickValid, this.XFormat);
            if (displayXMax)
            {
                if (lastXTickFound)
                {
                    Point ptEnd = this.NormalizePoint(new Point(this.XMax, this.YMin));
                    double xMaxTextPos = ptEnd.X - (this.MeasureText(this.XMax.ToString(this.XFormat, System.Globalization.CultureInfo.InvariantCulture), TextAlignment.Left).Width / 2.0);

                    double lastXTextPos = lastXTickPoint.X + (this.MeasureText(lastXTickValid.ToString(this.XFormat, System.Globalization.CultureInfo.InvariantCulture), TextAlignment.Left).Width / 2.0);

                    // This mirrors the XMin check. The XMax label is dropped if its left end comes
                    // within 2 px of the last tick label's right end.
                    if (xMaxTextPos - TextMargin <= lastXTextPos)
                    {
                        // don't add xmax label
                        displayXMax = false;
                    }
                }
            }

            if (displayXMax)
            {
                this.AddTickLabel(this.XMax, this.XFormat, actualLeft + actualWidth, actualBottom + TextToGraticuleGap, Orientation.Horizontal);
            }

            // Y Min/max - check whether y min/max is on a tick and only label 
            // Add ymin
            if (Math.Abs(this.YMin - this.yOneTwoFive.Minimum) <= 0.0001)
            {
                this.AddTickLabel(this.YMin, this.YFormat, this.textCanvas.ActualWidth - (actualLeft - TextToGraticuleGap), actualTop + actualHeight, Orientation.Vertical);
            }

            // Add ymax
            if (Math.Abs(this.YMax - this.yOneTwoFive.Maximum) <= 0.0001)
            {
                this.AddTickLabel(this.YMax, this.YFormat, this.textCanvas.ActualWidth - (actualLeft - TextToGraticuleGap), actualTop, Orientation.Vertical);
            }
        }

        /// <summary>Adds a tick to the chart</summary>
        /// <param name="value">The value for the tick</param>
        /// <param name="format">Format indicating the number of decimal places for values</param>
        /// <param name="textXPosition">The x position of the text</param>
        /// <param name="textYPosition">The y position of the text</param>
        /// <param name="axisOrientation">The orientation of the axis</param>
        private void AddTickLabel(double value, string format, double textXPosition, double textYPosition, Orientation axisOrientation)
        {
            // Generally add ticks starting on the graticule (i.e. the left hand end) but if at the right hand end then we need to add it "backwards" - right aligned
            TextBlock textBlock = new TextBlock();
            textBlock.Foreground = Brushes.WhiteSmoke;
            textBlock.Text = value.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
            // Measuring with unbounded size fills DesiredSize before layout, which the centring
            // below needs.
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            this.textCanvas.Children.Add(textBlock);

            if (axisOrientation == Orientation.Horizontal)
            {
                Canvas.SetLeft(textBlock, textXPosition - textBlock.DesiredSize.Width / 2.0);
                Canvas.SetTop(textBlock, textYPosition);
            }
            else
            {
                // Vertical-axis labels are right-anchored, so textXPosition is a distance from the
                // right edge of textCanvas, not an x coordinate.
                Canvas.SetRight(textBlock, textXPosition);
                Canvas.SetTop(textBlock, textYPosition - textBlock.DesiredSize.Height / 2.0);
            }
        }

        /// <summary>Measures the size of a text string</summary>
        /// <param name="text">Text to be measured</param>
        /// <param name="alignment">Alignment of the text within the block</param>
        /// <returns>Size of the text</returns>
        private Size MeasureText(string text, TextAlignment alignment = TextAlignment.Left)
        {
            // This TextBlock is never added to the tree, so it measures with its own default text
            // settings.
            TextBlock textBlock = new TextBlock();
            textBlock.Text = text;
            textBlock.TextAlignment = alignment;
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return textBlock.DesiredSize;
        }

        /// <summary>Adds the markers to the chart.</summary>
        private void AddMarkers()
        {
            // Ensure old markers are removed from the marker event handler
            if (this.markerA != null)
            {
                // Handlers are removed before the HasMarkers check, so markers left from an
                // earlier redraw stop updating the readouts even when markers are turned off.
                this.markerA.MarkerMoved -= this.HandleMarkerMoved;
            }

            if (this.markerB != null)
            {
                this.markerB.MarkerMoved -= this.HandleMarkerMoved;
            }

            if (!this.HasMarkers)
            {
                return;
            }

            double actualLeft = (double)this.chartCanvas.GetValue(Canvas.LeftProperty);
            double actualTop = (double)this.chartCanvas.GetValue(Canvas.TopProperty);
            // Canvas.Left is NaN until it has been set. In that case no markers are placed.
            if (double.IsNaN(actualLeft) || double.IsNaN(actualTop))
            {
                return;
            }

            this.markerCanvas.Width = this.chartCanvas.Width;
            this.markerCanvas.Height = this.chartCanvas.Height;

            Canvas.SetTop(this.markerCanvas, actualTop);
            Canvas.SetLeft(this.markerCanvas, actualLeft);

            if (this.KeepMarkerPointsOnChartUpdate)
            {
                if (this.PlotData != null)
                {
                    if (this.PlotData.Count > 0)
                    {
                        // Data may have shrunk since the indices were captured, so they are
                        // clamped to the last point. Index 120 with 100 points becomes 99. With
                        // empty data the old positions are left as they are.
                        if (this.preservedMarkerAIndex >= this.PlotData.Count)
                        {
                            this.preservedMarkerAIndex = this.PlotData.Count - 1;
                        }

                        this.markerA.Position = this.PlotData[this.preservedMarkerAIndex].X;

                        if (this.preservedMarkerBIndex >= this.PlotData.Count)
                        {
                            this.preservedMarkerBIndex = this.PlotData.Count - 1;
                        }

                        this.markerB.Position = this.PlotData[this.preservedMarkerBIndex].X;
                    }
                }
            }

            // Initial values are not critical - but will avoid a last minute line/sliding effect
            double initialMarkerAValue = this.GetInitialMarkerPosition(this.markerA);
            double initialMarkerBValue = this.GetInitialMarkerPosition(this.markerB);

            // Marker (currently one horizontal)
            this.MarkerALabel = "A";
            this.markerA = new Marker(
                this.MarkerALabel,
                CommonBrushes.Marker,
                initialMarkerAValue,
                this.XMin,
                this.XMax,
                this.YMin,
                this.YMax,
                this.markerCanvas);

            this.MarkerBLabel = "B";
            this.markerB = new Marker(
                this.MarkerBLabel,
                CommonBrushes.Marker,
                initialMarkerBValue,
                this.XMin,
                this.XMax,
                this.YMin,
                this.YMax,
                this.markerCanvas);

            this.markerCanvas.Children.Add(this.markerA);
            this.markerCanvas.Children.Add(this.markerB);
            this.markerA.MarkerMoved += new EventHandler<MarkerMovedEventArgs>(this.HandleMarkerMoved);
            this.markerB.MarkerMoved += new EventHandler<MarkerMovedEventArgs>(this.HandleMarkerMoved);

            // Each new marker snaps to its nearest data point and refreshes its readout and data
            // point property.
            this.UpdateMarker(this.markerA);
            this.UpdateMarker(this.markerB);
        }

        /// <summary>Gets the initial marker position.</summary>
        /// <param name="marker">Marker that indicates the property.</param>
        /// <returns>Value to initialise the marker.</returns>
        private double GetInitialMarkerPosition(Marker marker)
        {
            // The first draw has no previous marker, and empty or missing data has nothing to snap
            // to. Both start at XMin.
            if (marker == null)
            {
                return this.XMin;
            }

            if (this.PlotData == null)
            {
                return this.XMin;
            }

            if (this.PlotData.Count == 0)
            {
                return this.XMin;
            }

            // Without follow-zoom the old position is kept even outside the range. With it, the
            // position is clamped. With XMin 10 and XMax 20, a position of 25 becomes 20.
            if (!this.MarkersFollowZoom)
            {
                return marker.Position;
            }

            if (marker.Position < this.XMin)
            {
                return this.XMin;
            }

            if (marker.Position > this.XMax)
            {
                return this.XMax;
            }

            return marker.Position;
        }

        /// <summary>Update markers when moved.</summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleMarkerMoved(object sender, EventArgs e)
        {
            this.UpdateMarker(sender as Marker);
        }

        /// <summary>Updates the marker value.</summary>
        /// <param name="marker">Marker that has been moved.</param>
        private void UpdateMarker(Marker marker)
        {
            Point pt;
            // The marker is matched by reference. Anything that is not markerA is treated as
            // markerB, including a null sender.
            if (object.ReferenceEquals(marker, this.markerA))
            {
                pt = this.MoveMarkerToDataPoint(this.markerA);
                // The readout changes only for a valid point, so with no data the previous text,
                // "-" by default, stays. The data point property is still set, to NaN.
                if (!double.IsNaN(pt.X))
                {
                    this.MarkerAReadout = this.CreateMarkerReadout(pt);
                }

                this.SetValue(MarkerADataPointKey, pt);
                return;
            }

            pt = this.MoveMarkerToDataPoint(this.markerB);
            if (!double.IsNaN(pt.X))
            {
                this.MarkerBReadout = this.CreateMarkerReadout(pt);
            }

            this.SetValue(MarkerBDataPointKey, pt);
        }

        /// <summary>Moves the marker to the closest data point.</summary>
        /// <param name="marker">Marker to be moved.</param>
        /// <returns>Data point.</returns>
        private Point MoveMarkerToDataPoint(Marker marker)
        {
            if (this.PlotData == null)
            {
                return new Point(double.NaN, double.NaN);
            }

            Point pt = this.PlotData.GetNearestPointTo(marker.Position);
            // A NaN X is treated as "no point", and the marker is left where it was.
            if (!double.IsNaN(pt.X))
            {
                marker.Position = pt.X;
            }

            return pt;
        }

        /// <summary>Creates the marker readout text.</summary>
        /// <param name="point">Point in the data associated with the marker.</param>
        /// <returns>Text for the readout.</returns>
        private string CreateMarkerReadout(Point point)
        {
            // This builds a composite format from the axis formats. XFormat "F2" with units "MHz"
            // and YFormat "F1" with "%" gives "{0:F2} MHz, {1:F1}%", for example "2412.00 MHz,
            // 12.5%". This uses the current culture, unlike the axis labels, which use the
            // invariant culture.
            string markerReadoutFormatstring = string.Format("{{0:{0}}}{1}, {{1:{2}}}{3}", this.XFormat, this.GetUnitsDisplayText(this.XUnits), this.YFormat, this.GetUnitsDisplayText(this.YUnits));
            return string.Format(markerReadoutFormatstring, point.X, point.Y);
        }

        /// <summary>Gets the display text of the units for the readout.</summary>
        /// <param name="units">Required units.</param>
        /// <returns>Units for the readout.</returns>
        private string GetUnitsDisplayText(string units)
        {
            if (string.IsNullOrEmpty(units))
            {
                return string.Empty;
            }

            // "%" is attached to the number with no space. Other units get a leading space.
            if (units == "%")
            {
                return units;
            }

            return string.Format(" {0}", units);
        }

        /// <summary>Plots the data on the chart.</summary>
        private void PlotChartData()
        {
            if (this.PlotData == null)
            {
                return;
            }

            // Null data draws no line. Points are converted to pixels before decimation, so
            // decimation works in canvas coordinates.
            Polyline polyline = new Polyline();
            polyline.Points = this.NormalisePlotData(this.PlotData);
            if (this.CanDecimate)
            {
                polyline.Points = this.MaxMinDecimation(polyline.Points, 0, polyline.Points.Count() - 1);
            }

            polyline.Stroke = this.PlotData.LineColor;
            polyline.StrokeThickness = this.PlotData.LineThickness;
            polyline.StrokeDashArray = LinePattern.GetPattern(this.PlotData.Linepattern);
            this.chartCanvas.Children.Add(polyline);
        }

        /// <summary>Normalises the plot data to the dimensions of the chart canvas.</summary>
        /// <param name="plotData">Data to plot.</param>
        /// <returns>Dimension normalised data points.</returns>
        private PointCollection NormalisePlotData(IEnumerable<Point> plotData)
        {
            PointCollection normalisedPlotData = new PointCollection();
            foreach (Point pt in plotData)
            {
                normalisedPlotData.Add(this.NormalizePoint(pt));
            }

            return normalisedPlotData;
        }

        /// <summary>Normalises a given point to the dimension of the chart canvas.</summary>
        /// <param name="pt">Point to normalise.</param>
        /// <returns>Dimension normalised point.</returns>
        private Point NormalizePoint(Point pt)
        {
            // These fallback sizes apply only if this runs before SetCanvasSizesAndPositions has
            // set Width and Height.
            if (double.IsNaN(this.chartCanvas.Width))
            {
                this.chartCanvas.Width = 270;
            }

            if (double.IsNaN(this.chartCanvas.Height))
            {
                this.chartCanvas.Height = 250;
            }

            // X maps linearly from [XMin, XMax] to [0, Width]. Y is flipped so YMin is at the
            // bottom. With a 0..10 range, Width 270 and Height 250, (5, 2) maps to (135, 200).
            return new Point()
            {
                X = (pt.X - this.XMin) * this.chartCanvas.Width / (this.XMax - this.XMin),
                Y = this.chartCanvas.Height - ((pt.Y - this.YMin) * this.chartCanvas.Height / (this.YMax - this.YMin))
            };
        }

        /// <summary>Reduce number of points to display in the collection using max-min decimation.</summary>
        /// <param name="plotData">Points to be reduced.</param>
        /// <param name="firstIndex">Index of the first point to decimate.</param>
        /// <param name="lastIndex">Index of the last point to decimate.</param>
        /// <returns>Reduced number of data points to display.</returns>
        private PointCollection MaxMinDecimation(PointCollection plotData, int firstIndex, int lastIndex)
        {
            int numberOfPointsInDecimationRange = lastIndex - firstIndex + 1;
            int xPixelCount = (int)this.chartCanvas.ActualWidth;
            // Up to four points per horizontal pixel are drawn unchanged. ActualWidth is the width
            // from the last layout pass, and can differ from the Width that
            // SetCanvasSizesAndPositions has just set.
            if (numberOfPointsInDecimationRange <= xPixelCount * 4)
            {
                return plotData;
            }

            // Beyond that, the range is cut into two segments per pixel and each segment keeps at
            // most two points, so at most four points per pixel remain. For 500 px and 10,000
            // points this gives 1000 segments of 10 points and at most 2000 points.
            int numberOfSegments = xPixelCount * 2;
            int pointsPerSegment = (int)Math.Ceiling((double)numberOfPointsInDecimationRange / numberOfSegments);
            PointCollection decimatedPlotData = new PointCollection();
            bool reachedEndOfData = false;
            int dataIndex = firstIndex;
            for (int i = 0; !reachedEndOfData && i < numberOfSegments; ++i)
            {
                // Get max and min for the segment
                double minYValue = double.MaxValue;
                int minPointIndex = 0;
                double maxYValue = double.MinValue;
                int maxPointIndex = 0;
                for (int j = 0; !reachedEndOfData && j < pointsPerSegment; ++j)
                {
                    // Y here is already in canvas pixels, where larger values sit lower on screen.
                    // Both extremes are kept, so which one counts as max or min on screen does not
                    // matter.
                    Point currentPlotData = plotData.ElementAt(dataIndex);
                    if (currentPlotData.Y > maxYValue)
                    {
                        maxPointIndex = dataIndex;
                        maxYValue = currentPlotData.Y;
                    }

                    if (currentPlotData.Y < minYValue)
                    {
                        minPointIndex = dataIndex;
                        minYValue = currentPlotData.Y;
                    }

                    dataIndex++;
                    reachedEndOfData = dataIndex >= lastIndex;
                }

                // want to keep best picture, so don't allow min/max of same segment to interfere with one another
                if (minPointIndex < maxPointIndex)
                {
                    // keep min/max orders
                    decimatedPlotData.Add(plotData.ElementAt(minPointIndex));
                    decimatedPlotData.Add(plotData.ElementAt(maxPointIndex));
                }
                else if (minPointIndex > maxPointIndex)
                {
                    // keep max/min order
                    decimatedPlotData.Add(plotData.ElementAt(maxPointIndex));
                    decimatedPlotData.Add(plotData.ElementAt(minPointIndex));
                }
                else
                {
                    // keep just the one value
                    decimatedPlotData.Add(plotData.ElementAt(minPointIndex));
                }
            }

            return decimatedPlotData;
        }

        /// <summary>Adds a dash pattern to a gridline.</summary>
        /// <param name="gridline">Full gridline to have the pattern added.</param>
        private void AddGridlinePattern(Line gridline)
        {
            gridline.Stroke = this.GridlineColor;
            gridline.StrokeThickness = 1.0;
            gridline.StrokeDashArray = LinePattern.GetPattern(this.GridlinePattern);
        }

        /// <summary>Updates the chart margins using the textcanvas values when the canvas size changes.</summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event arguments.</param>
        private void OnChartContainerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Margins depend on the textCanvas ActualWidth and ActualHeight, so every resize
            // rebuilds the whole chart.
            this.UpdateChart();
        }

        /// <summary>Handles the RubberBand ZoomRequested event.</summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Event arguments.</param>
        private void ZoomUpdateHandler(object sender, RubberBandEventArgs e)
        {
            // Zoom only if a minimum size is drawn on the chart
            if (Math.Abs(e.TopLeft.X - e.BottomRight.X) > SystemParameters.MinimumHorizontalDragDistance)
            {
                if (Math.Abs(e.TopLeft.Y - e.BottomRight.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Transform adorner start/end points to the plot coordinate system
                    TransformGroup transformToZoomRegionCoordSystem = this.GetTransformToGraphCoordinateSystemGroup();
                    // Because of the Y flip, a screen point higher up gives a larger data Y.
                    // Handlers get the two dragged corners in data units, not ordered min/max
                    // pairs.
                    Point zoomStart = transformToZoomRegionCoordSystem.Transform(e.TopLeft);
                    Point zoomEnd = transformToZoomRegionCoordSystem.Transform(e.BottomRight);

                    // Request a zoom in the adorner region
                    this.RaiseZoomRequestedEvent(zoomStart, zoomEnd);
                }
            }

            // Remove adorner visual
            if (this.rubberBandZoomAdorner != null)
            {
                this.rubberBandZoomAdorner.RubberBandUpdated -= this.ZoomUpdateHandler;
                this.rubberBandZoomAdorner = null;
            }

            // Reset the zoom start point
            this.rubberBandZoomStart = null;
        }

        /// <summary>Calculates a transform group to transform point coordinates from the UI coordinate system to the data coordinate system.</summary>
        /// <returns>Transform group for converting points from UI coordinate system to the data coordinate system.</returns>
        private TransformGroup GetTransformToGraphCoordinateSystemGroup()
        {
            TransformGroup transformToZoomRegionCoordSystem = new TransformGroup();

            // Offset transform to the zoom region and scale to the data.
            Point chartCanvasOnScreenPosition = this.chartCanvas.TransformToAncestor(this).Transform(new Point(0, 0));

            transformToZoomRegionCoordSystem.Children.Add(new TranslateTransform(-chartCanvasOnScreenPosition.X, -chartCanvasOnScreenPosition.Y));
            // Pixels are scaled to data units with Y negated, because canvas Y grows downward
            // while data Y grows upward. The last translate puts the canvas origin at (XMin,
            // YMax). With XMin 0, XMax 10 over 250 px and YMin 0, YMax 100 over 200 px, a point
            // 125 px right and 50 px down maps to (5, 75).
            transformToZoomRegionCoordSystem.Children.Add(new ScaleTransform(Math.Abs(this.XMax - this.XMin) / this.chartCanvas.RenderSize.Width, -(Math.Abs(this.YMax - this.YMin) / this.chartCanvas.RenderSize.Height)));
            transformToZoomRegionCoordSystem.Children.Add(new TranslateTransform(this.XMin, this.YMax));

            transformToZoomRegionCoordSystem.Freeze();
            return transformToZoomRegionCoordSystem;
        }

        /// <summary>Handles the ZoomRequestedEvent.</summary>
        /// <param name="start">The start point for the Zoom request.</param>
        /// <param name="end">The end point for the Zoom request.</param>
        private void RaiseZoomRequestedEvent(Point start, Point end)
        {
            ZoomRequestedEventArgs newEventArgs = new ZoomRequestedEventArgs(start, end);
            // One args object is raised twice. The tunnelling preview goes first, and the bubbling
            // event is raised only if no preview handler set Handled, so an ancestor can cancel
            // the zoom.
            newEventArgs.RoutedEvent = PreviewZoomRequestedEvent;
            this.RaiseEvent(newEventArgs);
            if (!newEventArgs.Handled)
            {
                newEventArgs.RoutedEvent = ZoomRequestedEvent;
                this.RaiseEvent(newEventArgs);
            }
        }

        /// <summary>Handles the RestoreRequestedEvent.</summary>
        private void RaiseRestoreRequestedEvent()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs();
            // Same preview-then-bubble order as the zoom request, so a preview handler that sets
            // Handled stops the restore.
            newEventArgs.RoutedEvent = PreviewRestoreRequestedEvent;
            this.RaiseEvent(newEventArgs);
            if (!newEventArgs.Handled)
            {
                newEventArgs.RoutedEvent = RestoreRequestedEvent;
                this.RaiseEvent(newEventArgs);
            }
        }
    }
}
