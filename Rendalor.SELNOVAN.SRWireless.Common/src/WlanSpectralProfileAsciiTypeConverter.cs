using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for Spectral Profile ASCII type.</summary>
    internal class WlanSpectralProfileAsciiTypeConverter : CSVDoubleResponseParser<WlanSpectralProfileAscii>
    {
        private const int BaseResponseParts = 3;
        private const int NumGatesIndex = 2;
        private const int GateNumPointsIndex = 2;

        private const int BaseResponsePartsPerGate = 3;


        public WlanSpectralProfileAsciiTypeConverter()
            : base(BaseResponseParts)
        {
        }

        /// <summary>Determines whether [is valid] [the specified context].</summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if [is valid] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>Creation Date: 08/09/2014</remarks>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            bool validType = false;

            string convertTypeCast = value as string;
            if (convertTypeCast != null)
            {
                // "SegmentIndex,PacketIndex,NumberOfGates
                // {{
                // GateNumber,NumberOfPoints,
                // Bandwidth,CarrierFrequency,BaseFrequency,FrequencySpacing,
                // FrequencyPoint0,...,FrequencyPointN,
                // AveragePower0,...AveragePowerN,
                // PeakPower0,...PeakPowerN  
                // }} for each gate
       
                int index = BaseResponseParts;

                string[] parts = convertTypeCast.Split(new char[] { ',' });
                if (parts.Length > NumGatesIndex)
                {
                    int numGates;
                    if (Int32.TryParse(parts[NumGatesIndex], out numGates))
                    {
                        // Zero or negative gate counts skip the gate checks and still pass.
                        if (numGates > 0)
                        {
                            for (int i = 0; i < numGates; i++)
                            {
                                if (!CheckGate(parts, index))
                                {
                                    return false;   // Invalid type
                                }
                                index += BaseResponsePartsPerGate + Int32.Parse(parts[index + GateNumPointsIndex]);
                            }
                        }
                        validType = true;
                    }
                }
            }

            return validType;
        }

        /// <summary>
        /// The gate's point count is at index + 2, and the gate needs index + 3 + count fields. For
        /// example, index 3 with 5 points needs at least 11 fields.
        /// </summary>
        private bool CheckGate(string[] parts, int index)
        {
            // Check whether there are enough parts in the response for the supplied profile points count.
            // If not, this is a malformed response and we cannot convert it.

            if (parts.Length > index + GateNumPointsIndex)
            {
                int numPoints;
                if (Int32.TryParse(parts[index + GateNumPointsIndex], out numPoints))
                {
                    index = index + BaseResponsePartsPerGate + numPoints;
                    return (parts.Length >= index);
                }
            }

            return false;
        }
    }
}
