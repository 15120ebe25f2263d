using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Type converter to parse BT Frequency Range Packet Result from CSV string array to object properties
	/// </summary>
	internal class BtFrequencyRangePacketResultTypeConverter : CSVDoubleResponseParser<BtFrequencyRangePacketResult>
	{
		private const int BaseResponseParts = 11;
		/// <summary>
		/// Field 10 holds the point count, and the points follow the 11 fixed fields. For example,
		/// a count of 5 requires exactly 16 comma-separated fields.
		/// </summary>
		private const int NumberOfPointsIndex = 10;
		#region Constructos
		/// <summary>
		/// Initializes a new instance of the BtFrequencyRangePacketResultTypeConverter class
		/// </summary>
		public BtFrequencyRangePacketResultTypeConverter()
			: base(BaseResponseParts)
		{
		}
		#endregion

		/// <summary>
		/// Returns whether this converter can convert an object of the given type to the type of this converter.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context. </param>
		/// <param name="value">The Object to test for validity.</param>
		/// <returns>true if this object is valid; otherwise, false.</returns>
		public override bool IsValid(ITypeDescriptorContext context, object value)
		{
			string valueString = value as string;
			if (valueString == null)
			{
				return false;
			}

			// split values
			string[] values = valueString.Split(',');
			// This guards the index read, so shorter strings fail validation instead of throwing.
			if (values.Length > NumberOfPointsIndex)
			{
				int numberOfPoints = 0;
				// A count that does not parse as an integer makes the value invalid.
				if (Int32.TryParse(values[NumberOfPointsIndex], out numberOfPoints))
				{
					if (values.Length == (BaseResponseParts + numberOfPoints))
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
