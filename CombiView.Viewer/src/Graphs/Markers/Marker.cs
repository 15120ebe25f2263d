/*
 * Draws a vertical line for a MarkerInfo across the full plot height, at the X that the base class
 * transform gives for the current GraphSize, with the marker's name beside its top. It redraws
 * when Position is set or when MarkerInfo raises PropertyChanged. Detach drops that subscription
 * and must be called when the marker is discarded.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Markers
{
    /// <summary>
    /// Draws a marker on a graph: a vertical line at its position, in its pen, with its name at the top.
    /// </summary>
    public class Marker : ScaledVisualFrameworkElement
    {
        /// <summary>
        /// Copied from MarkerInfo.Position at construction; after that, only the Position setter
        /// changes it.
        /// </summary>
        private double position;

        public Marker(MarkerInfo markerInfo, GraphSize graphSize)
            : base(graphSize)
        {
            this.MarkerInfo = markerInfo;
            this.position = markerInfo.Position;
            // The marker never receives mouse input, so presses go to what lies beneath it.
            this.IsHitTestVisible = false;
            this.MarkerInfo.PropertyChanged += this.MarkerInfoPropertyChanged;
        }

        public MarkerInfo MarkerInfo { get; private set; }

        /// <summary>
        /// The X position, in graph units, the marker is drawn at (the data point nearest its set position).
        /// </summary>
        public double Position
        {
            get
            {
                return this.position;
            }

            set
            {
                this.position = value;
                this.InvalidateVisual();
            }
        }

        internal void Detach()
        {
            this.MarkerInfo.PropertyChanged -= this.MarkerInfoPropertyChanged;
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            // Nothing is drawn before layout gives the marker a size.
            if (this.RenderSize.Width == 0 || this.RenderSize.Height == 0)
            {
                return;
            }

            // Only the transformed X is used; the line always spans the full height.
            Point top = this.GetTransformGroup(this.RenderSize).Transform(new Point(this.position, this.GraphSize.Top));
            // Without a pen, a blue 1 px line is drawn.
            Pen pen = this.MarkerInfo.Pen ?? new Pen(Brushes.Blue, 1.0);
            // A position outside the visible range draws neither the line nor the name.
            if (top.X >= 0 && top.X <= this.RenderSize.Width)
            {
                dc.DrawLine(pen, new Point(top.X, 0), new Point(top.X, this.RenderSize.Height));
                FormattedText name = new FormattedText(this.MarkerInfo.Name ?? string.Empty, CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight, new Typeface("Segoe UI"), 10, pen.Brush);
                // The name starts 2 px right of the line, at the top edge.
                dc.DrawText(name, new Point(top.X + 2, 0));
            }
        }

        private void MarkerInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.InvalidateVisual();
        }
    }
}
