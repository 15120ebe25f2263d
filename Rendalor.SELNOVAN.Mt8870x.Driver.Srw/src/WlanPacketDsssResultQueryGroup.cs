using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Queries for the WlanPacket.Dsss results (2.2.1, ICS 2.1.11 and ICS 2.1.13)
    /// </summary>
    public class WlanPacketDsssResultQueryGroup : RemoteCommandBranch
    {
        private WlanDsssEvmResultQuery dsssEvmResultQuery;
        private WlanEvmConstellationQuery evmConstellationQuery;
        private WlanPowerProfileResultQuery powerProfileResultQuery;

        /// <summary>
        /// Branch for the "DSSS" node; the three child queries are created once with this branch as
        /// their parent.
        /// </summary>
        internal WlanPacketDsssResultQueryGroup(IRemoteCommandBranch remoteCommandBranchParent) 
            : base(remoteCommandBranchParent, "DSSS")
        {
            this.dsssEvmResultQuery = new WlanDsssEvmResultQuery(this);
            this.evmConstellationQuery = new WlanEvmConstellationQuery(this);
            this.powerProfileResultQuery = new WlanPowerProfileResultQuery(this);
        }

        /// <summary>
        /// Request the EVM numeric result for the Dsss mode at the given segment and packet indexes
        /// </summary>
        /// <param name="segmentIndex">Segment index, zero-based index</param>
        /// <param name="packetIndex">Packet index, zero-based index</param>
        /// <returns>the numeric result EVM</returns>
        public WlanDsssEvmResult EvmNumeric(int segmentIndex, int packetIndex)
        {
            return this.EvmNumeric(segmentIndex, packetIndex, 0);
        }

        /// <summary>
        /// Request the EVM numeric result for the Dsss mode at the given segment and packet indexes
        /// Supports extension codes
        /// </summary>
        /// <param name="segmentIndex">Segment index, zero-based index</param>
        /// <param name="packetIndex">Packet index, zero-based index</param>
        /// <param name="extensionCode">Used to specify what additional results should be returned</param>
        /// <returns>the numeric result EVM</returns>
        public WlanDsssEvmResult EvmNumeric(int segmentIndex, int packetIndex, int extensionCode)
        {
            return this.dsssEvmResultQuery.Query(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// Request the EVM constilation binary for the Dsss mode at the given segment and packet indexes
        /// </summary>
        /// <param name="segmentIndex">Segment index, zero-based index</param>
        /// <param name="packetIndex">Packet index, zero-based index</param>
        /// <returns>the binary ecm constellation</returns>
        public WlanEvmConstellationBinary EvmConstellation(int segmentIndex, int packetIndex)
        {
            return this.evmConstellationQuery.QueryBinary(segmentIndex, packetIndex);
        }

        /// <summary>
        /// Request the TX Power profile result for the Dsss mode at the given segment and packet indexes
        /// </summary>
        /// <param name="segmentIndex">Segment index, zero-based index</param>
        /// <param name="packetIndex">Packet index, zero-based index</param>
        /// <returns>the result set of power profile result</returns>
        public WlanPowerProfileResult TransmitPowerRamp(int segmentIndex, int packetIndex)
        {
            return this.powerProfileResultQuery.Query(segmentIndex, packetIndex);
        }
    }

    internal class WlanDsssEvmResultQuery : MeasurementResultQuery<WlanDsssEvmResult>
    {
    	internal WlanDsssEvmResultQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "EVM", "DSSS EVM") { }
    }

    internal class WlanEvmConstellationQuery : MeasurementResultQuery<WlanEvmConstellationBinary>
    {
    	internal WlanEvmConstellationQuery(IRemoteCommandBranch remoteParentBranch)
    		: base(remoteParentBranch, "CONS:BIN", "DSSS EVM Constellation") { }
    }
}
