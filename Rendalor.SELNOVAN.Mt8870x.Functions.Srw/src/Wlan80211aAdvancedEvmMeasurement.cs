/*
 * Specialises the shared OFDM advanced EVM measurement for 802.11a. Both constructors only forward
 * to the base, and SpectralFlatnessLimits returns the base class's
 * Wlan80211aSpectralFlatnessLimits, so callers that go through the base property get the 802.11a
 * set.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Results for WLAN 802.11a EVM and spectral flatness
    /// </summary>
    public class Wlan80211aAdvancedEvmMeasurement : WlanOfdmAdvancedEvmMeasurement
    {
        internal Wlan80211aAdvancedEvmMeasurement()
            : base()
        {
        }

        internal Wlan80211aAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        [DoNotDisplay]
        public override WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get { return this.Wlan80211aSpectralFlatnessLimits; }
        }
    }
}
