/*
 * Supplies the shared CSV double parser for Ble2LeInBandEmissionsLimits, fixing the expected
 * response part count at three.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    internal class Ble2LeInBandEmissionsLimitsTypeConverter : CSVDoubleResponseParser<Ble2LeInBandEmissionsLimits> {

        private const int ResponseParts = 3;

        public Ble2LeInBandEmissionsLimitsTypeConverter()
            : base(ResponseParts) {
        }
    }
}
