using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    /// <summary>
    /// The ticker line plot is a plotter that should be used for plotting a horizontal screen of time domain traces.
    /// It works by plotting new point directly and removes old points that are no longer with the presentation mode
    /// time increments. This is to give the idea of a continous stream.
    /// 
    /// Use the line plot instead.
    /// </summary>
    [Obsolete("The ticker line plot can be reproduced by the LinePlot class now. Please use the LinePlot instead.")]
    public class TickerLinePlot : BaseCollectionPlot<Point>
    {
        private PathGeometry pathGeometry;
        private DrawingVisual drawingVisual;
        private PathFigure pathFigure;

        /// <summary>
        /// Initializes a new instance of the TickerLinePlot class.
        /// </summary>
        public TickerLinePlot(GraphSize graphSize) : base(graphSize)
        {
            this.pathGeometry = new PathGeometry();
        }

        protected override void ProcessNewCollection()
        {
            this.DrawPlot();
        }

        /// <summary>
        /// Only the first new item is added, so a change that adds several items draws just one.
        /// </summary>
        protected override void AddDataPointToPlot(NotifyCollectionChangedEventArgs e)
        {
            Point point = (Point)e.NewItems[0];
            // The first point becomes the figure's start, so the first segment has zero length.
            if (this.pathFigure.Segments.Count == 0)
            {
                this.pathFigure.StartPoint = point;
            }

            LineSegment lineSegment = new LineSegment(point, true);
            this.pathFigure.Segments.Add(lineSegment);
        }

        protected override void ResetPlotDataPoints(NotifyCollectionChangedEventArgs e)
        {
            this.pathFigure.Segments.Clear();
        }

        /// <summary>
        /// Drawing Function for the plot.
        /// </summary>
        protected void DrawLines()
        {
            // Rebuilds the figure from the whole source each time, replacing the previous one in
            // the geometry.
            if (this.ItemsSource != null)
            {
                if (this.pathGeometry.Figures.Contains(this.pathFigure))
                {
                    this.pathGeometry.Figures.Remove(this.pathFigure);
                }

                this.pathFigure = new PathFigure();
                PolyLineSegment polyline = new PolyLineSegment(this.ItemsSource, true);

                // An empty source leaves a figure with no segments, which draws nothing.
                if (polyline.Points.Count > 0)
                {
                    this.pathFigure.Segments.Add(polyline);
                    this.pathFigure.StartPoint = polyline.Points[0];
                }

                this.pathFigure.IsClosed = false;
                this.pathGeometry.Figures.Add(this.pathFigure);
                this.pathGeometry.Transform = GetTransformGroup(this.RenderSize);
            }
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            this.pathGeometry.Transform = this.GetTransformGroup(sizeInfo.NewSize);
            this.Clip = new RectangleGeometry(new Rect(sizeInfo.NewSize));
        }

        /// <summary>
        /// Closing the context commits the drawing; the geometry is drawn with the transform set in
        /// DrawLines.
        /// </summary>
        private void FinishDrawing(DrawingContext dc)
        {
            dc.DrawGeometry(null, Pen, this.pathGeometry);
            dc.Close();
        }

        private void DrawPlot()
        {
            if (this.drawingVisual != null)
            {
                this.RemoveVisual(this.drawingVisual);
            }

            // A fresh visual per redraw; the old one is removed first so visuals do not pile up.
            this.drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = this.drawingVisual.RenderOpen();

            this.DrawLines();

            this.FinishDrawing(drawingContext);
            this.AddVisual(this.drawingVisual);
        }
    }
}
