/*
 * Draws one capture segment as a WPF panel: a rectangle outlined with a boundary pen and the
 * segment name, with the base class's packet elements inside it. The Selected dependency property
 * is two-way bound to the segment info's Selected flag, and each change swaps the boundary pen and
 * recomputes tooltip visibility. Mouse handlers act only while IsMousable is true: they map the
 * pointer into graph time through graphSize and show a hover pen when it lies between StartTime
 * and EndTime. A left click on an unselected, non-dummy segment deselects its packets, marks the
 * segment selected and executes SelectSegment.
 */
#pragma warning disable 1591

namespace Rendalor.SELNOVAN.CombiView.Viewer.CaptureProfile
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters;

    public class Segment : InfoCollectionToElementStackPanel<IPacketInfo, Packet>
    {
        #region Segment Fields
        /// <summary>
        /// AffectsRender makes every assignment of a new pen invalidate the visual, so OnRender
        /// redraws the outline with it.
        /// </summary>
        public static readonly DependencyProperty BoundaryPenProperty =
            DependencyProperty.Register("BoundaryPen", typeof(Pen), typeof(Segment), new FrameworkPropertyMetadata(BoundaryPenDefault, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Changes are forwarded to the instance OnSelectedChanged through the static callback
        /// below.
        /// </summary>
        private static readonly DependencyProperty SelectedProperty =
            DependencyProperty.Register("Selected", typeof(bool), typeof(Segment), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(OnSelectedChanged)));

        private static readonly Pen BoundaryPenDefault = DefaultBoundaryPen();

        /// <summary>
        /// Graph-space rectangle whose X axis runs from StartTime to EndTime; the mouse handlers
        /// invert it to turn pixel positions into times.
        /// </summary>
        private GraphSize graphSize;

        private ISegmentInfo segmentInfo;

        private Point mousePosition;

        /// <summary>
        /// Dummy segments never get the hover pen and cannot be selected by a click.
        /// </summary>
        private bool isDummySegment;

        private bool isMousable;

        /// <summary>
        /// Updated from the HoverOverPacket command parameter; while true the segment tooltip is
        /// hidden.
        /// </summary>
        private bool isMouseOverPacket;

        private ToolTip segmentToolTip;
        #endregion

        #region Segment Constructor
        public Segment(ISegmentInfo segmentInfo, double scaleFactor)
            : base(segmentInfo, scaleFactor)
        {
            // Layout rounding and pixel snapping are off, so the panel keeps fractional positions
            // and sizes.
            this.UseLayoutRounding = false;
            this.SnapsToDevicePixels = false;
            this.segmentInfo = segmentInfo;

            // The 'as' cast yields null for any other ISegmentInfo type, so only DummySegmentInfo
            // instances count as dummies.
            this.isDummySegment = this.segmentInfo as DummySegmentInfo != null;

            this.SetPacketHoverBinding();

            this.Background = CommonBrushes.CaptureProfileBackground;
            // Setting the pen locally overrides the registered default value.
            this.BoundaryPen = DefaultBoundaryPen();
            this.DisplayElements();

            // Computes the range from the current times; the subscription on the next line
            // rebuilds it when those times change.
            this.UpdateGraphSize();
            this.ObserveSegmentCollectionChanges();

            this.SetSelectedBinding();
            this.PacketSelection = Viewer.PacketSelection.Single;
            // This runs before the tooltip is created, so the ToolTip null check inside
            // SetToolTipVisibility skips the update; the call at the end of the constructor
            // applies it.
            this.IsMousable = false;
            this.isMouseOverPacket = false;

            StringBuilder segementToolTipTextBuilder = new StringBuilder("Click to select the summary results for ");
            // IsNullOrWhiteSpace already covers the empty case. A name "A3" gives "Click to select
            // the summary results for segment A3.", while a name of spaces gives "... for this
            // segment.".
            if (!string.IsNullOrEmpty(segmentInfo.Name) && !string.IsNullOrWhiteSpace(segmentInfo.Name))
            {
                segementToolTipTextBuilder.AppendFormat("segment {0}.", segmentInfo.Name);
            }
            else
            {
                segementToolTipTextBuilder.Append("this segment.");
            }

            this.segmentToolTip = new ToolTip();
            this.segmentToolTip.Content = segementToolTipTextBuilder.ToString();
            this.ToolTip = this.segmentToolTip;
            this.SetToolTipVisibility();
        }
        #endregion

        #region Segment Properties
        public bool Selected
        {
            get { return (bool)this.GetValue(SelectedProperty); }
            set { this.SetValue(SelectedProperty, value); }
        }

        /// <summary>
        /// The setter pushes the value down to the element of every packet through the indexer,
        /// then recomputes tooltip visibility.
        /// </summary>
        public bool IsMousable
        {
            get 
            { 
                return this.isMousable; 
            }

            set
            {
                this.isMousable = value;
                foreach (IPacketInfo packetInfo in this)
                {
                    this[packetInfo].IsMousable = value;
                }

                this.SetToolTipVisibility();
            }
        }

        public PacketSelection PacketSelection { get; set; }

        /// <summary>
        /// Gets or sets the Pen object to use when the segment boundary is drawn
        /// </summary>
        protected Pen BoundaryPen
        {
            get { return (Pen)this.GetValue(BoundaryPenProperty); }
            set { this.SetValue(BoundaryPenProperty, value); }
        }
        #endregion

        #region Segment Methods
        #region Create Pen
        /// <summary>
        /// Each call builds a new pen and freezes it, which makes it read-only and lets it be
        /// shared when rendering.
        /// </summary>
        private static Pen DefaultBoundaryPen()
        {
            var result = new Pen(Brushes.Black, 2);
            result.DashStyle = DashStyles.Dot;
            result.Freeze();
            return result;
        }

        private static Pen HighlightBoundaryPen()
        {
            var result = new Pen(Brushes.LemonChiffon, 2);
            result.DashStyle = DashStyles.Solid;
            result.Freeze();
            return result;
        }

        private static Pen SelectedBoundaryPen()
        {
            var result = new Pen(CommonBrushes.Trace2, 4);
            result.DashStyle = DashStyles.Solid;
            result.Freeze();
            return result;
        }
        #endregion

        #region Selected
        private static void OnSelectedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            (obj as Segment).OnSelectedChanged(e);
        }

        private void SetToolTipVisibility()
        {
            // Invoke runs the update synchronously on this element's dispatcher thread. The
            // tooltip shows only when the segment is mousable, not selected and the pointer is not
            // over a packet; for example, a mousable, unselected segment with the pointer on a
            // packet gets Collapsed.
            this.Dispatcher.Invoke(new Action(() =>
                                        {
                                            if (this.ToolTip != null)
                                                this.segmentToolTip.Visibility = this.IsMousable && !this.Selected && !this.isMouseOverPacket ? Visibility.Visible : Visibility.Collapsed;
                                        }));
        }

        private void SetSelectedBinding()
        {
            // TwoWay with the PropertyChanged trigger writes every SetValue on Selected straight
            // back to segmentInfo.Selected.
            Binding selectedBinding = new Binding("Selected");
            selectedBinding.Source = this.segmentInfo;
            selectedBinding.Mode = BindingMode.TwoWay;
            selectedBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            selectedBinding.Converter = DebugValueConverter.Instance;
            this.SetBinding(SelectedProperty, selectedBinding);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:AvoidUnusedParameters", Justification = "This method is an event handler and 'e' must be present in the parameter list")]
        private void OnSelectedChanged(DependencyPropertyChangedEventArgs e)
        {
            this.SetSelectedBoundary();
            this.SetToolTipVisibility();
        }
        #endregion

        #region Set Boundary
        /// <summary>
        /// A selected segment keeps its thicker selected pen while hovered; otherwise the highlight
        /// pen is used.
        /// </summary>
        private void SetHoverBoundary()
        {
            if (!this.isDummySegment)
            {
                if (this.segmentInfo.Selected)
                {
                    this.BoundaryPen = SelectedBoundaryPen();
                }
                else
                {
                    this.BoundaryPen = HighlightBoundaryPen();
                }
            }
        }

        /// <summary>
        /// Restores the pen for the non-hover state, based on segmentInfo.Selected rather than the
        /// dependency property.
        /// </summary>
        private void SetSelectedBoundary()
        {
            if (this.segmentInfo.Selected)
            {
                this.BoundaryPen = SelectedBoundaryPen();
            }
            else
            {
                this.BoundaryPen = DefaultBoundaryPen();
            }
        }
        #endregion
        #endregion

        #region Mouse Event Method
        #region Overridden Mouse Event Method
        #region Enter
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            if (this.IsMousable)
            {
                // Inverting the graph-to-render transform maps pixels back into graph coordinates,
                // so X becomes a time comparable with StartTime and EndTime.
                GeneralTransform segmentTransform = Helpers.GetTransformGroup(this.graphSize, this.RenderSize).Inverse;
                this.mousePosition = e.GetPosition(this);
                this.mousePosition = segmentTransform.Transform(this.mousePosition);

                // With StartTime 10 and EndTime 20, a mapped X of 15 gets the hover pen, while 25
                // does not.
                if (this.mousePosition.X >= this.StartTime && this.mousePosition.X <= this.EndTime)
                {
                    this.SetHoverBoundary();
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region Move
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this.IsMousable)
            {
                GeneralTransform segmentTransform = Helpers.GetTransformGroup(this.graphSize, this.RenderSize).Inverse;
                this.mousePosition = e.GetPosition(this);
                this.mousePosition = segmentTransform.Transform(this.mousePosition);

                if (this.mousePosition.X >= this.StartTime && this.mousePosition.X <= this.EndTime)
                {
                    this.SetHoverBoundary();
                    e.Handled = true;
                }
                else
                {
                    // When the pointer moves outside the time range while still inside the panel,
                    // the hover pen is replaced by the normal one.
                    this.SetSelectedBoundary();
                }
            }
        }
        #endregion

        #region Leave
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            if (this.IsMousable)
            {
                this.SetSelectedBoundary();
            }
        }
        #endregion

        #region Left Button Up
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (this.IsMousable)
            {
                // Dummy Segment packet cannot be selected
                if (!this.isDummySegment)
                {
                    // Clicking an already selected segment changes nothing, but the event is still
                    // marked handled.
                    if (!this.segmentInfo.Selected)
                    {
                        foreach (IPacketInfo packetInfo in this)
                        {
                            packetInfo.Selected = false;
                        }

                        // This branch runs only when Selected is false, so the toggle always sets
                        // it to true.
                        this.segmentInfo.Selected = !this.segmentInfo.Selected;
                        CombiViewUICommands.SelectSegment.Execute(this.segmentInfo, this);
                    }
                    e.Handled = true;
                }
                // Dummy segments also reach this call, but SetHoverBoundary returns without
                // changing their pen.
                this.SetHoverBoundary();
            }
        }
        #endregion
        #endregion

        #region UI Method
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            // The stroke is centred on the rectangle edge, so the inset is half the pen width: 1
            // for the 2-wide pens and 2 for the 4-wide selected pen. This keeps the outline inside
            // the panel.
            double margin = 1.0;
            if (segmentInfo.Selected)
            {
                margin = 2.0;
            }

            dc.DrawRectangle(Background, BoundaryPen, new Rect(new Point(margin, this.ActualHeight - margin), new Point(this.ActualWidth - margin, margin)));

            if (string.IsNullOrWhiteSpace(this.segmentInfo.Name))
            {
                return;
            }

            FormattedText ft = new FormattedText(this.segmentInfo.Name, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Tahoma"), 11, Brushes.Ivory);
            // The name is drawn only if it fits after the 2-pixel offset; with ActualWidth 100 and
            // text 99 wide, 101 exceeds 100 and no name is drawn.
            if (2 + ft.Width > this.ActualWidth)
            {
                return;
            }

            dc.DrawText(ft, new Point(2, 2));
        }

        protected override void HandleOutOfMemoryException(OutOfMemoryException e)
        {
            // The displayed elements are cleared before the exception is rethrown to the caller.
            this.ClearElementDisplay();
            throw e;
        }
        #endregion

        #region Auxiliary
        private void HoverOverPacketCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter must be a bool. While the pointer is over a packet, the
            // segment falls back to its normal pen, leaving only the packet highlighted.
            this.isMouseOverPacket = (bool)e.Parameter;
            if (this.isMouseOverPacket)
            {
                this.SetSelectedBoundary();
            }
            this.SetToolTipVisibility();
        }

        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the time-related property names trigger a rebuild; any other property change is
            // ignored.
            if (e.PropertyName == "TotalTime" || e.PropertyName == "StartTime" || e.PropertyName == "EndTime")
            {
                this.UpdateGraphSize();
            }
        }

        private void UpdateGraphSize()
        {
            this.graphSize = new GraphSize(new Point(this.StartTime, -110), new Point(this.EndTime, 20));
        }

        private void ObserveSegmentCollectionChanges()
        {
            // Subscribes to this panel's own PropertyChanged event, not to segmentInfo.
            this.PropertyChanged += this.SegmentPropertyChanged;
        }

        private void SetPacketHoverBinding()
        {
            // The handler runs when the HoverOverPacket command is executed on this element or
            // routed to it.
            CommandBinding cmdBindingSelect = new CommandBinding(CombiViewUICommands.HoverOverPacket);
            cmdBindingSelect.Executed += this.HoverOverPacketCommandHandler;
            this.CommandBindings.Add(cmdBindingSelect);
        }
        #endregion
        #endregion
    }
}
