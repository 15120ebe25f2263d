/*
 * Binds WlanASpectrumLimits to the generic CSV parser for doubles, expecting eight response parts.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {

    internal class WlanASFLimitConverter : CSVResponseParser<WlanASpectrumLimits, double> {
        private const int ResponseParts = 8;

        public WlanASFLimitConverter()
            : base(ResponseParts) {
        }
    }
}
