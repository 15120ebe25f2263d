using System;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    /// <summary>
    /// LineRenderPlot class for demonstration purposes. Lines drawn in the drawing context will not look 
    /// good and will require that the lines be drawn in actual screen unit using the plot's
    /// help functions.
    /// 
    /// Use the line plot instead.
    /// </summary>
    [Obsolete("The LineRenderPlot is not as scalable as the LinePlot graph. This is left in here for comparison on how to draw in WPF. Please use LinePlot instead.")]
    public class LineRenderPlot : BaseCollectionPlot<Point>
    {
        private DrawingVisual drawingVisual;

        /// <summary>
        /// Initializes a new instance of the LineRenderPlot class.
        /// </summary>
        public LineRenderPlot(GraphSize graphSize) : base(graphSize)
        {
        }

        /// <summary>
        /// The whole plot is redrawn as a new visual, and the old one is removed first.
        /// </summary>
        protected override void ProcessNewCollection()
        {
            if (this.drawingVisual != null)
            {
                this.RemoveVisual(this.drawingVisual);
            }

            this.drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = this.drawingVisual.RenderOpen();
            this.DrawLines(drawingContext);
            drawingContext.Close();

            // The lines are drawn in data units and this transform maps them to the current size,
            // which also scales the pen.
            this.drawingVisual.Transform = this.GetTransformGroup(this.RenderSize);
            this.AddVisual(this.drawingVisual);
        }

        /// <summary>
        /// Drawing Function for the plot using a drawingcontext.
        /// </summary>
        /// <param name="dc">The drawing context to draw with.</param>
        protected void DrawLines(DrawingContext dc)
        {
            if (this.ItemsSource != null)
            {
                System.Collections.Generic.IEnumerator<Point> pointEnumerator = this.ItemsSource.GetEnumerator();
                // An empty source draws nothing; a single point draws no line.
                if (!pointEnumerator.MoveNext())
                {
                    return;
                }

                Point previousPoint = pointEnumerator.Current;

                while (pointEnumerator.MoveNext())
                {
                    Point currentPoint = pointEnumerator.Current;

                    dc.DrawLine(this.Pen, previousPoint, currentPoint);

                    previousPoint = currentPoint;
                }
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // Nothing to transform until ProcessNewCollection has created the visual.
            if (this.drawingVisual != null)
            {
                this.drawingVisual.Transform = this.GetTransformGroup(sizeInfo.NewSize);
            }
        }
    }
}
