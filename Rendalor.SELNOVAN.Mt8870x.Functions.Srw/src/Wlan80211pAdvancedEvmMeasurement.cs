/*
 * Adapts the general OFDM advanced EVM measurement to 802.11p by overriding only the spectral
 * flatness limits, while construction and all other measurement logic come from the base class.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// 802.11p specific advanced OFDM EVM measurement class
    /// </summary>
    public class Wlan80211pAdvancedEvmMeasurement : WlanOfdmAdvancedEvmMeasurement
    {
        internal Wlan80211pAdvancedEvmMeasurement()
            : base()
        {
        }

        internal Wlan80211pAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        /// <summary>
        /// The spectral flatness limits for Wlan80211p.
        /// </summary>
        [DoNotDisplay]
        public override WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get
            {
                // Through virtual dispatch, any caller of the base property receives the 802.11p
                // limits here instead of the base implementation's value.
                return Wlan80211pSpectralFlatnessLimits;
            }
        }
    }
}
