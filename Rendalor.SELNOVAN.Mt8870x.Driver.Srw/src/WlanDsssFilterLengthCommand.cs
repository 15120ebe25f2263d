/*
 * Enum setting with header LENG that chooses the equalizer filter tap count.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using Rendalor.SELNOVAN.SRWireless.Common;

internal class WlanDsssFilterLengthCommand : RemoteEnumParamCommand<WlanDsssEqualizerFilterTap>
{
	internal WlanDsssFilterLengthCommand(IRemoteCommandBranch remoteCommandBranchParent)
	: base (remoteCommandBranchParent, "LENG")
	{
		// Maps the seven odd counts from 3 to 15; each token is just the count written in digits,
		// so FT9 is sent as "9".
		base.AddEnumMapping("3",  	WlanDsssEqualizerFilterTap.FT3);
		base.AddEnumMapping("5",  	WlanDsssEqualizerFilterTap.FT5);
		base.AddEnumMapping("7",  	WlanDsssEqualizerFilterTap.FT7);
		base.AddEnumMapping("9",  	WlanDsssEqualizerFilterTap.FT9);
		base.AddEnumMapping("11",  	WlanDsssEqualizerFilterTap.FT11);
		base.AddEnumMapping("13",  	WlanDsssEqualizerFilterTap.FT13);
		base.AddEnumMapping("15",  	WlanDsssEqualizerFilterTap.FT15);
	}
}
}
