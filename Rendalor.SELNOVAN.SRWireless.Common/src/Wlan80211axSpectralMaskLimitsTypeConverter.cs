using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Type converter to parse Wlan 802.11ax Spectral Mask limits from CSV string array to object properties
	/// </summary>
	internal class Wlan80211axSpectralMaskLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211axSpectralMaskLimits>
	{
		/// <summary>
		/// This expects 24 double values in the spectral mask limit reply.
		/// </summary>
		private const int ResponseParts = 24;
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the Wlan80211axSpectralMaskLimitsTypeConverter class.
		/// </summary>
		public Wlan80211axSpectralMaskLimitsTypeConverter()
			: base(ResponseParts)
		{
		}
		#endregion Constructors
	}
}
