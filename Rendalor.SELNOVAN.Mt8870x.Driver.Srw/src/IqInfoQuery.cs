/*
 * Declares an "IQ:INFO" query whose response is returned as IqInfo, with all behaviour inherited.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
internal class IqInfoQuery : RemoteQueryCommand<IqInfo>
{
    internal IqInfoQuery(IRemoteCommandBranch remoteParentBranch): base(remoteParentBranch, "IQ:INFO")
    {}
}
}
