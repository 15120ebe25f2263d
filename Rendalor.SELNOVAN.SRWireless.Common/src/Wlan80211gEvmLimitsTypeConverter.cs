/*
 * Converter for Wlan80211gEvmLimits; all parsing is inherited and set up for 8 response parts.
 */
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
       class Wlan80211gEvmLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211gEvmLimits>
    {
        const int ResponseParts = 8;

        public Wlan80211gEvmLimitsTypeConverter() : base(ResponseParts) { }
    }
}
