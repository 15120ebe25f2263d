/*
 * Checks that a CaptureInfo reply of integers holds every segment and packet it announces;
 * conversion is left to the base parser, which parses every field as int. Field 1 gives the
 * segment count, and segments follow from field 2, each with five fields whose last is its packet
 * count, then four fields per packet.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class CaptureInfoTypeConverter : CSVResponseParser<CaptureInfo, int>
    {
        private const int BaseResponseParts = 2;
        private const int BasePartsPerSegment = 5;
        private const int PartsPerPacket = 4;

        private const int NumSegmentsIndex = 1;
        private const int NumPacketsIndex = BasePartsPerSegment - 1;

        private const int SegmentStatusIndex = 1;

        public CaptureInfoTypeConverter() : base(BaseResponseParts) {}

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var stringValue = value as string;
            if (stringValue == null)
                return false;

            var responseParts = stringValue.Split(',');
            if (responseParts.Length <= NumSegmentsIndex)
                return false;

            int numSegments = 0;
            if (!int.TryParse(responseParts[NumSegmentsIndex], out numSegments))
                return false;

            // A zero or negative segment count needs no further fields, so any reply reaching this
            // point is accepted.
            if (numSegments <= 0) //0 segments is valid.
                return true;

            int segmentOffset = BaseResponseParts;
            for (int j = 0; j < numSegments; j++)
            {
                if (!CheckSegment(responseParts, segmentOffset))
                    return false;
                // Steps to the next segment; int.Parse cannot fail here because CheckSegment
                // already parsed the same field with TryParse.
                segmentOffset += BasePartsPerSegment + PartsPerPacket * int.Parse(responseParts[segmentOffset + NumPacketsIndex]);
            }

            return true;
        }

        private bool CheckSegment(string[] parts, int index)
        {
            if (parts.Length <= index + NumPacketsIndex)
                return false;
            
            int numPackets = 0;
            if (!int.TryParse(parts[index + NumPacketsIndex], out numPackets))
                return false;

            // For example, a segment at offset 2 with 3 packets needs the reply to hold 2
            // + 5 + 12 = 19 fields.
            index = index + BasePartsPerSegment + (PartsPerPacket * numPackets);

            // Fields beyond the last segment are tolerated, since only a minimum length is
            // required.
            return parts.Length >= index;
        }
    }
}
