using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the results from a query of the Bluetooth binary spectral profile (spectrum).
    /// </summary>
    [TypeConverter(typeof(BtSpectralProfileBinaryTypeConverter))]
    public class BtSpectralProfileBinary : IndexedEnumerable<Single>
    {
        /// <summary>
        /// Only the array size is set here; the points are filled in afterwards through the
        /// indexer.
        /// </summary>
        internal BtSpectralProfileBinary(int segmentIndex, int packetIndex, int numberOfPoints, float bandwidth) : base (numberOfPoints)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            Bandwidth = bandwidth;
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
        /// Returns the spectral profile bandwidth in Hz.
        /// </summary>
        public float Bandwidth { get; private set; }
    }
}
