/*
 * Builds an 802.11p power-class mask from a string array. values[0] selects the power class,
 * values[1] the bandwidth in MHz, and values[2] to values[5] hold four upper mask limits. The
 * entries are checked in that order, so the first bad one decides which exception is thrown.
 */
using System;
using System.Globalization;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter( typeof( Wlan80211pPowerClassSpectralMaskLimitsTypeConverter ) )]
	public class Wlan80211pPowerClassSpectralMaskLimits
	{
		internal Wlan80211pPowerClassSpectralMaskLimits( string[] values )
		{
		    // Matching is exact and case-sensitive, so "a" or " A" throws NotSupportedException.
		    switch (values[0])
		    {
		        case "A":
		            PowerClass = Wlan80211pPowerClass.A;
		            break;
		        case "B":
		            PowerClass = Wlan80211pPowerClass.B;
		            break;
		        case "C":
		            PowerClass = Wlan80211pPowerClass.C;
		            break;
		        case "D":
		            PowerClass = Wlan80211pPowerClass.D;
		            break;
		        default:
		            throw new NotSupportedException(string.Format("Unknown power class, '{0}', for 802.11p spectral limits mask.", values[0]));
		    }

		    // Only "5", "10" and "20" are accepted; "5.0" is rejected.
		    switch (values[1])
		    {
		        case "5":
		            Bandwidth = Wlan80211pBandwidth.FiveMHz;
		            break;
		        case "10":
		            Bandwidth = Wlan80211pBandwidth.TenMHz;
		            break;
		        case "20":
		            Bandwidth = Wlan80211pBandwidth.TwentyMHz;
		            break;
		        default:
		            throw new NotSupportedException(string.Format("Unknown bandwidth, '{0}', for 802.11p spectral limits mask.", values[1]));
		    }

		    // Elements past index 5 are ignored. With fewer than six elements,
		    // IndexOutOfRangeException is thrown when the first missing index is read.
		    UpperLimitMaskL1U1 = ParseMaskValue(values[2]);
			UpperLimitMaskL2U2 = ParseMaskValue(values[3]);
			UpperLimitMaskL3U3 = ParseMaskValue(values[4]);
			UpperLimitMaskL4U4 = ParseMaskValue(values[5]);
		}

		public Wlan80211pPowerClass PowerClass { get; set; }
		public Wlan80211pBandwidth Bandwidth { get; set; } 
		public double UpperLimitMaskL1U1 { get; set; }
		public double UpperLimitMaskL2U2 { get; set; }
		public double UpperLimitMaskL3U3 { get; set; }
		public double UpperLimitMaskL4U4 { get; set; }

		private static double ParseMaskValue(string valueString)
		{
			double value;
			
			// The invariant culture makes the period the decimal separator, so "-20.5" yields
			// -20.5. A failed parse raises ArithmeticException rather than FormatException.
			if ( !double.TryParse( valueString, NumberStyles.Any, CultureInfo.InvariantCulture, out value ) )
			{
				throw new ArithmeticException( string.Format("{0} is not a valid value for an 802.11p power class mask value.", valueString ) );
			}

			return value;
		}
	}
}
