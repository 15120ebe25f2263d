/*
 * Parses replies as doubles; the base check requires exactly four comma separated fields.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class BtIcftPacketResultTypeConverter : CSVDoubleResponseParser<BtIcftPacketResult>
    {
        private const int BaseResponseParts = 4;

        public BtIcftPacketResultTypeConverter() : base(BaseResponseParts) { }
    }
}
