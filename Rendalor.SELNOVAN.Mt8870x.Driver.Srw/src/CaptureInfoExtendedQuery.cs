/*
 * Query for the CINF mnemonic typed to CaptureInfoExtended; the fetch branch calls it as Query(1).
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class CaptureInfoExtendedQuery : RemoteQueryCommand<CaptureInfoExtended>
    {
        internal CaptureInfoExtendedQuery(IRemoteCommandBranch remoteParentBranch) :
            base(remoteParentBranch, "CINF")
        {
        }
    }
}
