/*
 * Draws a collection of points as a single open polyline in vector form rather than in a bitmap.
 * The points go into a PathFigure inside a PathGeometry that is kept for the element's life. Each
 * update clears and refills the figure's segments and assigns the transform from
 * GetTransformGroup, which maps the points to the current render size. OnRender draws that
 * geometry with Fill and Pen, and a drawing visual holding the same geometry is added once the
 * element is initialised. Dense data can be thinned by MaxMinDecimation, chosen through the line
 * plot settings of the DataContext trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    /// <summary>
    /// Draws a plot of an IEnumerable based on the values indexed by an IEnumerable of X values 
    /// </summary>
    public class LimitLinePlot : BaseCollectionPlot<Point>
    {
        /// <summary>
        /// Created and added as a child visual in ConfigureAndAddDrawingVisual; any earlier one is
        /// removed first, so only one is attached.
        /// </summary>
        AliasedDrawingVisual drawingVisual;
        /// <summary>
        /// The single open figure in pathGeometry; its segments are replaced on every update while
        /// the object itself is kept.
        /// </summary>
        PathFigure pathFigure;
        PathGeometry pathGeometry;
        static LimitLinePlot()
        {
            graphSizeProperty.OverrideMetadata(typeof(LimitLinePlot),
                                               new FrameworkPropertyMetadata(new PropertyChangedCallback(OnGraphSizeChanged)));
        }

        /// <summary>
        /// Builds the geometry at construction, before any size is known; later updates only refill
        /// it.
        /// </summary>
        public LimitLinePlot(GraphSize graphSize) : base(graphSize)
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
        /// <summary>
        /// Each collection change rebuilds the whole figure and reapplies the transform; nothing
        /// happens until the element has a non-empty size.
        /// </summary>
        protected override void ProcessNewCollection()
        {
            if (RenderSize.IsEmpty || RenderSize.Width == 0.0 || RenderSize.Height == 0.0) return;
            UpdateLinePlotPathFigure();
            pathGeometry.Transform = (Transform)GetTransformGroup(RenderSize);
        }
        protected override void AddDataPointToPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (RenderSize.IsEmpty || RenderSize.Width == 0.0 || RenderSize.Height == 0.0) return;
            UpdateLinePlotPathFigure();
            pathGeometry.Transform = (Transform)GetTransformGroup(RenderSize);
        }
        protected override void RemoveDataPointToPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (RenderSize.IsEmpty || RenderSize.Width == 0.0 || RenderSize.Height == 0.0) return;
            UpdateLinePlotPathFigure();
            pathGeometry.Transform = (Transform)GetTransformGroup(RenderSize);
        }
        protected override void ReplaceDataPointInPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (RenderSize.IsEmpty || RenderSize.Width == 0.0 || RenderSize.Height == 0.0) return;
            UpdateLinePlotPathFigure();
            pathGeometry.Transform = (Transform)GetTransformGroup(RenderSize);
        }
        /// <summary>
        /// pathFigure must exist before UpdateLinePlotPathFigure runs, because that method refills
        /// its segments. The figure is left open so that the last point is not joined back to the
        /// first.
        /// </summary>
        protected void ConfigureGeometry()
        {
            pathGeometry = new PathGeometry();
            pathFigure = new PathFigure();
            UpdateLinePlotPathFigure();

            pathFigure.IsClosed = false;

            pathGeometry.Figures.Clear();
            pathGeometry.Figures.Add(pathFigure);
            pathGeometry.Transform = (Transform)GetTransformGroup(RenderSize);
        }
        /// <summary>
        /// Uses the new size directly; the clip stops any part of the transformed line that falls
        /// outside the element's bounds from being drawn.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            UpdateLinePlotPathFigure();
            pathGeometry.Transform = (Transform)GetTransformGroup(sizeInfo.NewSize);
            this.Clip = new RectangleGeometry(new Rect(sizeInfo.NewSize));
        }
        /// <summary>
        /// A new graph range changes the data-to-screen mapping, so the figure and transform are
        /// rebuilt.
        /// </summary>
        private static void OnGraphSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var plot = sender as LimitLinePlot;

            if (plot.RenderSize.IsEmpty || plot.RenderSize.Width == 0.0 || plot.RenderSize.Height == 0.0) return;
            plot.UpdateLinePlotPathFigure();
            plot.pathGeometry.Transform = (Transform)plot.GetTransformGroup(plot.RenderSize);
        }
        private void ConfigureAndAddDrawingVisual()
        {
            if (drawingVisual != null)
            {
                RemoveVisual(drawingVisual);
            }
            drawingVisual = new AliasedDrawingVisual();
            // Records one DrawGeometry call with the current Fill, Pen and geometry, and closes
            // the context before the visual is added.
            var dc = drawingVisual.RenderOpen();

            dc.DrawGeometry(Fill, Pen, pathGeometry);

            dc.Close();
            AddVisual(drawingVisual);
        }
        /// <summary>
        /// Picks the points to draw. It uses raw ItemsSource when DataContext is not an IDataTrace,
        /// and MaxMinDecimation when the trace has no settings or its settings select MinMax. Any
        /// other algorithm gets the raw points, and settings of any type other than
        /// LinePlot.Settings throw.
        /// </summary>
        private void UpdateLinePlotPathFigure()
        {
            if (pathFigure != null) pathFigure.Segments.Clear();
            if (ItemsSource != null)
            {
                var trace = DataContext as IDataTrace;
                IEnumerable<Point> points;

                if (trace == null)
                {
                    points = ItemsSource;
                }
                else
                {
                    if (trace.Settings == null)
                    {
                        points = MaxMinDecimation(ItemsSource);
                    }
                    else
                    {
                        var lpSettings = trace.Settings as Rendalor.SELNOVAN.CombiView.Graph.LinePlot.Settings;
                        if (lpSettings == null)
                        {
                            throw new InvalidOperationException("Can only use line plot settings with a line plot.");
                        }
                        if (lpSettings.DecimationAlgorithm == Rendalor.SELNOVAN.CombiView.Graph.LinePlot.DecimationAlgorithm.MinMax)
                        {
                            points = MaxMinDecimation(ItemsSource);
                        }
                        else
                        {
                            points = ItemsSource;
                        }
                    }
                }
                // The segment is stroked. The figure's start point is set to the segment's first
                // point so the line begins there rather than at the default start of (0, 0); with
                // no points, the figure gets no segments.
                var lineSegment = new PolyLineSegment(points, true);
                if (lineSegment.Points.Count > 0)
                {
                    pathFigure.Segments.Add(lineSegment);
                    pathFigure.StartPoint = lineSegment.Points[0];
                }
            }
        }
        /// <summary>
        /// Works on all points in data coordinates, sized to the render width; up to four points
        /// per pixel column are returned unchanged.
        /// </summary>
        private IEnumerable<Point> MaxMinDecimation(IEnumerable<Point> plotData)
        {
            int numberOfPointsToPlot = plotData.Count();
            int displayWidth = (int)RenderSize.Width;

            if (numberOfPointsToPlot <= displayWidth * 4)
            {
                return plotData;
            }

            // For example, width 200 with 2000 points gives 400 runs of ceil(2000 / 400) = 5
            // points, each yielding at most two points, so at most 800 in all.
            int numberOfDecimatedPoints = displayWidth * 2;
            int numberOfPointsPerDecimatedPoint = (int)Math.Ceiling((numberOfPointsToPlot / (double)numberOfDecimatedPoints));

            var decimatedPlotData = new List<Point>();

            bool finished = false;
            int plotDataIndex = 0;
            for (int i = 0; !finished && i < numberOfDecimatedPoints; i++)
            {
                // Both extremes of each run are tracked so that spikes in either direction survive
                // thinning.
                var minYValue = double.MaxValue;
                var minYIndex = 0;

                var maxYValue = double.MinValue;
                var maxYIndex = 0;

                for (int j = 0; !finished && j < numberOfPointsPerDecimatedPoint; j++)
                {
                    var point = plotData.ElementAt(plotDataIndex);

                    if (point.Y > maxYValue)
                    {
                        maxYIndex = plotDataIndex;
                        maxYValue = point.Y;
                    }
                    if (point.Y < minYValue)
                    {
                        minYIndex = plotDataIndex;
                        minYValue = point.Y;
                    }
                    plotDataIndex++;
                    finished = plotDataIndex >= numberOfPointsToPlot;
                }
                // The two points are added in their original order so the line keeps its direction
                // along X; a run whose minimum and maximum are the same point adds it once.
                if (minYIndex < maxYIndex)
                {
                    decimatedPlotData.Add(plotData.ElementAt(minYIndex));
                    decimatedPlotData.Add(plotData.ElementAt(maxYIndex));
                }
                else if (minYIndex > maxYIndex)
                {
                    decimatedPlotData.Add(plotData.ElementAt(maxYIndex));
                    decimatedPlotData.Add(plotData.ElementAt(minYIndex));
                }
                else
                {
                    decimatedPlotData.Add(plotData.ElementAt(minYIndex));
                }
            }

            return decimatedPlotData;
        }
    }
}
