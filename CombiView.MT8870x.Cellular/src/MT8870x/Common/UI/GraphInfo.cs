/*
 * Plain settings holder that describes one graph's ranges, tick steps, labels, label formats and
 * bar width. BaseCellularGraph reads it when it builds its size and axes. Dispose does nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class GraphInfo : IDisposable
    {
        #region Graph properties
        public double StartX;            // X軸開始
        public double StopX;             // X軸終了
        public double StartY;            // Y軸開始
        public double StopY;             // Y軸終了
        public bool IsSquare;          // 四角くするをTRUEにすると、Graphエリアのサイズを見やすい状態の四角に調整される。
        /// <summary>
        /// A step of 0 makes the graph place ticks only at the start and stop values of that axis.
        /// </summary>
        public double TickMarkStepX;     // 目盛間隔
        public double TickMarkStepY;     // 目盛間隔
        /// <summary>
        /// Left unset it is Horizontal, the default Orientation value, whereas LabelOrientationY
        /// defaults to Vertical.
        /// </summary>
        public Orientation LabelOrientationX; // 表示値の向き(X軸)
        public string LabelX { get; set; }              // 表示値(X軸)
        public string LabelY { get; set; }              // 表示値(Y軸)
        public string LabelFormatX { get; set; }        // 表示値フォーマット(X軸)
        public string LabelFormatY { get; set; }          // 表示値フォーマット (Y軸)
        public Orientation LabelOrientationY = Orientation.Vertical; // 表示値の向き(Y軸)
        public double BarWidth = 0.0025;

        #endregion

        public GraphInfo()
        {
        }

        #region public functions

        public void SetLabel(string labelX, string labelY)
        {
            LabelX = labelX;
            LabelY = labelY;
        }

        public double GetCenterX()
        {
            // Midpoint of the X range; for example, StartX 700 and StopX 2700 give 1700.
            return StartX + (StopX - StartX) / 2.0;
        }

        #endregion
        #region IDisposable メンバ   

        public void Dispose()
        {
        }
        #endregion
    }
}
