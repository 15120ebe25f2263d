/*
 * Enum setting with header TB:RUAL:SIDE; RUAllocationSide0 is sent as LOWER and RUAllocationSide1
 * as UPPER. The Wlan80211be side command uses the same header and tokens.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using Rendalor.SELNOVAN.SRWireless.Common;

internal class Wlan80211axRUAllocationSideCommand : RemoteEnumParamCommand<Wlan80211axRUAllocationSide>
{
	internal Wlan80211axRUAllocationSideCommand(IRemoteCommandBranch remoteCommandParentBranch)
	: base(remoteCommandParentBranch, "TB:RUAL:SIDE")
	{
		this.AddEnumMapping("LOWER",	Wlan80211axRUAllocationSide.RUAllocationSide0);
		this.AddEnumMapping("UPPER",	Wlan80211axRUAllocationSide.RUAllocationSide1);
	}
}
}
