/*
 * A tick mark whose values come from a caller-supplied map of axis positions to displayed values,
 * rather than being generated from the axis range.
 */
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    public sealed class MappedTickMark : TickMark
    {
		public MappedTickMark()
		{
        }

		public MappedTickMark(string defaultTickFormat)
			: base(defaultTickFormat)
        {
        }

		public MappedTickMark(string defaultTickFormat, Dictionary<double, double> tickMarkMap)
			: base(defaultTickFormat)
		{
			// Ticks follow the dictionary's enumeration order; Initialize adds nothing, so only
			// this constructor produces any ticks.
			foreach (KeyValuePair<double, double> mappingPair in tickMarkMap)
			{
				TickValues.Add(new MappedTickValue(mappingPair.Key, mappingPair.Value, defaultTickFormat));
			}
		}

		/// <summary>
		/// Initializes the tick mark with the given axis information.
		/// </summary>
		/// <param name="axisInfo">The axis information.</param>
		public override void Initialize(AxisInfo axisInfo)
		{
			base.Initialize(axisInfo);
		}
    }
}
