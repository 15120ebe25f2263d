/*
 * Type converter for the 802.11be EVM spectral flatness limits, handing the fixed part count below
 * to the CSV double parser base.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class Wlan80211beEvmSpectralFlatnessLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211beEvmSpectralFlatnessLimits>
	{
		private const int ResponseParts = 36;
		
		public Wlan80211beEvmSpectralFlatnessLimitsTypeConverter()
			: base(Wlan80211beEvmSpectralFlatnessLimitsTypeConverter.ResponseParts)
		{
			
		}
	}
}
