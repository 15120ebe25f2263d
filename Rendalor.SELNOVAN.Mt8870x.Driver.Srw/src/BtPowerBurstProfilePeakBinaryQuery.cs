/*
 * Binds the compound keyword PPR:PEAK:BIN to a query whose reply is read as
 * BtPowerBurstProfileBinary. The label "BT Peak Power Burst Profile" is passed alongside it.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class BtPowerBurstProfilePeakBinaryQuery : MeasurementResultQuery<BtPowerBurstProfileBinary> 
    {
        internal BtPowerBurstProfilePeakBinaryQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "PPR:PEAK:BIN", "BT Peak Power Burst Profile") 
        {
        }
    }
}
