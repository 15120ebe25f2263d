/*
 * Enum setting with the multi-level header TB:EVM:ULIM:MODE, mapping the two EVM limit modes to
 * the tokens LARGER and LESS.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using Rendalor.SELNOVAN.SRWireless.Common;

internal class Wlan80211axEvmLimitsModeCommand : RemoteEnumParamCommand<Wlan80211axEvmLimitsMode>
{
	internal Wlan80211axEvmLimitsModeCommand(IRemoteCommandBranch remoteCommandParentBranch)
	: base(remoteCommandParentBranch, "TB:EVM:ULIM:MODE")
	{
		this.AddEnumMapping("LARGER",	Wlan80211axEvmLimitsMode.Mode_Larger);
		this.AddEnumMapping("LESS",	Wlan80211axEvmLimitsMode.Mode_Less);
	}
}
}
