/*
 * Extends the 10 MHz OFDM spectral mask limits with six 20 MHz mask upper limits, taken from the
 * same double array after the base class entries.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter( typeof( Wlan80211pSpectralMaskLimitsTypeConverter ) )]
	public class Wlan80211pSpectralMaskLimits : WlanOfdm10MHzSpectralMaskLimits
	{
		internal Wlan80211pSpectralMaskLimits( double[] values )
			: base( values )
		{
			// Reads indices 12 to 17 in the order L3, L2, L1, U1, U2, U3, so values needs at least
			// 18 elements.
			int i = 12;
			UpperLimit20MHzMaskL3 = values[i++];
			UpperLimit20MHzMaskL2 = values[i++];
			UpperLimit20MHzMaskL1 = values[i++];
			UpperLimit20MHzMaskU1 = values[i++];
			UpperLimit20MHzMaskU2 = values[i++];
			UpperLimit20MHzMaskU3 = values[i++];
		}

		public double UpperLimit20MHzMaskL3 { get; set; }
		public double UpperLimit20MHzMaskL2 { get; set; }
		public double UpperLimit20MHzMaskL1 { get; set; }
		public double UpperLimit20MHzMaskU1 { get; set; }
		public double UpperLimit20MHzMaskU2 { get; set; }
		public double UpperLimit20MHzMaskU3 { get; set; }
	}
}
