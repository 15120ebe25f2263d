using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from the OFDM frequency error versus time results.
    /// </summary>
    internal class WlanOfdmFrequencyErrorVsTimeResultTypeConverter : CSVDoubleResponseParser<WlanOfdmFrequencyErrorVsTimeResult>
    {
        #region Constants
        private const int BaseResponseParts = 7;
        private const int StsBaseResponseParts = 2;
        private const int LtsBaseResponseParts = 2;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public WlanOfdmFrequencyErrorVsTimeResultTypeConverter() : base(BaseResponseParts) { }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="value">The object to test for validity.</param>
        /// <returns>
        /// true if value is valid; otherwise, false
        /// </returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string string_val = value as string;
            if (string_val == null)
            {
                return false;
            }

            // Empty entries are dropped, so doubled or trailing commas do not count as values.
            string[] parts = string_val.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            // number of short training symbol values
            int stsCountIndex = 8;
            int stsCount = 0;
            // The STS count sits at position 8. A short reply skips the parse, leaves the count at
            // 0, and then fails the final length test.
            if (parts.Length > stsCountIndex && !int.TryParse(parts[stsCountIndex], out stsCount))
            {
                return false;
            }

            // number of long training symbol values
            int ltsCountIndex = 9 + stsCount + 2 - 1;
            int ltsCount = 0;
            if (parts.Length > ltsCountIndex && !int.TryParse(parts[ltsCountIndex], out ltsCount))
            {
                return false;
            }

            // Total length is 9 + STS + 2 + LTS. For example, 3 STS and 4 LTS values need exactly
            // 18 parts.
            return parts.Length == 9 + stsCount + 2 + ltsCount;
        }
        #endregion
    }
}
