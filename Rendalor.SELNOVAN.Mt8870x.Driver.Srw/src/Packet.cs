/*
 * Routes the packet-level results of a segment. The WLAN, BT and BLE result groups sit under the
 * "PACK" branch. The auto identification of one packet is read through a single query addressed by
 * segment and packet index.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// S/RW -> FETCH -> PACKET: the results of one packet of a segment
    /// </summary>
    public class Packet : RemoteCommandBranch
    {
        private WlanPacketResultQueryGroup wlan;
        private BtPacketResultQueryGroup bt;
        private BlePacketResultQueryGroup ble;
        private SegmentAutoIdInfoQuery autoIdInfoQuery;

        internal Packet(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "PACK")
        {
            this.wlan = new WlanPacketResultQueryGroup(this);
            this.bt = new BtPacketResultQueryGroup(this);
            this.ble = new BlePacketResultQueryGroup(this);
            this.autoIdInfoQuery = new SegmentAutoIdInfoQuery(this);
        }

        public WlanPacketResultQueryGroup Wlan
        {
            get { return this.wlan; }
        }

        public BtPacketResultQueryGroup Bt
        {
            get { return this.bt; }
        }

        public BlePacketResultQueryGroup Ble
        {
            get { return this.ble; }
        }

        /// <summary>
        /// The auto identification information of one packet.
        /// </summary>
        public AutoIdInformation Information(int segmentIndex, int packetIndex)
        {
            // The shorter overload passes extension code 0, so both overloads end in the same
            // query.
            return Information(segmentIndex, packetIndex, 0);
        }

        public AutoIdInformation Information(int segmentIndex, int packetIndex, int extensionCode)
        {
            // Segment index, packet index and extension code reach the query in this order,
            // unchecked.
            return this.autoIdInfoQuery.Query(segmentIndex, packetIndex, extensionCode);
        }
    }
}
