using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response of the 20 MHz resource unit allocation query
    /// </summary>
    internal class RUAllocation20_queryTypeConverter : CSVResponseParser<RUAllocation20_query, int>
    {
        private const int BaseResponseParts = 3;
        private const int BasePartsPerSegment = 6;
        private const int PartsPerPacket = 4;
        private const int NumSegmentsIndex = 0;
        private const int NumPacketsIndex = 4;
        private const int SegmentStatusIndex = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="RUAllocation20_queryTypeConverter"/> class.
        /// </summary>
        public RUAllocation20_queryTypeConverter()
            : base(BaseResponseParts)
        {
        }

        /// <summary>
        /// Returns whether the given value is a valid response.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The response.</param>
        /// <returns><c>true</c> if the response holds a single value; otherwise, <c>false</c>.</returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // Anything that is not a string, including null, is invalid.
            string response = value as string;
            if (response == null)
            {
                return false;
            }

            string[] parts = response.Split(new char[] { ',' });
            // Only a response of exactly one comma-separated field is accepted, which matches the
            // single index read by RUAllocation20_query.
            if (parts.Length == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks that the response holds all packets of a segment.
        /// </summary>
        /// <param name="parts">The response parts.</param>
        /// <param name="index">The index where the segment starts.</param>
        /// <returns><c>true</c> if the segment is complete; otherwise, <c>false</c>.</returns>
        private bool CheckSegment(string[] parts, int index)
        {
            // The packet count sits NumPacketsIndex (4) places after the segment start.
            if (parts.Length > index + NumPacketsIndex)
            {
                int numberOfPackets = 0;
                if (int.TryParse(parts[index + NumPacketsIndex], out numberOfPackets))
                {
                    // index is a copy, so changing it here does not move the caller's position.
                    // Example: a start of 0 with 2 packets gives 0 + 4 + 4 × 2 = 12 parts needed.
                    index = index + NumPacketsIndex + PartsPerPacket * numberOfPackets;
                    // Extra trailing parts are allowed.
                    return parts.Length >= index;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Result of the 20 MHz resource unit allocation query
    /// </summary>
    [TypeConverter(typeof(RUAllocation20_queryTypeConverter))]
    public class RUAllocation20_query
    {
        /// <summary>
        /// Converts an int array into a RUAllocation20_query object
        /// </summary>
        /// <param name="values">The values.</param>
        internal RUAllocation20_query(int[] values)
        {
            // Only the first value is used.
            int index = 0;
            ru_index = values[index++];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RUAllocation20_query"/> class.
        /// </summary>
        protected internal RUAllocation20_query()
        {
        }

        /// <summary>
        /// Gets the resource unit index.
        /// </summary>
        public int ru_index { get; protected set; }
    }
}
