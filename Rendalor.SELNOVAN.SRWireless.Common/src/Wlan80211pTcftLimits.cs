using System.ComponentModel.Design;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11p transmitter center frequency tolerance limits
    /// </summary>
    /// <seealso cref="Wlan80211pTcftLimitsTypeConverter"/>
    [TypeConverter(typeof(Wlan80211pTcftLimitsTypeConverter))]
    public class Wlan80211pTcftLimits
    {
        /// <summary>
        /// Creates a new instance of the Wlan80211pTcftLimits class
        /// </summary>
        /// <param name="values"></param>
        internal Wlan80211pTcftLimits(double[] values)
        {
            // Set the values
            int index = 0;

            // The values array must hold at least three entries in the order 5, 10, 20 MHz; a
            // shorter array throws IndexOutOfRangeException and a longer one is read only up to
            // the third entry.
            UpperLimit5MHz = values[index++];
            // The 10 MHz limit is always the second reply field, so the reply order cannot change
            // without changing these reads.
            UpperLimit10MHz = values[index++];
            UpperLimit20MHz = values[index++];
		}

        /// <summary>
        /// The upper limit for 5MHz for center frequency measurements
        /// </summary>
        public double UpperLimit5MHz { get; set; }

        /// <summary>
        /// The upper limit for 10MHz for center frequency measurements
        /// </summary>
        public double UpperLimit10MHz { get; set; }
        
        /// <summary>
        /// The upper limit for 20MHz for center frequency measurements
        /// </summary>
        public double UpperLimit20MHz { get; set; }
    }
}
