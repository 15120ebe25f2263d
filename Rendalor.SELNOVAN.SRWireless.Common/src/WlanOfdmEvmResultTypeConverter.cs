using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class provides a type converter for WlanOfdmEvmResult. 
    /// </summary>
    internal class WlanOfdmEvmResultTypeConverter : CSVDoubleResponseParser<WlanOfdmEvmResult>
    {
        public const int BaseResponsePartsPacket = 19;
        public const int BaseResponsePartsSummary = 21;
        public const int PacketIndexIndex = 1;
        public const int ExtensionCodeIndex = 2;
        public const int ExtensionCodeBit0 = 0x01;
        public const int ExtensionCodeBit1 = 0x02;
        public const int ExtensionCodeBit2 = 0x04;
        public const int ExtensionCodeBit3 = 0x08;
        public const int ExtensionCodeBit0ResponseParts = 3;

        /// <summary>
        /// Initialises a new instance of the WlanOfdmEvmResultTypeConverter class.
        /// </summary>
        public WlanOfdmEvmResultTypeConverter()
        : base(BaseResponsePartsPacket)
        {
        }

        /// <summary>
        /// Determines whether a value is considered valid by this converter.
        /// </summary>
        /// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"></see> 
        /// that provides a format context.</param>
        /// <param name="value">An <see cref="System.Object"></see> that represents the value to be tested.</param>
        /// <returns>
        /// true if the value is valid; otherwise, false.
        /// </returns>
        public override bool IsValid(
            ITypeDescriptorContext context,
            object value)
        {
            string stringValue = value as string;

            if (stringValue == null)
            {
                return false;
            }

            string[] responseParts = stringValue.Split(',');
            bool foundPacketData = false;
            int expectedParts = 0;
            // Field 1 selects the reply layout: 0 means a summary of 21 base parts, and any other
            // value means a packet reply of 19.
            int packetOrSummary = 0;            

            // Check if succeeding &HHeEE response is received.
            if (responseParts.Length > 1)
            {
                // A non-numeric field 1 throws FormatException from Convert rather than returning
                // false.
                packetOrSummary = Convert.ToInt32(responseParts[1]);
                if (packetOrSummary == 0)
                {
                    expectedParts = BaseResponsePartsSummary;
                }
                else
                {
                    expectedParts = BaseResponsePartsPacket;
                }
            }
            else
            {
                return foundPacketData;
            }

            // Check for packet response with no extra parts (no info code bits set)
            if (responseParts.Length == expectedParts)
            {
                foundPacketData = true;
            }
            else
            {
                // Any reply that does not match the base count is assumed to carry at least one
                // extra part.
                int extraBytes = 1; // extrabytes = number of response parts that need to be added
                int extensionCode = 0; // default to having no info code bits set

                if (responseParts.Length > 2)
                {
                    // A non-numeric extension code throws rather than returning false.
                    extensionCode = Convert.ToInt32(responseParts[2]); // check packet "EE" response
                }
                else
                {
                    return foundPacketData;
                }

                // Bit 0 adds three parts and bit 1 one. For a packet reply with code 1, the count is
                // 19 + 1 + 3 = 23; with code 0 it is 20.
                if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                {
                    extraBytes += ExtensionCodeBit0ResponseParts; // calculate extrabytes based on info code bits set
                }
                if ((extensionCode & ExtensionCodeBit1) == ExtensionCodeBit1)
                {
                    extraBytes += 1;
                }

                if (packetOrSummary == 0)
                {
                    // A summary reply with bit 0 set expects 21 + 1 + 3 = 25 parts.
                    expectedParts = BaseResponsePartsSummary + extraBytes;
                }
                else
                {
                    expectedParts = BaseResponsePartsPacket + extraBytes; // +extraBytes to the calculated base parts
                }

                // Bit 2 adds the all-RU result, the RU count and one result per RU; bit 3 adds one part.
                if ((extensionCode & ExtensionCodeBit2) == ExtensionCodeBit2)
                {
                    if (responseParts.Length <= expectedParts + 1)
                    {
                        return foundPacketData;
                    }
                    expectedParts += 2 + Convert.ToInt32(responseParts[expectedParts + 1]);
                }
                if ((extensionCode & ExtensionCodeBit3) == ExtensionCodeBit3)
                {
                    expectedParts += 1;
                }

                // Check for response containing additonal parts depending on info code bits set
                if (responseParts.Length == expectedParts)
                {
                    foundPacketData = true;
                }
            }


            return foundPacketData;
        }
    }
}
