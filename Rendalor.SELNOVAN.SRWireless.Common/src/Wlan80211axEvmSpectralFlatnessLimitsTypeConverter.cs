using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// TypeConverter for parsing a string into a Wlan80211axEvmSpectralFlatnessLimits object.
    /// </summary>
    internal class Wlan80211axEvmSpectralFlatnessLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211axEvmSpectralFlatnessLimits>
    {
        /// <summary>
        /// Exactly forty comma-separated values make a valid reply.
        /// </summary>
        private const int ResponseParts = 40;

        public Wlan80211axEvmSpectralFlatnessLimitsTypeConverter()
            : base(ResponseParts)
        { }
    }
}
