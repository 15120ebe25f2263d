/*
 * Read-only 802.11ac signal settings: MCS index, guard interval and PPDU type.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface IWlan80211acConfig
    {
        Wlan80211acMcsIndex acMcsIndex { get; }
        Wlan80211acGuardInterval acGuardInterval { get; }
        Wlan80211acPpduType acPpduType { get; }
    }
}
