/*
 * Maps the 802.11be MCS index enum to device strings for an "MCS" enum command. Each string is the
 * index number prefixed with "MCS", so Mcs7 is sent as "MCS7".
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class Wlan80211beMcsIndexCommand : RemoteEnumParamCommand<Wlan80211beMcsIndex>
    {
        internal Wlan80211beMcsIndexCommand(IRemoteCommandBranch remoteCommandParentBranch) 
            : base(remoteCommandParentBranch, "MCS")
        {
            // All fourteen indices, 0 to 13, are registered one to one. A new enum member has no
            // string until a mapping is added to this list.
            AddEnumMapping("MCS0", Wlan80211beMcsIndex.Mcs0);
            AddEnumMapping("MCS1", Wlan80211beMcsIndex.Mcs1);
            AddEnumMapping("MCS2", Wlan80211beMcsIndex.Mcs2);
            AddEnumMapping("MCS3", Wlan80211beMcsIndex.Mcs3);
            AddEnumMapping("MCS4", Wlan80211beMcsIndex.Mcs4);
            AddEnumMapping("MCS5", Wlan80211beMcsIndex.Mcs5);
            AddEnumMapping("MCS6", Wlan80211beMcsIndex.Mcs6);
            AddEnumMapping("MCS7", Wlan80211beMcsIndex.Mcs7);
            AddEnumMapping("MCS8", Wlan80211beMcsIndex.Mcs8);
            AddEnumMapping("MCS9", Wlan80211beMcsIndex.Mcs9);
            AddEnumMapping("MCS10", Wlan80211beMcsIndex.Mcs10);
            AddEnumMapping("MCS11", Wlan80211beMcsIndex.Mcs11);
            AddEnumMapping("MCS12", Wlan80211beMcsIndex.Mcs12);
            AddEnumMapping("MCS13", Wlan80211beMcsIndex.Mcs13);
        }
    }
}
