using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for Ofdm EVM, Spectral Flatness, Inband Spurious Limits</summary>
    internal class WlanOfdmEvmSpectralFlatnessLimitsTypeConverter : CSVDoubleResponseParser<WlanOfdmEvmSpectralFlatnessLimits>
    {
        /// <summary>
        /// Exactly eight limit fields are passed to the base parser.
        /// </summary>
        private const int ResponseParts = 8;

        /// <summary>Initializes a new instance of the <see cref="WlanOfdmEvmSpectralFlatnessLimitsTypeConverter"/> class.</summary>
        /// <remarks>Creation Date: 10/11/2014</remarks>
        public WlanOfdmEvmSpectralFlatnessLimitsTypeConverter() :
            base(ResponseParts)
        {
        }
    }
}
