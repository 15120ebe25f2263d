/*
 * Extends the EDR modulation result with worst-case values. After the base constructor runs,
 * fourteen more entries are read: seven measurements followed by the packet number where each
 * worst case occurred.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(BtEdrModulationSummaryResultTypeConverter))]
    public class BtEdrModulationSummaryResult : BtEdrModulationResult {
        internal BtEdrModulationSummaryResult(double[] values)
            : base(values) {

            // index is not declared in this class, so it is an inherited member. Reading continues
            // from whatever position it holds when the base constructor returns, and these
            // fourteen entries must sit right after that point in the array.
            WorstCaseInitialFrequencyError = values[index++];
            WorstCaseFrequencyError = values[index++];
            WorstCaseBlockFrequencyError = values[index++];
            WorstCaseRmsDevm = values[index++];
            WorstCasePeakDevm = values[index++];
            WorstCasePctSymbolsLtLimit = values[index++];
            WorstCaseGuardInterval = values[index++];

            // Packet numbers come in the same order as the seven measurements above, so the Nth
            // number belongs to the Nth measurement; casting truncates, so 5.0 gives 5.
            WorstCaseInitialFrequencyErrorPacketNum = (int)values[index++];
            WorstCaseFrequencyErrorPacketNum = (int)values[index++];
            WorstCaseBlockFrequencyErrorPacketNum = (int)values[index++];
            WorstCaseRmsDevmPacketNum = (int)values[index++];
            WorstCasePeakDevmPacketNum = (int)values[index++];
            WorstCasePctSymbolsLtLimitPacketNum = (int)values[index++];
            WorstCaseGuardIntervalPacketNum = (int)values[index++];
        }

        public double WorstCaseInitialFrequencyError { get; private set; }
        public double WorstCaseFrequencyError { get; private set; }
        public double WorstCaseBlockFrequencyError { get; private set; }
        public double WorstCaseRmsDevm { get; private set; }
        public double WorstCasePeakDevm { get; private set; }
        public double WorstCasePctSymbolsLtLimit { get; private set; }
        public double WorstCaseGuardInterval { get; private set; }

        public int WorstCaseInitialFrequencyErrorPacketNum { get; private set; }
        public int WorstCaseFrequencyErrorPacketNum { get; private set; }
        public int WorstCaseBlockFrequencyErrorPacketNum { get; private set; }
        public int WorstCaseRmsDevmPacketNum { get; private set; }
        public int WorstCasePeakDevmPacketNum { get; private set; }
        public int WorstCasePctSymbolsLtLimitPacketNum { get; private set; }
        public int WorstCaseGuardIntervalPacketNum { get; private set; }
    }
}
