namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System;
	using System.ComponentModel;

	/// <summary>Provides information and conversion for the result of WLAN_MEAS_TRANSMIT_C:LIMITS?</summary>
	[TypeConverter(typeof(Wlan80211nTcflLimitsTypeConverter))]
	public class Wlan80211nTcflLimits
	{
		/// <summary>
		/// Expects at least three values in fixed order; a shorter array throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal Wlan80211nTcflLimits(double[] values)
        {
			// The local index walks the array, so the order of the three assignments is the
			// response order.
			Int32 index = 0;
			UpperLimit20MHzChannel = values[index++];
			UpperLimit40MHzChannel = values[index++];
			UpperLimit20MHzChannelUpperLower = values[index++];
        }
		
		/// <summary>Upper limit for a subcarrier at any channel number in a 20MHz signal</summary>
		/// <value>double</value>
		public double UpperLimit20MHzChannel
		{ get; set; }

		/// <summary>Upper limit for a subcarrier at any channel number in a 40MHz signal</summary>
		/// <value>double</value>
		public double UpperLimit40MHzChannel
		{ get; set; }

		/// <summary>Upper limit for a subcarrier's upper/lower first legacy channel number in a 20MHz signal</summary>
		/// <value>double</value>
		public double UpperLimit20MHzChannelUpperLower
		{ get; set; }
	}
}
