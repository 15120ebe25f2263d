namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from the <see cref="BtIcftSummaryResult"/> results
    /// that represent a summary results
    /// </summary>
    internal class BtIcftSummaryResultTypeConverter : CSVDoubleResponseParser<BtIcftSummaryResult>
    {

        #region Constants
        /// <summary>
        /// The ICFT summary reply must hold this many values.
        /// </summary>
        private const int BaseResponseParts = 6;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public BtIcftSummaryResultTypeConverter() : base(BaseResponseParts) { }
        #endregion

    }

   
}
