using System;

namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    /// <summary>
    /// Ticks for a LogarithmicAxisInfo, in exponent units: both range ends plus every whole
    /// exponent between them. For example, linear 2 to 5000 gives about 0.301, 1, 2, 3 and 3.699,
    /// shown as 2, 10, 100, 1000 and 5000.
    /// </summary>
    public sealed class Logarithmic : TickMark
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Logarithmic"/> class.
        /// </summary>
        public Logarithmic()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Logarithmic"/> class.
        /// </summary>
        /// <param name="defaultTickFormat">
        /// The default format to apply to the tick marks, 
        /// if no other specific tick mark formatting is provided.
        /// </param>
        public Logarithmic(string defaultTickFormat)
            : base(defaultTickFormat)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the tick mark with the given axis information.
        /// </summary>
        /// <param name="axisInfo">The axis information.</param>
        public override void Initialize(AxisInfo axisInfo)
        {
            if (!(axisInfo is LogarithmicAxisInfo))
            {
                // The check runs before base.Initialize, so a rejected axis is never stored.
                throw new ArgumentException("The axis information must be of the type LogarithmicAxisInfo.", "axisInfo");
            }

            base.Initialize(axisInfo);
            this.GenerateTickValues();
        }

        private void GenerateTickValues()
        {
            double commonTickValue;
            double firstTickValue;
            double lastTickValue;

            // Ticks are always built in ascending order, whichever end is the start.
            if (this.AxisInfo.StartValue <= this.AxisInfo.StopValue)
            {
                firstTickValue = this.AxisInfo.StartValue;
                lastTickValue = this.AxisInfo.StopValue;
            }
            else
            {
                firstTickValue = this.AxisInfo.StopValue;
                lastTickValue = this.AxisInfo.StartValue;
            }

            commonTickValue = Math.Ceiling(firstTickValue);

            // A whole-number lower end is already the first whole exponent, so it is not added
            // twice. Likewise the loop stops before a whole upper end, which is then added once at
            // the end; 0 to 3 gives 0, 1, 2 and 3.
            if (commonTickValue > firstTickValue)
            {
                this.TickValues.Add(new LogarithmicTickValue(firstTickValue, this.DefaultTickFormat));
            }

            while (commonTickValue < lastTickValue)
            {
                this.TickValues.Add(new LogarithmicTickValue(commonTickValue, this.DefaultTickFormat));
                commonTickValue += 1;
            }

            this.TickValues.Add(new LogarithmicTickValue(lastTickValue, this.DefaultTickFormat));
        }

        #endregion
    }
}
