using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using RubberBandEventArgs = Rendalor.SELNOVAN.CombiView.Viewer.Graphs.RubberBandEventArgs;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts
{
    /// <summary>
    /// This class adds rubber band graphics to a given UIElement. There are graphic
    /// elements for drawing a rubber band and an event for notification of the rubber
    /// band's bounds (in coordinates relative to the host element).
    /// 
    /// This adorner adds graphic elements for showing the rubber band to the AdornerLayer
    /// that is accessed from the AdornerLayer.GetAdornerLayer(Visual) method. Note that
    /// the parameter of GetAdornerLayer() method must be a registered Visual object (that
    /// is, its ControlTemplate must be declared to contain an AdornerDecorator object
    /// before the AdornerLayer exists). The Chart object has such a template.
    /// </summary>
    internal class RubberBandAdorner : Adorner
    {
        // Cache static pens and brushes for general use
        private static readonly Color RubberBandColor = Color.FromArgb(128, 160, 160, 160);
        /// <summary>
        /// Frozen in the static constructor so the shared brush can be used across instances
        /// without change tracking.
        /// </summary>
        private static readonly SolidColorBrush RubberBandBrush;
        private static readonly Pen RubberBandPen;

        // Store the instance variables for the adorner here
        private Point? startPoint;
        private Point? endPoint;
        /// <summary>
        /// Kept so OnMouseUp can find the adorner layer of the host it must remove itself from.
        /// </summary>
        private UIElement element;

        // Use an event to notify host Control of updated rubber band bounds
        private EventHandler<RubberBandEventArgs> rubberBandUpdated = (s, e) => { return; };

        /// <summary>
        /// Static constructor to initialize static pens and brushes
        /// </summary>
        static RubberBandAdorner()
        {
            RubberBandBrush = new SolidColorBrush(RubberBandColor);
            RubberBandBrush.Freeze();
            RubberBandPen = new Pen(RubberBandBrush, 1.0);
        }

        /// <summary>
        /// Construct an adorner for the given UIElement. If the given start Point is
        /// provided (not null) use it to draw the rubber band starting at the start
        /// point of the mouse gesture. If the start Point is null, the mouse will have
        /// to move pressed down before the rubber band is drawn.
        /// </summary>
        /// <param name="element">The host UIElement (object)</param>
        /// <param name="dragStartPoint">The start point of the rubber band (if not null)</param>
        public RubberBandAdorner(UIElement element, Point? dragStartPoint) : base(element)
        {
            this.element = element;
            startPoint = dragStartPoint;

            // The cross cursor shows only while the pointer is over this adorner, which covers the
            // host's full render area.
            Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Register for changes in the bounds of the rubber band.
        /// </summary>
        public event EventHandler<RubberBandEventArgs> RubberBandUpdated
        {
            add { rubberBandUpdated += value; }
            remove { rubberBandUpdated -= value; }
        }

        /// <summary>
        /// If the mouse moved, either draw the rubber band, or wait until the mouse
        /// is left button down to capture the mouse.
        /// 
        /// For this adorner, we are using only the AdornerLayer from the given host
        /// element to add the graphic elements for the rubber band.
        /// </summary>
        /// <param name="e">Event information for this mouse move (new point)</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Get the latest mouse point
            if(e.LeftButton == MouseButtonState.Pressed)
            {
                // Capturing keeps move events coming when the drag leaves the host, so the band
                // can follow the pointer outside it.
                if(!this.IsMouseCaptured)
                {
                    this.CaptureMouse();
                    if(!startPoint.HasValue)
                    {
                        startPoint = e.GetPosition(this);
                    }
                }

                // get the latest end point of rubber band (in coordinates
                // relative to host element)
                endPoint = e.GetPosition(this);

                // Tell the WPF framework this control needs to be redrawn (to
                // update the rubber band graphics)
                this.InvalidateVisual();
            }
            else
            {
                // If the mouse is captured when we shouldn't be, release it
                if(this.IsMouseCaptured)
                {
                    // A move with the button up means the drag ended elsewhere, so capture is
                    // dropped to return input to other elements.
                    this.ReleaseMouseCapture();
                }
            }

            e.Handled = true;   // Let others know we processed this message
        }

        /// <summary>
        /// Handle the mouse button up event. If the mouse was captured, release it.
        /// 
        /// Remove this adorner from the AdornerLayer for the host UIElement.
        /// </summary>
        /// <param name="e">Mouse event details</param>
        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            // Release the mouse if we captured it
            if(this.IsMouseCaptured)
            {
                // Capture is released before removal so the element leaving the layer does not
                // still hold the mouse.
                this.ReleaseMouseCapture();
            }

            // Remove this instance from the AdornerLayer (no longer exists)
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
            if(layer != null)
            {
                layer.Remove(this);
            }

            // Update the rubber band coordinates
            if(startPoint.HasValue && endPoint.HasValue)
            {
                // A click with no drag never sets endPoint, so no event is raised and listeners
                // never get a zero-size band.
                OnRubberBandUpdated();
            }

            e.Handled = true;   // Let others know we processed this message
        }

        /// <summary>
        /// This is the key function - this allows the we graphics to be drawn
        /// for the adorner.
        /// </summary>
        /// <param name="dc">Drawing context</param>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            // Draw an empty rectangle so that later mouse event messages can be
            // handled for this adorner - the host element has a transparent area
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(RenderSize));

            // Draw the rubber band if valid
            if(startPoint.HasValue && endPoint.HasValue)
            {
                // Rect accepts the two corners in any order, so dragging up or left still gives a
                // positive-size rectangle.
                dc.DrawRectangle(RubberBandBrush, RubberBandPen, new Rect(startPoint.Value, endPoint.Value));
            }
        }

        /// <summary>
        /// Send a notification (RubberBandUpdated event) indicating the latest Bounds
        /// of the rubber band.
        /// </summary>
        private void OnRubberBandUpdated()
        {
            // Only called when both points have values; the Value accesses throw otherwise.
            rubberBandUpdated(this, new RubberBandEventArgs(startPoint.Value, endPoint.Value));
        }
    }
}
