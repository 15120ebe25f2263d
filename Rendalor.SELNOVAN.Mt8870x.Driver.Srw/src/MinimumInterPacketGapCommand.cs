/*
 * Double-valued setting with header MGAP, created by the packet detector branch.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
internal class MinimumInterPacketGapCommand : RemoteValueParamCommand<double>
{
	internal MinimumInterPacketGapCommand(IRemoteCommandBranch remoteCommanBranchParent)
	: base (remoteCommanBranchParent, "MGAP") {}
}
}
