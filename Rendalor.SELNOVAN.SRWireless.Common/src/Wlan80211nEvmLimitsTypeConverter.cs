/*
 * Type converter for Wlan80211nEvmLimits, parsing the comma-separated limits response through
 * CSVDoubleResponseParser with nine expected parts.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel.Design.Serialization;

	internal class Wlan80211nEvmLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211nEvmLimits>
	{
		private const int ResponseParts = 9; // For 9 limit results

		public Wlan80211nEvmLimitsTypeConverter() : base(ResponseParts)
		{
		}
	}
}
