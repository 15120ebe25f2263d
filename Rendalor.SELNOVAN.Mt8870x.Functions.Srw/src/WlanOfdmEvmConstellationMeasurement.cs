/*
 * Fetches OFDM EVM constellation data for this segment from the instrument and stores it in
 * ConstellationResult, which raises a change notification. Both reads use the segment's
 * SegmentNumber. The summary read passes a fixed packet index of 1, and the per-packet read passes
 * the caller's index.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// The WLAN OFDM EVM measurement class.
    /// </summary>
    public class WlanOfdmEvmConstellationMeasurement : WlanEvmConstellationMeasurement
    {
        internal WlanOfdmEvmConstellationMeasurement()
        {
        }

        internal WlanOfdmEvmConstellationMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        /// <summary>
        /// Read the summary measurement results.
        /// </summary>
        public override void ReadSummaryResults()
        {
            var segmentIndex = Segment.SegmentNumber;
            // The summary view always uses packet 1 of the segment, so it matches what
            // ReadPacketResult(1) would store.
            const int packetIndex = 1;
            ConstellationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.EvmConstellation(segmentIndex,
                                                                                                packetIndex);
        }

        /// <summary>
        /// Read the packet measurement results.
        /// </summary>
        /// <param name="packetIndex">The packet index.</param>
        public override void ReadPacketResult(int packetIndex)
        {
            var segmentIndex = Segment.SegmentNumber;
            // Each fetch replaces the previously stored result, so the last read, summary or
            // packet, is what ConstellationResult holds.
            ConstellationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.EvmConstellation(segmentIndex,
                                                                                                packetIndex);
        }
    }
}
