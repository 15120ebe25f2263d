/*
 * Boolean setting with header STAT, attached to whichever branch creates it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
internal class StateCommand : RemoteBoolParamCommand
{
	internal StateCommand(IRemoteCommandBranch remoteCommandBranchParent)
	: base (remoteCommandBranchParent, "STAT") {}
}
}
