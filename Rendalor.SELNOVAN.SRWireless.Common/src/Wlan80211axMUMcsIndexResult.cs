using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Command for the following MU-MCS Index Array, measurement items, and parameters.
	/// One of the 8 items: 0-7 indexes that correspond to the specified RU.
	/// Count: 74 elements
	/// </summary>
	[TypeConverter(typeof(Wlan80211axMUMcsIndexResultTypeConverter))]
	public class Wlan80211axMUMcsIndexResult
	{
		/// <summary>
		/// This is the fixed count of resource units the instrument reports. The input must hold at
		/// least this many elements, or indexing throws.
		/// </summary>
		const int NumberOfRUs = 74;
		
		internal Wlan80211axMUMcsIndexResult(Wlan80211axMUMcsIndex[] values)
		{
			// The values are copied into a new array, so a longer input is cut to this count and
			// later changes to the caller's array do not affect this result.
			this.MUMcsIndex = new Wlan80211axMUMcsIndex[Wlan80211axMUMcsIndexResult.NumberOfRUs];
			
			for (int i = 0; i < Wlan80211axMUMcsIndexResult.NumberOfRUs; i++)
			{
				this.MUMcsIndex[i] = values[i];
			}
		}
		
		/// <summary>
		/// Gets an Array for the MU-MCS Index	
		/// </summary>
		public Wlan80211axMUMcsIndex[] MUMcsIndex { get; private set; }
	}
}
