/*
 * Boolean selection command with header SPOW under the branch that creates it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
internal class StreamPowerSelectCommand : RemoteBoolParamCommand
{
	internal StreamPowerSelectCommand(IRemoteCommandBranch remoteCommanBranchParent)
	: base (remoteCommanBranchParent, "SPOW") {}
}
}
