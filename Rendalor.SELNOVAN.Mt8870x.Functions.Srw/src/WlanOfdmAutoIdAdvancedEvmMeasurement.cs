/*
 * Chooses the spectral flatness limits for a WLAN OFDM EVM result whose standard is identified
 * automatically, by switching on the segment's current standard. The choice is made inside the
 * property getter, so nothing is cached and each read reflects the standard the segment holds at
 * that moment.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    ///     Represents the results for an EVM measurement for WLAN OFDM standards with Auto Std ID
    /// </summary>
    public class WlanOfdmAutoIdAdvancedEvmMeasurement : WlanOfdmAdvancedEvmMeasurement
    {
        internal WlanOfdmAutoIdAdvancedEvmMeasurement()
        {
            // Required for WPF Designer support
        }

        internal WlanOfdmAutoIdAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        [DoNotDisplay]
        public override WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get
            {
                switch (Segment.CurrentStandard)
                {
                    case WirelessStandard.WLan_AC:
                        return Wlan80211acSpectralFlatnessLimits;
                    case WirelessStandard.WLan_AX:
                        return Wlan80211axSpectralFlatnessLimits;
                    case WirelessStandard.WLan_BE:
                        return Wlan80211beSpectralFlatnessLimits;
                    case WirelessStandard.WLan_N:
                        return Wlan80211nSpectralFlatnessLimits;
                    case WirelessStandard.WLan_A:
                        return Wlan80211aSpectralFlatnessLimits;
                    case WirelessStandard.WLan_G:
                        return Wlan80211gSpectralFlatnessLimits;
                    // 802.11p gets its own limits only when the 802.11p transmit measurement
                    // option is enabled in the segment's options; otherwise it shares the 802.11g
                    // limits.
                    case WirelessStandard.WLan_P:
                        return Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn
                            ? Wlan80211pSpectralFlatnessLimits
                            : Wlan80211gSpectralFlatnessLimits;
                    // Any standard value without its own case falls back to the 802.11g limits
                    // rather than failing.
                    default:
                        return Wlan80211gSpectralFlatnessLimits;
                }
            }
        }
    }
}
