/*
 * Draws a selection rectangle over a Graph while the left mouse button is dragged, then reports
 * the dragged area. The adorner starts with a given drag start point. While the left button is
 * held, each mouse move captures the mouse, updates the end point and redraws. On mouse up the
 * adorner removes itself from the graph's adorner layer and raises RubberBandUpdated only when
 * both corners are known. RubberBandEventArgs turns the two corners into an ordered rectangle.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    internal class RubberBandAdorner : Adorner
    {
        private Point? startPoint;
        private Point? endPoint;

        private static readonly Color RubberBandColor = Color.FromArgb(64, 255, 255, 255);

        private static readonly SolidColorBrush RubberBandBrush = new SolidColorBrush(RubberBandColor);

        private static readonly Pen RubberBandPen = new Pen(RubberBandBrush, 1.0);

        private Graph graph;

        /// <summary>
        /// Starts with an empty delegate, so the event can be raised without a null check.
        /// </summary>
        private EventHandler<RubberBandEventArgs> rubberBandUpdated = delegate { };

        public event EventHandler<RubberBandEventArgs> RubberBandUpdated
        {
            add
            {
                this.rubberBandUpdated += value;
            }

            remove
            {
                this.rubberBandUpdated -= value;
            }
        }

        static RubberBandAdorner()
        {
            // Freezing the shared brush makes it unmodifiable, so the one instance can be used by
            // every adorner.
            RubberBandBrush.Freeze();
        }

        public RubberBandAdorner(Graph graph, Nullable<Point> dragStartPoint)
            : base(graph)
        {
            this.graph = graph;
            this.startPoint = dragStartPoint;
            this.Cursor = System.Windows.Input.Cursors.Cross;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (!this.IsMouseCaptured)
                {
                    this.CaptureMouse();
                }

                this.endPoint = e.GetPosition(this);
                InvalidateVisual();
            }
            else
            {
                // Once the button is no longer pressed, capture is dropped; the adorner itself is
                // only removed in OnMouseUp.
                if (this.IsMouseCaptured)
                    this.ReleaseMouseCapture();
            }

            e.Handled = true;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            if (this.IsMouseCaptured)
            {
                this.ReleaseMouseCapture();
            }

            // Each adorner serves one drag and removes itself here. GetAdornerLayer returns null
            // when the graph has no adorner layer above it, in which case there is nothing to
            // remove from.
            AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this.graph);

            if (adornerLayer != null)
            {
                adornerLayer.Remove(this);
            }

            if (this.startPoint.HasValue && this.endPoint.HasValue)
            {
                OnRubberBandUpdated();
            }

            e.Handled = true;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            // A transparent fill, unlike no fill, is hit-tested, so the adorner receives mouse
            // events across its whole area.
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(this.RenderSize));
            if (this.startPoint.HasValue && this.endPoint.HasValue)
            {
                dc.DrawRectangle(RubberBandBrush, RubberBandPen, new Rect(this.startPoint.Value, this.endPoint.Value));
            }
        }

        private void OnRubberBandUpdated()
        {
            this.rubberBandUpdated(this, new RubberBandEventArgs(this.startPoint.Value, this.endPoint.Value));
        }
    }

    public sealed class RubberBandEventArgs : EventArgs
    {
        public RubberBandEventArgs(Point start, Point end)
        {
            // Corners are ordered whatever the drag direction: start (50, 10) and end (20, 40)
            // give top-left (20, 10), bottom-right (50, 40) and a 30 by 30 area.
            this.TopLeft = new Point(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y));
            this.BottomRight = new Point(Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));

            this.AreaCovered = new Rect(this.TopLeft, this.BottomRight);
        }

        public Point TopLeft { get; private set; }

        public Point BottomRight { get; private set; }

        public Rect AreaCovered { get; private set; }
    }
}
