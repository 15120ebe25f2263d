using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the results from a query of the Bluetooth low energy binary frequency deviation profile.
    /// </summary>
    [TypeConverter(typeof(BleFrequencyDeviationProfileBinaryTypeConverter))]
    public class BleFrequencyDeviationProfileBinary : IndexedEnumerable<Single>
    {
        /// <summary>
        /// The profile values are filled in later through the indexer; the array size is set from
        /// numberOfPoints.
        /// </summary>
        internal BleFrequencyDeviationProfileBinary(int segmentIndex, int packetIndex, double startTime, double stopTime, int numberOfPoints,
            int pZeroPosition, int indexFieldsValid, int zoomStartOffset, int zoomStopOffset, int preambleIndex, int syncWordIndex,
            int pduHeaderIndex, int pduLengthFieldIndex, int pduPayloadIndex, int crcStartIndex, int crcStopIndex) : base (numberOfPoints)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            StartTime = startTime;
            StopTime = stopTime;
            // Assignment order does not matter here; each argument goes to the property of the
            // same name.
            IndexFieldsValid = indexFieldsValid;
            PZeroPosition = pZeroPosition;
            ZoomStartOffset = zoomStartOffset;
            ZoomStopOffset = zoomStopOffset;
            PreambleIndex = preambleIndex;
            SyncWordIndex = syncWordIndex;
            PduHeaderIndex = pduHeaderIndex;
            PduLengthFieldIndex = pduLengthFieldIndex;
            PduPayloadIndex = pduPayloadIndex;
            CrcStartIndex = crcStartIndex;
            CrcStopIndex = crcStopIndex;
        }

        /// <summary>
        /// Returns the segment index of the packet.
        /// </summary>
        public int SegmentIndex { get; private set; }
        /// <summary>
        /// Returns the packet index of the packet.
        /// </summary>
        public int PacketIndex { get; private set; }
        /// <summary>
        /// Returns the start time of this profile relative to the beginning of the capture.
        /// </summary>
        public double StartTime { get; private set; }
        /// <summary>
        /// Returns the stop time of this profile relative to the beginning of the capture.
        /// </summary>
        public double StopTime { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the first point (P0) in the spectral profile.
        /// </summary>
        public int PZeroPosition { get; private set; }
        /// <summary>
        /// Returns a bitfield to indicate that each index/offset field is valid. 
        /// </summary>
        public int IndexFieldsValid { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the first point (P0) in the ZoomIn profile.
        /// </summary>
        public int ZoomStartOffset { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the last point (P1) in the ZoomIn profile.
        /// </summary>
        public int ZoomStopOffset { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the LE Preamble in the ZoomIn profile.<br/>
        /// Contains 0xFFFFFFFF if field is not valid.
        /// </summary>
        public int PreambleIndex { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the Access Address field in the ZoomIn profile.<br/>
        /// Contains 0xFFFFFFFF if field is not valid.
        /// </summary>
        public int SyncWordIndex { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the PDU Header in the ZoomIn profile.<br/>
        /// Contains 0xFFFFFFFF if field is not valid.
        /// </summary>
        public int PduHeaderIndex { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the PDU Length field in the ZoomIn profile.<br/>
        /// Contains 0xFFFFFFFF if field is not valid.
        /// </summary>
        public int PduLengthFieldIndex { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the PDU Payload in the ZoomIn profile.<br/>
        /// Contains 0xFFFFFFFF if field is not valid.
        /// </summary>
        public int PduPayloadIndex { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the CRC Start point in the ZoomIn profile.<br/>
        /// Contains 0xFFFFFFFF if field is not valid.
        /// </summary>
        public int CrcStartIndex { get; private set; }
        /// <summary>
        /// Returns the sample index/array offset of the CRC Stop point in the ZoomIn profile.<br/>
        /// Contains 0xFFFFFFFF if field is not valid.
        /// </summary>
        public int CrcStopIndex { get; private set; }
    }
}
