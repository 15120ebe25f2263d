/*
 * Binds keyword POW to a query whose reply is read as BleTransmitPowerPacketResult. The label
 * "Transmit Power Packet" is passed with it, and the query logic lives in MeasurementResultQuery.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class BlePowerPacketResultQuery : MeasurementResultQuery<BleTransmitPowerPacketResult>
    {
        internal BlePowerPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "POW", "Transmit Power Packet") 
        {
        }
    }
}
