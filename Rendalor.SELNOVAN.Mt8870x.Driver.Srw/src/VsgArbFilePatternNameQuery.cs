/*
 * String query with compound keyword PATT:NAME under its parent. The whole reply is returned as a
 * string by RemoteQueryCommand.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class VsgArbFilePatternNameQuery : RemoteQueryCommand<string> 
    {
        internal VsgArbFilePatternNameQuery(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "PATT:NAME") 
        {
            
        }
    }
}
