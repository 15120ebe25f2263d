using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters;


namespace Rendalor.SELNOVAN.CombiView.Viewer.CaptureProfile
{
    /// <summary>
    /// Provides a *packet* item used to display Packet information within the graph.
    /// </summary>
    public class Packet : PacketPlotter, IScaleable
    {
        #region Graph Layout Constants

        /// <summary>
        /// Vertical extent of a packet in graph units; the horizontal extent is StartTime to
        /// EndTime.
        /// </summary>
        const double GraphBottom = 0.0;
        const double GraphTop = 100.0;
        const double PacketTop = 80.0;

        #endregion Graph Layout Constants


        #region Packet Style Constants

        const double MeasurementValidSelectedOpacity = 1.0;
        const double MeasurementValidOpacity = 0.7;
        const double MeasurementInvalidOpacity = 0.5; // Uses a lower opacity because no color overlay will be applied at this setting

        const double MeasurementValidSelectedThickness = 4.0;
        const double MeasurementValidThickness = 2.0;
        const double MeasurementInvalidThickness = 1.0;

        #endregion Packet Style Constants


        #region Packet Properties

        /// <summary>
        /// Bound to packetInfo in the constructor, so its callback restyles the packet when the
        /// source value changes. With no render option here, redrawing comes from the Pen the
        /// callback sets.
        /// </summary>
        private static readonly DependencyProperty MeasurementsAvailableProperty = DependencyProperty.Register("MeasurementsAvailable", typeof(bool), typeof(Packet), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, OnMeasurementsAvailableChanged));

