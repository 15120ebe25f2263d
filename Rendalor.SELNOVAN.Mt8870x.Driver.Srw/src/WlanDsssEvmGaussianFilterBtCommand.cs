/*
 * Command with keyword FBT whose value is a double. Setting and reading it are handled by
 * RemoteValueParamCommand, and no range check is made here.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanDsssEvmGaussianFilterBtCommand : RemoteValueParamCommand<double> 
    {
        internal WlanDsssEvmGaussianFilterBtCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "FBT") 
        {
            
        }
    } 
}
