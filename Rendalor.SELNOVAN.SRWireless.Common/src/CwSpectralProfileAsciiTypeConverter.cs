/*
 * Accepts an ASCII spectral profile response only when its field count equals the three header
 * fields plus the point count given in the third field.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for the CW spectral profile in ASCII: segment, packet, point count, then the points.
    /// </summary>
    internal class CwSpectralProfileAsciiTypeConverter : CSVDoubleResponseParser<CwSpectralProfileAscii>
    {
        private const int BaseResponseParts = 3;
        private const int NumPointsIndex = 2;

        public CwSpectralProfileAsciiTypeConverter() : base(BaseResponseParts) { }

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string response = value as string;
            if (response == null)
                return false;

            string[] parts = response.Split(',');
            int numberOfPoints;
            if (parts.Length > NumPointsIndex && int.TryParse(parts[NumPointsIndex], out numberOfPoints))
                return parts.Length == BaseResponseParts + numberOfPoints;
            return false;
        }
    }
}
