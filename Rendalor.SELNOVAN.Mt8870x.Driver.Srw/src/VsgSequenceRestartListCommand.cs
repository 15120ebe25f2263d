/*
 * Parameterless action with header RLIS, run by VsgSequence.RestartList.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
internal class VsgSequenceRestartListCommand : RemoteExecuteCommand
{
	internal VsgSequenceRestartListCommand(IRemoteCommandBranch remoteCommanBranchParent)
	: base(remoteCommanBranchParent, "RLIS") {}
}
}
