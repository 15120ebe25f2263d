using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response into a WlanOfdmEvmRUResult
    /// </summary>
    internal class WlanOfdmEvmRUResultTypeConverter : CSVDoubleResponseParser<WlanOfdmEvmRUResult>
    {
        public const int BaseResponseParts = 4;
        public const int NumberOfRUIndex = 3;
        public const int ExtensionCodeIndex = 2;
        public const int EvmNum = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmEvmRUResultTypeConverter"/> class.
        /// </summary>
        public WlanOfdmEvmRUResultTypeConverter()
            : base(BaseResponseParts)
        {
        }

        /// <summary>
        /// Returns whether the given value holds the announced number of resource units.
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
            // A bare header of 4 parts is accepted without checking the announced count.
            if (parts.Length == BaseResponseParts)
            {
                return true;
            }
            // Each resource unit adds 3 values, so 2 units needs 4 + 2 × 3 = 10 parts.
            // Convert.ToInt32 throws on a count that is not numeric.
            if (parts.Length > NumberOfRUIndex && parts.Length == BaseResponseParts + Convert.ToInt32(parts[NumberOfRUIndex]) * EvmNum)
            {
                return true;
            }
            return false;
        }
    }
}
