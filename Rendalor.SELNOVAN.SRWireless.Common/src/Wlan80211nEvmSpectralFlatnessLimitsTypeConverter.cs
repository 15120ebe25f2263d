/*
 * Converter for Wlan80211nEvmSpectralFlatnessLimits with 28 parts, matching the constructor: 8
 * base values plus 20 more.
 */
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
   internal class Wlan80211nEvmSpectralFlatnessLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211nEvmSpectralFlatnessLimits>
    {
        const int ResponseParts = 28;

        public Wlan80211nEvmSpectralFlatnessLimitsTypeConverter() : base(ResponseParts) { }
    }
}
