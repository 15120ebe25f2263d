/*
 * Before the CSV base parses an IQ info response, this checks that the response has exactly the
 * number of comma-separated parts its header implies: an extension code, a segment count, then a
 * fixed-size block per segment.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class IqInfoTypeConverter : CSVResponseParser<IqInfo, int>
    {
        private const int BaseResponseParts = 2;
        private const int BasePartsPerSegment = 4;
        private const int ExtensionCodeIndex = 0;
        private const int NumSegmentsIndex = 1;
        public IqInfoTypeConverter() : base(BaseResponseParts)
        { }
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            var response = value as string;
            if (response == null)
            {
                return false;
            }
            var parts = response.Split(',');
            if (parts.Length < BaseResponseParts)
            {
                return false;
            }
            int extensionCode = 0;
            var result = int.TryParse(parts[ExtensionCodeIndex], out extensionCode);
            if (!result)
            {
                return false;
            }
            int numSegments = 0;
            result = int.TryParse(parts[NumSegmentsIndex], out numSegments);
            if (!result)
            {
                return false;
            }
            // Each segment has four parts, plus two when extension bit 0 is set and one when bit 1
            // is set, so code 3 with 2 segments needs 2 + 7 × 2 = 16 parts.
            var expectedPartsCount = BasePartsPerSegment;
            if ((extensionCode & 1) == 1)
            {
                expectedPartsCount += 2;
            }
            if ((extensionCode & 2) == 2)
            {
                expectedPartsCount += 1;
            }
            // A segment count of zero or less accepts any response with at least two parts, and
            // otherwise the part count must match exactly.
            return numSegments <= 0 || parts.Length == BaseResponseParts + (expectedPartsCount * numSegments);
        }
    }
}
