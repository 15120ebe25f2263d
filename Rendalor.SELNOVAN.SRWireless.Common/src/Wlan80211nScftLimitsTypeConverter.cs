using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Type converter to parse Wlan80211n  Spectral Flatness Transmit Power Limits from CSV string array to object properties
	/// </summary>
	internal class Wlan80211nScftLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211nScftLimits>
	{
        /// <summary>
        /// Total number of expected parameters.
        /// </summary>
		private const int ResponseParts = 2;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the Wlan80211nScftLimitsTypeConverter class.
		/// </summary>
		public Wlan80211nScftLimitsTypeConverter()
			: base(ResponseParts)
		{
		}
		#endregion Constructor
	}
}
