/*
 * Declares a boolean command with keyword IBEM under its parent branch. All of its behaviour comes
 * from RemoteBoolParamCommand.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class BleInBandEmissionsSelectCommand : RemoteBoolParamCommand
    {
        internal BleInBandEmissionsSelectCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "IBEM") 
        {
            
        }
    }
}
