/*
 * Checks that a comma-separated power profile response holds five header parts plus the number of
 * points given at index 4.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class WlanPowerProfileAsciiTypeConverter : CSVDoubleResponseParser<WlanPowerProfileAscii>
	{
		private const int BaseResponseParts = 5;
		private const int NumPointsIndex = 4;

		public WlanPowerProfileAsciiTypeConverter() : base( BaseResponseParts ) { }

		public override bool IsValid(ITypeDescriptorContext context, object value)
		{
			string valuesString = value as string;
			if (valuesString == null)
			{
				return false;
			}

		    string[] splitValues = valuesString.Split(',');

			if (splitValues.Length > NumPointsIndex)
			{
				int points = 0;

				// A non-integer count returns false instead of throwing. With 4 points, 9 parts
				// are required; exactly five parts pass only when the count is 0.
				if (int.TryParse(splitValues[NumPointsIndex], out points))
				{
					return (splitValues.Length == (points + BaseResponseParts));
				}
			}

			return false;
		}
	}
}
