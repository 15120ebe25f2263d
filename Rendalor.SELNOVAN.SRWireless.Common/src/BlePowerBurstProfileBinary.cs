using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the results of a BLE Capture Power Burst Carrier Power 
    /// measurement operation.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "RelationshipWithinNamespaceShouldBeBaseToDerived", Justification = "In the absence of a base class the close enough relation is in bytes of data returned.")]
    [SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", Justification = "Consious Namespace?")]
    [SuppressMessage("Microsoft.Maintainability", "CA1504:ReviewMisleadingFieldNames", MessageId = "Powerburst")]
    [TypeConverter(typeof(BlePowerBurstProfileBinaryTypeConverter))]
    public class BlePowerBurstProfileBinary : IndexedEnumerable<float>
    {
        /// <summary>
        /// Create an instance of a BlePowerBurstProfileBinary object
        /// </summary>
        internal BlePowerBurstProfileBinary(int segmentIndex, int packetIndex, double startTime, double stopTime, 
            int numberOfPoints, int indexFieldsValid, int zoomStartOffset, int zoomStopOffset,
            int preambleIndex, int syncWordIndex, int pduHeaderIndex, int pduLengthFieldIndex, 
            int pduPayloadIndex, int crcStartIndex, int crcStopIndex)
            : base(numberOfPoints)
        {
            // The point count goes to the base to size the profile; the samples are not passed in
            // here.
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            StartTime = startTime;
            StopTime = stopTime;
            // When this is 0, the zoom and packet-field indices below are undefined and should not
            // be used.
            IndexFieldsValid = indexFieldsValid;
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
        /// Segment Index field
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Packet Index field
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Start Time field
        /// </summary>
        public double StartTime { get; private set; }

        /// <summary>
        /// Stop Time field
        /// </summary>
        public double StopTime { get; private set; }

        /// <summary>
        /// Index Fields Valid field
        /// </summary>
        public int IndexFieldsValid { get; private set; }

        /// <summary>
        /// Zoom Start Offset field
        /// </summary>
        public int ZoomStartOffset { get; private set; }    // index's offset into this sweep of the start of the zoom region. If IndexFieldsValid == 0, then this value is undefined

        /// <summary>
        /// Zoom Stop Offset field
        /// </summary>
        public int ZoomStopOffset { get; private set; }     // index's offset into this sweep of the end of the zoom region. If IndexFieldsValid == 0, then this value is undefined

        /// <summary>
        /// Preamble Index field
        /// </summary>
        public int PreambleIndex { get; private set; }      // index from SweepStartIndex that is the beginning of the preamble. Index could be off screen. If IndexFieldsValid == 0, then this value is undefined

        /// <summary>
        /// Sync Word Index field
        /// </summary>
        public int SyncWordIndex { get; private set; }      // index from SweepStartIndex that is the beginning of the sync word. Index could be off screen. If IndexFieldsValid == 0, then this value is undefined

        /// <summary>
        /// PDU Header Index field
        /// </summary>
        public int PduHeaderIndex { get; private set; }     // index from SweepStartIndex that is the beginning of the PDU header. Index could be off screen. If IndexFieldsValid == 0, then this value is undefined

        /// <summary>
        /// PDU Length Field Index field
        /// </summary>
        public int PduLengthFieldIndex { get; private set; }// index from SweepStartIndex that is the beginning of the PDU length field. Index could be off screen. If IndexFieldsValid == 0, then this value is undefined

        /// <summary>
        /// PDU Payload Index field
        /// </summary>
        public int PduPayloadIndex { get; private set; }    // index from SweepStartIndex that is the beginning of the PDU payload. Index could be off screen. If IndexFieldsValid == 0, then this value is undefined

        /// <summary>
        /// CRC Start Index field
        /// </summary>
        public int CrcStartIndex { get; private set; }      // index from SweepStartIndex that is the beginning of the CRC. Index could be off screen. If IndexFieldsValid == 0, then this value is undefined

        /// <summary>
        /// CRC Stop Index field
        /// </summary>
        public int CrcStopIndex { get; private set; }       // index from SweepStartIndex that is the end of the CRC. Index could be off screen. If IndexFieldsValid == 0, then this value is undefined
    }
}
