/*
 * Declares the ICFT command, a boolean parameter placed under whichever branch constructs it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class BtIcftSelectCommand : RemoteBoolParamCommand
    {
        internal BtIcftSelectCommand(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "ICFT")
        {
        }
    }
}
