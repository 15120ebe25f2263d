/*
 * String setting whose single header spans three levels, GEN:DM:POL, under the branch that creates
 * it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using System;

internal class VsgSequenceWaveformPolarityCommand : RemoteValueParamCommand<String>
{
	internal VsgSequenceWaveformPolarityCommand(IRemoteCommandBranch remoteCommanBranchParent)
	: base (remoteCommanBranchParent, "GEN:DM:POL") {}
}
}
