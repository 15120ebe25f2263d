/*
 * Packet-level differential phase encoding result that forwards its value array unchanged to the
 * base result and only adds its own type converter.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(BtEdrDifferentialPhaseEncodingPacketResultTypeConverter))]
    public class BtEdrDifferentialPhaseEncodingPacketResult : BtEdrDifferentialPhaseEncodingResult {
        internal BtEdrDifferentialPhaseEncodingPacketResult(double[] values)
            : base(values) {
        }
    }
}
