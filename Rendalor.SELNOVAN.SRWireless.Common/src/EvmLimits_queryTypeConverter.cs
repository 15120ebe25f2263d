using System;
using System.ComponentModel;
using System.Linq;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type converter to convert EvmLimits_query to string and from string representations
    /// </summary>
    internal class EvmLimits_queryTypeConverter : CSVResponseParser<EvmLimits_query, int>
    {
        /// <summary>
        /// This value is passed to the base parser as its expected part count.
        /// </summary>
        private const int BaseResponseParts = 3;

        // Always has 6 items with 4 items for each subsequent packet. 
        private const int BasePartsPerSegment = 6;
        private const int PartsPerPacket = 4;
        private const int NumSegmentsIndex = 2;
        private const int NumPacketsIndex = 4;                   // index of # of packets per segment within a segment
        private const int SegmentStatusIndex = 1;

        /// <summary>
        /// Creates a new instance of the EvmLimits_queryTypeConverter class
        /// </summary>
        public EvmLimits_queryTypeConverter() : base(BaseResponseParts)
        {
        }

        /// <summary>
        /// Ensures that the supplied value is of a valid format that can be converted
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value">The value to be tested</param>
        /// <returns>True if the supplied value is a valid format</returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // We need to work with a string
            string sValue = value as string;

            if (sValue == null)
            {
                return false;
            }

            // This check only rejects null. The split result is not used to test the length or
            // layout of the reply.
            string[] dataItem = sValue.Split(new char[] { ',' });
             

            return true;
        }

        bool CheckSegment(string[] parts, int index)
        {
            // There must be more than index + 4 parts so that the packet count at index +
            // NumPacketsIndex can be read.
            if (parts.Length > index + 4) // 4 Status And IDs
            {
                // We have enough for a complete segment
                int packets = 0;
                if (int.TryParse(parts[index + NumPacketsIndex], out packets))
                {
                    // The segment header is taken as 4 parts plus 4 per packet. For example, a
                    // segment at index 3 with 2 packets ends at 3 + 4 + 8 = 15.
                    index += 4 + 4 * packets;

                    // The check passes when the reply reaches at least to the computed end of the
                    // segment. A packet count that is not a number fails the check.
                    return parts.Length >= index;
                }
            }
            return false;
        }
    }
}
