using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the different EVM Limits for the open loop test
    /// </summary>
    [TypeConverter(typeof(Wlan80211nTcftLimitsTypeConverter))]
    public class Wlan80211nTcftLimits
    {
        /// <summary>
        /// Create a Wlan80211nTcftLimits json object from its parts
        /// </summary>
        /// <param name="values">values representing the Wlan80211nTcftLimits limits</param>
        internal Wlan80211nTcftLimits(double[] values)
        {
            // Expects at least two values in order: the 2.4 GHz limit, then the 5 GHz limit.
            int index = 0;
            UpperLimit2pt4GHz = values[index++];
            UpperLimit5GHz = values[index++];
        }

        /// <summary>
        /// Get or set the Upper limit 2.4 GHz for the EVM TCF limit
        /// </summary>
        public double UpperLimit2pt4GHz { get; set; }

        /// <summary>
        /// Get or set the Upper limit 5 GHz for the EVM TCF limit
        /// </summary>
        public double UpperLimit5GHz { get; set; }
    }
}
