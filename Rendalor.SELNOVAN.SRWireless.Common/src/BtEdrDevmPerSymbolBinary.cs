using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe EDR DEVM per Symbol Data
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [TypeConverter(typeof (BtEdrDevmPerSymbolBinaryTypeConverter))]
    public class BtEdrDevmPerSymbolBinary
    {
        /// <summary>
        /// Create an instance of a BtEdrDevmPerSymbolBinary object
        /// </summary>
        internal BtEdrDevmPerSymbolBinary(int segmentIndex, int packetIndex, int numberOfPoints, float[] devmPerSymbol)
        {
            // The point count is not checked against the length of devmPerSymbol.
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            NumberOfPoints = numberOfPoints;
            DevmPerSymbol = devmPerSymbol;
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
        /// NumberOfPoints accessor.
        /// </summary>
        public int NumberOfPoints { get; private set; }

        /// <summary>
        /// DevmPerSymbol accessor. values are in % 
        /// </summary>
        public float[] DevmPerSymbol { get; private set; }
    }
}
