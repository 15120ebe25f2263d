/*
 * Holds a mutable count for each of four measurement names in public static fields shared across
 * the process, each starting at 8888. Count_set writes these counts by name and Count_get reads
 * them.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	public static class WlanMeasurementLimits
	{
		public static int WlanOfdmAdvancedEvmMeasurement_Count = 8888;
		public static int WlanSpectrumGraphicalMeasurement_Count = 8888;
		public static int Wlan80211axEvmMeasurement_Count = 8888;
		public static int Wlan80211axCenterFrequencyLeakage_Count = 8888;

		/// <summary>
		/// Names must match exactly, including case; an unknown name changes nothing and raises no
		/// error.
		/// </summary>
		public static void Count_set(string name, int Count)
		{
			if ( name == "WlanOfdmAdvancedEvmMeasurement" )
			{
				WlanOfdmAdvancedEvmMeasurement_Count = Count;
			}
			if ( name == "WlanSpectrumGraphicalMeasurement" )
			{
				WlanSpectrumGraphicalMeasurement_Count = Count;
			}
			if ( name == "Wlan80211axEvmMeasurement" )
			{
				Wlan80211axEvmMeasurement_Count = Count;
			}
			if ( name == "Wlan80211axCenterFrequencyLeakage" )
			{
				Wlan80211axCenterFrequencyLeakage_Count = Count;
			}
		}

		/// <summary>
		/// Any name not listed, including null, returns 99999999 instead of throwing.
		/// </summary>
		public static int Count_get(string name)
		{
			if ( name == "WlanOfdmAdvancedEvmMeasurement" )
			{
				return WlanOfdmAdvancedEvmMeasurement_Count;
			}
			if ( name == "WlanSpectrumGraphicalMeasurement" )
			{
				return WlanSpectrumGraphicalMeasurement_Count;
			}
			if ( name == "Wlan80211axEvmMeasurement" )
			{
				return Wlan80211axEvmMeasurement_Count;
			}
			if ( name == "Wlan80211axCenterFrequencyLeakage" )
			{
				return Wlan80211axCenterFrequencyLeakage_Count;
			}
			return 99999999;
		}
	}
}
