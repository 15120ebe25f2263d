using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type convertor for converting CsvResponse to CWFrequencyResult
    /// </summary>
    class CWFrequencyTypeConverter : CSVDoubleResponseParser<CWFrequencyResult>
    {
        /// <summary>
        /// Number of response parts in the base response
        /// </summary>
        public const int BaseResponseParts = 4;

        /// <summary>
        /// Index of the extension code field
        /// </summary>
        public const int ExtensionCodeIndex = 2;

        /// <summary>
        /// Number of response parts in the response for extension code bit 0
        /// </summary>
        public const int ExtensionCodeBit0ResponseParts = 1;

        /// <summary>
        /// Extension code bit 0
        /// </summary>
        public const int ExtensionCodeBit0 = 1;

        /// <summary>
        /// Constructor for the CWFrequencyTypeConvertor
        /// </summary>
        public CWFrequencyTypeConverter() : base(BaseResponseParts) { }

        /// <inheritdoc/>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // A missing or non-string value is rejected before any splitting.
            string csvValue = value as string;
            if (csvValue == null)
            {
                return false;
            }

            string[] parts = csvValue.Split(new char[] { ',' });
            bool isValid = false;
            if (parts.Length == BaseResponseParts)
            {
                isValid = true;
            }
            else if (parts.Length > ExtensionCodeIndex)
            {
                // The optional area counts one part even with no extension bits set. With bit 0
                // clear the expected count is 4 + 1 = 5, and with bit 0 set it is 4 + 1 + 1 = 6.
                int index = 1; // start of optional area
                // This is reached only when the count is not exactly 4. The extension code at
                // index 2 decides how many optional parts must follow.
                int extensionCode = Convert.ToInt32(parts[ExtensionCodeIndex]);
                if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                {
                    // N more parts
                    index += ExtensionCodeBit0ResponseParts;
                }

                if (parts.Length == BaseResponseParts + index)
                {
                    isValid = true;
                }
            }

            return isValid;
        }
    }
}
