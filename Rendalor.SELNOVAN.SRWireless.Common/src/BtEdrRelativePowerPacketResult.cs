/*
 * Packet-level EDR relative power result that passes its values unchanged to the base class and
 * adds only a type converter.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(BtEdrRelativePowerPacketResultTypeConverter))]
    public class BtEdrRelativePowerPacketResult : BtEdrRelativePowerResult {
        internal BtEdrRelativePowerPacketResult(double[] values)
            : base(values) {
        }
    }
}
