/*
 * Read-only 802.11n signal settings: MCS index, guard interval, PPDU type and format, and the
 * frequency in MHz.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface IWlan80211nConfig
    {
        Wlan80211nMcsIndex nMcsIndex { get; }
        Wlan80211nGuardInterval nGuardInterval { get; }
        Wlan80211nPpduType nPpduType { get; }
        Wlan80211nPpduFormat nPpduFormat { get; }
        double FrequencyMHz { get; }
    }
}
