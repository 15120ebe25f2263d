using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    /// <summary>
    /// Draws each point of the trace, unjoined, in the shape and size of the trace's scatter plot settings and in the
    /// colour of its pen. A size of 1 gives marks 3 pixels from centre to edge; a point is a dot a third of that.
    /// </summary>
    public class ScatterPlot : LinePlot
    {
        private const double PixelsPerSize = 3.0;

        public ScatterPlot(GraphSize graphSize) : base(graphSize)
        {
        }

        /// <summary>
        /// Draws the marks into the line plot's bitmap, which the line plot sizes and renders.
        /// </summary>
        protected override void UpdatePlot()
        {
            if (RenderSize.IsEmpty || RenderSize.Height == 0.0 || RenderSize.Width == 0.0) return;
            if (ItemsSource != null)
            {
                var trace = DataContext as IDataTrace;
                var settings = (trace != null ? trace.Settings as Settings : null) ?? new Settings();
                int size = Math.Max(1, (int)Math.Round(settings.Size * PixelsPerSize));

                // A square graph (a constellation) is drawn in the top-left square, as its background is.
                double width = RenderSize.Width, height = RenderSize.Height;
                if (this.GraphSize.IsSquare)
                {
                    width = height = Math.Min(width, height);
                }

                var normalisedPlotData = PlotterHelpers.CreateNormalisedPoints(ItemsSource,
                                                                               this.GraphSize.Left,
                                                                               this.GraphSize.Bottom,
                                                                               this.GraphSize.Width,
                                                                               this.GraphSize.Height,
                                                                               width,
                                                                               height);

                bitmapGuard.Wait();
                var penBrush = Pen.Brush as SolidColorBrush;
                var penColor = penBrush != null ? penBrush.Color : Colors.Black;
                plotBitmap.Clear(Colors.Transparent);

                foreach (var point in normalisedPlotData)
                {
                    // Points off the bitmap (NaN and infinite values among them) are not drawn.
                    if (point.X >= -size && point.X <= width + size && point.Y >= -size && point.Y <= height + size)
                    {
                        DrawMark(plotBitmap, settings.Shape, (int)point.X, (int)point.Y, size, penColor);
                    }
                }
                bitmapGuard.Release();
                base.InvalidateVisual();
            }
        }

        private static void DrawMark(WriteableBitmap bitmap, Shape shape, int x, int y, int size, Color color)
        {
            switch (shape)
            {
                case Shape.Circle:
                    bitmap.DrawEllipseCentered(x, y, size, size, color);
                    break;
                case Shape.Square:
                    bitmap.DrawRectangle(x - size, y - size, x + size, y + size, color);
                    break;
                case Shape.Star:
                    bitmap.DrawLine(x - size, y, x + size, y, color);
                    bitmap.DrawLine(x, y - size, x, y + size, color);
                    bitmap.DrawLine(x - size, y - size, x + size, y + size, color);
                    bitmap.DrawLine(x - size, y + size, x + size, y - size, color);
                    break;
                case Shape.Triangle:
                    bitmap.DrawPolyline(new[] { x, y - size, x + size, y + size, x - size, y + size, x, y - size }, color);
                    break;
                case Shape.Diamond:
                    bitmap.DrawPolyline(new[] { x, y - size, x + size, y, x, y + size, x - size, y, x, y - size }, color);
                    break;
                default:
                    bitmap.FillRectangle(x - size / 3, y - size / 3, x + size / 3, y + size / 3, color);
                    break;
            }
        }
    }
}
