using System;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type Converter for Ble Transmit Power Segment Summary Results
    /// </summary>
    /// <remarks>Creation Date: 08/25/2016 </remarks>
    internal class BleTransmitPowerSummaryResultTypeConverter : CSVDoubleResponseParser<BleTransmitPowerSummaryResult>
    {
        /// <summary>
        /// The base parser is given ten fields.
        /// </summary>
        private const int BaseResponseParts = 10;

        /// <summary>Initializes a new instance of the <see cref="BleTransmitPowerSummaryResultTypeConverter"/> class.</summary>
        /// <remarks>Creation Date: 08/30/2016 </remarks>
        public BleTransmitPowerSummaryResultTypeConverter()
            : base(BaseResponseParts)
        {
        }
    }
}
