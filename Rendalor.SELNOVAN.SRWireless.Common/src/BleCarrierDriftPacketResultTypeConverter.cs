/*
 * Accepts a comma-separated carrier drift response only when its field count matches what the
 * extension code in the third field asks for: 9 fields, or 16 when bit 0 is set.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for the BLE carrier drift packet result: 9 parts, and 7 more when extension code bit 0 is set.
    /// </summary>
    internal class BleCarrierDriftPacketResultTypeConverter : CSVDoubleResponseParser<BleCarrierDriftPacketResult>
    {
        private const int BaseResponseParts = 9;
        private const int ExtensionCodeIndex = 2;
        private const int ExtensionCodeBit0 = 1;
        private const int ExtensionCodeBit0ResponseParts = 7;

        public BleCarrierDriftPacketResultTypeConverter() : base(BaseResponseParts) { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string response = value as string;
            if (response == null)
                return false;

            string[] parts = response.Split(',');
            int extensionCode;
            // Fewer than three fields, or a third field that is not an integer, rejects the
            // response outright.
            if (parts.Length <= ExtensionCodeIndex || !Int32.TryParse(parts[ExtensionCodeIndex], out extensionCode))
                return false;

            int expectedParts = BaseResponseParts;
            // Extension code 3 sets bit 0, so 9 + 7 = 16 fields are needed; code 2 leaves bit 0
            // clear and needs exactly 9.
            if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                expectedParts += ExtensionCodeBit0ResponseParts;
            return parts.Length == expectedParts;
        }
    }
}
