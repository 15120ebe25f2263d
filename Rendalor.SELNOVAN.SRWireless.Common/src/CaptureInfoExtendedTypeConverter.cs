/*
 * Validates a comma-separated capture info response with a variable-length layout before the CSV
 * parser base converts it: three header parts, then six parts per segment plus four per packet.
 * IsValid reads the segment count from part 2 and loops over segments. CheckSegment confirms that
 * each segment's packet count parses and that enough parts remain, and the loop then skips to the
 * next segment using that same count.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class CaptureInfoExtendedTypeConverter : CSVResponseParser<CaptureInfoExtended, int>
    {
        private const int BaseResponseParts = 3;
        private const int BasePartsPerSegment = 6;
        private const int PartsPerPacket = 4;
        private const int NumSegmentsIndex = 2;
        private const int NumPacketsIndex = 4;
        private const int SegmentStatusIndex = 1;
        public CaptureInfoExtendedTypeConverter() : base(BaseResponseParts)
        {
        }
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var response = value as string;
            if (response == null)
            {
                return false;
            }
            // A null or non-string value has already returned false, and splitting always yields
            // at least one part.
            var parts = response.Split(',');
            if (parts.Length > NumSegmentsIndex)
            {
                int numSegments;
                if (int.TryParse(parts[NumSegmentsIndex], out numSegments))
                {
                    // A segment count of zero or less is accepted once the count parses, with no
                    // further checks.
                    if (numSegments > 0)
                    {
                        var currentIndex = BaseResponseParts;
                        // currentIndex is advanced past each segment, so every segment is checked.
                        for (var segmentIndex = 0; segmentIndex < numSegments; segmentIndex++)
                        {
                            if (!CheckSegment(parts, currentIndex))
                            {
                                return false;
                            }
                            // int.Parse cannot throw here because CheckSegment has just parsed
                            // this same part, and the next segment starts 6 + 4 × packets parts
                            // later.
                            currentIndex = currentIndex + BasePartsPerSegment + (PartsPerPacket * int.Parse(parts[currentIndex + NumPacketsIndex]));
                        }
                        return true;
                    }
                    return true;
                }
            }
            return false;
        }
        private bool CheckSegment(string[] parts, int index)
        {
            // The packet count sits four parts into the segment, so that part must exist before it
            // is parsed.
            if (parts.Length > index + NumPacketsIndex)
            {
                int numPackets;
                if (int.TryParse(parts[index + NumPacketsIndex], out numPackets))
                {
                    // For example, index 3 with 2 packets gives 3 + 6 + 8 = 17, and at least 17
                    // parts are required.
                    index = index + BasePartsPerSegment + (PartsPerPacket * numPackets);
                    return parts.Length >= index;
                }
            }
            return false;
        }
    }
}
