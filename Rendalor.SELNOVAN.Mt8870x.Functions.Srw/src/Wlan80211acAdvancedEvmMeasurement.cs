/*
 * Specialises the shared OFDM advanced EVM measurement for 802.11ac. Both constructors only
 * forward to the base, and SpectralFlatnessLimits returns the base class's
 * Wlan80211acSpectralFlatnessLimits, so callers that go through the base property get the 802.11ac
 * set.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Results for WLAN 802.11ac EVM and spectral flatness
    /// </summary>
    public class Wlan80211acAdvancedEvmMeasurement : WlanOfdmAdvancedEvmMeasurement
    {
        internal Wlan80211acAdvancedEvmMeasurement()
            : base()
        {
        }

        internal Wlan80211acAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        [DoNotDisplay]
        public override WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get { return this.Wlan80211acSpectralFlatnessLimits; }
        }
    }
}