        /// <summary>
        /// TwoWay: setting Selected writes back to packetInfo.Selected.
        /// </summary>
        private static readonly DependencyProperty SelectedProperty = DependencyProperty.Register("Selected", typeof(bool), typeof(Packet), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, OnSelectedChanged));

        public bool Selected
        {
            get { return (bool)GetValue(SelectedProperty); }
            set { SetValue(SelectedProperty, value); }
        }

        #endregion Packet Properties


        #region Private Data Members

        IPacketInfo packetInfo;
        double scaleFactor;
        Point mousePosition;
        bool mouseUseValid;

        ToolTip packetToolTip;

        #endregion Private Data Members


        #region Packet Constructor

        /// <summary>
        /// Constructs a Packet object which displays a Packets occurrence in a Graph.
        /// </summary>
        /// <param name="packetInfo">The Packet information that this object represents in the graph.</param>
        /// <param name="scaleFactor">The scale factor to apply that determines the width.</param>
        public Packet(IPacketInfo packetInfo, double scaleFactor)
            : base(new GraphSize(new Point(packetInfo.StartTime, GraphBottom), new Point(packetInfo.EndTime, GraphTop)))
        {
            // packetInfo must not be null, because the base call reads it before this body runs.
            // Width is TotalTime times ScaleFactor and usually fractional, so pixel rounding is
            // off to keep the packet edges at their times.
            UseLayoutRounding = false;
            SnapsToDevicePixels = false;

            // Must come before ScaleFactor and the bindings, which read packetInfo.
            this.packetInfo = packetInfo;

            ScaleFactor = scaleFactor;

            // If a bound value is already true, its callback runs now, before the tooltip exists.
            // The ToolTip null check in SetToolTipVisibility covers that.
            SetMeasurementsAvailableBinding();
            SetSelectedBinding();

            mouseUseValid = false; // Mouse interactions are normally not allowed, but may be enabled later upon clicking in the packet.
            // IsMousable is what controls tooltips and measurement availability; therefore, set the backing store value to false.

            // Create a tooltip: NOTE: The visibility of this object is managed by the visibility property
            StringBuilder toolTipContent = new StringBuilder();
            // Index is zero-based, so packet 0 is shown as "packet 1"; the segment index fallback
            // works the same way.
            toolTipContent.AppendFormat("Click to select the results for packet {0} in segment ", packetInfo.Index + 1);
            // A blank or whitespace segment name falls back to the segment number.
            if (!String.IsNullOrEmpty(packetInfo.SegmentContainer.Name) && !String.IsNullOrWhiteSpace(packetInfo.SegmentContainer.Name))
            {
                toolTipContent.AppendFormat("{0}.", packetInfo.SegmentContainer.Name);
            }
            else
            {
                toolTipContent.AppendFormat("{0}.", packetInfo.SegmentContainer.Index + 1);
            }
            packetToolTip = new ToolTip();
            packetToolTip.Content = toolTipContent.ToString();
            ToolTip = packetToolTip;
            // Starts collapsed because mouseUseValid is still false.
            SetToolTipVisibility();

            // Make sure this packet cannot be moused if there are no measurements available
            IsHitTestVisible = this.packetInfo.MeasurementsAvailable;
        }

        #endregion Packet Constructor


        #region Packet Properties

        public double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;
                // Pixel width is duration times scale, e.g. TotalTime 50 at 2.0 gives Width 100.
                this.Width = packetInfo.TotalTime * scaleFactor;
            }
        }

        public bool IsMousable
        {
            // Setting this true is not enough; the packet reacts only while its measurements are
            // also available.
            get { return mouseUseValid && packetInfo.MeasurementsAvailable; }
            set 
            {
                mouseUseValid = value;
                SetToolTipVisibility();
            }
        }

        #endregion Packet Properties


        #region Render Methods

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            if (String.IsNullOrWhiteSpace(packetInfo.Name)) { return; } // There is nothing to print out in the packets area

            FormattedText formattedText = new FormattedText(
                packetInfo.Name, 
                CultureInfo.CurrentCulture, 
                FlowDirection.LeftToRight,
                new Typeface("Tahoma"), 
                11,
                Brushes.Ivory);

            // Draw the Packet label
            // We need to check to "see if there's enough room", but the draw cannot be simply based on the width, because it 
            //   it applies a 90 degree transformation.  This check must be based on the length of the text before it has been transformed.
            if (formattedText.Height < ActualWidth)
            {
                // Compute start offset of the text (in packet width percentage) based on the rampup time of the packet
                double textXShift = ActualWidth * (packetInfo.RampUpTime - packetInfo.StartTime) / (packetInfo.EndTime - packetInfo.StartTime);

                // Compute the vertical shift
                double textYShift = (ActualHeight - formattedText.Width - 8) / 2; // Note: The vertical shift should be based on the actual width because the text will be transformed             

                // The label starts where the ramp-up begins. StartTime 0, EndTime 100, RampUpTime
                // 20 and ActualWidth 50 give textXShift 10 px. textYShift centres the rotated
                // text, whose length runs along y, then lifts it 4 px: height 200 and text width
                // 60 give 66.
                dc.PushTransform(new TranslateTransform(textXShift, textYShift)); // Apply the start shift and move it away from the edge
                // Pivoting on the text's bottom-left corner makes the rotated text span its own
                // height along x, starting at the translated x.
                dc.PushTransform(new RotateTransform(90.0, 0, formattedText.Height)); // This rotates the text so that it's vertical
                dc.DrawText(formattedText, new Point());
                // The two pops undo the two pushes; they must stay paired, or later drawing
                // inherits the transforms.
                dc.Pop();
                dc.Pop();
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            // The baseline and edge nudges are measured in pixels, so the points are rebuilt for
            // every new size. Assigning ItemsSource redraws them.
            IEnumerable<Point> points = CreateSimulatedPacketPoints(sizeInfo.NewSize.Height, sizeInfo.NewSize.Width);
            ItemsSource = points;
        }

        #endregion Render Methods


        #region Input/Capture Methods

        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            if (IsMousable)
            {
                // Extract Mouse Position
                mousePosition = e.GetPosition(this);
                // The inverse maps the pixel position back to graph units so it can be compared
                // with the ramp times. Only the plateau between ramp-up and ramp-down counts as
                // hovering.
                GeneralTransform gt = GetTransformGroup(RenderSize).Inverse; // gt = general transformer
                mousePosition = gt.Transform(mousePosition);

                if (mousePosition.X >= packetInfo.RampUpTime && mousePosition.X <= packetInfo.RampDownTime)
                {
                    SetHoverStyle();

                    // Hovering always shows full opacity, overriding the opacity SetPacketStyle
                    // chose.
                    Opacity = MeasurementValidSelectedOpacity;

                    e.Handled = true;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (IsMousable)
            {
                // Extract Mouse Position
                mousePosition = e.GetPosition(this);
                GeneralTransform gt = GetTransformGroup(RenderSize).Inverse; // gt = General Transformer
                mousePosition = gt.Transform(mousePosition);

                if (mousePosition.X >= packetInfo.RampUpTime && mousePosition.X <= packetInfo.RampDownTime)
                {
                    SetHoverStyle();

                    Opacity = MeasurementValidSelectedOpacity;

                    e.Handled = true; // The packet should absorb the MouseMove event so the underlying graph area does not
                }
                else
                {
                    // Over a ramp or a flat end, the hover ends and the normal style returns.
                    SetSelectedStyle();
                }
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            if (IsMousable)
            {
                SetSelectedStyle();
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if(IsMousable)
            {
                // Select this packet
                if (!packetInfo.Selected)
                {
                    SelectThisPacket();
                }

                e.Handled = true;

                SetHoverStyle();
            }
        }
       
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // These points use RenderSize as it stands now; OnRenderSizeChanged rebuilds them when
            // the size changes.
            ConfigureLinePlotter();
        }

        #endregion Input/Capture Methods


        #region Dependency Property Callbacks

        static void OnMeasurementsAvailableChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as Packet).OnMeasurementsAvailableChanged(e);
        }

        static void OnSelectedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as Packet).OnSelectedChanged(e);
        }

        #endregion Dependency Property Callbacks


        #region Private Members

        private void SetToolTipVisibility()
        {
            // Did this to get around a multi-threading violation related to multiple BackgroundWorkers working on different cases.
            Dispatcher.Invoke(new Action(
                        delegate()
                        {
                            // Binding callbacks can run during construction, before packetToolTip
                            // exists, and this check skips them. The tooltip shows only on a
                            // mousable packet that is not selected.
                            if (ToolTip != null)
                            {
                                packetToolTip.Visibility = (IsMousable && !Selected) ? Visibility.Visible : Visibility.Collapsed;
                            }
                        }));
        }

        /// <summary>
        /// Set this packet as selected; unselect any others.
        /// </summary>
        void SelectThisPacket()
        {
            // OnMouseLeftButtonUp calls this only for an unselected packet, so from there the
            // toggle always sets true. The command gets packetInfo as its parameter and this
            // packet as its target.
            packetInfo.Selected = !packetInfo.Selected;
            SetSelectedStyle();

            CombiViewUICommands.SelectPacket.Execute(packetInfo, this);
        }

        void SetHoverStyle()
        {
            if (packetInfo.MeasurementsAvailable)
            {
                SetPacketStyle();
            }

            // Hover styling is the normal packet style, and callers raise the opacity afterwards.
            // The command carries true on hover and false when the hover ends.
            CombiViewUICommands.HoverOverPacket.Execute(true, this);
        }

        void SetSelectedStyle()
        {
            SetPacketStyle();
            CombiViewUICommands.HoverOverPacket.Execute(false, this);
        }

        IEnumerable<Point> CreateSimulatedPacketPoints(double pixelHeight, double pixelWidth)
        {
            // Lifts the baseline 2 px above the graph bottom, in graph units. GraphSize.Height /
            // pixelHeight is units per pixel, so 100 units over 200 px gives PacketBottom 1.0.
            double PacketBottom = GraphBottom + (2 * (GraphSize.Height / pixelHeight));

            IList<Point> points;

            // Unless both ramp times are set, the packet is drawn as a flat line along the
            // baseline.
            if (Double.IsNaN(packetInfo.RampUpTime) || Double.IsNaN(packetInfo.RampDownTime))
            {
                points = new Point[] { new Point(packetInfo.StartTime, PacketBottom), new Point(packetInfo.EndTime, PacketBottom) };
            }
            else
            {
                points = new Point[6];

                double rampUpTime = packetInfo.RampUpTime;
                if (rampUpTime == packetInfo.StartTime)
                {
                    // A ramp lying on the packet edge is moved 2 px inward, so the vertical edge
                    // sits inside the element. With 50 units over 100 px, it moves 1.0 unit.
                    rampUpTime = rampUpTime + (2 * (GraphSize.Width / pixelWidth));
                }
                
                double rampDownTime = packetInfo.RampDownTime;
                if (rampDownTime == packetInfo.EndTime)
                {
                    rampDownTime = rampDownTime - (2 * (GraphSize.Width / pixelWidth));
                }

                // Shape: baseline, rise at ramp-up to 70 of the 100-unit height, plateau, fall at
                // ramp-down, then baseline to the end.
                points[0] = new Point(packetInfo.StartTime, PacketBottom);
                points[1] = new Point(rampUpTime, PacketBottom);
                points[2] = new Point(rampUpTime, 70.0);
                points[3] = new Point(rampDownTime, 70.0);
                points[4] = new Point(rampDownTime, PacketBottom);
                points[5] = new Point(packetInfo.EndTime, PacketBottom);
            }

            return points;
        }

        void SetMeasurementsAvailableBinding()
        {
            Binding measurementsAvailableBinding = new Binding("MeasurementsAvailable");
            measurementsAvailableBinding.Source = packetInfo;
            // OneWay: the packet follows the source and never writes MeasurementsAvailable back.
            measurementsAvailableBinding.Mode = BindingMode.OneWay;
            measurementsAvailableBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            measurementsAvailableBinding.Converter = DebugValueConverter.Instance;

            SetBinding(MeasurementsAvailableProperty, measurementsAvailableBinding);
        }

        void SetSelectedBinding()
        {
            Binding selectedBinding = new Binding("Selected");
            selectedBinding.Source = packetInfo;
            selectedBinding.Mode = BindingMode.TwoWay;
            selectedBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            selectedBinding.Converter = DebugValueConverter.Instance;

            SetBinding(SelectedProperty, selectedBinding);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:AvoidUnusedParameters", Justification = "This method is an event handler and 'e' must be present in the parameter list")]
        void OnMeasurementsAvailableChanged(DependencyPropertyChangedEventArgs e)
        {
            // Packets without measurements take no mouse input at all.
            IsHitTestVisible = packetInfo.MeasurementsAvailable;
            SetPacketStyle();

            SetToolTipVisibility();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:AvoidUnusedParameters", Justification = "This method is an event handler and 'e' must be present in the parameter list")]
        void OnSelectedChanged(DependencyPropertyChangedEventArgs e)
        {
            SetSelectedStyle();
            SetToolTipVisibility();
        }

        /// <summary>
        /// Set the style and transparency of this packet based on it's measurement status.
        /// </summary>
        void SetPacketStyle()
        {
            // With measurements and selected: opacity 1.0, width 4, Trace2. With measurements:
            // 0.7, width 2, Trace1. Without: 0.5, width 1, Trace1. Each Pen assignment rebuilds
            // the plot through OnPenChanged.
            if (packetInfo.MeasurementsAvailable)
            {
                if (packetInfo.Selected)
                {
                    Opacity = MeasurementValidSelectedOpacity;
                    Pen = new Pen(CommonBrushes.Trace2, MeasurementValidSelectedThickness);
                }
                else
                {
                    Opacity = MeasurementValidOpacity;
                    Pen = new Pen(CommonBrushes.Trace1, MeasurementValidThickness);
                }
            }
            else
            {
                Opacity = MeasurementInvalidOpacity;
                Pen = new Pen(CommonBrushes.Trace1, MeasurementInvalidThickness);
            }
        }

        void ConfigureLinePlotter()
        {
            // Transparent rather than null, because a null Fill would clear the visuals without
            // rebuilding them.
            Fill = Brushes.Transparent;
            SetPacketStyle();

            DataContext = packetInfo; // This will be helpful for bindings (i.e. need a datacontext setup for this control)
            IEnumerable<Point> points = CreateSimulatedPacketPoints(RenderSize.Height, RenderSize.Width);
            ItemsSource = points;
        }

        #endregion Private Members
    }
}
