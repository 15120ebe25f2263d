using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// This class contains all colors used in the CombiView product.
    /// </summary>
    public static class CommonColors
    {
        #region Rendalor and CommonColors
        /// <summary>
        /// The Rendalor light green color.
        /// </summary>
        public static Color RendalorLightGreen { get { return Color.FromRgb(158, 215, 138); } }

        /// <summary>
        /// The Rendalor green color.
        /// </summary>
        public static Color RendalorGreen { get { return Color.FromRgb(98, 187, 59); } }

        /// <summary>
        /// The Rendalor brand statement green color.
        /// </summary>
        public static Color RendalorBrandStatementGreen { get { return Color.FromRgb(15, 175, 70); } }

        /// <summary>
        /// The Rendalor light blue color.
        /// </summary>
        public static Color RendalorLightBlue { get { return Color.FromRgb(165, 182, 215); } }

        /// <summary>
        /// The Rendalor blue color.
        /// </summary>
        public static Color RendalorBlue { get { return Color.FromRgb(110, 144, 227); } }

        /// <summary>
        /// The Rendalor medium gray color.
        /// </summary>
        public static Color RendalorMediumGray { get { return Color.FromRgb(126, 130, 134); } }

        /// <summary>
        /// The Rendalor dark gray color.
        /// </summary>
        public static Color RendalorDarkGray { get { return Color.FromRgb(85, 87, 91); } }

        /// <summary>
        /// The Rendalor border gray color.
        /// </summary>
        public static Color BorderGray { get { return Color.FromArgb(128, 128, 128, 128); } }
        #endregion

        #region Graticule Colors
        /// <summary>
        /// Opaque background; CaptureProfileBackground returns this same value.
        /// </summary>
        public static Color GraticuleBackground { get { return Color.FromArgb(0xFF, 0x69, 0x69, 0x69); } }
        /// <summary>
        /// Alpha 0x60 (96 of 255) leaves the grid lines partly see-through; CaptureProfileHighlight
        /// uses the same RGB at full alpha.
        /// </summary>
        public static Color Graticule { get { return Color.FromArgb(0x60, 0xA9, 0xA9, 0xA9); } }
        /// <summary>
        /// CaptureProfileText returns this value, so the two always match.
        /// </summary>
        public static Color GraticuleText { get { return Colors.Black; } }
        #endregion

        #region Capture Profile Colors
        /// <summary>
        /// The capture profile background color.
        /// </summary>
        public static Color CaptureProfileBackground { get { return GraticuleBackground; } }

        /// <summary>
        /// The capture profile highlight color.
        /// </summary>
        public static Color CaptureProfileHighlight { get { return Color.FromArgb(0xFF, 0xA9, 0xA9, 0xA9); } }

        /// <summary>
        /// The capture profile text color.
        /// </summary>
        public static Color CaptureProfileText { get { return GraticuleText; } }
        #endregion

        #region Trace Colors
        /// <summary>
        /// Traces 1 to 4 use alpha 255; traces 5 to 8 repeat these RGB values at alpha 128.
        /// </summary>
        public static Color Trace1 { get { return Color.FromArgb(255, 255, 215, 0); } }
        public static Color Trace2 { get { return Color.FromArgb(255, 0, 255, 0); } }
        public static Color Trace3 { get { return Color.FromArgb(255, 0, 255, 255); } }
        public static Color Trace4 { get { return Color.FromArgb(255, 255, 0, 255); } }
        /// <summary>
        /// Alpha 128 is about 50 percent opacity; the RGB equals Trace1's.
        /// </summary>
        public static Color Trace5 { get { return Color.FromArgb(128, 255, 215, 0); } }
        public static Color Trace6 { get { return Color.FromArgb(128, 0, 255, 0); } }
        public static Color Trace7 { get { return Color.FromArgb(128, 0, 255, 255); } }
        public static Color Trace8 { get { return Color.FromArgb(128, 255, 0, 255); } }
        #endregion

        #region Scatter/Bar Plot Colors
        /// <summary>
        /// The color for even scatter plot points.
        /// </summary>
        public static Color ScatterPlot1 { get { return Color.FromArgb(255, 255, 255, 153); } }

        /// <summary>
        /// The color for odd scatter plot points.
        /// </summary>
        public static Color ScatterPlot2 { get { return Color.FromArgb(255, 251, 154, 153); } }

        /// <summary>
        /// The color for the bar plot outline.
        /// </summary>
        public static Color BarPlotOutline { get { return Colors.Black; } }
        #endregion

        #region Marker Colors
        /// <summary>
        /// Fully opaque marker color.
        /// </summary>
        public static Color Marker { get { return Color.FromArgb(255, 127, 255, 212); } }
        /// <summary>
        /// Same value as GateLabelBackgroundHighlight.
        /// </summary>
        public static Color MarkerLabelBackgroundHighlight { get { return Color.FromArgb(255, 255, 255, 240); } }
        #endregion

        #region Gate Colors
        /// <summary>
        /// Fully opaque gate color.
        /// </summary>
        public static Color Gate { get { return Color.FromArgb(255, 255, 160, 122); } }
        public static Color GateBackground { get { return Color.FromArgb(255, 211, 212, 211); } }
        /// <summary>
        /// Same value as MarkerLabelBackgroundHighlight.
        /// </summary>
        public static Color GateLabelBackgroundHighlight { get { return Color.FromArgb(255, 255, 255, 240); } }
        #endregion
    }
}
