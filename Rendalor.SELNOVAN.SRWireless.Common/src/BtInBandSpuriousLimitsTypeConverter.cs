/*
 * Parses replies as doubles; the base check requires exactly three comma separated fields.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class BtInBandSpuriousLimitsTypeConverter : CSVDoubleResponseParser<BtInBandSpuriousLimits>
    {
        private const int ResponseParts = 3;

        public BtInBandSpuriousLimitsTypeConverter() : base(ResponseParts) { }
    }
}
