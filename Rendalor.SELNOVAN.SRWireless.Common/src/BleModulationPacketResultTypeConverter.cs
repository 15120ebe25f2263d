namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response into a BleModulationPacketResult
    /// </summary>
    internal class BleModulationPacketResultTypeConverter : CSVDoubleResponseParser<BleModulationPacketResult>
    {
        /// <summary>
        /// The response has a fixed layout of 12 values and no variable part.
        /// </summary>
        private const int BaseResponseParts = 12;

        /// <summary>
        /// Initializes a new instance of the <see cref="BleModulationPacketResultTypeConverter"/> class.
        /// </summary>
        public BleModulationPacketResultTypeConverter()
            : base(BaseResponseParts)
        {
        }
    }
}
