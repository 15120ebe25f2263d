/*
 * A tick value that carries a second, mapped value beside its position, and shows that mapped
 * value as its text.
 */
namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
	public class MappedTickValue : TickValue
	{
		/// <summary>
		/// Stores the mapped value;
		/// </summary>
		private double mappedValue;

		#region Constructors

		public MappedTickValue(double value, double mappedValue, string textFormat)
			: base(value, textFormat)
		{
			this.mappedValue = mappedValue;
		}

		#endregion

		#region Properties

		public double MappedValue
		{
			get
			{
				return mappedValue;
			}
		}

		#endregion

		#region Public Methods

		public override string ToString()
		{
			// The position is left out of the label: with format "0.0" and mapped value 3, the
			// text is "3.0".
			return this.MappedValue.ToString(this.TextFormat);
		}
		#endregion
	}
}
