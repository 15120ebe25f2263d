/*
 * Double-valued setting sent under the header TIME of whatever branch creates it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
internal class AutoLevelTimeCommand : RemoteValueParamCommand<double>
{
	internal AutoLevelTimeCommand(IRemoteCommandBranch remoteCommanBranchParent)
	: base (remoteCommanBranchParent, "TIME") {}
}
}
