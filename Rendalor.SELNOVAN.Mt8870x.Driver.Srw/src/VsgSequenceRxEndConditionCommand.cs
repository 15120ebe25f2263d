/*
 * Command with keyword ENDC whose value is sent and read as a plain string. The code does not
 * restrict which strings are allowed.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class VsgSequenceRxEndConditionCommand : RemoteValueParamCommand<string> 
    {
        internal VsgSequenceRxEndConditionCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "ENDC") 
        {
            
        }
    }
}
