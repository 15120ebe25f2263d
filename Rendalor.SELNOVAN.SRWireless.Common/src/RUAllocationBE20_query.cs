/*
 * Declares the result type for an 802.11be 20 MHz RU allocation query and links it to its CSV
 * converter through TypeConverterAttribute. A TypeDescriptor lookup on RUAllocationBE20_query
 * therefore returns RUAllocationBE20_queryTypeConverter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    class RUAllocationBE20_queryTypeConverter : CSVResponseParser<RUAllocationBE20_query, string>
    {
        private const int BaseResponseParts = 3;
        private const int BasePartsPerSegment = 6;
        private const int PartsPerPacket = 4;

        // Index of the parts in the payload

        private const int NumSegmentsIndex = 0;
        private const int NumPacketsIndex = 4;
        private const int SegmentStatusIndex = 1;

        public RUAllocationBE20_queryTypeConverter() : base(BaseResponseParts) { }

        /// <summary>
        /// Accepts only a non-null string that splits into exactly two comma-separated parts; null,
        /// non-string values and any other part count return false.
        /// </summary>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string stringVal = value as string;
            if (stringVal == null)
                return false;
            string[] values = stringVal.Split(',');
            if (values.Length == 2)
                return true;
            return false;
        }
        /// <summary>
        /// Checks that a segment starting at index has room for all its packets. The packet count
        /// sits at index+4 and each packet takes four parts; for example, index 0 with parts[4] =
        /// "2" needs at least 12 parts. A missing or non-numeric count returns false.
        /// </summary>
        private bool CheckSegment(string[] parts, int index)
        {
            if (parts.Length > index + NumPacketsIndex)
            {
                int numPackets = 0;
                if (int.TryParse(parts[index + NumPacketsIndex], out numPackets))
                {
                    index += NumPacketsIndex + (PartsPerPacket * numPackets);
                    return parts.Length >= index;
                }
            }
            return false;
        }
    }

    [TypeConverter(typeof(RUAllocationBE20_queryTypeConverter))]
    public class RUAllocationBE20_query
    {
        internal RUAllocationBE20_query(string[] values)
        {
        }
        protected internal RUAllocationBE20_query() { }

    }
}
