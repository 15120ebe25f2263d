using System;
using System.Linq;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents a packet index, status and capture sample offset and length from the CaptureInfo message.
    /// </summary>
    public class PacketInfo
    {
        /// <summary>
        /// Reads four consecutive values and advances the shared index past them, so packets laid
        /// end to end in one array can be read in sequence.
        /// </summary>
        internal PacketInfo(int[] values, ref int index)
        {
            // The order Index, Status, Offset, Width is the reply's field order; changing it
            // mislabels every field.
            Index = values[index++];
            Status = values[index++];
            Offset = values[index++];
            Width = values[index++];
        }

        /// <summary>
        /// Returns the index of the packet.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Returns offset from beginning of capture to start of packet.
        /// </summary>
        public int Offset { get; private set; }

        /// <summary>
        /// Returns the number of I/Q points in the packet.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Returns the status of the packet if the packet index is non - zero.
        /// </summary>
        public int Status { get; private set; }
    }
}
