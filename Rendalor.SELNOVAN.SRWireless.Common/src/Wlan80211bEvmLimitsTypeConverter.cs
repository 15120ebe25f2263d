using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// TypeConverter for parsing a string into a Wlan80211bEvmLimits object.
    /// </summary>
    internal class Wlan80211bEvmLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211bEvmLimits>
    {
        /// <summary>
        /// Exactly four comma-separated values make a valid reply.
        /// </summary>
        private const int ResponseParts = 4;

        public Wlan80211bEvmLimitsTypeConverter()
            : base(ResponseParts)
        { }
    }
}
