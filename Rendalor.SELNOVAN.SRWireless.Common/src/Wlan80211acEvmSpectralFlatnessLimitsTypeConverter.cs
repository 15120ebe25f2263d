using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for 802.11ac EVM,  Spectral Flatness, Inband Spurious Limits</summary>
    internal class Wlan80211acEvmSpectralFlatnessLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211acEvmSpectralFlatnessLimits>
    {
        // 4 TCFL limit points followed by 20 (straightforward) + 16 (overlapping) = 36 EVM limit points
        private const int ResponseParts = 4 + 36;

        /// <summary>Initializes a new instance of the <see cref="Wlan80211acEvmSpectralFlatnessLimitsTypeConverter"/> class.</summary>
        /// <remarks>Creation Date: 10/11/2015</remarks>
        public Wlan80211acEvmSpectralFlatnessLimitsTypeConverter() :
            base(ResponseParts)
        {
        }
    }
}
