namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response into a BtCarrierDriftSummaryResult
    /// </summary>
    internal class BtCarrierDriftSummaryResultTypeConverter : CSVDoubleResponseParser<BtCarrierDriftSummaryResult>
    {
        /// <summary>
        /// The response has a fixed layout of 10 values and no variable part.
        /// </summary>
        private const int BaseResponseParts = 10;

        /// <summary>
        /// Initializes a new instance of the <see cref="BtCarrierDriftSummaryResultTypeConverter"/> class.
        /// </summary>
        public BtCarrierDriftSummaryResultTypeConverter()
            : base(BaseResponseParts)
        {
        }
    }
}
