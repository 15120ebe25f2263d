/*
 * Holds the type converter attached to RUAllocationBE320_query and the query class itself, whose
 * shown members are two empty constructors. The converter passes 3 to its CSV parser base and adds
 * a string check on the raw reply.
 */
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Signal Analyzer RU Allocation
    /// </summary>
    internal class RUAllocationBE320_queryTypeConverter: CSVResponseParser<RUAllocationBE320_query, string>
    {
        private const int BaseResponseParts = 3;
        private const int BasePartsPerSegment = 6;
        private const int PartsPerPacket = 4;
        private const int NumSegmentsIndex = 2;
        private const int NumPacketsIndex = 4;
        private const int SegmentStatusIndex = 1;

        public RUAllocationBE320_queryTypeConverter() : base(BaseResponseParts) { }

        /// <summary>
        /// Accepts only a non-null string that splits on commas into exactly two items. For "a,b"
        /// it returns true; for "a,b,c" or a non-string value it returns false.
        /// </summary>
        public override bool IsValid(System.ComponentModel.ITypeDescriptorContext context, object value)
        {
            string s = value as string;
            if (s == null) { return false; }
            string[] items = s.Split(',');
            if (items.Length != 2) { return false; }
            return true;
        }
        /// <summary>
        /// Reads the packet count at index + 4 and checks that the parts reach past that segment's
        /// packets. With index 3 and parts[7] = "2", index becomes 3 + 4 + 2 * 4 = 15 and the
        /// result is parts.Length &gt;= 15. A too-short array or a non-integer count gives false.
        /// </summary>
        private bool CheckSegment(string[] parts, int index)
        {
            if (parts.Length > index + NumPacketsIndex)
            {
                int numPackets = 0;
                bool ok = int.TryParse(parts[index + NumPacketsIndex], out numPackets);
                if (ok)
                {
                    index += (NumPacketsIndex + PartsPerPacket * numPackets);
                    return parts.Length >= index;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
    /// <summary>
    /// Result structure for the 320 MHz RU allocation query.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(RUAllocationBE320_queryTypeConverter))]
    public class RUAllocationBE320_query
    {
        internal RUAllocationBE320_query(string[] values)
        {
        }        

        protected internal RUAllocationBE320_query()
        {

        }
    }
}
