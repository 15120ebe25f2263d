/*
 * Checks the graph axis helpers. OneTwoFiveData picks a 1-2-5 spacing and widens the limits, with
 * an integral case and an empty-range case. ScalableTickMark.FindMinMax places ten divisions
 * around a reference level.
 */
using System;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Xunit;

namespace CombiView.Tests.Common
{
    public class TickMarkTests
    {
        [Fact]
        public void OneTwoFiveSpacingWidensTheLimitsToWholeSteps()
        {
            // The span 0.3 to 3.7 widens to whole 0.5 steps, 0 to 4, while Range is 5, ten
            // spacings of 0.5.
            var data = new OneTwoFiveData(0.3, 3.7, 11, false);

            Assert.Equal(5, data.Range, 9);
            Assert.Equal(0.5, data.Spacing, 9);
            Assert.Equal(0, data.Minimum, 9);
            Assert.Equal(4, data.Maximum, 9);
        }

        [Fact]
        public void OneTwoFiveSpacingIsAtLeastOneWhenItMustBeIntegral()
        {
            Assert.Equal(1, new OneTwoFiveData(0, 3, 11, true).Spacing);
        }

        [Fact]
        public void OneTwoFiveRejectsAnEmptyRange()
        {
            Assert.Throws<ArgumentException>(() => new OneTwoFiveData(2, 2, 11, false));
        }

        [Theory]
        [InlineData(GraphReferenceLinePosition.Top, -80, -30)]
        [InlineData(GraphReferenceLinePosition.Middle, -55, -5)]
        [InlineData(GraphReferenceLinePosition.Bottom, -30, 20)]
        public void ScaleSpansTenDivisionsPlacedByTheReferenceLine(GraphReferenceLinePosition position, double min, double max)
        {
            // At 5 per division, ten divisions span 50, so -30 becomes the top, the centre or the
            // bottom of the scale.
            Tuple<double, double> range = ScalableTickMark.FindMinMax(5, -30, position);

            Assert.Equal(min, range.Item1);
            Assert.Equal(max, range.Item2);
        }
    }
}
