using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the different TX Power Limits per power class
    /// </summary>
    [TypeConverter(typeof(Wlan80211pTxPowerLimitsTypeConverter))]
    public class Wlan80211pTxPowerLimits
    {
        /// <summary>
        /// Create a Wlan80211pTxPowerLimits json object from its parts
        /// </summary>
        /// <param name="values">values representing the Wlan80211pTxPowerLimits limits</param>
        internal Wlan80211pTxPowerLimits(double[] values)
        {
            // Expects four values in class order A, B, C, D; a shorter array throws.
            int index = 0;
            PowerClassALimit = values[index++];
            PowerClassBLimit = values[index++];
            PowerClassCLimit = values[index++];
            PowerClassDLimit = values[index++];
        }

        /// <summary>
        /// Get or set the Power Class A limit TX Power
        /// </summary>
        public double PowerClassALimit { get; set; }

        /// <summary>
        /// Get or set the Power Class B limit TX Power
        /// </summary>
        public double PowerClassBLimit { get; set; }

        /// <summary>
        /// Get or set the Power Class C limit TX Power
        /// </summary>
        public double PowerClassCLimit { get; set; }

        /// <summary>
        /// Get or set the Power Class D limit TX Power
        /// </summary>
        public double PowerClassDLimit { get; set; }
    }
}
