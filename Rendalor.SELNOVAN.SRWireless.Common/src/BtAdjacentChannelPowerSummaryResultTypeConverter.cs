/*
 * Binds BtAdjacentChannelPowerSummaryResult to the shared CSV double parser, passing thirty-six as
 * the base response part count.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    internal class BtAdjacentChannelPowerSummaryResultTypeConverter : CSVDoubleResponseParser<BtAdjacentChannelPowerSummaryResult> {

        private const int BaseResponseParts = 36;

        public BtAdjacentChannelPowerSummaryResultTypeConverter()
            : base(BaseResponseParts) {
        }
    }
}
