/*
 * Type converter for RUAllocationBE80_query responses. It sets 3 base response parts and overrides
 * IsValid with its own part-count rule, while conversion comes from the CSVResponseParser base.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is the type converter for the 80211be_query command
    /// </summary>
    class RUAllocationBE80_queryTypeConverter : CSVResponseParser<RUAllocationBE80_query, string>
    {
        const int BaseResponseParts = 3;
        const int BasePartsPerSegment = 6;
        const int PartsPerPacket = 4;
        const int NumSegmentsIndex = 2;
        const int NumPacketsIndex = NumSegmentsIndex + 2;
        const int SegmentStatusIndex = 1;
        public RUAllocationBE80_queryTypeConverter() : base(BaseResponseParts) { }
        /// <summary>
        /// A  count of segments and packets denotes a valid result.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string s = value as string;
            // Any value that is not a string, including null, is rejected.
            if (s == null)
            {
                return false;
            }

            // Only a response with exactly two comma-separated parts is valid. "3,7" passes, while
            // "3,7,1" fails, and so does an empty string, which splits into one part.
            string[] parts = s.Split(new char[] { ',' });
            if (parts.Length == 2)
            {
                return true;
            }
            return false;
        }
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1407:ArithmeticExpressionsMustDeclarePrecedence", Justification = "Easier to read without too many parenthBese.")]
        private bool CheckSegment(string[] parts, int index)
        {
            if (parts.Length > index + NumPacketsIndex)
            {
                int numPackets = 0;
                if (Int32.TryParse(parts[index + NumPacketsIndex], out numPackets))
                {
                    index = index + 4 + (PartsPerPacket * numPackets);
                    return parts.Length >= index;
                }
            }
            return false;
        }
    }
}
