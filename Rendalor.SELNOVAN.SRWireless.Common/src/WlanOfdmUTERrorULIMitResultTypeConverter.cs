/*
 * Validates a comma separated uplink error limit response before the CSV double parser base
 * converts it. Field 1, the packet index, selects the layout: 0 means a summary with 21 base
 * fields, and any other value means a packet with 19. When the count misses that base, field 2 is
 * read as an extension code. The response may then carry one extra field, plus three more when bit
 * 0 of the code is set.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response into a WlanOfdmUTERrorULIMitResult
    /// </summary>
    internal class WlanOfdmUTERrorULIMitResultTypeConverter : CSVDoubleResponseParser<WlanOfdmUTERrorULIMitResult>
    {
        public const int BaseResponsePartsPacket = 19;
        public const int BaseResponsePartsSummary = 21;
        public const int PacketIndexIndex = 1;
        public const int ExtensionCodeIndex = 2;
        public const int ExtensionCodeBit0 = 1;
        public const int ExtensionCodeBit0ResponseParts = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmUTERrorULIMitResultTypeConverter"/> class.
        /// </summary>
        public WlanOfdmUTERrorULIMitResultTypeConverter()
            : base(BaseResponsePartsPacket)
        {
        }

        /// <summary>
        /// Returns whether the given value is a valid summary or packet response.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The response.</param>
        /// <returns><c>true</c> if the response is valid; otherwise, <c>false</c>.</returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string response = value as string;
            if (response == null)
            {
                return false;
            }

            string[] parts = response.Split(new char[] { ',' });
            bool isValid = false;
            int expectedParts = 0;
            int packetIndex = 0;
            // A response with fewer than two fields is rejected before any number is parsed.
            if (parts.Length > PacketIndexIndex)
            {
                // Convert.ToInt32 throws FormatException on a non-numeric packet index rather than
                // returning false.
                packetIndex = Convert.ToInt32(parts[PacketIndexIndex]);
                if (packetIndex == 0)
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
                return isValid;
            }

            if (parts.Length == expectedParts)
            {
                isValid = true;
            }
            else
            {
                // When the count misses the base, one extra field is always assumed. For example,
                // a packet response with extension code 1 must have 19 + 1 + 3 = 23 fields, with
                // code 0 it must have 20, and a summary with code 1 must have 25.
                int extensionParts = 1;
                int extensionCode = 0;
                if (parts.Length > ExtensionCodeIndex)
                {
                    extensionCode = Convert.ToInt32(parts[ExtensionCodeIndex]);
                }
                else
                {
                    return isValid;
                }

                // Only bit 0 changes the count, so code 2 counts like 0 and code 3 like 1.
                if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                {
                    extensionParts += ExtensionCodeBit0ResponseParts;
                }

                if (packetIndex == 0)
                {
                    expectedParts = BaseResponsePartsSummary + extensionParts;
                }
                else
                {
                    expectedParts = BaseResponsePartsPacket + extensionParts;
                }

                // Any other count, including a match with the plain base count plus a different
                // extension, leaves isValid false.
                if (parts.Length == expectedParts)
                {
                    isValid = true;
                }
            }
            return isValid;
        }
    }
}
