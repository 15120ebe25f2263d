using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
    /// <summary>This class contains methods to manage graph autoscaling.</summary>
    public static class GraphAutoscale
    {
        #region Public Methods

        /// <summary>Gets a 1-2-5 autoscale for a given set of data. 
        /// The X and Y axes are scaled independently.</summary>
        /// <param name="traces">The traces being measured.</param>
        /// <param name="referencePosition">Indicates if the reference is taken from bottom, middle, or top of the graph.</param>
        /// <param name="numberOfDivisions">The number of divisions on the X or Y axis of the graph. For accurate autoscaling
        /// this needs to be an even number.</param>
        /// <param name="minimumScalePerDivision">The minimum value allowed for a single division.</param>
        /// <param name="maximumScalePerDivision">The maximum value allowed for a single division.</param>
        /// <param name="minimumReferenceValue">The minimum allowed value for the Reference (i.e., the bottom end of the refernece line - this may be the start of the X-axis).</param>
        /// <param name="maximumReferenceValue">The maximum allowed value for the Reference (i.e., the bottom end of the refernece line - this may be the end of the X-axis).</param>
        /// <exception cref="ArgumentException">Thrown if <paramref name="referencePosition"/> is middle but the <paramref name="numberOfDivisions"/>
        /// is not even, or no minimum and/or maximum can be found.</exception>
        /// <returns>A Tuple containing the value to use as the reference line and the scale value to use for
        /// each division.</returns>
        public static Tuple<double, double> OneTwoFive(
            Collection<IDataTrace> traces,
            GraphReferenceLinePosition referencePosition,
            int numberOfDivisions,
            double minimumScalePerDivision,
            double maximumScalePerDivision,
            double minimumReferenceValue,
            double maximumReferenceValue)
        {
            // An odd division count cannot put the reference on a division line in the middle, so
            // it is rejected before any work.
            if (referencePosition == GraphReferenceLinePosition.Middle && numberOfDivisions % 2 != 0)
            {
                throw new ArgumentException("The number of division must be even if the reference position " +
                    "is set to 'Middle'.", "numberOfDivisions");
            }

            // Initializing the scale range
            double minimum = double.MaxValue;
            // Starting at the extreme values lets any real value replace them. The flags record
            // whether any trace supplied data at all.
            double maximum = double.MinValue;
            bool foundMinimum = false, foundMaximum = false;

            double minvalue;

            // Go through the points of every trace and compare every entry to the other one to 
            // find the minimum and maximum values in the y axis.
            foreach (IDataTrace line in traces)
            {
                // Only the Y values of the points are examined, and empty traces are skipped.
                if (line.Count != 0)
                {
                    // The per-trace minimum starts from this seed and skips NaN Y values, so the
                    // seed is the result when no Y is lower.
                    minvalue = 9.9999999E+07;

                    for (int i = 0; i < line.Count; i++)
                    {
                        if (!double.IsNaN(line[i].Y))
                        {
                            if (minvalue > line[i].Y)
                            {
                                minvalue = line[i].Y;
                            }
                        }
                    }
                    
                    double maxvalue = line.Max(point => point.Y);

                    if (minvalue < minimum)
                    {
                        minimum = minvalue;
                        foundMinimum = true;
                    }

                    if (maxvalue > maximum)
                    {
                        maximum = maxvalue;
                        foundMaximum = true;
                    }
                }
            }

            // Thrown when the collection is empty or every trace in it has no points.
            if (!foundMinimum || !foundMaximum)
            {
                throw new ArgumentException("No minimum and/or maximum found.", "traces");
            }

            // Flat data is widened by one minimum division on each side so the range is not zero.
            // For example, all Y = 3 with a minimum scale of 0.5 gives 2.5 to 3.5.
            if (minimum == maximum)
            {
                minimum -= minimumScalePerDivision;
                maximum += minimumScalePerDivision;
            }

            // Get the appropriate scale to use.
            bool done = false;
            double range = maximum - minimum;
            double oldrange = range;
            double scale = 1;

            while (!done)
            {
                // The rounded range is turned into a per-division scale. The bounds are then
                // snapped outward to multiples of that scale, so minimum 0.3 and maximum 9.7 with
                // scale 2 become 0 and 10.
                range = OneTwoFiveData.NiceNumber(range, false);
                scale = OneTwoFiveData.NiceNumber(range / numberOfDivisions, true);

                minimum = Math.Floor(minimum / scale) * scale;
                maximum = Math.Ceiling(maximum / scale) * scale;
                oldrange = maximum - minimum;

                // If snapping made the span wider than the rounded range, the loop repeats with
                // the wider span until the span fits.
                if (oldrange <= range)
                {
                    done = true;
                }
                else
                {
                    range = oldrange;
                }
            }

            // Every branch below either assigns this value or throws.
            double scalevalue = double.NaN;

            // If the scale is too small or too large, set it to the minimum or maximum value.
            if (scale < minimumScalePerDivision)
            {
                // When the scale is clamped, the reference comes from the snapped bounds rather
                // than from the division grid.
                scale = minimumScalePerDivision;

                switch (referencePosition)
                {
                    case GraphReferenceLinePosition.Top:
                        scalevalue = maximum;
                        break;

                    case GraphReferenceLinePosition.Middle:
                        // Middle uses half of the rounded range from the loop.
                        scalevalue = minimum + (range / 2.0);
                        break;

                    case GraphReferenceLinePosition.Bottom:
                        scalevalue = minimum;
                        break;

                    default:
                        throw new InvalidOperationException(
                            string.Format("Unknown reference position: {0}", referencePosition.ToString()));
                }
            }
            else if (scale > maximumScalePerDivision)
            {
                scale = maximumScalePerDivision;

                switch (referencePosition)
                {
                    case GraphReferenceLinePosition.Top:
                        scalevalue = maximum;
                        break;

                    case GraphReferenceLinePosition.Middle:
                        scalevalue = minimum + (range / 2.0);
                        break;

                    case GraphReferenceLinePosition.Bottom:
                        scalevalue = minimum;
                        break;

                    default:
                        throw new InvalidOperationException(
                            string.Format("Unknown reference position: {0}", referencePosition.ToString()));
                }
            }
            else
            {
                // Teake care of odd numbers of division by splitting the offset.
                double overlap = range - oldrange;
                // The spare span (range - oldrange, never negative after the loop) is halved and
                // rounded down to whole divisions. Lowering the minimum by that amount centres the
                // data. For example, range 10, span 6 and scale 1 give overlap 4 and offset 2, so
                // minimum 4 becomes 2.
                double offset = Math.Floor((overlap / 2.0) / scale) * scale;

                // Place the scale in the center.
                minimum -= offset;

                switch (referencePosition)
                {
                    case GraphReferenceLinePosition.Top:
                        // Top is the minimum plus every division. For example, minimum 2, scale 1
                        // and 10 divisions give 12.
                        scalevalue = minimum + (scale * numberOfDivisions);
                        break;

                    case GraphReferenceLinePosition.Middle:
                        // Middle is halfway up the grid. With the same numbers this gives 7.
                        scalevalue = minimum + ((scale * numberOfDivisions) / 2.0);
                        break;

                    case GraphReferenceLinePosition.Bottom:
                        scalevalue = minimum;
                        break;

                    default:
                        throw new InvalidOperationException(
                            string.Format("Unknown reference position: {0}", referencePosition.ToString()));
                }
            }

            // Only the reference value is clamped to the allowed range. The scale has already been
            // held between its own limits above.
            if (scalevalue < minimumReferenceValue)
            {
                scalevalue = minimumReferenceValue;
            }
            else if (scalevalue > maximumReferenceValue)
            {
                scalevalue = maximumReferenceValue;
            }

            // Item1 is the reference value and Item2 is the scale per division.
            return new Tuple<double, double>(scalevalue, scale);
        }

        #endregion
    }
}
