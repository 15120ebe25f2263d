namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from the <see cref="BtTransmitPowerPacketResult"/> results.
    /// </summary>
    internal class BtTransmitPowerPacketResultTypeConverter : CSVDoubleResponseParser<BtTransmitPowerPacketResult>
    {
        #region Constants
        /// <summary>
        /// A transmit power packet reply must hold this many values.
        /// </summary>
        private const int BaseResponseParts = 7;
        #endregion

        #region Overrides
        /// <summary>
        /// Constructor.
        /// </summary>
        public BtTransmitPowerPacketResultTypeConverter() : base(BaseResponseParts) { }
        #endregion

    }
}
