using System;
using System.ComponentModel.Design.Serialization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Type converter to parse Wlan80211p  TCFL Transmit Power Limits from CSV string array to object properties
	/// </summary>
	internal class Wlan80211pTcftLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211pTcftLimits>
	{
		/// <summary>
		/// This expects exactly three double values in the reply.
		/// </summary>
		private const int ResponseParts = 3;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the Wlan80211pTcftLimitsTypeConverter class.
		/// </summary>
		public Wlan80211pTcftLimitsTypeConverter()
			: base(ResponseParts)
		{
		}
		#endregion Constructor
	}
}
