/*
 * Binds Wlan80211aEvmLimits to the shared CSV double parser with eight expected response parts.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {

    internal class Wlan80211aEvmLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211aEvmLimits> {
        private const int ResponseParts = 8;

        public Wlan80211aEvmLimitsTypeConverter()
            : base(ResponseParts) {
        }
    }
}
