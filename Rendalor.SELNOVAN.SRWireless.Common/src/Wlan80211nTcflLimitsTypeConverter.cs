/*
 * Binds Wlan80211nTcflLimits to the shared CSV double parser with three expected response parts.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {

    internal class Wlan80211nTcflLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211nTcflLimits> {
        private const int ResponseParts = 3;

        public Wlan80211nTcflLimitsTypeConverter()
            : base(ResponseParts) {
        }
    }
}
