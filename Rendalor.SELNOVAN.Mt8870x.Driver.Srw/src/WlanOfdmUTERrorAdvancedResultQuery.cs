/*
 * Queries the advanced UTERror result under command UTER; an empty binary reply raises
 * NoResultsException with the name UTERror.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanOfdmUTERrorAdvancedResultQuery : MeasurementResultQuery<WlanOfdmAdvancedUTERrorResult>
    {
        internal WlanOfdmUTERrorAdvancedResultQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "UTER", "UTERror")
        { }
    }
}
