using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    ///     Represents the results for an EVM measurement for WLAN 802.11be
    /// </summary>
    public class Wlan80211beAdvancedEvmMeasurement : WlanOfdmAdvancedEvmMeasurement
    {
        internal Wlan80211beAdvancedEvmMeasurement()
        {
            // Required for WPF Designer support
        }

        internal Wlan80211beAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        [DoNotDisplay]
        public override WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            get
            {
                // This always returns 802.11be limits, whatever standard the segment reports. The
                // auto-ID measurement instead switches on Segment.CurrentStandard.
                return Wlan80211beSpectralFlatnessLimits;
            }
        }
    }
}
