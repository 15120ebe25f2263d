/*
 * Uses the same header and tokens as the Wlan80211ax side command but is typed on the be enum:
 * RUAllocationSide0 maps to LOWER and RUAllocationSide1 to UPPER.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using Rendalor.SELNOVAN.SRWireless.Common;

internal class Wlan80211beRUAllocationSideCommand : RemoteEnumParamCommand<Wlan80211beRUAllocationSide>
{
	internal Wlan80211beRUAllocationSideCommand(IRemoteCommandBranch remoteCommandParentBranch)
	: base(remoteCommandParentBranch, "TB:RUAL:SIDE")
	{
		this.AddEnumMapping("LOWER",	Wlan80211beRUAllocationSide.RUAllocationSide0);
		this.AddEnumMapping("UPPER",	Wlan80211beRUAllocationSide.RUAllocationSide1);
	}
}
}
