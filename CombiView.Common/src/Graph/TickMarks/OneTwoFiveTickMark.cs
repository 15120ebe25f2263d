using System.Collections.Generic;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    /// <summary>
    /// TickMark implementation that generates a 1-2-5 set of values.
    /// </summary>
    public sealed class OneTwoFiveTickMark : TickMark
    {
        int maxNumberOfTicks = 11;

        /// <summary>
        /// Initializes a new instance of the 125TickMark class.
        /// </summary>
        public OneTwoFiveTickMark()
        {
            UseAxisEndValues = true;
        }

        /// <summary>
        /// Initializes a new instance of the 125TickMark class.
        /// </summary>
        /// <param name="defaultTickFormat">The default format to use when converting a tick value to a folat.</param>
        public OneTwoFiveTickMark(string defaultTickFormat)
            : this(defaultTickFormat, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 125TickMark class.
        /// </summary>
        /// <param name="defaultTickFormat">The default format to use when converting a tick value to a folat.</param>
        /// <param name="useAxisEndValues">Flag to indicate if the first and last tick value should use the axis
        /// start and stop values respectively.</param>
        public OneTwoFiveTickMark(string defaultTickFormat, bool useAxisEndValues)
            : base(defaultTickFormat)
        {
            UseAxisEndValues = useAxisEndValues;
        }

        /// <summary>
        /// Gets or sets maximum number of ticks the sequence should contain.
        /// </summary>
        public int MaxNumberOfTicks
        {
            get
            {
                return maxNumberOfTicks;
            }
            set
            {
                if (maxNumberOfTicks != value)
                {
                    maxNumberOfTicks = value;
                    // Raised only on an actual change. The new limit applies only from the next
                    // Initialize, because existing ticks are not regenerated.
                    OnPropertyChanged(() => MaxNumberOfTicks);
                }
            }
        }

        /// <summary>
        /// Gets the the spacing beteen the ticks that have been created.
        /// </summary>
        public double TickMarkSpacing
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a flag to indicate if the first and last tick value should use the axis
        /// start and stop values respectively.
        /// </summary>
        bool UseAxisEndValues
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes this Tick mark object using the AxisInfo object.
        /// </summary>
        /// <param name="axisInfo">The axisInfo object that is to be used in this objects initialization.</param>
        public override void Initialize(AxisInfo axisInfo)
        {
            base.Initialize(axisInfo);
            GenerateTickValues();
        }

        void GenerateTickValues()
        {
            List<double> tickValues = new List<double>();
            // This is an exact, case-sensitive match on "F0"; any other format passes false.
            bool isOneDeimalPoint = DefaultTickFormat == "F0";
            // Generation always works on an ascending low-to-high range. A reversed axis is
            // flipped back at the end.
            bool stopLessThanStart = AxisInfo.StartValue > AxisInfo.StopValue;
            double lowValue = stopLessThanStart ? AxisInfo.StopValue : AxisInfo.StartValue;
            double highValue = stopLessThanStart ? AxisInfo.StartValue : AxisInfo.StopValue;
            
            OneTwoFiveData tickMarkData = new OneTwoFiveData(lowValue, highValue, MaxNumberOfTicks, isOneDeimalPoint);
            // This keeps the generated step even when the end ticks are later replaced, so the
            // first and last gaps can differ from it.
            TickMarkSpacing = tickMarkData.Spacing;

            // The extra half spacing stops accumulated rounding from dropping Maximum. For
            // example, Minimum 0, Maximum 1 and spacing 0.2 give a bound of 1.1 and six ticks from
            // 0 to 1.
            for (double value = tickMarkData.Minimum; value < tickMarkData.Maximum + 0.5 * TickMarkSpacing; value += TickMarkSpacing)
            {
                tickValues.Add(value);
            }

            // Use the axis start/stop values if desired.
            if (UseAxisEndValues)
            {
                // This swaps the outermost generated ticks for the exact range ends. It needs at
                // least two generated values, or RemoveAt throws.
                tickValues.RemoveAt(0);
                tickValues.RemoveAt(tickValues.Count - 1);
                tickValues.Insert(0, lowValue);
                tickValues.Add(highValue);
            }
            // Otherwise remove any tick values taht are outside the range.
            else
            {
                // Only one tick at each end is checked and removed.
                if (tickValues[0] < lowValue)
                {
                    tickValues.RemoveAt(0);
                }
                if (tickValues[tickValues.Count - 1] > highValue)
                {
                    tickValues.RemoveAt(tickValues.Count - 1);
                }
            }
            // Handle reverse axes.
            if (stopLessThanStart)
            {
                // This restores start-to-stop order so ticks follow the axis direction.
                tickValues.Reverse();
            }

            foreach (double value in tickValues)
            {
                TickValues.Add(new TickValue(value, DefaultTickFormat));
            }
        }
    }
}
