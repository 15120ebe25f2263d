/*
 * Draws a collection of points as one open polyline in WPF. Every collection change (new source,
 * add, remove or replace) rebuilds the whole figure from ItemsSource rather than editing it point
 * by point. The constructor builds the geometry, and a transform from GetTransformGroup maps it to
 * screen space; that transform is refreshed on every resize. The same PathGeometry is drawn in
 * OnRender and into a child DrawingVisual created at initialization.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Viewer.Graphs;

namespace Rendalor.SELNOVAN.CombiView.Viewer.CaptureProfile
{
    public class PacketPlotter : BaseCollectionPlot<Point>
    {
        private DrawingVisual drawingVisual;
        private PathFigure pathFigure;
        private PathGeometry pathGeometry;

        public PacketPlotter(GraphSize graphSize)
            : base(graphSize)
        {
            ConfigureGeometry();
        }

        protected override void OnInitialized(EventArgs e)
        {
            ConfigureAndAddDrawingVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            dc.DrawGeometry(Fill, Pen, pathGeometry);
        }

        protected override void ProcessNewCollection()
        {
            UpdateLinePlotPathFigure();
        }

        protected override void AddDataPointToPlot(NotifyCollectionChangedEventArgs e)
        {
            UpdateLinePlotPathFigure();
        }

        protected override void RemoveDataPointToPlot(NotifyCollectionChangedEventArgs e)
        {
            UpdateLinePlotPathFigure();
        }

        protected override void ReplaceDataPointInPlot(NotifyCollectionChangedEventArgs e)
        {
            UpdateLinePlotPathFigure();
        }

        protected void ConfigureGeometry()
        {
            pathGeometry = new PathGeometry();
            pathFigure = new PathFigure();

            // Segments are filled before the figure joins the geometry; with no ItemsSource the
            // figure stays empty.
            UpdateLinePlotPathFigure();

            pathFigure.IsClosed = false;
            pathGeometry.Figures.Clear();
            pathGeometry.Figures.Add(pathFigure);
            // At construction RenderSize is still zero, so the first size change replaces this
            // transform.
            pathGeometry.Transform = GetTransformGroup(RenderSize);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            UpdateLinePlotPathFigure();
            pathGeometry.Transform = GetTransformGroup(sizeInfo.NewSize);
            // Clipping to the new bounds keeps the line from drawing outside the element.
            Clip = new RectangleGeometry(new Rect(sizeInfo.NewSize));
        }

        private void ConfigureAndAddDrawingVisual()
        {
            // Removing the earlier visual first stops a repeated initialization from leaving two
            // copies drawn.
            if (drawingVisual != null)
            {
                RemoveVisual(drawingVisual);
            }

            drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();
            drawingContext.DrawGeometry(Fill, Pen, pathGeometry);
            drawingContext.Close();
            AddVisual(drawingVisual);
        }

        private void UpdateLinePlotPathFigure()
        {
            if (pathFigure != null)
            {
                // Old segments are cleared so each call rebuilds the line from scratch.
                pathFigure.Segments.Clear();
            }

            if (ItemsSource != null)
            {
                // Points (0,0), (1,2) and (3,1) give a figure starting at (0,0), a zero-length
                // first stroke, then lines to (1,2) and (3,1).
                var lineSegmentPointCollection = new PolyLineSegment(ItemsSource, true);

                // An empty source adds no segment, so nothing is drawn.
                if (lineSegmentPointCollection.Points.Count > 0)
                {
                    pathFigure.Segments.Add(lineSegmentPointCollection);
                    pathFigure.StartPoint = lineSegmentPointCollection.Points[0];
                }
            }
        }
    }
}
