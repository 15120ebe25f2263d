namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Shapes;

    /// <summary>
    /// A vertical chart marker with a label, drawn on the marker canvas of the chart and dragged
    /// along the X axis with the mouse. Its position is in chart (data) units.
    /// </summary>
    internal class Marker : Canvas
    {
        private readonly double xMin;
        private readonly double xMax;
        private readonly Canvas canvas;
        private double position;

        /// <summary>Initializes a new instance of the Marker class.</summary>
        /// <param name="label">Label drawn at the top of the marker.</param>
        /// <param name="brush">Brush of the marker line and label.</param>
        /// <param name="position">Initial position in data units.</param>
        /// <param name="xMin">Data value at the left edge of the canvas.</param>
        /// <param name="xMax">Data value at the right edge of the canvas.</param>
        /// <param name="yMin">Data value at the bottom edge of the canvas.</param>
        /// <param name="yMax">Data value at the top edge of the canvas.</param>
        /// <param name="canvas">Canvas the marker is drawn on.</param>
        public Marker(string label, Brush brush, double position, double xMin, double xMax, double yMin, double yMax, Canvas canvas)
        {
            this.xMin = xMin;
            this.xMax = xMax;
            this.canvas = canvas;

            this.Children.Add(new Line { Stroke = brush, StrokeThickness = 1, X1 = 0, X2 = 0, Y1 = 0, Y2 = canvas.ActualHeight });
            this.Children.Add(new TextBlock { Text = label, Foreground = brush });
            // A transparent background widens the area that can be grabbed.
            this.Background = Brushes.Transparent;
            this.Width = 6;
            this.Height = canvas.ActualHeight;
            this.Cursor = Cursors.SizeWE;

            this.MouseLeftButtonDown += (sender, e) => this.CaptureMouse();
            this.MouseLeftButtonUp += (sender, e) => this.ReleaseMouseCapture();
            this.MouseMove += this.MouseMoveHandler;

            this.Position = position;
        }

        public event EventHandler<MarkerMovedEventArgs> MarkerMoved = (sender, e) => { };

        /// <summary>
        /// Gets or sets the position of the marker in data units.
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
                double range = this.xMax - this.xMin;
                Canvas.SetLeft(this, range == 0 ? 0 : (value - this.xMin) / range * this.canvas.ActualWidth);
            }
        }

        private void MouseMoveHandler(object sender, MouseEventArgs e)
        {
            if (this.IsMouseCaptured && this.canvas.ActualWidth > 0)
            {
                double x = Math.Max(0, Math.Min(this.canvas.ActualWidth, e.GetPosition(this.canvas).X));
                this.Position = this.xMin + (x / this.canvas.ActualWidth * (this.xMax - this.xMin));
                this.MarkerMoved(this, MarkerMovedEventArgs.Empty);
            }
        }
    }
}
