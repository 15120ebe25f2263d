namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response into a BtEdrDifferentialPhaseEncodingPacketResult
    /// </summary>
    internal class BtEdrDifferentialPhaseEncodingPacketResultTypeConverter : CSVDoubleResponseParser<BtEdrDifferentialPhaseEncodingPacketResult>
    {
        /// <summary>
        /// The response has a fixed layout of 6 values and no variable part.
        /// </summary>
        private const int BaseResponseParts = 6;

        /// <summary>
        /// Initializes a new instance of the <see cref="BtEdrDifferentialPhaseEncodingPacketResultTypeConverter"/> class.
        /// </summary>
        public BtEdrDifferentialPhaseEncodingPacketResultTypeConverter()
            : base(BaseResponseParts)
        {
        }
    }
}
