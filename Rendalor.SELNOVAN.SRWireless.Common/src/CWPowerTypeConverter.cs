/*
 * Tells the double-array base parser to expect six parts when converting CWPowerResult responses.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class CWPowerTypeConverter : CSVDoubleResponseParser<CWPowerResult>
	{
		private const int ResponseParts = 6;

		public CWPowerTypeConverter() : base( ResponseParts ) { }
	}
}
