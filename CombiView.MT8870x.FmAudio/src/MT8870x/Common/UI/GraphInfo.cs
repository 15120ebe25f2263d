using System;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Axis ranges, tick steps and labels for one graph, held in public fields.
    /// </summary>
    public class GraphInfo : IDisposable
    {
        #region X axis

        /// <summary>
        ///  StartX
        /// </summary>
        public double StartX;

        /// <summary>
        /// Graph stop X
        /// </summary>
        public double StopX;

        #endregion X axis

        #region Y axis

        /// <summary>
        /// Graph start Y
        /// </summary>
        public double StartY;

        /// <summary>
        /// Graph stop Y
        /// </summary>
        public double StopY;

        #endregion Y axis

        #region other

        /// <summary>
        /// Is a square or not
        /// </summary>
        public bool IsSquare;

        /// <summary>
        /// TickMark Step for x axis
        /// </summary>
        public double TickMarkStepX;

        /// <summary>
        /// TickMark Step for y axis
        /// </summary>
        public double TickMarkStepY;

        /// <summary>
        /// Label's orientation for Y axis
        /// </summary>
        public Orientation LabelOrientationY = Orientation.Vertical;

        /// <summary>
        /// Label's orientation for X axis
        /// </summary>
        public Orientation LabelOrientationX;

        /// <summary>
        ///Histogram bar width
        /// </summary>
        public double BarWidth = 0.0025;

        #endregion other

        #region property

        /// <summary>
        ///  LabelX
        /// </summary>
        public string LabelX { get; set; }

        /// <summary>
        /// LabelY
        /// </summary>
        public string LabelY { get; set; }

        /// <summary>
        /// LabelFormatX
        /// </summary>
        public string LabelFormatX { get; set; }

        /// <summary>
        /// LabelFormatY
        /// </summary>
        public string LabelFormatY { get; set; }

        #endregion property

        #region method

        /// <summary>
        ///  SetLabel
        /// </summary>
        /// <param name="labelX"> LabelX</param>
        /// <param name="labelY"> LabelY</param>
        public void SetLabel(string labelX, string labelY)
        {
            LabelX = labelX;
            LabelY = labelY;
        }

        /// <summary>
        ///  GetCenterX
        /// </summary>
        /// <returns> Center X</returns>
        public double GetCenterX()
        {
            // Midpoint of the X range; e.g. StartX 88 and StopX 108 give 98.
            return StartX + (StopX - StartX) / 2;
        }

        #endregion method

        #region Implementation of IDisposable

        /// <summary>
        /// Nothing is held to release; Dispose is empty, so callers may use a using block safely.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion Implementation of IDisposable
    }
}
