using System.Linq;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> FETCH -> PACK -> CTE Group
    /// </summary>
    public class BleCTEPacketResultQueryGroup : RemoteCommandBranch
    {
        /// <summary>
        /// One query object serves every TPST call; the indexes travel as query arguments, not
        /// state.
        /// </summary>
        private BleTPSTabilityPacketResultQuery tpstResultQuery;
        private MeasurementResultQuery<BleAoDTxPowerStabilitySummaryResult> tpstSummaryQuery;
        internal BleCTEPacketResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent) : base(remoteCommandBranchParent, "CTE")
        {
            tpstResultQuery = new BleTPSTabilityPacketResultQuery(this);
            tpstSummaryQuery = new MeasurementResultQuery<BleAoDTxPowerStabilitySummaryResult>(this, "TPST", "BLE AoD Tx Power Stability Summary");
        }

        /// <summary>
        /// The summary of the AoD transmit power stability (under the SUMM branch).
        /// </summary>
        public BleAoDTxPowerStabilitySummaryResult TPST(int segmentIndex, int extensionCode)
        {
            return tpstSummaryQuery.Query(segmentIndex, extensionCode);
        }

        /// <summary>
        /// Gets the TPST values from the instrument. Returns the results immediately (does not reset or wait).
        /// </summary>
        /// <param name="segmentIndex">Segment index</param>
        /// <param name="packetIndex">Packet index</param>
        /// <param name="extensionCode">Extension code</param>
        public BleAoDTxPowerStabilityPacketResult TPST(int segmentIndex, int packetIndex, int extensionCode)
        {
            // Arguments are sent in the order segment, packet, extension code, matching the
            // query's parameter list.
            return tpstResultQuery.Query(segmentIndex, packetIndex, extensionCode);
        }
    }

    internal class BleTPSTabilityPacketResultQuery : MeasurementResultQuery<BleAoDTxPowerStabilityPacketResult>
    {
    	internal BleTPSTabilityPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "TPST", "BLE AoD Tx Power Stability Packet") { }
    }
}
