namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class CaptureTimeTypeConverter : CSVResponseParser<CaptureTime, double>
    {
        /// <summary>
        /// The reply must have exactly 2 fields, parsed as doubles without NaN marker handling.
        /// </summary>
        private const int ResponseParts = 2;

        public CaptureTimeTypeConverter() : base(ResponseParts) { }
    }
}
