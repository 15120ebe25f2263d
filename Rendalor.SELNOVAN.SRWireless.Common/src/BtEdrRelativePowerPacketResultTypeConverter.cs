using System;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type Converter for BT EDR Relative Power Packet Results
    /// </summary>
    /// <remarks>Creation Date: 09/27/2016 </remarks>
    internal class BtEdrRelativePowerPacketResultTypeConverter : CSVDoubleResponseParser<BtEdrRelativePowerPacketResult>
    {
        /// <summary>
        /// The base parser is given six fields.
        /// </summary>
        private const int BaseResponseParts = 6;

        /// <summary>Initializes a new instance of the <see cref="BtEdrRelativePowerPacketResultTypeConverter"/> class.</summary>
        /// <remarks>Creation Date: 09/27/2016 </remarks>
        public BtEdrRelativePowerPacketResultTypeConverter()
            : base(BaseResponseParts)
        {
        }
    }
}
