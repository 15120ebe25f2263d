using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the TCFL upper limits per channel bandwidth
    /// </summary>
    [TypeConverter(typeof(Wlan80211beTcflLimitsTypeConverter))]
    public class Wlan80211beTcflLimits
    {
        /// <summary>
        /// Create a Wlan80211beTcflLimits object from its parts
        /// </summary>
        /// <param name="values">values representing the Wlan80211beTcflLimits limits</param>
        internal Wlan80211beTcflLimits(double[] values)
        {
            // Expects five values ordered by bandwidth from 20 MHz to 320 MHz; a shorter array
            // throws.
            int index = 0;
            UpperLimit20MHzChannel = values[index++];
            UpperLimit40MHzChannel = values[index++];
            UpperLimit80MHzChannel = values[index++];
            UpperLimit160MHzChannel = values[index++];
            UpperLimit320MHzChannel = values[index++];
        }

        /// <summary>
        /// Get or set the Upper limit for the 20 MHz channel
        /// </summary>
        public double UpperLimit20MHzChannel { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 40 MHz channel
        /// </summary>
        public double UpperLimit40MHzChannel { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 80 MHz channel
        /// </summary>
        public double UpperLimit80MHzChannel { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 160 MHz channel
        /// </summary>
        public double UpperLimit160MHzChannel { get; set; }

        /// <summary>
        /// Get or set the Upper limit for the 320 MHz channel
        /// </summary>
        public double UpperLimit320MHzChannel { get; set; }
    }
}
