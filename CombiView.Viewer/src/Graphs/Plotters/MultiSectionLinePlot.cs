/*
 * Draws a multi-section trace into an off-screen bitmap and paints that bitmap on render, one line
 * per section with no line joining two sections. A size change rebuilds the bitmap and redraws it.
 * A new collection, any collection change or a GraphSize change redraws the whole bitmap through
 * UpdatePlot. A semaphore with one slot guards the bitmap and its pixel size, and it is shared by
 * the size handler, the redraw and the render pass. Nothing is drawn until a size change with a
 * non-zero size has created the bitmap.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

    /// <summary>
    /// Plots a multi-section data trace, drawing each section as a separate line.
    /// </summary>
    public class MultiSectionLinePlot : BaseCollectionPlot<Point>
    {
        /// <summary>
        /// Used as a lock with one slot that cannot be re-entered, so a method holding it must
        /// release it before calling another method that takes it.
        /// </summary>
        private readonly SemaphoreSlim bitmapGuard;
        private double pixelWidth;
        private double pixelHeight;
        private WriteableBitmap plotBitmap;

        
        /// <summary>
        /// Overrides the inherited GraphSize property's metadata for this type, so that changing
        /// the plotted world range redraws the bitmap.
        /// </summary>
        static MultiSectionLinePlot()
        {
            graphSizeProperty.OverrideMetadata(
                typeof(MultiSectionLinePlot),
                new FrameworkPropertyMetadata(OnGraphSizeChanged));
        }

        public MultiSectionLinePlot(GraphSize graphSize) : base(graphSize)
        {
            this.bitmapGuard = new SemaphoreSlim(1, 1);
        }
        
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            // Wait(0) does not block. If a resize or redraw holds the bitmap, this pass paints
            // nothing instead of stalling the UI thread, and the redraw's InvalidateVisual brings
            // a later pass that paints the finished bitmap.
            if (!this.bitmapGuard.Wait(0))
            {
                return;
            }

            if (this.plotBitmap != null)
            {
                // The bitmap is drawn at its own pixel size from the top-left corner, so in square
                // mode it fills a square and leaves the rest of the control empty.
                drawingContext.DrawImage(this.plotBitmap, new Rect(0.0, 0.0, this.pixelWidth, this.pixelHeight));
            }

            this.bitmapGuard.Release();
        }

        protected override void ProcessNewCollection()
        {
            this.UpdatePlot();
        }

        /// <summary>
        /// Every kind of collection change clears and redraws all sections instead of patching the
        /// existing bitmap.
        /// </summary>
        protected override void AddDataPointToPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.UpdatePlot();
        }

        protected override void RemoveDataPointToPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.UpdatePlot();
        }

        protected override void ReplaceDataPointInPlot(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.UpdatePlot();
        }
        
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // A bitmap with a zero side cannot be created, so a collapsed layout keeps the
            // previous bitmap and pixel sizes.
            if (sizeInfo.NewSize.Height == 0d || sizeInfo.NewSize.Width == 0)
            {
                return;
            }

            this.bitmapGuard.Wait();
            
            // Square mode uses the smaller side for both sizes: a 300 x 200 control gets a 200 x
            // 200 bitmap.
            if (this.GraphSize.IsSquare)
            {
                this.pixelWidth = Math.Min(sizeInfo.NewSize.Width, sizeInfo.NewSize.Height);
                this.pixelHeight = Math.Min(sizeInfo.NewSize.Width, sizeInfo.NewSize.Height);
            }
            else
            {
                this.pixelWidth = sizeInfo.NewSize.Width;
                this.pixelHeight = sizeInfo.NewSize.Height;
            }
            
            // Sizes are truncated to whole pixels, so 200.7 becomes 200. At 96 DPI one bitmap
            // pixel matches one device-independent unit. The new bitmap starts empty, which is why
            // the plot is redrawn below.
            this.plotBitmap = new WriteableBitmap(
                    (int)this.pixelWidth,
                    (int)this.pixelHeight,
                    96,
                    96,
                    PixelFormats.Pbgra32,
                    null);

            // Released before UpdatePlot because that method waits on the same semaphore, and
            // SemaphoreSlim is not reentrant.
            this.bitmapGuard.Release();

            this.UpdatePlot();
        }

        /// <summary>
        /// A callback method to be executed when the graph size changed.
        /// </summary>
        /// <param name="sender">The sender uses this method.</param>
        /// <param name="e">Contains the e data type.</param>
        private static void OnGraphSizeChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            MultiSectionLinePlot signal = sender as MultiSectionLinePlot;
            signal.UpdatePlot();
        }

        private void UpdatePlot()
        {
            // Before the first usable size change the pixel sizes are zero and the bitmap is null,
            // so there is nothing to draw into.
            if (this.RenderSize.IsEmpty || this.pixelHeight == 0 || this.pixelWidth == 0)
            {
                return;
            }

            if (this.ItemsSource != null)
            {
                // Only an items source that is also a multi-section trace is drawn; any other
                // source leaves the bitmap as it was.
                var multisectionTrace = this.ItemsSource as IMultiSectionDataTrace;

                if (multisectionTrace != null)
                {
                    this.bitmapGuard.Wait();
                    try
                    {

                    // The line colour is read from the pen's brush as a single solid colour, which
                    // is what the bitmap line drawing takes.
                    var lineColour = ((SolidColorBrush)this.Pen.Brush).Color;

                    // Clearing to transparent removes the previous trace before every section is
                    // drawn again.
                    this.plotBitmap.Clear(Colors.Transparent);
                    
                    foreach (var sectionInformation in multisectionTrace.SectionInformation)
                    {
                        // Generate the points per section
                        var points = new System.Collections.ObjectModel.Collection<Point>();
                        // Each section is a slice of the trace: StartIndex 10 with Length 3 copies
                        // items 10, 11 and 12.
                        int index = sectionInformation.StartIndex;

                        for (int count = 0; count < sectionInformation.Length; count++)
                        {
                            points.Add(multisectionTrace[index++]);
                        }

                        // Plot them
                        if (points.Count() != 0)
                        {
                            // Maps world coordinates from GraphSize to pixel coordinates in the
                            // bitmap, with y flipped so that larger values sit higher.
                            var normalisedPoints = PlotterHelpers.CreateNormalisedPoints(
                                points,
                                this.GraphSize.Left,
                                this.GraphSize.Bottom,
                                this.GraphSize.Width,
                                this.GraphSize.Height,
                                this.pixelWidth,
                                this.pixelHeight);

                            int previousX = (int)normalisedPoints.ElementAt(0).X;
                            int previousY = (int)normalisedPoints.ElementAt(0).Y;

                            // Starting at 1 joins each point only to its predecessor within this
                            // section, so a section with one point draws nothing.
                            for (int count = 1; count < normalisedPoints.Count(); count++)
                            {
                                var currentX = (int)normalisedPoints.ElementAt(count).X;
                                var currentY = (int)normalisedPoints.ElementAt(count).Y;

                                this.plotBitmap.DrawLineBresenham(previousX, previousY, currentX, currentY, lineColour);

                                previousX = currentX;
                                previousY = currentY;
                            }
                        }
                    }

                    }
                    finally
                    {
                        this.bitmapGuard.Release();
                    }

                    // Requested after the semaphore is released, so the next render pass can take
                    // the semaphore and paint the new bitmap.
                    this.InvalidateVisual();
                }
            }
        }
    }
}
