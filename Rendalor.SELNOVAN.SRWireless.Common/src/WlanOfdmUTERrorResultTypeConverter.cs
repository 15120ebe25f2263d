/*
 * Accepts a WLAN OFDM error reply only when its field count matches the layout implied by its
 * packet index and extension code, then parses it as doubles. A packet index of 0 in field 1 marks
 * a summary reply with 21 base fields, any other index a per-packet reply with 19.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class WlanOfdmUTERrorResultTypeConverter : CSVDoubleResponseParser<WlanOfdmUTERrorResult>
    {
        public const int BaseResponsePartsPacket = 19;
        public const int BaseResponsePartsSummary = 21;
        public const int PacketIndexIndex = 1;
        public const int ExtensionCodeIndex = 2;
        public const int ExtensionCodeBit0 = 1;
        public const int ExtensionCodeBit0ResponseParts = 3;

        public WlanOfdmUTERrorResultTypeConverter() : base(BaseResponsePartsPacket) { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var response = value as string;
            if (response == null)
                return false;

            var responseParts = response.Split(',');
            bool valid = false;
            int expectedParts = 0;
            int packetIndex = 0;

            if (responseParts.Length <= PacketIndexIndex)
                return valid;

            // Convert.ToInt32 throws on a non-numeric field instead of returning false.
            packetIndex = Convert.ToInt32(responseParts[PacketIndexIndex]);
            if (packetIndex == 0)
                expectedParts = BaseResponsePartsSummary;
            else
                expectedParts = BaseResponsePartsPacket;

            // An exact base-length match is accepted without reading the extension code.
            if (responseParts.Length == expectedParts)
                return true;

            // One field is always added beyond the base, and bit 0 of the extension code adds
            // three more. For example, a per-packet reply with code 1 needs 19 + 1 + 3 = 23
            // fields, and a summary with code 0 needs 22.
            int extraParts = 1;
            if (responseParts.Length <= ExtensionCodeIndex)
                return valid;

            int extensionCode = Convert.ToInt32(responseParts[ExtensionCodeIndex]);
            if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                extraParts += ExtensionCodeBit0ResponseParts;

            if (packetIndex == 0)
                expectedParts = BaseResponsePartsSummary + extraParts;
            else
                expectedParts = BaseResponsePartsPacket + extraParts;

            if (responseParts.Length == expectedParts)
                valid = true;

            return valid;
        }
    }
}
