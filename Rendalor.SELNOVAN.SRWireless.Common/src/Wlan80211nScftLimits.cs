/*
 * Holds two upper limits read in order from a values array: index 0 is 2.4 GHz and index 1 is 5
 * GHz.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[System.ComponentModel.TypeConverter(typeof(Wlan80211nScftLimitsTypeConverter))]
	public class Wlan80211nScftLimits
	{
		/// <summary>
		/// Values after the first two are ignored, and fewer than two throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal Wlan80211nScftLimits(double[] values)
		{
			int index = 0;
			this.UpperLimit2pt4GHz = values[index++];
			this.UpperLimit5GHz = values[index++];
		}

		public double UpperLimit2pt4GHz { get; set; }

		public double UpperLimit5GHz { get; set; }
	}
}
