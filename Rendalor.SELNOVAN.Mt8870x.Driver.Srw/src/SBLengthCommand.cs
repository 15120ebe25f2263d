/*
 * Integer setting sent under the header SBL of the branch that creates it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
internal class SBLengthCommand : RemoteValueParamCommand<int>
{
	internal SBLengthCommand(IRemoteCommandBranch remoteCommandParentBranch)
	: base(remoteCommandParentBranch, "SBL") {}
}
}
