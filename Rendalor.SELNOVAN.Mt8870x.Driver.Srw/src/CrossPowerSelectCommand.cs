/*
 * Declares the CPOW command, a boolean parameter placed under whichever branch constructs it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class CrossPowerSelectCommand : RemoteBoolParamCommand
    {
        internal CrossPowerSelectCommand(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "CPOW")
        {
        }
    }
}
