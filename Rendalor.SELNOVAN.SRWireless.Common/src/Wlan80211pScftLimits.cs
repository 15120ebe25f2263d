/*
 * Holds three upper limits, one each for 5, 10 and 20 MHz, read in that order from the first three
 * array entries; setters are public.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(Wlan80211pScftLimitsTypeConverter))]
    public class Wlan80211pScftLimits {
        internal Wlan80211pScftLimits(double[] values) {
            int index = 0;
            UpperLimit5MHz = values[index++];
            UpperLimit10MHz = values[index++];
            UpperLimit20MHz = values[index++];
        }

        public double UpperLimit5MHz { get; set; }
        public double UpperLimit10MHz { get; set; }
        public double UpperLimit20MHz { get; set; }
    }
}
