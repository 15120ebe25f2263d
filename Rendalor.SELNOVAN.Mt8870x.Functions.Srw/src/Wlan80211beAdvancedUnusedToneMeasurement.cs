/*
 * Gives 802.11be its own unused tone measurement type that adds no behaviour, since both internal
 * constructors only forward to the base, so every result comes from
 * WlanOfdmAdvancedUnusedToneMeasurement.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// 802.11be specific advanced unused tone measurement class
    /// </summary>
    public class Wlan80211beAdvancedUnusedToneMeasurement : WlanOfdmAdvancedUnusedToneMeasurement
    {
        internal Wlan80211beAdvancedUnusedToneMeasurement()
        : base()
        {
        }

        internal Wlan80211beAdvancedUnusedToneMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }
    }
}
