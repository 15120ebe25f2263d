/*
 * Adapts the general OFDM advanced EVM measurement to 802.11ax by overriding only the spectral
 * flatness limits, while construction and all other measurement logic pass through to the base
 * class.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// 802.11ax specific advanced OFDM EVM measurement class
    /// </summary>
    public class Wlan80211axAdvancedEvmMeasurement : WlanOfdmAdvancedEvmMeasurement
    {
        internal Wlan80211axAdvancedEvmMeasurement()
            : base()
        {
        }

        /// <summary>
        /// Both arguments go to the base constructor unchanged, and this class declares no state of
        /// its own.
        /// </summary>
        internal Wlan80211axAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        /// <summary>
        /// The spectral flatness limits for Wlan80211ax.
        /// </summary>
        [DoNotDisplay]
        public override WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get
            {
                return Wlan80211axSpectralFlatnessLimits;
            }
        }
    }
}
