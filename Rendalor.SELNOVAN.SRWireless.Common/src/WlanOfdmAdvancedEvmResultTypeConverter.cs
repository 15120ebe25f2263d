/*
 * Checks whether a comma-separated advanced EVM response has exactly the length that its own
 * header declares. Fields 2 to 5 hold four counts. The response is valid only when its total part
 * count equals those four counts plus the six header fields. Conversion itself is left to the CSV
 * double parser base, which receives the six-field base count.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for Wlan OFDM Advanced EVM type.</summary>
    internal class WlanOfdmAdvancedEvmResultTypeConverter : CSVDoubleResponseParser<WlanOfdmAdvancedEvmResult>
    {
        /// <summary>
        /// There are six fixed header fields, and the four count fields sit at indexes 2 to 5
        /// within them.
        /// </summary>
        private const int BaseResponseParts = 6;
        private const int NumSymbolsIndex = 2;
        private const int NumDataSubCarriersIndex = 3;
        private const int NumPilotSubCarriersIndex = 4;
        private const int NumSubCarriersIndex = 5;

        public WlanOfdmAdvancedEvmResultTypeConverter()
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
                // Empty entries are dropped before counting. As a result, "1,,2" counts as two
                // parts and a trailing comma adds nothing.
                string[] parts = convertTypeCast.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // There must be more than five parts so that index 5 exists. Any count that fails
                // to parse leaves the result false.
                if (parts.Length > NumSubCarriersIndex)
                {
                    int numSubCarriers;
                    if (Int32.TryParse(parts[NumSubCarriersIndex], out numSubCarriers))
                    {
                        int numDataSubCarriers;
                        if (Int32.TryParse(parts[NumDataSubCarriersIndex], out numDataSubCarriers))
                        {
                            int numPilotSubCarriers;
                            if (Int32.TryParse(parts[NumPilotSubCarriersIndex], out numPilotSubCarriers))
                            {
                                int numSymbols;
                                if (Int32.TryParse(parts[NumSymbolsIndex], out numSymbols))
                                {
                                    // For example, 2 symbols, 4 data subcarriers, 1 pilot and 5
                                    // subcarriers require exactly 2+4+1+5+6 = 18 parts; 17 or 19
                                    // parts are rejected.
                                    if (parts.Length == numSubCarriers + numDataSubCarriers + numPilotSubCarriers + numSymbols + BaseResponseParts)
                                    {
                                        validType = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return validType;
        }
    }
}
