/*
 * Read-only 802.11ax signal settings: MCS index, guard interval, PPDU type and format, LTF size
 * and EVM limits mode. It also gives a resource unit allocation for each bandwidth of 20, 40, 80
 * and 160, an allocation side, and a flag for whether the normal PPDU type is hidden.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface IWlan80211axConfig
    {
        Wlan80211axMcsIndex axMcsIndex { get; }
        Wlan80211axGuardInterval axGuardInterval { get; }
        Wlan80211axPpduType axPpduType { get; }
        bool axPpduTypeNormalIsHidden { get; }
        Wlan80211axRUAllocation20 axRUAllocation20 { get; }
        Wlan80211axRUAllocation40 axRUAllocation40 { get; }
        Wlan80211axRUAllocation80 axRUAllocation80 { get; }
        Wlan80211axRUAllocation160 axRUAllocation160 { get; }
        Wlan80211axRUAllocationSide axRUAllocationSide { get; }

        Wlan80211axPpduFormat axPpduFormat { get; }
        Wlan80211axLtfSize axLtfSize { get; }
        Wlan80211axEvmLimitsMode axEvmLimitsMode { get; }
    }
}
