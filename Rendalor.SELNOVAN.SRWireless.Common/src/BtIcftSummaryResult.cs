/*
 * Adds worst-case ICFT fields read from fixed positions after the base constructor runs.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(BtIcftSummaryResultTypeConverter))]
    public class BtIcftSummaryResult : BtIcftResult {
        internal BtIcftSummaryResult(double[] values)
            : base(values) {
            // The start is fixed: entry 4 is the worst case and entry 5 its packet number.
            var i = 4;
            WorstCaseIcft = values[i++];
            WorstCaseIcftPacketNum = (int)values[i++];
        }
        public double WorstCaseIcft { get; private set; }
        public double WorstCaseIcftPacketNum { get; private set; }
    }
}
