/*
 * Packet-level in-band spurious result that forwards its values unchanged to the base class and
 * adds only a type converter.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(BtInBandSpuriousPacketResultTypeConverter))]
    public class BtInBandSpuriousPacketResult : BtInBandSpuriousResult {
        internal BtInBandSpuriousPacketResult(double[] values)
            : base(values) {
        }
    }
}
