using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class encapsulates the evm limits for the Wlan80211ac measurements
    /// </summary>
    /// <seealso cref=" Wlan80211acMuIqImbalanceResult"/>
    /// <seealso cref="Wlan80211acMuIqImbalanceUserResult"/>
    [TypeConverter(typeof(Wlan80211acEvmLimitsTypeConverter))]
    public class Wlan80211acEvmLimits
    {

        /// <summary>
        /// Builds the limits from the parsed reply. Position in the array fixes the MCS, so the
        /// caller must keep the instrument's order.
        /// </summary>
        internal Wlan80211acEvmLimits(double[] values)
        {


            int index = 0;

            // Ten values are required, for MCS 0 through 9 in that order; a shorter array throws
            // IndexOutOfRangeException.
            this.UpperLimitMcs0 = values[index++];
            this.UpperLimitMcs1 = values[index++];
            this.UpperLimitMcs2 = values[index++];
            this.UpperLimitMcs3 = values[index++];
            this.UpperLimitMcs4 = values[index++];
            this.UpperLimitMcs5 = values[index++];
            this.UpperLimitMcs6 = values[index++];
            this.UpperLimitMcs7 = values[index++];
            this.UpperLimitMcs8 = values[index++];
            this.UpperLimitMcs9 = values[index++];

        }
        /// <summary>
        /// Gets the Upper Limit of MCS 0 value in dB
        /// </summary>
        public double UpperLimitMcs0 { get; set; }
        /// <summary>
        /// Gets the Upper limit MCS 1 value in dB
        /// </summary>

        public double UpperLimitMcs1 { get; set; }
        
        /// <summary>
        /// Gets the Upper limit of MCS 2 in dB 
        /// </summary>

        public double UpperLimitMcs2 { get; set; }
        
        /// <summary>
        /// Gets the Upper limit of MCS 3 in dB
        /// </summary>
        public double UpperLimitMcs3 { get;  set; }
        /// <summary>
        /// Gets the Upper limit of MCS 4 in dB
        /// </summary>
        public double UpperLimitMcs4 { get; set; }
        
        /// <summary>
        /// Gets the upper limit of MCS 5 in dB
        /// </summary>
        public double UpperLimitMcs5 { get; set; }
        
        /// <summary>
        /// Gets the upper limit of MCS6 in dB
        /// </summary>
        public double UpperLimitMcs6 { get;  set; }
        /// <summary>
        /// Gets the upper limit of MCS 7 in dB
        /// </summary>
        public double UpperLimitMcs7 { get; set; }
        
        /// <summary>
        /// Gets the upper limit of MCS 8 in dB
        /// </summary>
        public double UpperLimitMcs8 { get; set; }
        
        /// <summary>
        /// Gets the upperr limit of MCS 9 in dB
        /// </summary>
        public double UpperLimitMcs9 { get; set; }




    }
}
