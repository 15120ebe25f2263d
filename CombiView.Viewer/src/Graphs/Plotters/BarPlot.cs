/*
 * Draws a bar chart of a collection of points into an off-screen WriteableBitmap, which OnRender
 * then paints over the whole element. Every collection change, size change and graph-size change
 * leads to UpdatePlot. UpdatePlot converts the points to pixel positions, trims them to the
 * visible range with ReduceToPlottableDataSet, thins dense data with Decimate and redraws every
 * bar. A SemaphoreSlim guards the bitmap so that it is not painted while it is being replaced or
 * redrawn. The bar width is kept in pixels, so ConvertBarWidthToPixels must run before UpdatePlot
 * whenever the render size or graph range changes.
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
using System.Collections.Specialized;
namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    public class BarPlot : BaseCollectionPlot<Point>
    {
        /// <summary>
        /// Created with an initial and maximum count of 1, so only one holder at a time; it is
        /// taken around every read or write of plotBitmap and released before InvalidateVisual so
        /// that OnRender can take it.
        /// </summary>
        private SemaphoreSlim bitmapGuard;
        /// <summary>
        /// Sized to the render size in whole pixels; it is null until the first non-empty
        /// OnRenderSizeChanged and is replaced on every later size change.
        /// </summary>
        private WriteableBitmap plotBitmap;
        /// <summary>
        /// Bar width in screen pixels, truncated to an integer; each bar spans half of it either
        /// side of its point, so a width of 7 gives 3 pixels either side.
        /// </summary>
        private int barWidthInPixels;
        /// <summary>
        /// Registers OnGraphSizeChanged for the inherited graph size property on this type, so a
        /// change of the plotted range rescales the bar width and redraws.
        /// </summary>
        static BarPlot()
        {
            graphSizeProperty.OverrideMetadata(typeof(BarPlot),
                                               new FrameworkPropertyMetadata(new PropertyChangedCallback(OnGraphSizeChanged)));
        }
        public BarPlot(GraphSize graphSize) : base (graphSize)
        {
            bitmapGuard = new SemaphoreSlim(1, 1);
            this.SnapsToDevicePixels = true;
        }
        /// <summary>
        /// Requires DataContext to be an IDataTrace; yields null when its Settings is not a
        /// BarGraphSettings. Read by ConvertBarWidthToPixels and UpdatePlot.
        /// </summary>
        private BarGraphSettings BarGraphSettings
        {
            get
            {
                var trace = DataContext as IDataTrace;

                var settings = trace.Settings as BarGraphSettings;
                return settings;
            }
        }
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Wait(0) returns at once, so while a resize or redraw holds the bitmap this render
            // pass paints nothing instead of blocking.
            if (!bitmapGuard.Wait(0)) return;
            if (plotBitmap != null)
            {
                drawingContext.DrawImage(plotBitmap, new Rect(0, 0, RenderSize.Width, RenderSize.Height));
            }
            bitmapGuard.Release();
        }
        /// <summary>
        /// Every kind of collection change is handled the same way, by a full redraw.
        /// </summary>
        protected override void ProcessNewCollection()
        {
            UpdatePlot();
        }
        protected override void AddDataPointToPlot(NotifyCollectionChangedEventArgs e)
        {
            UpdatePlot();
        }
        protected override void RemoveDataPointToPlot(NotifyCollectionChangedEventArgs e)
        {
            UpdatePlot();
        }
        protected override void ReplaceDataPointInPlot(NotifyCollectionChangedEventArgs e)
        {
            UpdatePlot();
        }
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // A size with no area gives no bitmap to draw into, so nothing is rebuilt until the
            // element has a real size.
            if (RenderSize.IsEmpty || RenderSize.Height == 0.0 || RenderSize.Width == 0.0) return;
            bitmapGuard.Wait();
            bool wasSuccessful = false;
            // Allocation is retried until it succeeds, with a full collection and finalizer run
            // after each failure so that memory held by discarded bitmaps can be freed before the
            // next attempt.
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
                catch (Exception)
                {
                    System.GC.Collect();
                    System.GC.WaitForPendingFinalizers();
                    System.GC.Collect();
                }
            }
            bitmapGuard.Release();

            // The guard is released first because UpdatePlot takes it again, and the bar width is
            // converted before the redraw because UpdatePlot reads barWidthInPixels for every bar.
            ConvertBarWidthToPixels();
            UpdatePlot();
        }
        private void ConvertBarWidthToPixels()
        {
            if (RenderSize.IsEmpty || RenderSize.Height == 0.0 || RenderSize.Width == 0.0) return;

            // Maps a data-space span to screen space: with 50 pixels per data unit and a BarWidth
            // of 0.2, start and end lie 10 pixels apart and barWidthInPixels becomes 10. Length
            // keeps the result positive whichever way the axis runs.
            var plotScreenTransform = GetTransformGroup(RenderSize);

            var start = plotScreenTransform.Transform(new Point(0.0, 0.0));
            var end   = plotScreenTransform.Transform(new Point(BarGraphSettings.BarWidth, 0.0));

            var difference = end - start;
            barWidthInPixels = (int)difference.Length;
        }
        /// <summary>
        /// The new graph range makes the same BarWidth cover a different pixel span, so it is
        /// reconverted before the redraw.
        /// </summary>
        private static void OnGraphSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var plot = sender as BarPlot;
            plot.ConvertBarWidthToPixels();
            plot.UpdatePlot();
        }
        /// <summary>
        /// Rebuilds the whole bitmap from ItemsSource; it does nothing until the element has a
        /// non-empty size, and while ItemsSource is null the previous image stays.
        /// </summary>
        private void UpdatePlot()
        {
            if (RenderSize.IsEmpty || RenderSize.Height == 0.0 || RenderSize.Width == 0.0) return;
            if (ItemsSource != null)
            {
                // The results are used as bitmap pixel coordinates: X is compared with 0 and Width
                // - 1, and Y becomes the top edge of a bar.
                var normalisedPlotData = PlotterHelpers.CreateNormalisedPoints(ItemsSource,
                                                                               this.GraphSize.Left,
                                                                               this.GraphSize.Bottom,
                                                                               this.GraphSize.Width,
                                                                               this.GraphSize.Height,
                                                                               this.RenderSize.Width,
                                                                               this.RenderSize.Height);

                var firstAndLast      = ReduceToPlottableDataSet(normalisedPlotData);
                var firstIndex        = firstAndLast.Item1;
                var lastIndex         = firstAndLast.Item2;

                normalisedPlotData = Decimate(normalisedPlotData, firstIndex, lastIndex);

                // With nothing to draw, the bitmap is cleared under the guard so that old bars do
                // not stay on screen.
                if (normalisedPlotData.Count() == 0)
                {
                    bitmapGuard.Wait();
                    plotBitmap.Clear(Colors.Transparent);
                    bitmapGuard.Release();
                    base.InvalidateVisual();
                    return;
                }

                // Held through the whole redraw so that OnRender never paints a half-drawn bitmap.
                bitmapGuard.Wait();

                var fillBrush = BarGraphSettings.Fill as SolidColorBrush;
                if (fillBrush == null) fillBrush = Brushes.Black;
                var fillColor = fillBrush.Color;

                var outlineBrush = Pen.Brush as SolidColorBrush;
                if (outlineBrush == null) outlineBrush = Brushes.Black;
                var outlineColor = outlineBrush.Color;

                plotBitmap.Clear(Colors.Transparent);

                for (int i = 0; i < normalisedPlotData.Count(); i++)
                {
                    // Integer halving: a width of 10 at X 100 gives 95 to 105, while widths of 0
                    // or 1 make left equal right.
                    var left         = (int)normalisedPlotData.ElementAt(i).X - barWidthInPixels / 2;
                    var top          = (int)normalisedPlotData.ElementAt(i).Y;
                    var right        = (int)normalisedPlotData.ElementAt(i).X + barWidthInPixels / 2;
                    // Every bar reaches down to the bottom edge of the bitmap.
                    var bottom       = (int)RenderSize.Height;

                    // A bar with no width is drawn as a single outline line from its top to the
                    // bottom. Wider bars are filled first and outlined afterwards, so the outline
                    // sits on top.
                    if (left == right)
                    {
                        plotBitmap.DrawLine(left, top, left, bottom, outlineColor);
                    }
                    else
                    {
                        plotBitmap.FillRectangle(left, top, right, bottom, fillColor);
                        plotBitmap.DrawRectangle(left, top, right, bottom, outlineColor);
                    }
                }
                bitmapGuard.Release();
                InvalidateVisual();

            }
        }
        /// <summary>
        /// Returns the first and last indices worth drawing: the first point at or right of pixel 0
        /// and the last at or left of Width - 1, each possibly widened by one neighbour so that a
        /// bar just outside an edge is kept. Null or empty input gives (0, 0).
        /// </summary>
        private Tuple<int, int> ReduceToPlottableDataSet(IEnumerable<Point> plotData)
        {
            if (plotData == null || plotData.Count() == 0) return new Tuple<int, int>(0, 0);

            double left  = 0.0;
            double right = RenderSize.Width - 1;

            int startIndex = 0;

            bool foundNodeInView = false;
            while (startIndex < plotData.Count() && !foundNodeInView)
            {
                var point = plotData.ElementAt(startIndex);

                if (point.X >= left)
                {
                    foundNodeInView = true;
                }
                else
                {
                    ++startIndex;
                }
            }
            // If no point lies at or right of the left edge, the start falls back to index 0.
            if (!foundNodeInView)
            {
                startIndex = 0;
            }
            else
            {
                // Steps back one when the first visible point is not exactly on the edge, so the
                // point before it, whose bar can reach into view, is kept.
                if (startIndex > 0)
                {
                    var point = plotData.ElementAt(startIndex);
                    if (point.X > left) startIndex--;
                }
            }
            // For X values -5, 3, 8, 900 at width 500, the start scan stops at index 1 and steps
            // back to 0, and the end scan stops at index 2 and steps forward to 3, giving (0, 3).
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
                    endIndex--;
                }
            }
            if (!foundNodeInView)
            {
                endIndex = plotData.Count() - 1;
            }
            else
            {
                if (endIndex < plotData.Count() - 1)
                {
                    if (plotData.ElementAt(startIndex).X < right) endIndex++;
                }
            }

            if (startIndex > endIndex)
            {
                // Just swap them
                int temp = startIndex;
                startIndex = endIndex;
                endIndex = temp;
            }

            return new Tuple<int, int>(startIndex, endIndex);
        }
        /// <summary>
        /// Up to four points per pixel column are drawn as they are. Above that, each run of
        /// rangePerPixel points is reduced to its smallest screen Y. For example, a width of 500 with 5000
        /// points gives 1000 runs of 5 points.
        /// </summary>
        private IEnumerable<Point> Decimate(IEnumerable<Point> plotData, int firstIndex, int lastIndex)
        {
            int pointsToDisplay = lastIndex - firstIndex + 1;
            int displayWidth = (int)RenderSize.Width;

            if (pointsToDisplay <= displayWidth * 4)
            {
                // An empty sequence, or a range that already covers every point, is returned
                // unchanged; otherwise only the points from firstIndex to lastIndex are kept.
                if (plotData.Count() == 0 || pointsToDisplay == plotData.Count())
                {
                    return plotData;
                }
                return plotData.ToList().GetRange(firstIndex, pointsToDisplay);
            }

            // The run length is rounded up, so fewer runs may be needed: width 100 with points 0
            // to 1000 gives runs of 6, and the data runs out after 167 runs.
            int decimatedPointCount = displayWidth * 2;
            int rangePerPixel = (int)Math.Ceiling((pointsToDisplay / (double)decimatedPointCount));

            var decimatedPlotData = new List<Point>();

            bool finished = false;
            int plotDataIndex = firstIndex;

            // Ends after decimatedPointCount runs or once the index reaches lastIndex, whichever
            // comes first, so the last run may be short.
            for (int i = 0; !finished && i < decimatedPointCount; i++)
            {
                // Starts at double.MaxValue so that the run's first finite Y replaces it.
                var maxYValue = double.MaxValue;
                var maxYIndex = 0;

                for (int j = 0; !finished && j < rangePerPixel; j++)
                {
                    var point = plotData.ElementAt(plotDataIndex);

                    if (point.Y < maxYValue)
                    {
                        maxYIndex = plotDataIndex;
                        maxYValue = point.Y;
                    }

                    plotDataIndex++;
                    finished = plotDataIndex >= lastIndex;
                }

                // Keeps the point with the smallest screen Y, which is the tallest bar, so peaks
                // are preserved on screen.
                decimatedPlotData.Add(plotData.ElementAt(maxYIndex));
            }

            return decimatedPlotData;
        }
    }
}
