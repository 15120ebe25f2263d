using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for Wlan Ofdm Phase Error Vs Symbol type.</summary>
    internal class WlanOfdmPhaseErrorVsSymbolResultTypeConverter : CSVDoubleResponseParser<WlanOfdmPhaseErrorVsSymbolResult>
    {
        private const int BaseResponseParts = 4;
        private const int NumPointsIndex = 3;

        public WlanOfdmPhaseErrorVsSymbolResultTypeConverter()
            : base(BaseResponseParts)
        {
        }

        /// <summary>Determines whether [is valid] [the specified context].</summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if [is valid] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>Creation Date: 17/03/2014</remarks>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            bool validType = false;

            string convertTypeCast = value as string;
            if (convertTypeCast != null)
            {
                // "SegmentIndex,PacketIndex,ExtensionCode,NumberOfPointTable(N),
                // {{
                //     PhaseOffsetTablePoint,
                // }} N                
                string[] parts = convertTypeCast.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Empty entries are dropped before counting.
                if (parts.Length > NumPointsIndex)
                {
                    int numPoints;
                    if (Int32.TryParse(parts[NumPointsIndex], out numPoints))
                    {
                        // The field count must equal 4 + N exactly. For example, N = 6 needs 10
                        // fields.
                        if (parts.Length == BaseResponseParts + numPoints)
                        {
                            validType = true;
                        }
                    }
                }
            }

            return validType;
        }
    }
}
