/*
 * Draws a collection of points as a line into an off-screen WriteableBitmap, which OnRender paints
 * over the element. Collection, render-size and graph-size changes all call UpdatePlot. UpdatePlot
 * converts the points to pixel positions, may thin them with MaxMinDecimation over the visible
 * index range found by ReduceToPlottableDataSet, and joins consecutive points with Bresenham
 * lines. A SemaphoreSlim keeps the bitmap from being painted while it is replaced or redrawn. The
 * bitmap, its guard and UpdatePlot are open to derived classes, which must take the guard around
 * any access to the bitmap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Threading;

using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Graph;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    /// <summary>
    /// Draws a Line Plot of an IEnumerable based on the values indexed by an IEnumerable of X values 
    /// </summary>
    public class LinePlot : BaseCollectionPlot<Point>
    {
        /// <summary>
        /// Single-holder semaphore taken around every access to plotBitmap; it is released before
        /// InvalidateVisual so that the next render can take it.
        /// </summary>
        protected SemaphoreSlim bitmapGuard;
        /// <summary>
        /// Created at the truncated render size on each non-empty size change; null before the
        /// first.
        /// </summary>
        protected WriteableBitmap plotBitmap;
        /// <summary>
        /// Hooks OnGraphSizeChanged to the inherited graph size property for this type, so a new
        /// plotted range triggers a redraw.
        /// </summary>
        static LinePlot()
        {
            graphSizeProperty.OverrideMetadata(typeof(LinePlot),
                                               new FrameworkPropertyMetadata(new PropertyChangedCallback(OnGraphSizeChanged)));
        }

        public LinePlot(GraphSize graphSize) : base(graphSize)
        {
            bitmapGuard = new SemaphoreSlim(1, 1);
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Wait(0) does not block, so if the bitmap is busy this render pass skips painting it.
            if (!bitmapGuard.Wait(0)) return;
            if (plotBitmap != null)
            {
                drawingContext.DrawImage(plotBitmap, new Rect(0, 0, RenderSize.Width, RenderSize.Height));            
            }
            bitmapGuard.Release();
        }
        protected override void ProcessNewCollection()
        {
                UpdatePlot();
        }
        protected override void AddDataPointToPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
                UpdatePlot();
        }
        protected override void RemoveDataPointToPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
             UpdatePlot();
        }
        protected override void ReplaceDataPointInPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdatePlot();
        }
        /// <summary>
        /// Zero-area sizes are ignored; otherwise a bitmap matching the new size replaces the old
        /// one before the redraw.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (RenderSize.IsEmpty || RenderSize.Height == 0.0 || RenderSize.Width == 0.0) return;
            bitmapGuard.Wait();
            bool wasSuccessful = false;
            // Allocation is retried until it succeeds; after each failure a full collection and
            // finalizer run give the memory of discarded bitmaps a chance to be freed.
            while (!wasSuccessful)
            {
                try
                {
                    plotBitmap = new WriteableBitmap((int)RenderSize.Width,
                                                           (int)RenderSize.Height,
                                                           96, 96, PixelFormats.Pbgra32,
                                                           null);
                    wasSuccessful = true;
                }
                catch(Exception)
                {
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                    System.GC.Collect();
                }
            }
            bitmapGuard.Release();

            // Runs after the guard is released, since UpdatePlot takes the same non-reentrant
            // guard and a second Wait here would block.
            UpdatePlot();
        }

        private static void OnGraphSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var plot = sender as LinePlot;

            plot.UpdatePlot();
        }

        /// <summary>
        /// Needs a non-empty size and a non-null ItemsSource; otherwise the bitmap keeps its
        /// previous contents.
        /// </summary>
        protected virtual void UpdatePlot()
        {
            if (RenderSize.IsEmpty || RenderSize.Height == 0.0 || RenderSize.Width == 0.0) return;
            if (ItemsSource != null)
            {
                var trace = DataContext as IDataTrace;

                // The returned points are treated as bitmap pixels: X is tested against 0 and
                // Width - 1, and X and Y go straight to the line drawing.
                var normalisedPlotData = PlotterHelpers.CreateNormalisedPoints(ItemsSource,
                                                                               this.GraphSize.Left,
                                                                               this.GraphSize.Bottom,
                                                                               this.GraphSize.Width,
                                                                               this.GraphSize.Height,
                                                                               this.RenderSize.Width,
                                                                               this.RenderSize.Height);

                // The index range is used only by MaxMinDecimation; when no decimation is applied,
                // every normalised point is drawn.
                var firstAndLast = ReduceToPlottableDataSet(normalisedPlotData);
                var firstIndex = firstAndLast.Item1;
                var lastIndex = firstAndLast.Item2;

                // Decimation applies when the trace has no settings or its line plot settings
                // select MinMax. Without a trace, or with another algorithm, nothing is thinned,
                // and settings of another type throw before anything is drawn.
                if (trace != null)
                {
                    if (trace.Settings == null)
                    {
                        normalisedPlotData = MaxMinDecimation(normalisedPlotData, firstIndex, lastIndex);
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
                            normalisedPlotData = MaxMinDecimation(normalisedPlotData, firstIndex, lastIndex);
                        }
                    }
                }

                // With nothing left to draw, the bitmap is cleared under the guard so that the old
                // line is not shown.
                if (normalisedPlotData.Count() == 0)
                {
                    bitmapGuard.Wait();
                    plotBitmap.Clear(Colors.Transparent);
                    bitmapGuard.Release();
                    base.InvalidateVisual();
                    return;
                }

                bitmapGuard.Wait();
                // Only solid colours can be written into the bitmap, so any other brush falls back
                // to black, as in BarPlot.
                var penBrush = Pen.Brush as SolidColorBrush;
                var penColor = penBrush != null ? penBrush.Color : Colors.Black;
                plotBitmap.Clear(Colors.Transparent);

                // Each point is joined to the one before it, so n points give up to n - 1 segments
                // and a single point draws nothing.
                int previousX = (int)normalisedPlotData.ElementAt(0).X;
                int previousY = (int)normalisedPlotData.ElementAt(0).Y;

                for (int i = 1; i < normalisedPlotData.Count(); i++)
                {
                    int x1 = (int)normalisedPlotData.ElementAt(i).X;
                    int y1 = (int)normalisedPlotData.ElementAt(i).Y;

                    // A Y of int.MinValue breaks the line: neither segment touching that point is
                    // drawn, and drawing resumes with the next valid pair.
                    if (previousY != int.MinValue && y1 != int.MinValue)
                    {
                        plotBitmap.DrawLineBresenham(previousX, previousY, x1, y1, penColor);
                    }
                    previousX = x1;
                    previousY = y1;
                }
                bitmapGuard.Release();
                base.InvalidateVisual();
                
            }

        }
        /// <summary>
        /// Same scan as in BarPlot: returns the indices of the first point at or right of pixel 0
        /// and the last at or left of Width - 1, each possibly widened by one so that a segment
        /// crossing an edge is kept. Null or empty input gives (0, 0).
        /// </summary>
        private Tuple<int,int> ReduceToPlottableDataSet(IEnumerable<Point> plotData)
        {
            if (plotData == null || plotData.Count() == 0) return new Tuple<int, int>(0, 0);

            double left   = 0.0;
            double right  = this.RenderSize.Width - 1;
            
            int startIndex = 0;

            bool foundNodeInView = false;
            while(startIndex < plotData.Count() && !foundNodeInView)
            {
                var point = plotData.ElementAt(startIndex);

                if(point.X >= left)
                {
                    foundNodeInView = true;
                }
                else
                {
                    ++startIndex;
                }
            }
            // If every point lies left of the view, the start falls back to index 0.
            if(!foundNodeInView)
            {
                startIndex = 0;
            }
            else
            {
                // Steps back one so that the segment coming in from the left edge is drawn: X
                // values -4, 2, 9 give a start of 0, not 1.
                if (startIndex > 0)
                {
                    var point = plotData.ElementAt(startIndex);
                    if (point.X > left) startIndex--;
                }
            }
            int endIndex = plotData.Count() - 1;

            foundNodeInView = false;
            while (endIndex >= 0 && !foundNodeInView)
            {
                var point = plotData.ElementAt(endIndex);

                if (point.X <= right)
                {
                    foundNodeInView = true;
                }
                else
                {
                    --endIndex;
                }
            }
            // If every point lies right of the view, the end falls back to the last index.
            if (!foundNodeInView)
            {
                endIndex = plotData.Count() - 1;
            }
            else
            {
                if (endIndex < plotData.Count() - 1)
                {
                    if(plotData.ElementAt(startIndex).X < right) ++endIndex;
                }
            }

            if (startIndex > endIndex)
            {
                // Just swap them
                int temp = startIndex;
                startIndex = endIndex;
                endIndex = temp;
            } 

            return new Tuple<int,int>(startIndex,endIndex);
        }

        /// <summary>
        /// Reads runs starting at firstIndex, but below the threshold it returns the whole sequence
        /// rather than just the range.
        /// </summary>
        private IEnumerable<Point> MaxMinDecimation(IEnumerable<Point> plotData, int firstIndex, int lastIndex)
        {
            int pointsToDisplay = lastIndex - firstIndex + 1;
            int displayWidth = (int)RenderSize.Width;

            // Up to four points per pixel column are drawn unthinned.
            if (pointsToDisplay <= displayWidth * 4)
            {
                return plotData;
            }

            // Output is capped at two points per pixel column: width 300 with 3000 points in range
            // gives 600 runs of ceil(3000 / 600) = 5.
            int decimatedPointCount = displayWidth * 2;
            int rangePerPixel = (int)Math.Ceiling((pointsToDisplay / (double)decimatedPointCount));

            var decimatedPlotData = new List<Point>();

            bool finished = false;
            int plotDataIndex = firstIndex;

            // Ends after decimatedPointCount runs or once the index reaches lastIndex, so the last
            // run may be short.
            for (int i = 0; !finished && i < decimatedPointCount; i++)
            {
                var minYValue = double.MaxValue;
                var minYIndex = 0;

                var maxYValue = double.MinValue;
                var maxYIndex = 0;

                for (int j = 0; !finished && j < rangePerPixel; j++)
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
                    finished = plotDataIndex >= lastIndex;
                }
                // Both extremes of a run are kept in their original order so that peaks in either
                // direction survive and the line still advances along X; when one point is both,
                // it is added once.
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
