/*
 * Validates WLAN transmit power replies, whose length depends on the gate count, before they are
 * parsed as doubles. Field 1 selects the layout: packet index 0 is a summary with four base fields
 * and the gate count in field 3, any other index a per-packet reply with three base fields and the
 * gate count in field 2.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class WlanTransmitPowerResultTypeConverter : CSVDoubleResponseParser<WlanTransmitPowerResult>
    {
        private const int PacketIndexIndex = 1;
        private const int PacketBaseParts = 3;
        private const int PacketPartsPerGate = 6;
        private const int PacketNumGatesIndex = 2;
        private const int SummaryBaseParts = 4;
        private const int SummaryPartsPerGate = 6;
        private const int SummaryNumGatesIndex = 3;
        public const int ExtensionCodeIndex = 2;
        public const int ExtensionCodeBit0ResponseParts = 4;
        public const int ExtensionCodeBit0 = 1;

        public WlanTransmitPowerResultTypeConverter() : base(PacketBaseParts) { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            int baseParts, partsPerGate, numGatesIndex, packetIndex;

            var response = value as string;
            if (response == null)
                return false;

            var responseParts = response.Split(',');
            if (responseParts.Length <= PacketIndexIndex || !int.TryParse(responseParts[PacketIndexIndex], out packetIndex))
                return false;

            if (packetIndex == 0)
            {
                baseParts = SummaryBaseParts;
                partsPerGate = SummaryPartsPerGate;
                numGatesIndex = SummaryNumGatesIndex;

                int extensionCode = 0;
                if (responseParts.Length <= ExtensionCodeIndex || !int.TryParse(responseParts[ExtensionCodeIndex], out extensionCode))
                    return false;

                // Only summary replies read the extension code; bit 0 widens each gate from 6 to
                // 10 fields.
                if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                    partsPerGate += ExtensionCodeBit0ResponseParts;
            }
            else
            {
                baseParts = PacketBaseParts;
                partsPerGate = PacketPartsPerGate;
                numGatesIndex = PacketNumGatesIndex;
            }

            if (responseParts.Length > numGatesIndex)
            {
                int numGates = 0;
                // The length must match exactly. For example, a summary with code 1 and 2 gates
                // needs 4 + 2 x 10 = 24 fields, and a per-packet reply with 3 gates needs 3 + 3 x
                // 6 = 21.
                if (int.TryParse(responseParts[numGatesIndex], out numGates))
                    return responseParts.Length == baseParts + numGates * partsPerGate;
            }

            return false;
        }
    }
}
