using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the results from a query of the Bluetooth binary constellation.
    /// </summary>
    [TypeConverter(typeof(BtEdrConstellationBinaryTypeConverter))]
    public class BtEdrConstellationBinary
    {
        /// <summary>
        /// Keeps the given arrays as they are, so later changes to them show through IData and
        /// QData.
        /// </summary>
        internal BtEdrConstellationBinary(int segmentIndex, int packetIndex, int numberOfPoints, float[] iData, float[] qData)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            // The points per symbol value is not checked against the length of the data arrays.
            NumberOfPoints = numberOfPoints;
            IData = iData;
            QData = qData;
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
        /// Returns the configured number of points per symbol in the capture.
        /// </summary>
        public int NumberOfPoints { get; private set; }
        /// <summary>
        /// Returns the in-phase component of the I/Q constellation.
        /// </summary>
        public float[] IData { get; private set; }
        /// <summary>
        /// Returns the quadrature component of the I/Q constellation.
        /// </summary>
        public float[] QData { get; private set; }
    }
}
