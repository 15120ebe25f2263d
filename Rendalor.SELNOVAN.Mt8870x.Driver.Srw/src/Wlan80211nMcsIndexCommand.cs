/*
 * Maps the 802.11n MCS index enum to the strings of an "MCS" enum command, using the same "MCS"
 * plus number form as the value names.
 */
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class Wlan80211nMcsIndexCommand : RemoteEnumParamCommand<Wlan80211nMcsIndex>
    {
        internal Wlan80211nMcsIndexCommand(IRemoteCommandBranch remoteCommandParentBranch) 
            : base(remoteCommandParentBranch, "MCS")
        {
            AddEnumMapping("MCS0", Wlan80211nMcsIndex.Mcs0);
            AddEnumMapping("MCS1", Wlan80211nMcsIndex.Mcs1);
            AddEnumMapping("MCS2", Wlan80211nMcsIndex.Mcs2);
            AddEnumMapping("MCS3", Wlan80211nMcsIndex.Mcs3);
            AddEnumMapping("MCS4", Wlan80211nMcsIndex.Mcs4);
            AddEnumMapping("MCS5", Wlan80211nMcsIndex.Mcs5);
            AddEnumMapping("MCS6", Wlan80211nMcsIndex.Mcs6);
            AddEnumMapping("MCS7", Wlan80211nMcsIndex.Mcs7);
            // MCS32 comes directly after MCS7. Indices 8 to 31 are not mapped, and Mcs32 is sent
            // as "MCS32".
            AddEnumMapping("MCS32", Wlan80211nMcsIndex.Mcs32);
        }
    }
}
