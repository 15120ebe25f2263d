/*
 * A tick value whose stored value is a base-10 exponent; it reports and formats the linear value
 * instead.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    public class LogarithmicTickValue : TickValue
    {
        #region Constructors

        public LogarithmicTickValue(double value, string textFormat)
            : base(value, textFormat)
        {
        }

        #endregion

        #region Properties

        public double LinearValue
        {
            get
            {
                // Undoes the Log10 applied by the axis: a stored 2 gives 100, and a stored -1
                // gives 0.1.
                return Math.Pow(10, base.Value);
            }
        }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return this.LinearValue.ToString(this.TextFormat);
        }
        #endregion
    }
}
