/*
 * Describes one OFDM result: identifying indices and counts, frequency and clock tolerances, EVM
 * figures in dB and percent, imbalance and phase values, pass flags, and the packet numbers of the
 * EVM extremes.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(WlanOfdmSUBCarrierTYPEResultTypeConverter))]
    public class WlanOfdmSUBCarrierTYPEResult {
        internal WlanOfdmSUBCarrierTYPEResult(double[] values) {
        }

        /// <summary>
        /// All setters are private, so only this class can assign these values.
        /// </summary>
        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public int ExtensionCode { get; private set; }
        public int NumberOfSubCarriers { get; private set; }
        public int NumberOfSymbols { get; private set; }
        public double CentreFrequencyLeakage { get; private set; }
        public double SymbolClockFrequencyTolerancePpm { get; private set; }
        public double CentreFrequencyTolerancePpm { get; private set; }
        public double CentreFrequencyToleranceHz { get; private set; }
        /// <summary>
        /// EVM is carried twice for each of max, min and average: once in dB and once in percent.
        /// </summary>
        public double EvmMaxdB { get; private set; }
        public double EvmMaxPct { get; private set; }
        public double EvmMindB { get; private set; }
        public double EvmMinPct { get; private set; }
        public double EvmAvgdB { get; private set; }
        public double EvmAvgPct { get; private set; }
        public double AmplitudeImbalance { get; private set; }
        public double PhaseImbalance { get; private set; }
        public double PhaseError { get; private set; }
        /// <summary>
        /// Pass flags are grouped here, while the unused tone pairs below keep each value next to
        /// its own flag.
        /// </summary>
        public bool EvmPassed { get; private set; }
        public bool CentreFrequencyTolerancePassed { get; private set; }
        public bool CentreFrequencyLeakagePassed { get; private set; }
        public bool SpectralFlatnessPassed { get; private set; }
        public bool SymbolClockFrequencyTolerancePassed { get; private set; }
        /// <summary>
        /// These give the packet where the highest and lowest EVM occurred.
        /// </summary>
        public int MaxEvmPacketNumber { get; private set; }
        public int MinEvmPacketNumber { get; private set; }
        public double UnusedToneError { get; private set; }
        public bool UnusedToneErrorPassed { get; private set; }
        public double UnusedToneErrorProfile { get; private set; }
        public bool UnusedToneErrorProfilePassed { get; private set; }
    }
}
