/*
 * Validates comma-separated WLAN transmit spectrum responses by working out how many parts they
 * must have. Parts 1 to 3 carry the packet number, the extension code and the gate count. Every
 * gate adds eight base parts, plus extra parts chosen by extension code bits. Summary results
 * (packet number 0) and packet results use separate tables of extra parts. A response is valid
 * only when its part count matches exactly, while parsing itself comes from the
 * CSVDoubleResponseParser base.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for the WlanTransmitSpectrumResult class.
    /// </summary>
    internal class WlanTransmitSpectrumResultTypeConverter : CSVDoubleResponseParser<WlanTransmitSpectrumResult>
    {
        const int BaseResponseParts = 4;
        const int PartsPerGate = 8;
        const int PacketNumberIndex = 1;
        const int ExtensionCodeIndex = 2;
        const int NumberOfGatesIndex = 3;

        public const int ExtensionCodeBit0 = 1;
        public const int ExtensionCodeBit1 = 2;
        public const int ExtensionCodeBit2 = 4;
        public const int ExtensionCodeBit3 = 8;
        public const int ExtensionCodeBit4 = 16;

        /// <summary>
        /// Extra parts per gate in summary results. The combined entries apply only when both named
        /// bits are set.
        /// </summary>
        const int ExtensionCodeBit0SummaryPartsPerGate = 32;
        const int ExtensionCodeBit1SummaryPartsPerGate = 2;
        const int ExtensionCodeBit2SummaryPartsPerGate = 2;
        const int ExtensionCodeBit3SummaryPartsPerGate = 25;
        const int ExtensionCodeBits0and4SummaryPartsPerGate = 8;
        const int ExtensionCodeBits3and4SummaryPartsPerGate = 6;

        /// <summary>
        /// Extra parts per gate in packet results. Bits 3 and 4 add nothing here on their own.
        /// </summary>
        const int ExtensionCodeBit0PacketPartsPerGate = 24;
        const int ExtensionCodeBit1PacketPartsPerGate = 1;
        const int ExtensionCodeBit2PacketPartsPerGate = 1;
        const int ExtensionCodeBits0and3PacketPartsPerGate = 6;

        public WlanTransmitSpectrumResultTypeConverter() : base(BaseResponseParts) { }

        /// <summary>
        /// Checks that the number of parts matches the gates and the extension code.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            int expectedParts = 0;
            string s = value as string;
            if (s == null)
            {
                return false;
            }

            string[] parts = s.Split(new char[] { ',' });
            // The length check comes first so that indexes 1 to 3 below are in range.
            if (parts.Length < BaseResponseParts)
            {
                return false;
            }

            int extensionCode = 0;
            int numberOfGates = 0;
            int packetNumber = 0;
            // A packet number, extension code or gate count that is not an integer makes the
            // response invalid.
            if (!Int32.TryParse(parts[ExtensionCodeIndex], out extensionCode)
                || !Int32.TryParse(parts[NumberOfGatesIndex], out numberOfGates)
                || !Int32.TryParse(parts[PacketNumberIndex], out packetNumber))
            {
                return false;
            }

            // With no extension bits, three gates need 4 + 3 * 8 = 28 parts.
            if (extensionCode == 0)
            {
                expectedParts = BaseResponseParts + (numberOfGates * PartsPerGate);
                return parts.Length == expectedParts;
            }

            int extraPartsPerGate = 0;
            bool bit0Set = (extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0;
            bool bit1Set = (extensionCode & ExtensionCodeBit1) == ExtensionCodeBit1;
            bool bit2Set = (extensionCode & ExtensionCodeBit2) == ExtensionCodeBit2;
            bool bit3Set = (extensionCode & ExtensionCodeBit3) == ExtensionCodeBit3;
            bool bit4Set = (extensionCode & ExtensionCodeBit4) == ExtensionCodeBit4;

            // Packet number 0 marks summary results; any other number selects the packet table.
            if (packetNumber == 0)
            {
                // Summary results.
                if (bit0Set)
                {
                    extraPartsPerGate += ExtensionCodeBit0SummaryPartsPerGate;
                    // Bit 4 adds parts only together with bit 0 here, or with bit 3 below.
                    if (bit4Set)
                    {
                        extraPartsPerGate += ExtensionCodeBits0and4SummaryPartsPerGate;
                    }
                }
                if (bit1Set)
                {
                    extraPartsPerGate += ExtensionCodeBit1SummaryPartsPerGate;
                }
                if (bit2Set)
                {
                    extraPartsPerGate += ExtensionCodeBit2SummaryPartsPerGate;
                }
                if (bit3Set)
                {
                    extraPartsPerGate += ExtensionCodeBit3SummaryPartsPerGate;
                    if (bit4Set)
                    {
                        extraPartsPerGate += ExtensionCodeBits3and4SummaryPartsPerGate;
                    }
                }
            }
            else
            {
                // Packet results.
                if (bit0Set)
                {
                    extraPartsPerGate += ExtensionCodeBit0PacketPartsPerGate;
                    // In packet results, bit 3 adds parts only together with bit 0.
                    if (bit3Set)
                    {
                        extraPartsPerGate += ExtensionCodeBits0and3PacketPartsPerGate;
                    }
                }
                if (bit1Set)
                {
                    extraPartsPerGate += ExtensionCodeBit1PacketPartsPerGate;
                }
                if (bit2Set)
                {
                    extraPartsPerGate += ExtensionCodeBit2PacketPartsPerGate;
                }
            }

            // Packet results with code 9 (bits 0 and 3) and 2 gates give 24 + 6 = 30 extra parts
            // per gate, so 4 + 2 * (8 + 30) = 80 parts. A summary with code 17 (bits 0 and 4) and
            // 1 gate gives 32 + 8 = 40 extra, so 4 + 48 = 52 parts. Bits above bit 4 add nothing.
            expectedParts = BaseResponseParts + (numberOfGates * (PartsPerGate + extraPartsPerGate));
            return parts.Length == expectedParts;
        }
    }
}
