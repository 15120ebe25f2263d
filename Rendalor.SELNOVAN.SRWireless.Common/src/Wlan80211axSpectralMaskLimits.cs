/*
 * Passes its values unchanged to the 160 MHz OFDM mask base, adding only its own type converter.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter( typeof( Wlan80211axSpectralMaskLimitsTypeConverter ) )]
	public class Wlan80211axSpectralMaskLimits : WlanOfdm160MHzSpectralMaskLimits
	{
		internal Wlan80211axSpectralMaskLimits( double[] values )
			: base( values )
		{
		}
	}
}
