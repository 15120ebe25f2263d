namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts
{
    using System.Windows.Media;

    /// <summary>
    /// Line styles of the chart's plot and grid lines, and their dash arrays.
    /// </summary>
    public static class LinePattern
    {
        public enum Style
        {
            Solid,
            Dash
        }

        /// <summary>
        /// Returns the StrokeDashArray for a style: empty (a solid line) or four on, four off.
        /// </summary>
        public static DoubleCollection GetPattern(Style style)
        {
            return style == Style.Dash ? new DoubleCollection { 4, 4 } : new DoubleCollection();
        }
    }
}
