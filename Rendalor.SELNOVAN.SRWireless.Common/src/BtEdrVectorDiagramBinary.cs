using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe EDR Vector (Constellation) Diagram Data
    /// </summary>
    [TypeConverter(typeof(BtEdrVectorDiagramBinaryTypeConverter))]
    public class BtEdrVectorDiagramBinary
    {
        /// <summary>
        /// Create an instance of a BtEdrVectorDiagramBinary object
        /// </summary>
        internal BtEdrVectorDiagramBinary(int segmentIndex, int packetIndex, int basicRateStartIndex, int basicRateStopIndex, int edrStartIndex, int edrStopIndex, int numberOfPoints, float[] iData, float[] qData)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            BasicRateStartIndex = basicRateStartIndex;
            BasicRateStopIndex = basicRateStopIndex;
            EdrStartIndex = edrStartIndex;
            EdrStopIndex = edrStopIndex;
            NumberOfPoints = numberOfPoints;
            IData = iData;
            QData = qData;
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
        /// Basic Rate (GFSK) Start index field
        /// </summary>
        public int BasicRateStartIndex { get; private set; }

        /// <summary>
        /// Basic Rate (GFSK) Stop index field
        /// </summary>
        public int BasicRateStopIndex { get; private set; }

        /// <summary>
        /// EDR Start index field
        /// </summary>
        public int EdrStartIndex { get; private set; }

        /// <summary>
        /// EDR Stop index field
        /// </summary>
        public int EdrStopIndex { get; private set; }

        /// <summary>
        /// NumberOfPoints accessor.
        /// </summary>
        public int NumberOfPoints { get; private set; }

        /// <summary>
        /// IData accessor.
        /// </summary>
        public float[] IData { get; private set; }

        /// <summary>
        /// QData accessor.
        /// </summary>
        public float[] QData { get; private set; }
    }
}
