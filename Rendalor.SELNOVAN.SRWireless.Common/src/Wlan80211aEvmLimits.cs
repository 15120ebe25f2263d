using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the different EVM Limits for the open loop test
    /// </summary>
    [TypeConverter(typeof(Wlan80211aEvmLimitsTypeConverter))]
    public class Wlan80211aEvmLimits
    {
        /// <summary>
        /// Create a Wlan80211aEvmLimits json object from its parts
        /// </summary>
        /// <param name="values">values representing the Wlan80211aEvmLimits limits</param>
        internal Wlan80211aEvmLimits(double[] values)
        {
            // Expects eight values ordered by rate from 6 to 54 Mbps; a shorter array throws
            // IndexOutOfRangeException.
            int index = 0;
            // Reordering these assignments would attach the limits to the wrong rates.
            UpperLimit6Mbps = values[index++];
            UpperLimit9Mbps = values[index++];
            UpperLimit12Mbps = values[index++];
            UpperLimit18Mbps = values[index++];
            UpperLimit24Mbps = values[index++];
            UpperLimit36Mbps = values[index++];
            UpperLimit48Mbps = values[index++];
            UpperLimit54Mbps = values[index++];
        }

        /// <summary>
        /// Get or set the Upper limit for the 6 Mbps
        /// </summary>
        public double UpperLimit6Mbps { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 9 Mbps
        /// </summary>
        public double UpperLimit9Mbps { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 12 Mbps
        /// </summary>
        public double UpperLimit12Mbps { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 18 Mbps
        /// </summary>
        public double UpperLimit18Mbps { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 24 Mbps
        /// </summary>
        public double UpperLimit24Mbps { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 36 Mbps
        /// </summary>
        public double UpperLimit36Mbps { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 48 Mbps
        /// </summary>
        public double UpperLimit48Mbps { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 54 Mbps
        /// </summary>
        public double UpperLimit54Mbps { get; set; }
    }
}
