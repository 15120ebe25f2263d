namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Class to convert the pattern info returned by Get:PLO:ARD:Read:INFO? (csv formatted string)
    /// into an array of strings.
    /// </summary>
    internal class ArbWaveformPatternInfoTypeConverter : CSVResponseParser<ArbWaveformPatternInfo, string>
    {
        /// <summary>
        /// Total number of expected parameters.
        /// </summary>
        private const int BaseResponseParts = 3;

        /// <summary>
        /// Initializes a new instance of the ArbWaveformPatternInfoTypeConverter class.
        /// </summary>
        public ArbWaveformPatternInfoTypeConverter()
            : base(BaseResponseParts)
        {
        }
    }
}
