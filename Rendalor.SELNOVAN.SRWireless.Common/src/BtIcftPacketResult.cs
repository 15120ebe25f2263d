/*
 * Packet-level ICFT result that passes its values straight to the base class, adding only its type
 * converter.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(BtIcftPacketResultTypeConverter))]
    public class BtIcftPacketResult : BtIcftResult {
        internal BtIcftPacketResult(double[] values)
            : base(values) {
        }
    }
}
