/*
 * Declares the FRAN command, a boolean on/off parameter placed under whichever branch constructs
 * it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class BtFrequencyRangeSelectCommand : RemoteBoolParamCommand
    {
        internal BtFrequencyRangeSelectCommand(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "FRAN")
        {
        }
    }
}
