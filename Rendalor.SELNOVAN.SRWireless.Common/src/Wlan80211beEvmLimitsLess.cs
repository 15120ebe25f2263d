/*
 * Holds fourteen EVM upper limits for MCS 0 to 13 and a limit count, matching the
 * Wlan80211beEvmLimits layout but bound to a separate converter. The two constructors read
 * identical entries and only set the count differently.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {

    [System.ComponentModel.TypeConverter(typeof(Wlan80211beEvmLimitsLessTypeConverter))]
    public class Wlan80211beEvmLimitsLess {
        /// <summary>
        /// With fourteen reads, index ends at 14, and that becomes MaxNumberOfLimits.
        /// </summary>
        internal Wlan80211beEvmLimitsLess(double[] values) {
            int index = 0;

            // The limit for MCS N is array entry N, so entries 0 to 13 must arrive in MCS order.
            UpperLimitMcs0 = values[index++];
            UpperLimitMcs1 = values[index++];
            UpperLimitMcs2 = values[index++];
            UpperLimitMcs3 = values[index++];
            UpperLimitMcs4 = values[index++];
            UpperLimitMcs5 = values[index++];
            UpperLimitMcs6 = values[index++];
            UpperLimitMcs7 = values[index++];
            UpperLimitMcs8 = values[index++];
            UpperLimitMcs9 = values[index++];
            UpperLimitMcs10 = values[index++];
            UpperLimitMcs11 = values[index++];
            UpperLimitMcs12 = values[index++];
            UpperLimitMcs13 = values[index++];
            MaxNumberOfLimits = index;
        }

        /// <summary>
        /// Fourteen entries are still required when numberOfLimits is lower. The count is kept as
        /// passed, so 10 gives MaxNumberOfLimits 10 while all fourteen limits are filled.
        /// </summary>
        internal Wlan80211beEvmLimitsLess(double[] values, int numberOfLimits) {
            int index = 0;

            UpperLimitMcs0 = values[index++];
            UpperLimitMcs1 = values[index++];
            UpperLimitMcs2 = values[index++];
            UpperLimitMcs3 = values[index++];
            UpperLimitMcs4 = values[index++];
            UpperLimitMcs5 = values[index++];
            UpperLimitMcs6 = values[index++];
            UpperLimitMcs7 = values[index++];
            UpperLimitMcs8 = values[index++];
            UpperLimitMcs9 = values[index++];
            UpperLimitMcs10 = values[index++];
            UpperLimitMcs11 = values[index++];
            UpperLimitMcs12 = values[index++];
            UpperLimitMcs13 = values[index++];
            MaxNumberOfLimits = numberOfLimits;
        }

        public double UpperLimitMcs0 { get; set; }
        public double UpperLimitMcs1 { get; set; }
        public double UpperLimitMcs2 { get; set; }
        public double UpperLimitMcs3 { get; set; }
        public double UpperLimitMcs4 { get; set; }
        public double UpperLimitMcs5 { get; set; }
        public double UpperLimitMcs6 { get; set; }
        public double UpperLimitMcs7 { get; set; }
        public double UpperLimitMcs8 { get; set; }
        public double UpperLimitMcs9 { get; set; }
        public double UpperLimitMcs10 { get; set; }
        public double UpperLimitMcs11 { get; set; }
        public double UpperLimitMcs12 { get; set; }
        public double UpperLimitMcs13 { get; set; }
        /// <summary>
        /// Public setters let callers change this count and any limit after construction.
        /// </summary>
        public int MaxNumberOfLimits { get; set; }
    }
}
