using System;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
    /// <summary>
    /// Axis whose stored StartValue and StopValue are base-10 exponents; the Linear properties
    /// convert to and from plain values. For example, linear 1 and 1000 are stored as 0 and 3.
    /// Math.Log10 does not throw, so a linear zero is stored as negative infinity and a negative
    /// value as NaN.
    /// </summary>
    public class LogarithmicAxisInfo : AxisInfo
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LogarithmicAxisInfo"/> class.
        /// </summary>
        /// <param name="origin">THe origin of the axis.</param>
        /// <param name="linearStartValue">The linear value of logarithmic scale starting value.</param>
        /// <param name="linearStopValue">The linear value of logarithmic scale ending (or stopping) value.</param>
        /// <param name="orientation">The axis orientation.</param>
        public LogarithmicAxisInfo(Point origin, double linearStartValue, double linearStopValue, Orientation orientation)
            : this(origin, linearStartValue, linearStopValue, orientation, String.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogarithmicAxisInfo"/> class.
        /// </summary>
        /// <param name="origin">THe origin of the axis.</param>
        /// <param name="linearStartValue">The linear value of logarithmic scale starting value.</param>
        /// <param name="linearStopValue">The linear value of logarithmic scale ending (or stopping) value.</param>
        /// <param name="orientation">The axis orientation.</param>
        /// <param name="title">The title for the axis.</param>
        public LogarithmicAxisInfo(Point origin, double linearStartValue, double linearStopValue, Orientation orientation, string title)
            : this(origin, linearStartValue, linearStopValue, orientation, title, orientation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogarithmicAxisInfo"/> class.
        /// </summary>
        /// <param name="origin">THe origin of the axis.</param>
        /// <param name="linearStartValue">The linear value of logarithmic scale starting value.</param>
        /// <param name="linearStopValue">The linear value of logarithmic scale ending (or stopping) value.</param>
        /// <param name="orientation">The axis orientation.</param>
        /// <param name="title">The title for the axis.</param>
        /// <param name="titleOrientation">The orientation of the axis title.</param>
        public LogarithmicAxisInfo(Point origin, double linearStartValue, double linearStopValue, Orientation orientation, string title, Orientation titleOrientation)
            : base(origin, Math.Log10(linearStartValue), Math.Log10(linearStopValue), orientation, title, titleOrientation)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the logarithmic axis tick mark.
        /// </summary>
        /// <value>
        /// The logarithmic axis tick mark.
        /// </value>
        public new Logarithmic TickMark
        {
            // Through this type, reading gives null when the stored tick mark is not a
            // Logarithmic.
            get
            {
                // If the tick mark is null or is not a Logarithmic tick mark,
                // then we want it to be null, so this is acceptable.
                return base.TickMark as Logarithmic;
            }

            set
            {
                // A Logarithmic's Initialize accepts only a LogarithmicAxisInfo, so assigning one
                // through this type always passes that check.
                base.TickMark = value;
            }
        }

        /// <summary>
        /// Gets the starting value of the axis.
        /// </summary>
        /// <value>
        /// The starting value of the axis.
        /// </value>
        public new double StartValue
        {
            // The setter is hidden. Through this type the exponent range changes only via the
            // Linear properties, but a reference typed as AxisInfo can still set the exponent
            // directly.
            get { return base.StartValue; }
        }

        /// <summary>
        /// Gets or sets the linear value of the logarithmic axis starting value.
        /// </summary>
        /// <value>
        /// The starting value of the axis.
        /// </value>
        public double LinearStartValue
        {
            get { return Math.Pow(10, base.StartValue); }
            set
            {
                // The comparison is made in exponent form. The base setter raises StartValue and
                // this line raises LinearStartValue, so bindings to either one refresh.
                var logBase10 = Math.Log10(value);
                if (base.StartValue != logBase10)
                {
                    base.StartValue = logBase10;
                    this.OnPropertyChanged(() => this.LinearStartValue);
                }
            }
        }

        /// <summary>
        /// Gets the ending (or stopping) value of the axis.
        /// </summary>
        /// <value>
        /// The ending (or stopping) value of the axis.
        /// </value>
        public new double StopValue
        {
            get { return base.StopValue; }
        }

        /// <summary>
        /// Linear counterpart of StopValue, read as 10 raised to the stored exponent; a stored 2
        /// reads as 100.
        /// </summary>
        public double LinearStopValue
        {
            get { return Math.Pow(10, base.StopValue); }
            set
            {
                // Same conversion and double notification as LinearStartValue.
                var logBase10 = Math.Log10(value);
                if (base.StopValue != logBase10)
                {
                    base.StopValue = logBase10;
                    this.OnPropertyChanged(() => this.LinearStopValue);
                }
            }
        }

        #endregion
    }
}
