/*
 * Declares the CONS command, a boolean on/off parameter placed under whichever branch constructs
 * it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class BtEdrConstellationSelectCommand : RemoteBoolParamCommand
    {
        internal BtEdrConstellationSelectCommand(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "CONS")
        {
        }
    }
}
