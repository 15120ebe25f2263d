/*
 * Holds a single upper limit taken from the first entry of a double array; it can be changed
 * later.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {

    [System.ComponentModel.TypeConverter(typeof(Wlan80211pTcflLimitsTypeConverter))]
    public class Wlan80211pTcflLimits {
        internal Wlan80211pTcflLimits(double[] values) {
            int index = 0;
            UpperLimit = values[index++];
        }

        public double UpperLimit { get; set; }
    }
}
