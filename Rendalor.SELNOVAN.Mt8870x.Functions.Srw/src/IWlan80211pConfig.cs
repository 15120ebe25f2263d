/*
 * Read-only 802.11p signal settings: channel bandwidth and data rate.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface IWlan80211pConfig
    {
        Wlan80211pBandwidth PBandwidth { get; }
        Wlan80211pDataRate PDataRate { get; }
    }
}
