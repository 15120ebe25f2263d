using System.Collections.Generic;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.BlrOverlayGenerator
{
    /// <summary>
    /// Builds the ideal frequency deviation profile of an LE Coded (BLR) test packet, one value in Hz
    /// per 1 us symbol from the start of the preamble: +250 kHz for a 1 symbol and -250 kHz for a 0.
    /// The packet is the direct test mode one: preamble, FEC block 1 (access address, coding
    /// indicator, TERM1; always S=8) and FEC block 2 (PDU header and payload, CRC, TERM2; S=2 or
    /// S=8), each block convolutionally coded and pattern mapped.
    /// </summary>
    public static class BLROverlayGenerator
    {
        private const double Deviation = 250000.0;

        public static List<double> GenerateBlrOverlay(PacketFormat format)
        {
            if (format.PacketType != BlePacketType.BLR)
            {
                throw new BlrOverlayException("The profile template overlay is only available for BLR packets.");
            }

            bool s8 = format.CodingIndicator == BleLRCodingScheme.S8;
            var symbols = new List<int>();

            // Preamble: 10 repetitions of 00111100, not coded.
            for (int i = 0; i < 10; i++)
            {
                symbols.AddRange(new[] { 0, 0, 1, 1, 1, 1, 0, 0 });
            }

            // FEC block 1: access address (LSB first), coding indicator (0 = S8, 1 = S2), TERM1.
            var block1 = Bits((uint)format.BluetoothAddress, 32).Concat(Bits(s8 ? 0u : 1u, 2)).Concat(new[] { 0, 0, 0 });
            symbols.AddRange(Encode(block1, true));

            // FEC block 2: PDU header (payload type, length), payload, CRC (MSB first), TERM2.
            var pdu = Bits(PayloadTypeCode(format.PayloadType), 8).Concat(Bits((uint)format.PayloadLength, 8)).Concat(Payload(format.PayloadType, format.PayloadLength)).ToList();
            var block2 = pdu.Concat(Crc(pdu)).Concat(new[] { 0, 0, 0 });
            symbols.AddRange(Encode(block2, s8));

            return symbols.Select(symbol => symbol == 1 ? Deviation : -Deviation).ToList();
        }

        private static IEnumerable<int> Bits(uint value, int count)
        {
            return Enumerable.Range(0, count).Select(i => (int)((value >> i) & 1));
        }

        /// <summary>
        /// Convolutional FEC encoder (G0 = 1111, G1 = 1011, starting from the zero state) and the
        /// pattern mapper (S=8: 0 to 0011, 1 to 1100; S=2: unchanged).
        /// </summary>
        private static IEnumerable<int> Encode(IEnumerable<int> bits, bool s8)
        {
            int d1 = 0, d2 = 0, d3 = 0;
            foreach (int bit in bits)
            {
                int a0 = bit ^ d1 ^ d2 ^ d3;
                int a1 = bit ^ d2 ^ d3;
                d3 = d2;
                d2 = d1;
                d1 = bit;
                foreach (int coded in new[] { a0, a1 })
                {
                    if (s8)
                    {
                        foreach (int symbol in coded == 1 ? new[] { 1, 1, 0, 0 } : new[] { 0, 0, 1, 1 })
                        {
                            yield return symbol;
                        }
                    }
                    else
                    {
                        yield return coded;
                    }
                }
            }
        }

        private static uint PayloadTypeCode(BluetoothPayloadType payloadType)
        {
            switch (payloadType)
            {
                case BluetoothPayloadType.F0Hex:
                    return 1;
                case BluetoothPayloadType.AaHex:
                    return 2;
                case BluetoothPayloadType.Ones:
                    return 4;
                case BluetoothPayloadType.Zeros:
                    return 5;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Payload bits in transmission order (each byte LSB first).
        /// </summary>
        private static IEnumerable<int> Payload(BluetoothPayloadType payloadType, int length)
        {
            if (payloadType == BluetoothPayloadType.Prbs9)
            {
                // x^9 + x^5 + 1, all ones at the start.
                int register = 0x1FF;
                for (int i = 0; i < length * 8; i++)
                {
                    int bit = register & 1;
                    register = (register >> 1) | ((bit ^ ((register >> 5) & 1)) << 8);
                    yield return bit;
                }

                yield break;
            }

            // The byte values in transmission order: 11110000 is 0x0F, 10101010 is 0x55.
            uint pattern = payloadType == BluetoothPayloadType.F0Hex ? 0x0Fu : payloadType == BluetoothPayloadType.AaHex ? 0x55u : payloadType == BluetoothPayloadType.Ones ? 0xFFu : 0x00u;
            for (int i = 0; i < length; i++)
            {
                foreach (int bit in Bits(pattern, 8))
                {
                    yield return bit;
                }
            }
        }

        /// <summary>
        /// 24-bit CRC (x^24 + x^10 + x^9 + x^6 + x^4 + x^3 + x + 1, preset 0x555555) of the PDU bits,
        /// returned most significant bit first.
        /// </summary>
        private static IEnumerable<int> Crc(IEnumerable<int> bits)
        {
            uint crc = 0x555555;
            foreach (int bit in bits)
            {
                uint feedback = ((crc >> 23) & 1) ^ (uint)bit;
                crc = (crc << 1) & 0xFFFFFF;
                if (feedback == 1)
                {
                    crc ^= 0x00065B;
                }
            }

            return Enumerable.Range(0, 24).Select(i => (int)((crc >> (23 - i)) & 1));
        }
    }
}
