using System.Collections.Generic;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    /// <summary>
    /// Holds ticks supplied by callers, in insertion order, with no sorting and no duplicate
    /// removal. Initialize is not overridden, so assigning this to an axis leaves the ticks as they
    /// are.
    /// </summary>
    public class TickMarkCollection : TickMark
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TickMarkCollection"/> class.
        /// </summary>
        public TickMarkCollection()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TickMarkCollection"/> class.
        /// </summary>
        /// <param name="defaultTickFormat">The default tick format.</param>
        public TickMarkCollection(string defaultTickFormat)
            : base(defaultTickFormat)
        {
        }

        /// <summary>
        /// Adds the specified tick mark.
        /// </summary>
        /// <param name="tickMark">The tick mark.</param>
        public void Add(double tickMark)
        {
            // Uses the default format; the two-argument overload replaces it for that one tick.
            this.TickValues.Add(new TickValue(tickMark, this.DefaultTickFormat));
        }

        /// <summary>
        /// Adds the specified tick mark.
        /// </summary>
        /// <param name="tickMark">The tick mark.</param>
        /// <param name="format">The tick mark format.</param>
        public void Add(double tickMark, string format)
        {
            this.TickValues.Add(new TickValue(tickMark, format));
        }

        /// <summary>
        /// Adds the specified tick marks.
        /// </summary>
        /// <param name="tickMarks">The tick marks.</param>
        public void AddRange(double[] tickMarks)
        {
            this.AddRange(tickMarks.ToList());
        }

        /// <summary>
        /// Adds the specified tick marks.
        /// </summary>
        /// <param name="tickMarks">The tick marks.</param>
        public void Add(params double[] tickMarks)
        {
            // A call with a single double binds to Add(double), because C# prefers the
            // non-expanded form. This overload receives two or more values, or an array.
            this.AddRange(tickMarks.ToList());
        }

        /// <summary>
        /// Adds the specified tick marks.
        /// </summary>
        /// <param name="tickMarks">The tick marks.</param>
        public void AddRange(IEnumerable<double> tickMarks)
        {
            foreach (double tickMark in tickMarks)
            {
                this.Add(tickMark);
            }
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            this.TickValues.Clear();
        }
    }
}
