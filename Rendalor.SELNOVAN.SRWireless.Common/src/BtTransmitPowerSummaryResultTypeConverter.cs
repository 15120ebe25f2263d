/*
 * Parses replies as doubles; the base check accepts a reply only with exactly ten fields.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class BtTransmitPowerSummaryResultTypeConverter : CSVDoubleResponseParser<BtTransmitPowerSummaryResult>
    {
        private const int BaseResponseParts = 10;

        public BtTransmitPowerSummaryResultTypeConverter() : base(BaseResponseParts) { }
    }
}
