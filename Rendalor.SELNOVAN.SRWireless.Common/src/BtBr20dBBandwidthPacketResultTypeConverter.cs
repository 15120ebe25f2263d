using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response into a BtBr20dBBandwidthPacketResult
    /// </summary>
    internal class BtBr20dBBandwidthPacketResultTypeConverter : CSVDoubleResponseParser<BtBr20dBBandwidthPacketResult>
    {
        private const int BaseResponseParts = 7;
        private const int NumPointsIndex = 6;

        /// <summary>
        /// Initializes a new instance of the <see cref="BtBr20dBBandwidthPacketResultTypeConverter"/> class.
        /// </summary>
        public BtBr20dBBandwidthPacketResultTypeConverter()
            : base(BaseResponseParts)
        {
        }

        /// <summary>
        /// Returns whether the given value holds the announced number of points.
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

            string[] separators = new string[] { "," };
            // Empty fields are dropped before counting, so ",," or a trailing comma does not add
            // to the length.
            string[] parts = response.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > NumPointsIndex)
            {
                int numberOfPoints = 0;
                // The point count is at position 6.
                if (int.TryParse(parts[NumPointsIndex], out numberOfPoints))
                {
                    // Example: 5 points needs exactly 7 + 5 = 12 parts.
                    return parts.Length == BaseResponseParts + numberOfPoints;
                }
            }
            return false;
        }
    }
}
