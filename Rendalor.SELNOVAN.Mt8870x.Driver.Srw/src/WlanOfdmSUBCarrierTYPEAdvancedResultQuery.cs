/*
 * Binds the compound keyword SUBC:TYPE to a query whose reply is read as
 * WlanOfdmAdvancedSUBCarrierTYPEResult. The label "SUBCarrier:TYPE" is passed alongside it.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanOfdmSUBCarrierTYPEAdvancedResultQuery : MeasurementResultQuery<WlanOfdmAdvancedSUBCarrierTYPEResult> 
    {
        internal WlanOfdmSUBCarrierTYPEAdvancedResultQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "SUBC:TYPE", "SUBCarrier:TYPE") 
        {
        }
    }
}
