/*
 * Converts data points from world coordinates into bitmap pixel coordinates for plotters that draw
 * into pixel buffers.
 */
using System.Collections.Generic;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    /// <summary>
    /// Contains helpers for plotters.
    /// </summary>
    internal static class PlotterHelpers
    {
        /// <summary>
        /// Returns a new list in input order, holding one pixel point for each input point.
        /// </summary>
        internal static IEnumerable<Point> CreateNormalisedPoints(
            System.Collections.Generic.IEnumerable<Point> points,
            double worldLeft,
            double worldBottom,
            double worldWidth,
            double worldHeight,
            double pixelWidth,
            double pixelHeight)
        {
            var normalisedpoints = new List<Point>();

            foreach (var point in points)
            {
                normalisedpoints.Add(NormalizePoint(
                    point,
                    worldLeft,
                    worldBottom,
                    worldWidth,
                    worldHeight,
                    pixelWidth,
                    pixelHeight));
            }

            return normalisedpoints;
        }

        internal static Point NormalizePoint(
            Point pt,
            double worldLeft,
            double worldBottom,
            double worldWidth,
            double worldHeight,
            double pixelWidth,
            double pixelHeight)
        {
            // The world range maps onto 0 to pixel size minus one, and y is flipped. For example,
            // with left and bottom 0, width and height 10 and a 101 by 101 bitmap, (5, 0) becomes
            // (50, 100) and (5, 10) becomes (50, 0). Points outside the world range land outside
            // the bitmap.
            return new Point
            {
                X = System.Math.Round((pt.X - worldLeft) * (pixelWidth  - 1) / worldWidth),
                Y = System.Math.Round(pixelHeight - 1 - ((pt.Y - worldBottom) * (pixelHeight - 1) / worldHeight))
            };
        }
    }
}
