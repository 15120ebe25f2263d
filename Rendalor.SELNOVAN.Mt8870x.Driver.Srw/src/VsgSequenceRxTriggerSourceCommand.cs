/*
 * Command with compound keyword TRIG:SOUR whose value is sent as a plain string. The code does not
 * check the value against any fixed set.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class VsgSequenceRxTriggerSourceCommand : RemoteValueParamCommand<string> 
    {
        internal VsgSequenceRxTriggerSourceCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "TRIG:SOUR") 
        {
            
        }
    }
}
