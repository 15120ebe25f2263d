/*
 * Reads one segment header and its packets from an int array. It moves the caller's index by
 * reference, so consecutive segments can be read back to back from the same array.
 */
using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common {
    public class SegmentInfo {
        internal SegmentInfo(int[] values, ref int index)
            : this(values, ref index, false) {
        }

        internal SegmentInfo(int[] values, ref int index, bool isExtendedInfo) {
            Index = values[index++];
            Status = values[index++];
            PacketInfo = new List<PacketInfo>();

            Offset = values[index++];
            Width = values[index++];
            NumberOfPackets = values[index++];
            // Extended headers carry a sixth entry for the sampling rate; otherwise 200 is
            // assumed, so a plain header is five ints.
            if (isExtendedInfo) {
                SamplingRateMHz = values[index++];
            }
            else {
                SamplingRateMHz = 200;
            }

            // Each PacketInfo advances index itself; with zero or a negative count the list stays
            // empty.
            for (int pktIndex = 0; pktIndex < NumberOfPackets; pktIndex++) {
                PacketInfo.Add(new PacketInfo(values, ref index));
            }
        }

        public int Index { get; private set; }

        public int Status { get; private set; }

        public int Offset { get; private set; }

        public int Width { get; private set; }

        public int NumberOfPackets { get; private set; }

        public int SamplingRateMHz { get; private set; }

        public List<PacketInfo> PacketInfo { get; private set; }
    }
}
