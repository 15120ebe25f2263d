/*
 * Read-only 802.11be signal settings: MCS index, guard interval, PPDU type and format, LTF size
 * and EVM limits mode. It also gives resource unit allocations for 20, 40, 80 and 160 bandwidths
 * and a flag hiding the normal PPDU type.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface IWlan80211beConfig
    {
        Wlan80211beMcsIndex beMcsIndex { get; }
        Wlan80211beGuardInterval beGuardInterval { get; }
        Wlan80211bePpduType bePpduType { get; }
        bool bePpduTypeNormalIsHidden { get; }
        Wlan80211beRUAllocation20 beRUAllocation20 { get; }
        Wlan80211beRUAllocation40 beRUAllocation40 { get; }
        Wlan80211beRUAllocation80 beRUAllocation80 { get; }
        Wlan80211beRUAllocation160 beRUAllocation160 { get; }
        Wlan80211bePpduFormat bePpduFormat { get; }
        Wlan80211beLtfSize beLtfSize { get; }
        Wlan80211beEvmLimitsMode beEvmLimitsMode { get; }
    }
}
