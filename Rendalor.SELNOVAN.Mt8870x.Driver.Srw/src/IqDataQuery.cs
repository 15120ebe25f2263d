/*
 * Query with keyword IQ whose reply is read as IqDataBinary. It derives from RemoteQueryCommand
 * directly and passes no label, unlike the measurement queries.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class IqDataQuery : RemoteQueryCommand<IqDataBinary>
    {
        internal IqDataQuery(IRemoteCommandBranch remoteParentBranch): 
            base(remoteParentBranch, "IQ") 
        {
        }
    }
}
