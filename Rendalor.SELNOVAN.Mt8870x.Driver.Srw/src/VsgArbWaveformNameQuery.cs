/*
 * String query with keyword NAME under its parent branch. The reply is returned as a string by
 * RemoteQueryCommand.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class VsgArbWaveformNameQuery : RemoteQueryCommand<string> 
    {
        internal VsgArbWaveformNameQuery(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "NAME") 
        {
            
        }
    }
}
