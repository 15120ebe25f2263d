namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using Rendalor.SELNOVAN.SRWireless.Common;

/// <summary>
/// Maps each equalizer tap count to the text the instrument expects. Only odd lengths from 3 to 15
/// are mapped.
/// </summary>
internal class WlanDsssFilterLengthCommand : RemoteEnumParamCommand<WlanDsssEqualizerFilterTap>
{
	internal WlanDsssFilterLengthCommand(IRemoteCommandBranch remoteCommandBranchParent)
	: base (remoteCommandBranchParent, "LENG")
	{
		base.AddEnumMapping("3",  	WlanDsssEqualizerFilterTap.Length3);
		base.AddEnumMapping("5",  	WlanDsssEqualizerFilterTap.Length5);
		base.AddEnumMapping("7",  	WlanDsssEqualizerFilterTap.Length7);
		base.AddEnumMapping("9",  	WlanDsssEqualizerFilterTap.Length9);
		base.AddEnumMapping("11",  	WlanDsssEqualizerFilterTap.Length11);
		base.AddEnumMapping("13",  	WlanDsssEqualizerFilterTap.Length13);
		base.AddEnumMapping("15",  	WlanDsssEqualizerFilterTap.Length15);
	}
}
}
