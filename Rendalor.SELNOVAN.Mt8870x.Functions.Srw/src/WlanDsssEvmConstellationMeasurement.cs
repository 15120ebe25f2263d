/*
 * Reads DSSS WLAN EVM constellation data for one capture segment through the driver's fetch calls
 * and stores it in ConstellationResult, where each read replaces the earlier result.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using Driver.Srw;

    public class WlanDsssEvmConstellationMeasurement : WlanEvmConstellationMeasurement
    {
        internal WlanDsssEvmConstellationMeasurement()
        {
        }

        internal WlanDsssEvmConstellationMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        public override void ReadSummaryResults()
        {
            var segmentNumber = this.Segment.SegmentNumber;
            // The summary read fetches packet 1 of the segment rather than an aggregate over
            // packets.
            const int PacketIndex = 1;
            this.ConstellationResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Dsss.EvmConstellation(segmentNumber, PacketIndex);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            var segmentNumber = this.Segment.SegmentNumber;
            // The caller's packet index is passed through unchanged, with no range check here.
            this.ConstellationResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Dsss.EvmConstellation(segmentNumber, packetIndex);
        }
    }
}
