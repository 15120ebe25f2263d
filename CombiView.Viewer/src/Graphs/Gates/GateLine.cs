/*
 * Draws one vertical gate line across the graph, with the gate's name in a circle at its top, and
 * keeps its horizontal Position in step with a double property of a GateInfo. The property's name
 * is passed in and read or written by reflection. Changes to GateInfo are read into Position, and
 * every stored Position is written back to GateInfo. Dragging runs through the mouse handlers:
 * hovering inside the graph area enables a press, and the press selects the line and captures the
 * mouse. Each move then maps the pointer to a graph X, and release ends the drag. Selection and
 * hover changes are announced through UI commands.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Gates
{
    public class GateLine : ScaledVisualFrameworkElement, IDisposable
    {
        /// <summary>
        /// Registered with AffectsRender, so each stored change redraws the line. The coerce
        /// callback runs before the value is stored, and the changed callback runs after and copies
        /// the value into GateInfo.
        /// </summary>
        private static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
            "Position", typeof (double), typeof (GateLine), new FrameworkPropertyMetadata(0.0,
                FrameworkPropertyMetadataOptions.AffectsRender, OnPositionPropertyChanged, PositionCoerceValueCallBack)
            );

        /// <summary>
        /// Hover and Highlight have the same visual effect: either one switches to the solid
        /// highlight pen and the highlighted label background.
        /// </summary>
        private static readonly DependencyProperty HoverProperty = DependencyProperty.Register(
            "Hover", typeof (bool), typeof (GateLine), new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.AffectsRender));

        private static readonly DependencyProperty HighlightProperty = DependencyProperty.Register(
            "Highlight", typeof (bool), typeof (GateLine), new FrameworkPropertyMetadata(false,
                FrameworkPropertyMetadataOptions.AffectsRender));

        private Pen normalLinePen;
        private Pen highlightLinePen;
        private GateInfo gateInfo;
        /// <summary>
        /// Must name a readable, writable double property of GateInfo. If GetProperty finds no such
        /// name, it returns null and the reflection helpers throw. A non-double value fails the
        /// cast.
        /// </summary>
        private string linePositionProperty;
        private GraphBackground graphBackground;
        /// <summary>
        /// True only during a drag. The left button going down over a hovered line sets it, and the
        /// left button going up clears it.
        /// </summary>
        private bool selected;
        /// <summary>
        /// Supplied by the creator. Every Position value passes through it before it is stored.
        /// </summary>
        private CoerceValueCallBackDelegate coerceValueCallBack;
        private Cursor grabCursor;
        private Cursor grabbingCursor;

        #region Constructor

        public GateLine(bool isStartLine, GraphSize graphSize, GateInfo gateInfo, String linePositionProperty,
            CoerceValueCallBackDelegate coerceValueCallBack, GraphBackground graphBackground)
            : base(graphSize)
        {
            this.graphBackground = graphBackground;
            GateInfo = gateInfo;
            GateInfo.PropertyChanged += GateInfoPropertyChangedHandler;
            this.linePositionProperty = linePositionProperty;
            this.coerceValueCallBack = coerceValueCallBack;
            MouseLeftButtonDown += MouseLeftButtonDownClicked;
            MouseEnter += MouseEnterHandler;
            MouseLeave += MouseLeaveHandler;
            MouseMove += MouseMoveHandler;
            MouseLeftButtonUp += MouseLeftButtonUp_Clicked;

            // Both pens are clones, so the GateInfo pen is left as it is. Only the normal pen is
            // dashed and has 0.8 opacity, and both are frozen once set up.
            highlightLinePen = GateInfo.Pen.CloneCurrentValue();
            highlightLinePen.Freeze();
            normalLinePen = GateInfo.Pen.CloneCurrentValue();
            normalLinePen.DashStyle = DashStyles.Dash;
            normalLinePen.Brush.Opacity = 0.8;
            normalLinePen.Freeze();

            // Right-click opens a menu with a single entry, which opens the gate editor as a modal
            // dialog.
            ContextMenu = new ContextMenu();
            MenuItem item = new MenuItem();
            item.Header = "Edit Gate...";
            item.Click += OpenGateEditorWindow;
            ContextMenu.Items.Add(item);
            // Runs after the handlers and pens are set up. The first read goes through the
            // Position setter, so a value outside the graph's Left..Right range leaves Position at
            // its default of 0.0.
            SetPositionFromWatchedProperty();

            // A start line shows grab and grabbing hands. Any other line shows the east-west
            // sizing cursor in both states.
            if (isStartLine)
            {
                grabCursor = CommonResources.GrabCursor;
                grabbingCursor = CommonResources.GrabbingCursor;
            }
            else
            {
                grabCursor = System.Windows.Input.Cursors.SizeWE;
                grabbingCursor = System.Windows.Input.Cursors.SizeWE;
            }
        }

        #endregion

        #region Public Methods and Operators

        public double Position
        {
            get
            {
                return (double) GetValue(PositionProperty);
            }

            set
            {
                // Out-of-range values are dropped, not clamped. With Left=0 and Right=100, setting
                // 120 keeps the old Position. NaN also fails both comparisons and is ignored.
                if (Position != value && value >= GraphSize.Left && value <= GraphSize.Right)
                {
                    SetValue(PositionProperty, value);
                }
            }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                // Only a real change fires OnGateSelectedChanged. Repeated button-up events
                // therefore neither release capture nor run the command again.
                if (selected != value)
                {
                    selected = value;
                    OnGateSelectedChanged();
                }
            }
        }

        public bool Hover
        {
            get
            {
                return (bool) GetValue(HoverProperty);
            }

            set
            {
                // While the context menu is open, hover is frozen so the line stays highlighted.
                // OpenGateEditorWindow clears it once the dialog closes.
                if (Hover != value && !ContextMenu.IsVisible)
                {
                    SetValue(HoverProperty, value);
                    OnGateHoverChanged();
                }
            }
        }

        public bool Highlight
        {
            get
            {
                return (bool) GetValue(HighlightProperty);
            }

            set
            {
                if (Highlight != value)
                {
                    SetValue(HighlightProperty, value);
                }
            }
        }

        public GateInfo GateInfo
        {
            get { return gateInfo; }
            private set { gateInfo = value; }
        }

        #endregion

        #region DisposablePattern

        private bool disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    GateInfo.PropertyChanged -= GateInfoPropertyChangedHandler;
                    MouseLeftButtonDown -= MouseLeftButtonDownClicked;
                    MouseEnter -= MouseEnterHandler;
                    MouseLeave -= MouseLeaveHandler;
                    MouseMove -= MouseMoveHandler;
                    MouseLeftButtonUp -= MouseLeftButtonUp_Clicked;
                }
                disposed = true;
            }
        }

        #endregion

        #region Protected Methods

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            DrawGateLine(dc);
        }

        /// <summary>
        /// The empty body replaces the base class's resize handling. Redraws come from the
        /// AffectsRender properties.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
        }

        #endregion

        #region Private Methods

        private static void OnPositionPropertyChanged(DependencyObject obj,
            DependencyPropertyChangedEventArgs e)
        {
            GateLine gateLine = obj as GateLine;
            if (gateLine != null)
            {
                // Writing back can make GateInfo raise PropertyChanged, which rereads the same
                // value. The setter's equality check then stops the round trip.
                gateLine.SetWatchedPropertyToPosition();
            }
        }

        private static Object PositionCoerceValueCallBack(DependencyObject obj, Object o)
        {
            GateLine gateLine = obj as GateLine;
            if (gateLine != null)
            {
                // The value passes through the creator's delegate. For any object that is not a
                // GateLine, 0.0 is returned.
                return gateLine.coerceValueCallBack((double) o);
            }
            return 0.0;
        }

        private static Pen GetDefaultHighlightPen()
        {
            Pen pen = new Pen(CommonBrushes.RendalorGreen, 3.0);
            pen.Freeze();
            return pen;
        }

        private void OpenGateEditorWindow(object sender, RoutedEventArgs e)
        {
            GateEditorWindow gw = new GateEditorWindow(gateInfo);
            gw.ShowDialog();

            // Gate is left highlighted when context menu is opened and an item is selected
            Hover = false;
        }

        private void GateInfoPropertyChangedHandler(Object sender, PropertyChangedEventArgs e)
        {
            // Any property change on this gate triggers a reread, not just a change to the watched
            // property.
            if (sender == gateInfo)
            {
                SetPositionFromWatchedProperty();
            }
        }

        private void SetPositionFromWatchedProperty()
        {
            // The property is looked up by name on every call, not cached.
            PropertyInfo pi = GateInfo.GetType().GetProperty(linePositionProperty);
            if (pi.CanRead)
            {
                Position = (double) pi.GetValue(gateInfo, null);
            }
        }

        private void SetWatchedPropertyToPosition()
        {
            PropertyInfo pi = GateInfo.GetType().GetProperty(linePositionProperty);
            if (pi.CanWrite)
            {
                pi.SetValue(gateInfo, Position, null);
            }
        }

        private void MouseEnterHandler(object sender, MouseEventArgs e)
        {
            // Maps the pointer from pixels back to graph units. A non-invertible transform gives
            // null, for example when the render size is zero, and then the event is left
            // unhandled.
            GeneralTransform transformGroup = GetTransformGroup(RenderSize).Inverse;
            if (transformGroup == null)
            {
                return;
            }
            Point point = transformGroup.Transform(e.GetPosition(this));
            // Only the Left, Right and Bottom edges are checked. A pointer above Top still counts
            // as hovering.
            if (point.X < GraphSize.Left || point.X > GraphSize.Right || point.Y < GraphSize.Bottom)
            {
                Hover = false;
                Cursor = null;
            }
            else
            {
                Cursor = grabCursor;
                Hover = true;
            }
            e.Handled = true;
        }

        private void MouseLeaveHandler(object sender, MouseEventArgs e)
        {
            // During a drag the mouse is captured and may leave the line's area. Keeping hover and
            // the cursor avoids flicker until the button is released.
            if (!selected)
            {
                Cursor = null;
                Hover = false;
            }
            e.Handled = true;
        }

        private void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            if (Selected)
            {
                Point mousePosition = e.GetPosition(this);
                // The pixel X is clamped to the background's width and scaled linearly. With
                // Left=0, Width=100, ActualWidth=400 and X=100, Position becomes 25. With
                // ActualWidth 0 the ratio is NaN, and the setter ignores it.
                if (mousePosition.X < 0.0)
                {
                    mousePosition.X = 0.0;
                }
                else if (mousePosition.X > graphBackground.ActualWidth)
                {
                    mousePosition.X = graphBackground.ActualWidth;
                }
                Position = GraphSize.Left + GraphSize.Width*(mousePosition.X/graphBackground.ActualWidth);
                e.Handled = true;
            }
        }

        private void MouseLeftButtonDownClicked(object sender, MouseButtonEventArgs e)
        {
            // A press only starts a drag if MouseEnterHandler found the pointer inside the graph
            // area.
            if (Hover)
            {
                Selected = true;
                Cursor = grabbingCursor;
                e.Handled = true;
            }
        }

        private void OnGateSelectedChanged()
        {
            if (Selected)
            {
                // Capture keeps MouseMove and MouseLeftButtonUp arriving even when the pointer
                // moves off the thin line.
                CaptureMouse();
            }
            else
            {
                ReleaseMouseCapture();
            }
            // The line passes itself as both parameter and target, so command handlers can tell
            // which gate changed.
            CombiViewUICommands.SelectGateLine.Execute(this, this);
        }

        private void OnGateHoverChanged()
        {
            CombiViewUICommands.GateHover.Execute(this, this);
        }

        private void MouseLeftButtonUp_Clicked(object sender, MouseButtonEventArgs e)
        {
            // Runs on every left button release. If no drag was active, the Selected setter does
            // nothing.
            Selected = false;
            Cursor = grabCursor;
        }

        private void DrawGateLine(DrawingContext dc)
        {
            DrawLine(dc);
            DrawLabel(dc);
        }

        private void DrawLabel(DrawingContext dc)
        {
            Transform transformGroup = GetTransformGroup(RenderSize);
            Point labelPosition = transformGroup.Transform(new Point(Position, GraphSize.Top));
            DrawGateLabel(dc, labelPosition);
        }

        private void DrawGateLabel(DrawingContext dc, Point position)
        {
            var formattedText = new FormattedText(gateInfo.Name, CultureInfo.CurrentCulture, 
                FlowDirection.LeftToRight, new Typeface("Tahoma"), 11, Brushes.Black);

            // Puts the text centred above the line's top point, with a 4-pixel gap.
            position.Y -= formattedText.Height + 4;
            position.X -= formattedText.Width / 2;

            Brush bgBrush;
            if (Hover || Highlight)
            {
                bgBrush = CommonBrushes.GateLabelBackgroundHighlight;
            }
            else
            {
                bgBrush = Brushes.Transparent;
            }

            Point ellipsePosition = new Point(position.X + formattedText.Width/2, position.Y + formattedText.Height/2);
            // The circle covers the larger of the text's half-width and half-height, plus 2. For
            // text 30 by 13 the radius is max(17, 8.5) = 17.
            double radius = Math.Max(2 + formattedText.Width/2, 2 + formattedText.Height/2);
            dc.DrawEllipse(bgBrush, gateInfo.Pen, ellipsePosition, radius, radius);
            dc.DrawText(formattedText, position);
        }

        private void DrawLine(DrawingContext dc)
        {
            Transform transformGroup = GetTransformGroup(RenderSize);
            Point startPoint = transformGroup.Transform(new Point(Position, GraphSize.Bottom));
            Point endPoint = transformGroup.Transform(new Point(Position, GraphSize.Top));
            Pen pen;
            if (Hover || Highlight)
            {
                pen = highlightLinePen;
            }
            else
            {
                pen = normalLinePen;
            }

            dc.DrawLine(pen, startPoint, endPoint);
            // A transparent brush is hit-tested but a null brush is not. This invisible band, 5
            // pixels to each side, makes the thin line easy to grab.
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(new Point(startPoint.X - 5, startPoint.Y), new Point(endPoint.X + 5, endPoint.Y)));
        }

        #endregion
    }
}
