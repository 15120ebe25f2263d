using System.Windows.Controls.Primitives;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public static class ScrollBarExtensions
    {
        /// <summary>
        /// The thumb length is treated as value units spread over the range. For example, Min 0,
        /// Max 100, Viewport 100 gives a thumb of 50, and Value 50 gives a center of
        /// 25+25*50/100=50.
        /// </summary>
        public static double GetThumbCenter(this ScrollBar s)
        {
            var thumbLength = s.GetThumbLength();
            var valueRange = s.Maximum - s.Minimum;
            // When Maximum equals Minimum, valueRange is zero and the result is NaN.
            return thumbLength / 2 + s.Minimum + (s.Value - s.Minimum) * (valueRange - thumbLength) / valueRange;
        }

        public static void SetThumbCenter(this ScrollBar s, double thumbCenter)
        {
            var thumbLength = s.GetThumbLength();
            var valueRange = s.Maximum - s.Minimum;

            // Centers within half a thumb of either end snap to the limit.
            if (thumbCenter >= s.Maximum - thumbLength / 2)
            {
                s.Value = s.Maximum;
            }
            else if (thumbCenter <= s.Minimum + thumbLength / 2)
            {
                s.Value = s.Minimum;
            }
            else if (thumbLength >= valueRange)
            {
                s.Value = s.Minimum;
            }
            else
            {
                // Inverse of GetThumbCenter.
                s.Value = s.Minimum + valueRange *
                    ((thumbCenter - s.Minimum - thumbLength / 2) / (valueRange - thumbLength));
            }
        }

        public static double GetThumbLength(this ScrollBar s)
        {
            var valueRange = s.Maximum - s.Minimum;
            // Gives range*viewport/(range+viewport), for example a range of 100 and a viewport of
            // 100 give 50. The result is always less than the range.
            return valueRange * s.ViewportSize / (valueRange + s.ViewportSize);
        }

        /// <summary>
        /// Sets the thumb length by calculating and setting the Viewport size.
        /// </summary>
        /// <param name="s">Scroll bar that needs its thumb length set.</param>
        /// <param name="thumbLength">
        /// New length of the thumb.
        /// Unlike a normal scroll bar, this refers to the horizontal width of the scroll bar.
        /// </param>
        public static void SetThumbLength(this ScrollBar s, double thumbLength)
        {
            var valueRange = s.Maximum - s.Minimum;
            if (thumbLength < 0.0)
            {
                s.ViewportSize = 0.0;
            }
            else if (thumbLength < valueRange)
            {
                // Inverse of GetThumbLength. A thumb length of 50 with a range of 100 gives a
                // viewport of 100.
                s.ViewportSize = valueRange * (thumbLength / (valueRange - thumbLength));
            }
            else
            {
                // A thumb as long as the range or longer would need an infinite viewport, so half
                // the largest double over the range is used: range*viewport stays finite and
                // GetThumbLength gives about the range.
                s.ViewportSize = valueRange > 1.0 ? double.MaxValue / (2 * valueRange) : double.MaxValue;
            }
        }
    }
}
