using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for the BT BR 20 dB bandwidth summary: the packet layout (7 parts and the points) plus the
    /// worst case packet number.
    /// </summary>
    internal class BtBr20dBBandwidthSummaryResultTypeConverter : CSVDoubleResponseParser<BtBr20dBBandwidthSummaryResult>
    {
        private const int BaseResponseParts = 8;
        private const int NumPointsIndex = 6;

        public BtBr20dBBandwidthSummaryResultTypeConverter() : base(BaseResponseParts) { }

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
