/*
 * Adds no fields to WlanSpectralProfileCombinedMask; it passes the double array unchanged to the
 * base and attaches its own type converter.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter( typeof( WlanSpectralProfileCombinedMaskAsciiTypeConverter ) )]
	public class WlanSpectralProfileCombinedMaskAscii : WlanSpectralProfileCombinedMask
	{
		internal WlanSpectralProfileCombinedMaskAscii( double[] values )
			: base( values )
		{
		}
	}
}
