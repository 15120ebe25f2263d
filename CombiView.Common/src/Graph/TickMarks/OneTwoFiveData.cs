/*
 * Computes tick layouts for graph axes. OneTwoFiveData rounds a data range to a range, spacing and
 * bounds built from 1, 2 or 5 times a power of ten, and then widens the bounds to whole multiples
 * of that spacing. ScalableTickMark instead builds eleven ticks from a scale per division and a
 * reference value placed at the top, middle or bottom of the axis. It clamps those ticks to the
 * axis start and stop and flags the one on the reference. FindMinMax returns the same ten-division
 * span that GenerateTickValues walks.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    public class OneTwoFiveData
    {
        public OneTwoFiveData(double minimum, double maximum, int maxNumberOfTicks, bool spacingMustBeIntegral)
        {
            // Bounds must be strictly increasing, so that the span passed to NiceNumber is
            // positive.
            if (minimum >= maximum)
            {
                throw new ArgumentException("The minimum data value must be less than the maximum data value.");
            }

            // At least two ticks are needed, because the spacing divides the range by the tick
            // count minus one.
            if (maxNumberOfTicks <= 1)
            {
                throw new ArgumentException("The number of ticks must be greater than 1.");
            }

            // The range rounds the span up to a 1, 2, 5 or 10 step: a span of 37 has exponent 1
            // and fraction 3.7, which gives 50.
            this.Range = NiceNumber(maximum - minimum, false);
            // The spacing rounds to the nearest nice step: a range of 50 over 6 ticks gives 10 per
            // interval, and a fraction of 1 is under 1.5, so the spacing stays 10.
            this.Spacing = NiceNumber(this.Range / (maxNumberOfTicks - 1), true);

            // Data from 0 to 2 with 11 ticks gives a spacing of 0.2, which is replaced by 1 here;
            // nice steps of 1 or more are always whole numbers.
            if (spacingMustBeIntegral && Spacing < 1)
            {
                this.Spacing = 1;
            }

            // Bounds widen outward to multiples of the spacing: with spacing 10, data from 3 to 40
            // becomes 0 to 40, and 3 to 41 becomes 0 to 50. Range is not recomputed, so it can
            // differ from Maximum minus Minimum.
            this.Minimum = Math.Floor(minimum / this.Spacing) * this.Spacing;
            this.Maximum = Math.Ceiling(maximum / this.Spacing) * this.Spacing;
        }

        /// <summary>
        /// The nice-rounded span of the input data, set once in the constructor.
        /// </summary>
        public double Range { get; private set; }

        public double Spacing { get; private set; }

        public double Minimum { get; private set; }

        public double Maximum { get; private set; }

        /// <summary>
        /// Calculates a 'nice' number 
        /// </summary>
        /// <param name="number">The number.</param>
        /// <param name="round">if set to <c>true</c> [round].</param>
        /// <returns>The 'nice' number</returns>
        public static double NiceNumber(double number, bool round)
        {
            // Splits the number into a power of ten and a fraction in [1, 10): 370 gives exponent
            // 2 and fraction 3.7. The number must be positive for Log10 to give a finite exponent.
            int exponent = (int)Math.Floor(Math.Log10(number));
            double fractional  = number / Math.Pow(10, exponent);
            double niceFraction;

            // Rounding picks the nearest of 1, 2, 5 and 10, using 1.5, 3 and 7 as cut points;
            // otherwise the smallest of them not below the fraction is taken, so the result is at
            // least the input.
            if (round)
            {
                if (fractional < 1.5)
                {
                    niceFraction = 1;
                }
                else if (fractional < 3)
                {
                    niceFraction = 2;
                }
                else if (fractional < 7)
                {
                    niceFraction = 5;
                }
                else
                {
                    niceFraction = 10;
                }
            }
            else
            {
                if (fractional <= 1)
                {
                    niceFraction = 1;
                }
                else if (fractional <= 2)
                {
                    niceFraction = 2;
                }
                else if (fractional <= 5)
                {
                    niceFraction = 5;
                }
                else
                {
                    niceFraction = 10;
                }
            }
            
            // With exponent 2, a fraction of 1.2 gives 100 when rounding and 200 when not.
            return niceFraction * Math.Pow(10, exponent);
        }
    }
    /// <summary>
    /// Lays eleven ticks over ten divisions, anchored to a reference value whose place on the axis
    /// is Top, Middle or Bottom.
    /// </summary>
    public sealed class ScalableTickMark : TickMark
    {
        #region Fields

        /// <summary>
        /// Stores the number of ticks to draw.
        /// </summary>
        private const int NumberOfTicks = 11;

        /// <summary>
        /// Stores the scale per division.
        /// </summary>
        private double scalePerDivision;

        /// <summary>
        /// Stores the reference value.
        /// </summary>
        private double referenceValue;

        /// <summary>
        /// Stores the reference position.
        /// </summary>
        private GraphReferenceLinePosition referencePosition;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ScalableTickMark"/> class.
        /// </summary>
        public ScalableTickMark()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ScalableTickMark"/> class.
        /// </summary>
        /// <param name="scalePerDivision">The scale per division.</param>
        /// <param name="referenceValue">The reference value.</param>
        /// <param name="referencePosition">The position of the reference value.</param>
        /// <param name="defaultTickFormat">The default tick format.</param>
        public ScalableTickMark(double scalePerDivision, double referenceValue, GraphReferenceLinePosition referencePosition, string defaultTickFormat)
            : base(defaultTickFormat)
        {
            this.scalePerDivision = scalePerDivision;
            this.referenceValue = referenceValue;
            this.referencePosition = referencePosition;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the number of tick mark on the axis.
        /// </summary>
        public static int NumberOfTickMarks
        {
            get { return NumberOfTicks; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Finds the min max.
        /// </summary>
        /// <param name="scalePerDivision">The scale per division.</param>
        /// <param name="referenceValue">The reference value.</param>
        /// <param name="referencePosition">The reference position.</param>
        /// <returns>The minimum and maximum values of the axis.</returns>
        public static Tuple<double, double> FindMinMax(double scalePerDivision, double referenceValue, GraphReferenceLinePosition referencePosition)
        {
            double min = double.NaN;
            double max = double.NaN;

            // Ten divisions span scalePerDivision times 10: with scale 2 and reference 50, Top
            // gives 30 to 50, Middle gives 40 to 60 and Bottom gives 50 to 70.
            switch (referencePosition)
            {
                case GraphReferenceLinePosition.Top:
                    {
                        max = referenceValue;
                        min = max - (scalePerDivision * 10);
                        break;
                    }

                case GraphReferenceLinePosition.Middle:
                    {
                        var range = scalePerDivision * 10 / 2;
                        min = referenceValue - range;
                        max = referenceValue + range;
                        break;
                    }

                case GraphReferenceLinePosition.Bottom:
                    {
                        min = referenceValue;
                        max = min + (scalePerDivision * 10);
                        break;
                    }

                default:
                    // Any other value of the enum throws, so the NaN defaults are never returned.
                    throw new InvalidOperationException(string.Format("Unknown reference value position: {0}", referencePosition.ToString()));
            }

            return new Tuple<double, double>(min, max);
        }

        /// <summary>
        /// Initializes the tick mark with the given axis information.
        /// </summary>
        /// <param name="axisInfo">The axis information.</param>
        public override void Initialize(AxisInfo axisInfo)
        {
            // The base call must set AxisInfo before GenerateTickValues reads StartValue and
            // StopValue.
            base.Initialize(axisInfo);
            this.GenerateTickValues();
        }

        private void GenerateTickValues()
        {
            double tickValue = double.NaN;
            int centerTickMarkIndex = 0;

            // The walk starts at the lowest tick, and centerTickMarkIndex records which of the
            // indices 0 to 10 falls on the reference value.
            switch (this.referencePosition)
            {
                case GraphReferenceLinePosition.Top:
                    tickValue = this.referenceValue - scalePerDivision * 10;
                    centerTickMarkIndex = 10;
                    break;
                
                case GraphReferenceLinePosition.Middle:
                    double range = scalePerDivision * 10 / 2;
                    tickValue = this.referenceValue - range;
                    centerTickMarkIndex = 5;
                    break;
                
                case GraphReferenceLinePosition.Bottom:
                    tickValue = this.referenceValue;
                    centerTickMarkIndex = 0;
                    break;
                
                default:
                    throw new InvalidOperationException(string.Format("Unknown reference value position: {0}", this.referencePosition.ToString()));
            }

            // Ticks outside the axis are clamped to StartValue or StopValue, so several ticks can
            // share an end value: an axis from 45 to 70 with scale 2 and reference 50 at Top gives
            // eight ticks at 45, followed by 46, 48 and 50.
            for (int iterator = 0; iterator < NumberOfTicks; iterator++)
            {
                // The center flag stays with its tick even when that tick's value is clamped.
                bool centerMarker = iterator == centerTickMarkIndex;
                if (tickValue < this.AxisInfo.StartValue)
                {
                    this.TickValues.Add(new TickValue(this.AxisInfo.StartValue, this.DefaultTickFormat, centerMarker));
                }
                else if (tickValue > this.AxisInfo.StopValue)
                {
                    this.TickValues.Add(new TickValue(this.AxisInfo.StopValue, this.DefaultTickFormat, centerMarker));
                }
                else
                {
                    this.TickValues.Add(new TickValue(tickValue, this.DefaultTickFormat, centerMarker));
                }

                // The step is added to the unclamped value, so clamping does not shift later
                // ticks.
                tickValue += this.scalePerDivision;
            }
        }
        #endregion
    }
}
