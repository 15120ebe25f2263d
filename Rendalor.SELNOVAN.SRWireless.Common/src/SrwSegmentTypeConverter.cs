namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses describing a capture segment.
    /// </summary>
    internal class SrwSegmentTypeConverter : CSVResponseParser<CaptureInfo, int>
    {
        #region Constants
        /// <summary>
        /// A segment reply must hold exactly two integers.
        /// </summary>
        private const int ResponseParts = 2;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public SrwSegmentTypeConverter() : base(ResponseParts) { }
        #endregion
    }
}
