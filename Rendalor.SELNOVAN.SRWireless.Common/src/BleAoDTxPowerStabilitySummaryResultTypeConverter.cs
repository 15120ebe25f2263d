/*
 * Binds BleAoDTxPowerStabilitySummaryResult to the shared CSV double parser, passing eleven as the
 * base response part count.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    internal class BleAoDTxPowerStabilitySummaryResultTypeConverter : CSVDoubleResponseParser<BleAoDTxPowerStabilitySummaryResult> {
        private const int BaseResponseParts = 11;

        public BleAoDTxPowerStabilitySummaryResultTypeConverter()
            : base(BaseResponseParts) {
        }
    }
}
