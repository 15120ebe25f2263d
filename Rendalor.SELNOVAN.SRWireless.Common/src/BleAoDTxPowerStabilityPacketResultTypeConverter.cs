using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type Converter for Ble AoD Transmit Power Stability Packet Results
    /// </summary>
    /// <remarks>Creation Date: 15/06/2019 </remarks>
    internal class BleAoDTxPowerStabilityPacketResultTypeConverter : CSVDoubleResponseParser<BleAoDTxPowerStabilityPacketResult>
    {
        /// <summary>
        /// The base parser is given eleven fields for this result.
        /// </summary>
        private const int BaseResponseParts = 11;

        /// <summary>Initializes a new instance of the <see cref="BleAoDTxPowerStabilityPacketResultTypeConverter"/> class.</summary>
        /// <remarks>Creation Date: 15/06/2019 </remarks>
        public BleAoDTxPowerStabilityPacketResultTypeConverter()
            : base(BaseResponseParts)
        {
        }
    }
}
