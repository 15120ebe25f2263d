/*
 * Converter for Wlan80211beMUMcsIndexResult responses with 148 base parts and
 * Wlan80211beMUMcsIndex as the second type argument; all behavior is inherited.
 */
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    class Wlan80211beMUMcsIndexResultTypeConverter : CSVResponseParser<Wlan80211beMUMcsIndexResult, Wlan80211beMUMcsIndex>
    {
        const int BaseResponseParts = 148;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Wlan80211beMUMcsIndexResultTypeConverter() : base(BaseResponseParts) { }
    }
}
