using System.Linq;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// This class contains all brushes used in the CombiView product.
    /// </summary>
    public static class CommonBrushes
    {
        #region Rendalor and CommonColors
        /// <summary>
        /// The Rendalor light green color.
        /// </summary>
        public static SolidColorBrush RendalorLightGreen
        {
            // Each read builds a new brush, so callers get their own unfrozen copy and may change
            // or animate it without touching any other user of this color.
            get { return new SolidColorBrush(CommonColors.RendalorLightGreen); }
        }

        /// <summary>
        /// The Rendalor green color.
        /// </summary>
        public static SolidColorBrush RendalorGreen
        {
            // A new brush per read; set it on one element and reading the property again yields a
            // separate instance, so reference comparisons between two reads are never equal.
            get { return new SolidColorBrush(CommonColors.RendalorGreen); }
        }

        /// <summary>
        /// The Rendalor brand statement green color.
        /// </summary>
        public static SolidColorBrush RendalorBrandStatementGreen
        {
            // Reads the brand statement green from CommonColors at each call, so a change to that
            // color shows up here without editing this class.
            get { return new SolidColorBrush(CommonColors.RendalorBrandStatementGreen); }
        }

        /// <summary>
        /// The Rendalor light blue color.
        /// </summary>
        public static SolidColorBrush RendalorLightBlue
        {
            // Light blue brush, rebuilt from CommonColors on every read like the other solid
            // brushes.
            get { return new SolidColorBrush(CommonColors.RendalorLightBlue); }
        }

        /// <summary>
        /// The Rendalor blue color.
        /// </summary>
        public static SolidColorBrush RendalorBlue
        {
            // Blue brush, rebuilt from CommonColors on every read.
            get { return new SolidColorBrush(CommonColors.RendalorBlue); }
        }

        /// <summary>
        /// The Rendalor medium gray color.
        /// </summary>
        public static SolidColorBrush RendalorMediumGray
        {
            // Medium gray brush, rebuilt from CommonColors on every read.
            get { return new SolidColorBrush(CommonColors.RendalorMediumGray); }
        }

        /// <summary>
        /// The Rendalor dark gray color.
        /// </summary>
        public static SolidColorBrush RendalorDarkGray
        {
            // Dark gray brush, rebuilt from CommonColors on every read.
            get { return new SolidColorBrush(CommonColors.RendalorDarkGray); }
        }

        /// <summary>
        /// The Rendalor border gray color.
        /// </summary>
        public static SolidColorBrush BorderGray
        {
            // BorderGray carries alpha 128, so this brush is about half transparent and its look
            // depends on what lies behind it.
            get { return new SolidColorBrush(CommonColors.BorderGray); }
        }
        #endregion

        #region Graticule Colors
        /// <summary>
        /// The graticule background color.
        /// </summary>
        public static SolidColorBrush GraticuleBackground
        {
            // The graticule background is also the capture profile background, so changing the
            // color in CommonColors moves both brushes together.
            get { return new SolidColorBrush(CommonColors.GraticuleBackground); }
        }

        /// <summary>
        /// The graticule over-plot color.
        /// </summary>
        public static SolidColorBrush Graticule
        {
            // The graticule color has alpha 0x60 (96 of 255, about 38 percent opaque), so grid
            // lines blend over the plot beneath them.
            get { return new SolidColorBrush(CommonColors.Graticule); }
        }

        /// <summary>
        /// The graticule text color.
        /// </summary>
        public static SolidColorBrush GraticuleText
        {
            // Graticule text is black, and the capture profile text color reads this same value.
            get { return new SolidColorBrush(CommonColors.GraticuleText); }
        }
        #endregion

        #region Capture Profile Colors
        /// <summary>
        /// The capture profile background color.
        /// </summary>
        public static SolidColorBrush CaptureProfileBackground
        {
            // Same color as GraticuleBackground, because CommonColors returns that property for
            // it.
            get { return new SolidColorBrush(CommonColors.CaptureProfileBackground); }
        }

        /// <summary>
        /// The capture profile highlight color.
        /// </summary>
        public static SolidColorBrush CaptureProfileHighlight
        {
            // The highlight uses the graticule's RGB at full alpha, so it is an opaque version of
            // the grid line color.
            get { return new SolidColorBrush(CommonColors.CaptureProfileHighlight); }
        }

        /// <summary>
        /// The capture profile text color.
        /// </summary>
        public static SolidColorBrush CaptureProfileText
        {
            // Same color as GraticuleText, because CommonColors returns that property for it.
            get { return new SolidColorBrush(CommonColors.CaptureProfileText); }
        }
        #endregion

        #region Trace Colors
        /// <summary>
        /// Trace 1 color.
        /// </summary>
        public static SolidColorBrush Trace1
        {
            // Traces 1 to 4 are fully opaque; traces 5 to 8 repeat the same four hues at alpha
            // 128.
            get { return new SolidColorBrush(CommonColors.Trace1); }
        }

        /// <summary>
        /// Trace 2 color.
        /// </summary>
        public static SolidColorBrush Trace2
        {
            // Fully opaque; Trace6 shares this hue at half alpha.
            get { return new SolidColorBrush(CommonColors.Trace2); }
        }

        /// <summary>
        /// Trace 3 color.
        /// </summary>
        public static SolidColorBrush Trace3
        {
            // Fully opaque; Trace7 shares this hue at half alpha.
            get { return new SolidColorBrush(CommonColors.Trace3); }
        }

        /// <summary>
        /// Trace 4 color.
        /// </summary>
        public static SolidColorBrush Trace4
        {
            // Fully opaque; Trace8 shares this hue at half alpha.
            get { return new SolidColorBrush(CommonColors.Trace4); }
        }

        /// <summary>
        /// Trace 5 color.
        /// </summary>
        public static SolidColorBrush Trace5
        {
            // Half transparent, with the same RGB as Trace1, so the two are told apart only by
            // opacity.
            get { return new SolidColorBrush(CommonColors.Trace5); }
        }

        /// <summary>
        /// Trace 6 color.
        /// </summary>
        public static SolidColorBrush Trace6
        {
            // Half transparent, with the same RGB as Trace2.
            get { return new SolidColorBrush(CommonColors.Trace6); }
        }

        /// <summary>
        /// Trace 7 color.
        /// </summary>
        public static SolidColorBrush Trace7
        {
            // Half transparent, with the same RGB as Trace3.
            get { return new SolidColorBrush(CommonColors.Trace7); }
        }

        /// <summary>
        /// Trace 8 color.
        /// </summary>
        public static SolidColorBrush Trace8
        {
            // Half transparent, with the same RGB as Trace4.
            get { return new SolidColorBrush(CommonColors.Trace8); }
        }
        #endregion

        #region Scatter/Bar Plot Colors
        /// <summary>
        /// The color for even scatter plot points.
        /// </summary>
        public static SolidColorBrush ScatterPlot1
        {
            // Scatter points alternate between this brush and ScatterPlot2, so the two colors
            // should stay easy to tell apart.
            get { return new SolidColorBrush(CommonColors.ScatterPlot1); }
        }

        /// <summary>
        /// The color for odd scatter plot points.
        /// </summary>
        public static SolidColorBrush ScatterPlot2
        {
            // Brush for the other half of the alternating scatter points.
            get { return new SolidColorBrush(CommonColors.ScatterPlot2); }
        }

        /// <summary>
        /// The color for the bar plot outline.
        /// </summary>
        public static SolidColorBrush BarPlotOutline
        {
            // Black outline, the same color as graticule text.
            get { return new SolidColorBrush(CommonColors.BarPlotOutline); }
        }
        #endregion

        #region Marker Colors
        /// <summary>
        /// Marker color.
        /// </summary>
        public static SolidColorBrush Marker
        {
            // A new marker brush on every read, like the other solid brushes.
            get { return new SolidColorBrush(CommonColors.Marker); }
        }

        /// <summary>
        /// Marker label background highlight color.
        /// </summary>
        public static SolidColorBrush MarkerLabelBackgroundHighlight
        {
            // The marker label highlight color equals the gate label highlight color; the two are
            // defined separately in CommonColors and can be changed independently.
            get { return new SolidColorBrush(CommonColors.MarkerLabelBackgroundHighlight); }
        }
        #endregion

        #region Gate Colors
        /// <summary>
        /// Gate color.
        /// </summary>
        public static SolidColorBrush Gate
        {
            // A new gate brush on every read.
            get { return new SolidColorBrush(CommonColors.Gate); }
        }

        /// <summary>
        /// Gate background color.
        /// </summary>
        public static SolidColorBrush GateBackground
        {
            // Gate background brush, rebuilt from CommonColors on every read.
            get { return new SolidColorBrush(CommonColors.GateBackground); }
        }

        /// <summary>
        /// Gate label background highlight color.
        /// </summary>
        public static SolidColorBrush GateLabelBackgroundHighlight
        {
            // Same RGB as MarkerLabelBackgroundHighlight.
            get { return new SolidColorBrush(CommonColors.GateLabelBackgroundHighlight); }
        }
        #endregion

        #region Rendalor Gradients

        #region Vertical
        /// <summary>
        /// Vertical gradient from light green to green.
        /// </summary>
        public static LinearGradientBrush RendalorLightGreenToRendalorGreenVertical
        {
            // The angle argument is in degrees; 90 runs the gradient from top (first color) to
            // bottom (second color).
            get { return new LinearGradientBrush(CommonColors.RendalorLightGreen, CommonColors.RendalorGreen, 90); }
        }

        /// <summary>
        /// Vertical gradient from green to light green.
        /// </summary>
        public static LinearGradientBrush RendalorGreenToRendalorLightGreenVertical
        {
            // Reverse of the gradient above: green at the top, light green at the bottom.
            get { return new LinearGradientBrush(CommonColors.RendalorGreen, CommonColors.RendalorLightGreen, 90); }
        }

        /// <summary>
        /// Vertical gradient from white to Rendalor green.
        /// </summary>
        public static LinearGradientBrush WhiteToRendalorGreenVertical
        {
            // RendalorGreen.Color first builds a throwaway SolidColorBrush; the color equals
            // CommonColors.RendalorGreen.
            get { return new LinearGradientBrush(Colors.White, RendalorGreen.Color, 90); }
        }

        /// <summary>
        /// Vertical gradient from Rendalor green to white.
        /// </summary>
        public static LinearGradientBrush RendalorGreenToWhiteVertical
        {
            // Green at the top fading to white at the bottom.
            get { return new LinearGradientBrush(RendalorGreen.Color, Colors.White, 90); }
        }

        /// <summary>
        /// Vertical gradient from white to Rendalor light green.
        /// </summary>
        public static LinearGradientBrush WhiteToRendalorLightGreenVertical
        {
            // White at the top, light green at the bottom.
            get { return new LinearGradientBrush(Colors.White, RendalorLightGreen.Color, 90); }
        }

        /// <summary>
        /// Vertical gradient from Rendalor light green to white.
        /// </summary>
        public static LinearGradientBrush RendalorLightGreenToWhiteVertical
        {
            // Light green at the top fading to white.
            get { return new LinearGradientBrush(RendalorLightGreen.Color, Colors.White, 90); }
        }

        /// <summary>
        /// Vertical gradient from light blue to blue.
        /// </summary>
        public static LinearGradientBrush RendalorLightBlueToRendalorBlueVertical
        {
            // Light blue at the top, blue at the bottom.
            get { return new LinearGradientBrush(CommonColors.RendalorLightBlue, CommonColors.RendalorBlue, 90); }
        }

        /// <summary>
        /// Vertical gradient from blue to light blue.
        /// </summary>
        public static LinearGradientBrush RendalorBlueToRendalorLightBlueVertical
        {
            // Blue at the top, light blue at the bottom.
            get { return new LinearGradientBrush(CommonColors.RendalorBlue, CommonColors.RendalorLightBlue, 90); }
        }

        /// <summary>
        /// Vertical gradient from white to Rendalor blue.
        /// </summary>
        public static LinearGradientBrush WhiteToRendalorBlueVertical
        {
            // White at the top, blue at the bottom; the color comes from a temporary brush.
            get { return new LinearGradientBrush(Colors.White, RendalorBlue.Color, 90); }
        }

        /// <summary>
        /// Vertical gradient from Rendalor blue to white.
        /// </summary>
        public static LinearGradientBrush RendalorBlueToWhiteVertical
        {
            // Blue at the top fading to white.
            get { return new LinearGradientBrush(RendalorBlue.Color, Colors.White, 90); }
        }

        /// <summary>
        /// Vertical gradient from white to Rendalor light blue.
        /// </summary>
        public static LinearGradientBrush WhiteToRendalorLightBlueVertical
        {
            // White at the top, light blue at the bottom.
            get { return new LinearGradientBrush(Colors.White, RendalorLightBlue.Color, 90); }
        }

        /// <summary>
        /// Vertical gradient from Rendalor light blue to white.
        /// </summary>
        public static LinearGradientBrush RendalorLightBlueToWhiteVertical
        {
            // Light blue at the top fading to white.
            get { return new LinearGradientBrush(RendalorLightBlue.Color, Colors.White, 90); }
        }
        #endregion

        #region Horizontal
        /// <summary>
        /// Horizontal gradient from light green to green.
        /// </summary>
        public static LinearGradientBrush RendalorLightGreenToRendalorGreenHorizontal
        {
            // An angle of 0 runs the gradient from left (first color) to right (second color).
            get { return new LinearGradientBrush(CommonColors.RendalorLightGreen, CommonColors.RendalorGreen, 0); }
        }

        /// <summary>
        /// Horizontal gradient from green to light green.
        /// </summary>
        public static LinearGradientBrush RendalorGreenToRendalorLightGreenHorizontal
        {
            // Green on the left, light green on the right.
            get { return new LinearGradientBrush(CommonColors.RendalorGreen, CommonColors.RendalorLightGreen, 0); }
        }

        /// <summary>
        /// Horizontal gradient from white to Rendalor green.
        /// </summary>
        public static LinearGradientBrush WhiteToRendalorGreenHorizontal
        {
            // White on the left, green on the right.
            get { return new LinearGradientBrush(Colors.White, RendalorGreen.Color, 0); }
        }

        /// <summary>
        /// Horizontal gradient from Rendalor green to white.
        /// </summary>
        public static LinearGradientBrush RendalorGreenToWhiteHorizontal
        {
            // Green on the left fading to white.
            get { return new LinearGradientBrush(RendalorGreen.Color, Colors.White, 0); }
        }

        /// <summary>
        /// Horizontal gradient from white to Rendalor light green.
        /// </summary>
        public static LinearGradientBrush WhiteToRendalorLightGreenHorizontal
        {
            // White on the left, light green on the right.
            get { return new LinearGradientBrush(Colors.White, RendalorLightGreen.Color, 0); }
        }

        /// <summary>
        /// Horizontal gradient from Rendalor light green to white.
        /// </summary>
        public static LinearGradientBrush RendalorLightGreenToWhiteHorizontal
        {
            // Light green on the left fading to white.
            get { return new LinearGradientBrush(RendalorLightGreen.Color, Colors.White, 0); }
        }

        /// <summary>
        /// Horizontal gradient from light blue to blue.
        /// </summary>
        public static LinearGradientBrush RendalorLightBlueToRendalorBlueHorizontal
        {
            // Light blue on the left, blue on the right.
            get { return new LinearGradientBrush(CommonColors.RendalorLightBlue, CommonColors.RendalorBlue, 0); }
        }

        /// <summary>
        /// Horizontal gradient from blue to light blue.
        /// </summary>
        public static LinearGradientBrush RendalorBlueToRendalorLightBlueHorizontal
        {
            // Blue on the left, light blue on the right.
            get { return new LinearGradientBrush(CommonColors.RendalorBlue, CommonColors.RendalorLightBlue, 0); }
        }

        /// <summary>
        /// Horizontal gradient from white to Rendalor blue.
        /// </summary>
        public static LinearGradientBrush WhiteToRendalorBlueHorizontal
        {
            // White on the left, blue on the right.
            get { return new LinearGradientBrush(Colors.White, RendalorBlue.Color, 0); }
        }

        /// <summary>
        /// Horizontal gradient from Rendalor blue to white.
        /// </summary>
        public static LinearGradientBrush RendalorBlueToWhiteHorizontal
        {
            // Blue on the left fading to white.
            get { return new LinearGradientBrush(RendalorBlue.Color, Colors.White, 0); }
        }

        /// <summary>
        /// Horizontal gradient from white to Rendalor light blue.
        /// </summary>
        public static LinearGradientBrush WhiteToRendalorLightBlueHorizontal
        {
            // White on the left, light blue on the right.
            get { return new LinearGradientBrush(Colors.White, RendalorLightBlue.Color, 0); }
        }

        /// <summary>
        /// Horizontal gradient from Rendalor light blue to white.
        /// </summary>
        public static LinearGradientBrush RendalorLightBlueToWhiteHorizontal
        {
            // Light blue on the left fading to white.
            get { return new LinearGradientBrush(RendalorLightBlue.Color, Colors.White, 0); }
        }
        #endregion
        #endregion
    }
}
