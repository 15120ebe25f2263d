/*
 * Queries the in-band spurious summary result under command IBSP; an empty binary reply raises
 * NoResultsException carrying the name In-Band Spurious Summary.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class BtInBandSpuriousSummaryResultQuery : MeasurementResultQuery<BtInBandSpuriousSummaryResult>
    {
        internal BtInBandSpuriousSummaryResultQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "IBSP", "In-Band Spurious Summary") 
        {}
    }
}
