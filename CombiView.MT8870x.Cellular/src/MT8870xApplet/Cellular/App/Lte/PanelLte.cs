/*
 * Sets up the LTE measurement panel: many public on/off flags, public segment objects, and a large
 * set of private FundamentalResult entries. Each entry is built from a display label and a .NET
 * numeric format pattern, and most groups come in a plain, a PCC and an SCC1 copy. The constructor
 * passes "LTE" to BasePanel and creates SegmentSem with a reference to the panel. It then runs
 * application, panel, segment, graph and fundamental setup in a fixed order, with one step gated
 * by the version rank from checkAplVer. Before the first draw it disables and hides the PCC and
 * SCC1 graphs and sets ContiguousCC to Off, so the first draw sees that state.
 */
using System.Collections.Generic;

using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public partial class PanelLte : BasePanel
    {
        #region

        /// <summary>
        /// Every flag in this block is a public, writable bool that starts true, so anything that
        /// reads one sees the on state until some code clears it. The constructor body assigns none
        /// of them directly. Because they are plain fields and not properties, writing one raises
        /// no notification by itself; any reaction to a change has to come from code that reads the
        /// field later.
        /// </summary>
        public bool ChCodingState = true;
        public bool MeasurementCarrierState = true;
        public bool UpLinkChannelState = true;
        /// <summary>
        /// The _SCC1 flags are separate booleans next to their main-carrier names. Clearing
        /// UpLinkChannelState leaves UpLinkChannelState_SCC1 true, and the reverse holds too. A
        /// change meant to apply to both carriers has to write both fields; writing only one leaves
        /// the two out of step.
        /// </summary>
        public bool UpLinkChannelState_SCC1 = true;
        public bool DownlinkChannelState = true;
        public bool CbwState = true;
        public bool CbwState_SCC1 = true;
        public bool InputLevelState = true;
        public bool InputLevelState_SCC1 = true;
        public bool FrequencyState = true;
        public bool FrequencyState_SCC1 = true;
        public bool FrameStructureState = true;
        public bool FrameStructureState_SCC1 = true;
        public bool UlRmcConfigurationState = true;
        public bool UlRmcModulationState = true;
        public bool UlRmcModulationState_SCC1 = true;
        public bool UlRmcNumberOfRBState = true;
        public bool UlRmcNumberOfRBState_SCC1 = true;
        public bool UlRmcStartingRBState = true;
        public bool UlRmcStartingRBState_SCC1 = true;
        public bool NrbCqiState = true;
        public bool SCFDMASymbolPositionState = true;
        public bool LongSpanSearchState = true;
        public bool GroupHoppingState = true;
        public bool FrequencyErrorRangeState = true;
        /// <summary>
        /// The _old and the current uplink-downlink configuration flags are two independent fields
        /// that both start true. Setting one to false does not touch the other, so code that reads
        /// only one of them will not see a change made to the other.
        /// </summary>
        public bool UplinkDownlinkConfiguration_oldState = true;
        public bool UplinkDownlinkConfigurationState = true;
        public bool TriggerSourceState = true;
        public bool TriggerLevelState = true;
        public bool TriggerDelayState = true;
        public bool TriggerTimeoutState = true;
        public bool CellIDState = true;
        public bool CellIDState_SCC1 = true;
        public bool CyclicShiftState = true;
        public bool DeltaSSState = true;
        public bool UlAdditionalSpectrumEmissionState = true;
        public bool OperationBandState = true;
        public bool OperationBandState_SCC1 = true;
        public bool TestEnvironmentState = true;
        public bool FrequencyInbandLeakState = true;
        public bool TemplateInbandLeakState = true;
        public bool TemplateInbandLeakState_SCC1 = true;
        public bool LossTableState_SCC1 = true;

        /// <summary>
        /// The segments are public and built by field initializers. C# runs those initializers
        /// before the base constructor and before the constructor body, so each segment already
        /// holds an object when BasePanel and _InitSegments run. Any later read of one of these
        /// fields sees whatever instance was last assigned to it, including one assigned from
        /// outside the class.
        /// </summary>
        public SegmentPort SegPort = new SegmentPort();
        public SegmentPort00 SegPort00 = new SegmentPort00();
        public SegmentVsgAWGN SegVsg = new SegmentVsgAWGN();
        public SegmentFundamental SegAvg = new SegmentFundamental();
        public Common.UI.SegmentObw SegObw = new Common.UI.SegmentObw();
        public SegMod SegMa = new SegMod();

        /// <summary>
        /// Each FundamentalResult gets a label and a .NET composite format pattern. Given to
        /// string.Format, {0:F2} prints two fixed decimals, so -3.456 reads "-3.46" and 12 reads
        /// "12.00". This first pair holds the plain-carrier power results. The _PCC and _SCC1 pairs
        /// below repeat the same label text.
        /// </summary>
        private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power", "{0:F2}");
        private FundamentalResult _FdmtlPm_ChannelPower = new FundamentalResult("Channel Power", "{0:F2}");
        /// <summary>
        /// The _PCC pair uses the same labels word for word as the plain pair, so the label text
        /// cannot tell a plain Tx Power apart from a PCC Tx Power. Only the field that holds the
        /// object separates the carriers, so keep the field names straight when wiring results.
        /// </summary>
        private FundamentalResult _FdmtlPm_TxPower_PCC = new FundamentalResult("Tx Power", "{0:F2}");
        private FundamentalResult _FdmtlPm_ChannelPower_PCC = new FundamentalResult("Channel Power", "{0:F2}");
        /// <summary>
        /// This is the third pair built from the same arguments. These are separate instances from
        /// the plain and PCC pairs, so the three carriers each keep their own power objects even
        /// though their labels match.
        /// </summary>
        private FundamentalResult _FdmtlPm_TxPower_SCC1 = new FundamentalResult("Tx Power", "{0:F2}");
        private FundamentalResult _FdmtlPm_ChannelPower_SCC1 = new FundamentalResult("Channel Power", "{0:F2}");

        /// <summary>
        /// The modulation-analysis group starts here. Carrier Frequency uses {0:F0}, which rounds
        /// to a whole number with no decimal point, so 1950000000.4 prints as "1950000000". The F
        /// format adds no group separators, so the digits run together.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequency = new FundamentalResult("Carrier Frequency", "{0:F0}");
        /// <summary>
        /// The Hz error keeps one decimal and the ppm error two, so 12.34 Hz prints "12.3" and
        /// 0.00617 ppm prints "0.01". Very small ppm values therefore round to "0.00" at this
        /// precision.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz = new FundamentalResult("Carrier Frequency Error[Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm = new FundamentalResult("Carrier Frequency Error[ppm]", "{0:F2}");
        /// <summary>
        /// The Worst pair uses the same formats as the current pair just above: one decimal for Hz
        /// and two for ppm. A worst reading and a current reading therefore always show the same
        /// precision, which keeps them easy to compare side by side.
        /// </summary>
        private FundamentalResult _FdmtlMa_WorstCarrierFrequencyError_Hz = new FundamentalResult("Worst Carrier Frequency Error[Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_WorstCarrierFrequencyError_ppm = new FundamentalResult("Worst Carrier Frequency Error[ppm]", "{0:F2}");
        /// <summary>
        /// EVM, Reference Signal EVM, Peak Vector Error, Phase Error and Magnitude Error all use
        /// two decimals, so 2.345 prints "2.35" and 0.004 prints "0.00". A change to precision has
        /// to be made on each entry one by one.
        /// </summary>
        private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM", "{0:F2}");
        private FundamentalResult _FdmtlMa_ReferenceSignalEVM = new FundamentalResult("Reference Signal EVM", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakVectorError = new FundamentalResult("Peak Vector Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_PhaseError = new FundamentalResult("Phase Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error", "{0:F2}");
        /// <summary>
        /// Rho is the only modulation entry with five decimals ({0:F5}), so 0.999873 prints
        /// "0.99987". With two decimals, as most neighbours use, it would read "1.00" and hide the
        /// difference.
        /// </summary>
        private FundamentalResult _FdmtlMa_Rho = new FundamentalResult("Rho", "{0:F5}");
        private FundamentalResult _FdmtlMa_CarrierLeakage = new FundamentalResult("Carrier Leakage", "{0:F2}");
        /// <summary>
        /// IQ Imbalance carries its unit in the label, "(dB)". It uses the two-decimal pattern like
        /// most of the group, so -0.237 prints "-0.24".
        /// </summary>
        private FundamentalResult _FdmtlMa_IQImbalanceDb = new FundamentalResult("IQ Imbalance (dB)", "{0:F2}");

        /// <summary>
        /// SCC1 mirrors all thirteen modulation entries with the same labels and formats. Unlike
        /// the power and ACLR groups, the modulation group has no _PCC set, so a PCC modulation
        /// value has no dedicated field here.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequency_SCC1 = new FundamentalResult("Carrier Frequency", "{0:F0}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz_SCC1 = new FundamentalResult("Carrier Frequency Error[Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm_SCC1 = new FundamentalResult("Carrier Frequency Error[ppm]", "{0:F2}");
        private FundamentalResult _FdmtlMa_WorstCarrierFrequencyError_Hz_SCC1 = new FundamentalResult("Worst Carrier Frequency Error[Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_WorstCarrierFrequencyError_ppm_SCC1 = new FundamentalResult("Worst Carrier Frequency Error[ppm]", "{0:F2}");
        private FundamentalResult _FdmtlMa_EVM_SCC1 = new FundamentalResult("EVM", "{0:F2}");
        private FundamentalResult _FdmtlMa_ReferenceSignalEVM_SCC1 = new FundamentalResult("Reference Signal EVM", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakVectorError_SCC1 = new FundamentalResult("Peak Vector Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_PhaseError_SCC1 = new FundamentalResult("Phase Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_MagnitudeError_SCC1 = new FundamentalResult("Magnitude Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_Rho_SCC1 = new FundamentalResult("Rho", "{0:F5}");
        private FundamentalResult _FdmtlMa_CarrierLeakage_SCC1 = new FundamentalResult("Carrier Leakage", "{0:F2}");
        private FundamentalResult _FdmtlMa_IQImbalanceDb_SCC1 = new FundamentalResult("IQ Imbalance (dB)", "{0:F2}");

        /// <summary>
        /// The in-band emissions group has eight entries: General, IQ Image and Carrier Leakage;
        /// three Limit Worst values whose units are written in the labels (dB, dB, dBc); a margin;
        /// and a judgment. All use two decimals, so a margin of 3.005 prints as "3.00" or "3.01"
        /// depending on how the double is stored.
        /// </summary>
        private FundamentalResult _FdmtlIme_General = new FundamentalResult("General", "{0:F2}");
        private FundamentalResult _FdmtlIme_IQImage = new FundamentalResult("IQ Image", "{0:F2}");
        private FundamentalResult _FdmtlIme_CarrierLeakage = new FundamentalResult("Carrier Leakage", "{0:F2}");
        /// <summary>
        /// The Limit Worst entries hold their unit inside the label text. A change of unit means
        /// editing the label string, because the format pattern carries no unit.
        /// </summary>
        private FundamentalResult _FdmtlIme_LimitWorstGeneral = new FundamentalResult("Limit Worst General (dB)", "{0:F2}");
        private FundamentalResult _FdmtlIme_LimitWorstIqImage = new FundamentalResult("Limit Worst IQ Image (dB)", "{0:F2}");
        private FundamentalResult _FdmtlIme_LimitWorstCarrierLeakage = new FundamentalResult("Limit Worst Carrier Leakage (dBc)", "{0:F2}");
        private FundamentalResult _FdmtlIme_Margin = new FundamentalResult("In-Band Emissions Margin (dB)", "{0:F2}");
        /// <summary>
        /// The judgment entry is built with the same numeric two-decimal pattern as the measured
        /// values around it. Nothing here gives it a separate text format.
        /// </summary>
        private FundamentalResult _FdmtlIme_Judgement = new FundamentalResult("Judgment", "{0:F2}");

        /// <summary>
        /// The SCC1 in-band emissions set repeats the eight labels and formats one for one. Like
        /// the modulation group, there is no _PCC copy of the in-band results.
        /// </summary>
        private FundamentalResult _FdmtlIme_General_SCC1 = new FundamentalResult("General", "{0:F2}");
        private FundamentalResult _FdmtlIme_IQImage_SCC1 = new FundamentalResult("IQ Image", "{0:F2}");
        private FundamentalResult _FdmtlIme_CarrierLeakage_SCC1 = new FundamentalResult("Carrier Leakage", "{0:F2}");
        private FundamentalResult _FdmtlIme_LimitWorstGeneral_SCC1 = new FundamentalResult("Limit Worst General (dB)", "{0:F2}");
        private FundamentalResult _FdmtlIme_LimitWorstIqImage_SCC1 = new FundamentalResult("Limit Worst IQ Image (dB)", "{0:F2}");
        private FundamentalResult _FdmtlIme_LimitWorstCarrierLeakage_SCC1 = new FundamentalResult("Limit Worst Carrier Leakage (dBc)", "{0:F2}");
        private FundamentalResult _FdmtlIme_Margin_SCC1 = new FundamentalResult("In-Band Emissions Margin (dB)", "{0:F2}");
        private FundamentalResult _FdmtlIme_Judgement_SCC1 = new FundamentalResult("Judgment", "{0:F2}");

        /// <summary>
        /// Spectrum flatness has eleven entries. They are the R1 +/R1 - pair and its worst value
        /// for the "&gt;=3MHz" range, and the R2 +/R2 - pair and its worst value for "&lt;3MHz".
        /// They are followed by RP1, RP2, RP12, RP21 and a judgment. The range split is written
        /// only in the label text, not in any field that code could test.
        /// </summary>
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1P = new FundamentalResult("Spectrum Flatness (>=3MHz (R1 +))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1M = new FundamentalResult("Spectrum Flatness (>=3MHz (R1 -))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzWorst = new FundamentalResult("Spectrum Flatness (>=3MHz) (Worst)", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2P = new FundamentalResult("Spectrum Flatness (<3MHz (R2 +))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2M = new FundamentalResult("Spectrum Flatness (<3MHz (R2 -))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzLtWorst = new FundamentalResult("Spectrum Flatness (<3MHz) (Worst)", "{0:F2}");
        /// <summary>
        /// The RP entries carry their range or pair in the label, "&gt;=3MHz" for RP1 and
        /// "&lt;3MHz" for RP2. RP12 and RP21 have no range in their labels.
        /// </summary>
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP1 = new FundamentalResult("Spectrum Flatness (>=3MHz (RP1))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP2 = new FundamentalResult("Spectrum Flatness (<3MHz (RP2))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatnessRP12 = new FundamentalResult("Spectrum Flatness (RP12)", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatnessRP21 = new FundamentalResult("Spectrum Flatness (RP21)", "{0:F2}");
        private FundamentalResult _FdmtlSf_Judgement = new FundamentalResult("Judgment", "{0:F2}");

        /// <summary>
        /// SCC1 copies all eleven flatness entries with identical text and two-decimal formatting.
        /// There is no _PCC flatness set.
        /// </summary>
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1P_SCC1 = new FundamentalResult("Spectrum Flatness (>=3MHz (R1 +))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1M_SCC1 = new FundamentalResult("Spectrum Flatness (>=3MHz (R1 -))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzWorst_SCC1 = new FundamentalResult("Spectrum Flatness (>=3MHz) (Worst)", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2P_SCC1 = new FundamentalResult("Spectrum Flatness (<3MHz (R2 +))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2M_SCC1 = new FundamentalResult("Spectrum Flatness (<3MHz (R2 -))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzLtWorst_SCC1 = new FundamentalResult("Spectrum Flatness (<3MHz) (Worst)", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP1_SCC1 = new FundamentalResult("Spectrum Flatness (>=3MHz (RP1))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP2_SCC1 = new FundamentalResult("Spectrum Flatness (<3MHz (RP2))", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatnessRP12_SCC1 = new FundamentalResult("Spectrum Flatness (RP12)", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatnessRP21_SCC1 = new FundamentalResult("Spectrum Flatness (RP21)", "{0:F2}");
        private FundamentalResult _FdmtlSf_Judgement_SCC1 = new FundamentalResult("Judgment", "{0:F2}");

        /// <summary>
        /// The ACLR group has six entries: the E-UTRA low/up pair and the UTRA ACLR1 and ACLR2
        /// low/up pairs. They are declared as E-UTRA LOW, E-UTRA UP, UTRA ACLR2 LOW, ACLR1 LOW,
        /// ACLR1 UP, ACLR2 UP. Each uses two decimals, so -45.678 prints "-45.68".
        /// </summary>
        private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_LOW = new FundamentalResult("E-UTRA ACLR LOW", "{0:F2}");
        private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_UP = new FundamentalResult("E-UTRA ACLR UP", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR2_LOW = new FundamentalResult("UTRA ACLR2 LOW", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR1_LOW = new FundamentalResult("UTRA ACLR1 LOW ", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR1_UP = new FundamentalResult("UTRA ACLR1 UP", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR2_UP = new FundamentalResult("UTRA ACLR2 UP", "{0:F2}");

        /// <summary>
        /// The PCC ACLR set repeats all six labels exactly. As with power, the label text cannot
        /// tell a plain result from a PCC result; only the field can.
        /// </summary>
        private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_LOW_PCC = new FundamentalResult("E-UTRA ACLR LOW", "{0:F2}");
        private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_UP_PCC = new FundamentalResult("E-UTRA ACLR UP", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR2_LOW_PCC = new FundamentalResult("UTRA ACLR2 LOW", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR1_LOW_PCC = new FundamentalResult("UTRA ACLR1 LOW ", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR1_UP_PCC = new FundamentalResult("UTRA ACLR1 UP", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR2_UP_PCC = new FundamentalResult("UTRA ACLR2 UP", "{0:F2}");

        /// <summary>
        /// The SCC1 ACLR set is the third copy of the same six labels and formats. Together with
        /// the plain and PCC sets, the ACLR group exists for all three carriers.
        /// </summary>
        private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_LOW_SCC1 = new FundamentalResult("E-UTRA ACLR LOW", "{0:F2}");
        private FundamentalResult _FdmtlAcp_E_UTRA_ACLR_UP_SCC1 = new FundamentalResult("E-UTRA ACLR UP", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR2_LOW_SCC1 = new FundamentalResult("UTRA ACLR2 LOW", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR1_LOW_SCC1 = new FundamentalResult("UTRA ACLR1 LOW ", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR1_UP_SCC1 = new FundamentalResult("UTRA ACLR1 UP", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR2_UP_SCC1 = new FundamentalResult("UTRA ACLR2 UP", "{0:F2}");

        /// <summary>
        /// Occupied bandwidth and its edges use three decimals ({0:F3}), so 4.4987 prints "4.499".
        /// Only the bandwidth label names a unit, "(MHz)"; Upper Frequency, Lower Frequency and
        /// Center carry none in their text.
        /// </summary>
        private FundamentalResult _FdmtlObw_OccupiedBandwidth = new FundamentalResult("Occupied Bandwidth (MHz)", "{0:F3}");
        private FundamentalResult _FdmtlObw_UpperFrequency = new FundamentalResult("Upper Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_LowerFrequency = new FundamentalResult("Lower Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_Center = new FundamentalResult("Center", "{0:F3}");

        /// <summary>
        /// The PCC occupied-bandwidth set has the same four labels and three-decimal format as the
        /// plain set.
        /// </summary>
        private FundamentalResult _FdmtlObw_OccupiedBandwidth_PCC = new FundamentalResult("Occupied Bandwidth (MHz)", "{0:F3}");
        private FundamentalResult _FdmtlObw_UpperFrequency_PCC = new FundamentalResult("Upper Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_LowerFrequency_PCC = new FundamentalResult("Lower Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_Center_PCC = new FundamentalResult("Center", "{0:F3}");

        /// <summary>
        /// The SCC1 occupied-bandwidth set has the same four entries, so all three carriers have a
        /// bandwidth result.
        /// </summary>
        private FundamentalResult _FdmtlObw_OccupiedBandwidth_SCC1 = new FundamentalResult("Occupied Bandwidth (MHz)", "{0:F3}");
        private FundamentalResult _FdmtlObw_UpperFrequency_SCC1 = new FundamentalResult("Upper Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_LowerFrequency_SCC1 = new FundamentalResult("Lower Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_Center_SCC1 = new FundamentalResult("Center", "{0:F3}");
        /// <summary>
        /// This is a template judgment trio, one per carrier, all labelled "Judgment". These are
        /// separate objects from the Judgement trio further down, even though the on-label words
        /// match apart from spelling, so each trio has to be updated through its own fields.
        /// </summary>
        private FundamentalResult _FdmtlSem_TemplateJudgment = new FundamentalResult("Judgment", "{0:F2}");
        private FundamentalResult _FdmtlSem_TemplateJudgment_PCC = new FundamentalResult("Judgment", "{0:F2}");
        private FundamentalResult _FdmtlSem_TemplateJudgment_SCC1 = new FundamentalResult("Judgment", "{0:F2}");

        /// <summary>
        /// The Sem entries follow one grid: side (Lower/Upper) × kind (offset frequency, peak
        /// level, template frequency, template margin) × index. The summary set has indices F1–F6
        /// for the plain carrier and F1–F4 for PCC and SCC1. The Detail set has F1–F12 and F1–F9.
        /// Frequencies use three decimals, so 2.5049 MHz prints "2.505".
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F1 = new FundamentalResult("Offset Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F2 = new FundamentalResult("Offset Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F3 = new FundamentalResult("Offset Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F4 = new FundamentalResult("Offset Frequency F4 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F5 = new FundamentalResult("Offset Frequency F5 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F6 = new FundamentalResult("Offset Frequency F6 (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The peak levels are in dBm with two decimals, so -42.137 prints "-42.14". The Fn in each
        /// label matches the Fn of the offset-frequency entry above, giving six frequency/level
        /// pairs for the plain carrier's lower side.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F1 = new FundamentalResult("Peak Level F1 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F2 = new FundamentalResult("Peak Level F2 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F3 = new FundamentalResult("Peak Level F3 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F4 = new FundamentalResult("Peak Level F4 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F5 = new FundamentalResult("Peak Level F5 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F6 = new FundamentalResult("Peak Level F6 (Lower)[dBm]", "{0:F2}");

        /// <summary>
        /// PCC has only F1–F4 for the lower offsets, two fewer than the plain carrier. Code that
        /// walks F1–F6 for the plain carrier cannot use the same count for PCC without running past
        /// the fields that exist.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F1_PCC = new FundamentalResult("Offset Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F2_PCC = new FundamentalResult("Offset Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F3_PCC = new FundamentalResult("Offset Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F4_PCC = new FundamentalResult("Offset Frequency F4 (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The PCC lower peak levels F1–F4 pair by index with the four PCC offsets just above, with
        /// the same dBm label and two-decimal format as the plain set.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F1_PCC = new FundamentalResult("Peak Level F1 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F2_PCC = new FundamentalResult("Peak Level F2 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F3_PCC = new FundamentalResult("Peak Level F3 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F4_PCC = new FundamentalResult("Peak Level F4 (Lower)[dBm]", "{0:F2}");

        /// <summary>
        /// SCC1 matches PCC with four lower offset frequencies. The label text is identical to both
        /// the plain and PCC sets, so F3 for each carrier reads the same.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F1_SCC1 = new FundamentalResult("Offset Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F2_SCC1 = new FundamentalResult("Offset Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F3_SCC1 = new FundamentalResult("Offset Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F4_SCC1 = new FundamentalResult("Offset Frequency F4 (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The SCC1 lower peak levels F1–F4 complete the four SCC1 lower frequency/level pairs.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F1_SCC1 = new FundamentalResult("Peak Level F1 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F2_SCC1 = new FundamentalResult("Peak Level F2 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F3_SCC1 = new FundamentalResult("Peak Level F3 (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F4_SCC1 = new FundamentalResult("Peak Level F4 (Lower)[dBm]", "{0:F2}");

        /// <summary>
        /// This trio uses the spelling "Judgement", while the template trio above and the in-band
        /// and flatness entries use "Judgment". A text search for judgment entries needs both
        /// spellings to find all of them.
        /// </summary>
        private FundamentalResult _FdmtlSem_Judgement = new FundamentalResult("Judgement", "{0:F2}");
        private FundamentalResult _FdmtlSemPCC_Judgement = new FundamentalResult("Judgement", "{0:F2}");
        private FundamentalResult _FdmtlSemSCC_Judgement = new FundamentalResult("Judgement", "{0:F2}");
        /// <summary>
        /// Each Sem result list starts empty, not null, because its initializer builds it, so Count
        /// and foreach work before any result is added. There is one summary list per carrier:
        /// plain, PCC and SCC. Its element type is named with the Common.UI prefix, like SegObw.
        /// </summary>
        private List<Common.UI.SpectrumEmissionMaskMHzResult> _LteSpectrumEmissionMaskResult = new List<Common.UI.SpectrumEmissionMaskMHzResult>();
        private List<Common.UI.SpectrumEmissionMaskMHzResult> _LteSpectrumEmissionMaskPCCResult = new List<Common.UI.SpectrumEmissionMaskMHzResult>();
        private List<Common.UI.SpectrumEmissionMaskMHzResult> _LteSpectrumEmissionMaskSCCResult = new List<Common.UI.SpectrumEmissionMaskMHzResult>();
        /// <summary>
        /// The Detail lists follow the same pattern as the summary lists: one per carrier, created
        /// empty, and kept apart from the summary lists. Clearing or filling one does not change
        /// the contents of the others.
        /// </summary>
        private List<Common.UI.SpectrumEmissionMaskMHzResult> _LteSpectrumEmissionMaskDetailResult = new List<Common.UI.SpectrumEmissionMaskMHzResult>();
        private List<Common.UI.SpectrumEmissionMaskMHzResult> _LteSpectrumEmissionMaskDetailPCCResult = new List<Common.UI.SpectrumEmissionMaskMHzResult>();
        private List<Common.UI.SpectrumEmissionMaskMHzResult> _LteSpectrumEmissionMaskDetailSCCResult = new List<Common.UI.SpectrumEmissionMaskMHzResult>();

        /// <summary>
        /// The upper-side offset frequencies F1–F6 mirror the lower side, with three decimals and
        /// an "(Upper)" label. Together with the lower side they give twelve summary offsets for
        /// the plain carrier.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F1 = new FundamentalResult("Offset Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F2 = new FundamentalResult("Offset Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F3 = new FundamentalResult("Offset Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F4 = new FundamentalResult("Offset Frequency F4 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F5 = new FundamentalResult("Offset Frequency F5 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F6 = new FundamentalResult("Offset Frequency F6 (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The upper peak levels F1–F6 pair by index with the upper offsets above. They use the dBm
        /// label and two decimals, so -38.004 prints "-38.00".
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F1 = new FundamentalResult("Peak Level F1 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F2 = new FundamentalResult("Peak Level F2 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F3 = new FundamentalResult("Peak Level F3 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F4 = new FundamentalResult("Peak Level F4 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F5 = new FundamentalResult("Peak Level F5 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F6 = new FundamentalResult("Peak Level F6 (Upper)[dBm]", "{0:F2}");

        /// <summary>
        /// The PCC upper offsets stop at F4, matching the PCC lower side, so PCC has eight summary
        /// offset frequencies in all.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F1_PCC = new FundamentalResult("Offset Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F2_PCC = new FundamentalResult("Offset Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F3_PCC = new FundamentalResult("Offset Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F4_PCC = new FundamentalResult("Offset Frequency F4 (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The PCC upper peak levels F1–F4 pair with the PCC upper offsets above.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F1_PCC = new FundamentalResult("Peak Level F1 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F2_PCC = new FundamentalResult("Peak Level F2 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F3_PCC = new FundamentalResult("Peak Level F3 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F4_PCC = new FundamentalResult("Peak Level F4 (Upper)[dBm]", "{0:F2}");

        /// <summary>
        /// The SCC1 upper offsets also stop at F4, the same shape as PCC.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F1_SCC1 = new FundamentalResult("Offset Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F2_SCC1 = new FundamentalResult("Offset Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F3_SCC1 = new FundamentalResult("Offset Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F4_SCC1 = new FundamentalResult("Offset Frequency F4 (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The SCC1 upper peak levels F1–F4 complete the SCC1 summary frequency/level grid.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F1_SCC1 = new FundamentalResult("Peak Level F1 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F2_SCC1 = new FundamentalResult("Peak Level F2 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F3_SCC1 = new FundamentalResult("Peak Level F3 (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F4_SCC1 = new FundamentalResult("Peak Level F4 (Upper)[dBm]", "{0:F2}");

        /// <summary>
        /// Template frequencies for the plain carrier's lower side, F1–F6, use three decimals like
        /// the offset frequencies. They are separate objects from the offset entries with the same
        /// index.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F1 = new FundamentalResult("Template Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F2 = new FundamentalResult("Template Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F3 = new FundamentalResult("Template Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F4 = new FundamentalResult("Template Frequency F4 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F5 = new FundamentalResult("Template Frequency F5 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F6 = new FundamentalResult("Template Frequency F6 (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// Template margins are in dB with two decimals, so -7.0049 prints "-7.00" and 1.236 prints
        /// "1.24". Each Fn margin pairs with the template frequency of the same index.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F1 = new FundamentalResult("Template Margin F1 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F2 = new FundamentalResult("Template Margin F2 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F3 = new FundamentalResult("Template Margin F3 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F4 = new FundamentalResult("Template Margin F4 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F5 = new FundamentalResult("Template Margin F5 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F6 = new FundamentalResult("Template Margin F6 (Lower)[dB]", "{0:F2}");

        /// <summary>
        /// The PCC lower template frequencies cover F1–F4 only, following the four-index shape the
        /// PCC Sem entries use.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F1_PCC = new FundamentalResult("Template Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F2_PCC = new FundamentalResult("Template Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F3_PCC = new FundamentalResult("Template Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F4_PCC = new FundamentalResult("Template Frequency F4 (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The PCC lower template margins F1–F4 pair with the four PCC template frequencies above.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F1_PCC = new FundamentalResult("Template Margin F1 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F2_PCC = new FundamentalResult("Template Margin F2 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F3_PCC = new FundamentalResult("Template Margin F3 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F4_PCC = new FundamentalResult("Template Margin F4 (Lower)[dB]", "{0:F2}");

        /// <summary>
        /// The SCC1 lower template frequencies F1–F4 use the same labels and formats as PCC.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F1_SCC1 = new FundamentalResult("Template Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F2_SCC1 = new FundamentalResult("Template Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F3_SCC1 = new FundamentalResult("Template Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F4_SCC1 = new FundamentalResult("Template Frequency F4 (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The SCC1 lower template margins F1–F4 complete the SCC1 lower template grid.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F1_SCC1 = new FundamentalResult("Template Margin F1 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F2_SCC1 = new FundamentalResult("Template Margin F2 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F3_SCC1 = new FundamentalResult("Template Margin F3 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F4_SCC1 = new FundamentalResult("Template Margin F4 (Lower)[dB]", "{0:F2}");

        /// <summary>
        /// The upper template frequencies F1–F6 for the plain carrier mirror the lower template
        /// set.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F1 = new FundamentalResult("Template Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F2 = new FundamentalResult("Template Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F3 = new FundamentalResult("Template Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F4 = new FundamentalResult("Template Frequency F4 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F5 = new FundamentalResult("Template Frequency F5 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F6 = new FundamentalResult("Template Frequency F6 (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The upper template margins F1–F6 in dB pair by index with the upper template frequencies
        /// above.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F1 = new FundamentalResult("Template Margin F1 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F2 = new FundamentalResult("Template Margin F2 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F3 = new FundamentalResult("Template Margin F3 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F4 = new FundamentalResult("Template Margin F4 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F5 = new FundamentalResult("Template Margin F5 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F6 = new FundamentalResult("Template Margin F6 (Upper)[dB]", "{0:F2}");

        /// <summary>
        /// The PCC upper template frequencies F1–F4 follow the same four-index limit as the other
        /// PCC Sem entries.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F1_PCC = new FundamentalResult("Template Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F2_PCC = new FundamentalResult("Template Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F3_PCC = new FundamentalResult("Template Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F4_PCC = new FundamentalResult("Template Frequency F4 (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The PCC upper template margins F1–F4 pair with the PCC upper template frequencies.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F1_PCC = new FundamentalResult("Template Margin F1 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F2_PCC = new FundamentalResult("Template Margin F2 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F3_PCC = new FundamentalResult("Template Margin F3 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F4_PCC = new FundamentalResult("Template Margin F4 (Upper)[dB]", "{0:F2}");

        /// <summary>
        /// The SCC1 upper template frequencies F1–F4 are the last of the summary template entries.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F1_SCC1 = new FundamentalResult("Template Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F2_SCC1 = new FundamentalResult("Template Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F3_SCC1 = new FundamentalResult("Template Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F4_SCC1 = new FundamentalResult("Template Frequency F4 (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The SCC1 upper template margins F1–F4 close the summary Sem grid. That grid has 48
        /// entries for the plain carrier and 32 each for PCC and SCC1.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F1_SCC1 = new FundamentalResult("Template Margin F1 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F2_SCC1 = new FundamentalResult("Template Margin F2 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F3_SCC1 = new FundamentalResult("Template Margin F3 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F4_SCC1 = new FundamentalResult("Template Margin F4 (Upper)[dB]", "{0:F2}");

        /// <summary>
        /// The Detail set starts here. The plain carrier has F1–F12 lower offset frequencies, twice
        /// the six in the summary set. Labels add "(Detail)", so a Detail F3 and a summary F3
        /// differ in text as well as in field.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F1 = new FundamentalResult("Offset Frequency F1 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F2 = new FundamentalResult("Offset Frequency F2 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F3 = new FundamentalResult("Offset Frequency F3 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F4 = new FundamentalResult("Offset Frequency F4 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F5 = new FundamentalResult("Offset Frequency F5 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F6 = new FundamentalResult("Offset Frequency F6 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F7 = new FundamentalResult("Offset Frequency F7 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F8 = new FundamentalResult("Offset Frequency F8 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F9 = new FundamentalResult("Offset Frequency F9 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F10 = new FundamentalResult("Offset Frequency F10 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F11 = new FundamentalResult("Offset Frequency F11 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F12 = new FundamentalResult("Offset Frequency F12 (Detail) (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The Detail lower peak levels F1–F12 pair by index with the twelve Detail lower offsets,
        /// using the same dBm, two-decimal format as the summary peaks.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F1 = new FundamentalResult("Peak Level F1 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F2 = new FundamentalResult("Peak Level F2 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F3 = new FundamentalResult("Peak Level F3 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F4 = new FundamentalResult("Peak Level F4 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F5 = new FundamentalResult("Peak Level F5 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F6 = new FundamentalResult("Peak Level F6 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F7 = new FundamentalResult("Peak Level F7 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F8 = new FundamentalResult("Peak Level F8 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F9 = new FundamentalResult("Peak Level F9 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F10 = new FundamentalResult("Peak Level F10 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F11 = new FundamentalResult("Peak Level F11 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F12 = new FundamentalResult("Peak Level F12 (Detail) (Lower)[dBm]", "{0:F2}");

        /// <summary>
        /// The PCC Detail lower offsets run F1–F9, three fewer than the plain carrier's twelve. A
        /// loop over Detail indices has to use 9 for PCC and SCC1 and 12 for the plain carrier.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F1_PCC = new FundamentalResult("Offset Frequency F1 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F2_PCC = new FundamentalResult("Offset Frequency F2 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F3_PCC = new FundamentalResult("Offset Frequency F3 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F4_PCC = new FundamentalResult("Offset Frequency F4 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F5_PCC = new FundamentalResult("Offset Frequency F5 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F6_PCC = new FundamentalResult("Offset Frequency F6 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F7_PCC = new FundamentalResult("Offset Frequency F7 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F8_PCC = new FundamentalResult("Offset Frequency F8 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F9_PCC = new FundamentalResult("Offset Frequency F9 (Detail) (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The PCC Detail lower peak levels F1–F9 pair with the nine PCC Detail offsets.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F1_PCC = new FundamentalResult("Peak Level F1 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F2_PCC = new FundamentalResult("Peak Level F2 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F3_PCC = new FundamentalResult("Peak Level F3 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F4_PCC = new FundamentalResult("Peak Level F4 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F5_PCC = new FundamentalResult("Peak Level F5 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F6_PCC = new FundamentalResult("Peak Level F6 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F7_PCC = new FundamentalResult("Peak Level F7 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F8_PCC = new FundamentalResult("Peak Level F8 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F9_PCC = new FundamentalResult("Peak Level F9 (Detail) (Lower)[dBm]", "{0:F2}");

        /// <summary>
        /// The SCC1 Detail lower offsets F1–F9 have the same nine-entry shape as PCC.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F1_SCC1 = new FundamentalResult("Offset Frequency F1 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F2_SCC1 = new FundamentalResult("Offset Frequency F2 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F3_SCC1 = new FundamentalResult("Offset Frequency F3 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F4_SCC1 = new FundamentalResult("Offset Frequency F4 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F5_SCC1 = new FundamentalResult("Offset Frequency F5 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F6_SCC1 = new FundamentalResult("Offset Frequency F6 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F7_SCC1 = new FundamentalResult("Offset Frequency F7 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F8_SCC1 = new FundamentalResult("Offset Frequency F8 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_Det_F9_SCC1 = new FundamentalResult("Offset Frequency F9 (Detail) (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The SCC1 Detail lower peak levels F1–F9 pair with the SCC1 Detail offsets.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F1_SCC1 = new FundamentalResult("Peak Level F1 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F2_SCC1 = new FundamentalResult("Peak Level F2 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F3_SCC1 = new FundamentalResult("Peak Level F3 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F4_SCC1 = new FundamentalResult("Peak Level F4 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F5_SCC1 = new FundamentalResult("Peak Level F5 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F6_SCC1 = new FundamentalResult("Peak Level F6 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F7_SCC1 = new FundamentalResult("Peak Level F7 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F8_SCC1 = new FundamentalResult("Peak Level F8 (Detail) (Lower)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_Det_F9_SCC1 = new FundamentalResult("Peak Level F9 (Detail) (Lower)[dBm]", "{0:F2}");

        /// <summary>
        /// The Detail upper offsets F1–F12 for the plain carrier mirror the Detail lower side, with
        /// three decimals and an "(Upper)" label.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F1 = new FundamentalResult("Offset Frequency F1 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F2 = new FundamentalResult("Offset Frequency F2 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F3 = new FundamentalResult("Offset Frequency F3 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F4 = new FundamentalResult("Offset Frequency F4 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F5 = new FundamentalResult("Offset Frequency F5 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F6 = new FundamentalResult("Offset Frequency F6 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F7 = new FundamentalResult("Offset Frequency F7 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F8 = new FundamentalResult("Offset Frequency F8 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F9 = new FundamentalResult("Offset Frequency F9 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F10 = new FundamentalResult("Offset Frequency F10 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F11 = new FundamentalResult("Offset Frequency F11 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F12 = new FundamentalResult("Offset Frequency F12 (Detail) (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The Detail upper peak levels F1–F12 pair with the twelve Detail upper offsets.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F1 = new FundamentalResult("Peak Level F1 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F2 = new FundamentalResult("Peak Level F2 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F3 = new FundamentalResult("Peak Level F3 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F4 = new FundamentalResult("Peak Level F4 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F5 = new FundamentalResult("Peak Level F5 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F6 = new FundamentalResult("Peak Level F6 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F7 = new FundamentalResult("Peak Level F7 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F8 = new FundamentalResult("Peak Level F8 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F9 = new FundamentalResult("Peak Level F9 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F10 = new FundamentalResult("Peak Level F10 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F11 = new FundamentalResult("Peak Level F11 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F12 = new FundamentalResult("Peak Level F12 (Detail) (Upper)[dBm]", "{0:F2}");

        /// <summary>
        /// The PCC Detail upper offsets F1–F9 match the PCC Detail lower count.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F1_PCC = new FundamentalResult("Offset Frequency F1 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F2_PCC = new FundamentalResult("Offset Frequency F2 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F3_PCC = new FundamentalResult("Offset Frequency F3 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F4_PCC = new FundamentalResult("Offset Frequency F4 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F5_PCC = new FundamentalResult("Offset Frequency F5 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F6_PCC = new FundamentalResult("Offset Frequency F6 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F7_PCC = new FundamentalResult("Offset Frequency F7 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F8_PCC = new FundamentalResult("Offset Frequency F8 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F9_PCC = new FundamentalResult("Offset Frequency F9 (Detail) (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The PCC Detail upper peak levels F1–F9 pair with those offsets.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F1_PCC = new FundamentalResult("Peak Level F1 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F2_PCC = new FundamentalResult("Peak Level F2 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F3_PCC = new FundamentalResult("Peak Level F3 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F4_PCC = new FundamentalResult("Peak Level F4 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F5_PCC = new FundamentalResult("Peak Level F5 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F6_PCC = new FundamentalResult("Peak Level F6 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F7_PCC = new FundamentalResult("Peak Level F7 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F8_PCC = new FundamentalResult("Peak Level F8 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F9_PCC = new FundamentalResult("Peak Level F9 (Detail) (Upper)[dBm]", "{0:F2}");

        /// <summary>
        /// The SCC1 Detail upper offsets F1–F9 have the same nine-entry shape as PCC.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F1_SCC1 = new FundamentalResult("Offset Frequency F1 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F2_SCC1 = new FundamentalResult("Offset Frequency F2 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F3_SCC1 = new FundamentalResult("Offset Frequency F3 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F4_SCC1 = new FundamentalResult("Offset Frequency F4 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F5_SCC1 = new FundamentalResult("Offset Frequency F5 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F6_SCC1 = new FundamentalResult("Offset Frequency F6 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F7_SCC1 = new FundamentalResult("Offset Frequency F7 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F8_SCC1 = new FundamentalResult("Offset Frequency F8 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_Det_F9_SCC1 = new FundamentalResult("Offset Frequency F9 (Detail) (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The SCC1 Detail upper peak levels F1–F9 pair with the SCC1 Detail upper offsets.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F1_SCC1 = new FundamentalResult("Peak Level F1 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F2_SCC1 = new FundamentalResult("Peak Level F2 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F3_SCC1 = new FundamentalResult("Peak Level F3 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F4_SCC1 = new FundamentalResult("Peak Level F4 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F5_SCC1 = new FundamentalResult("Peak Level F5 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F6_SCC1 = new FundamentalResult("Peak Level F6 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F7_SCC1 = new FundamentalResult("Peak Level F7 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F8_SCC1 = new FundamentalResult("Peak Level F8 (Detail) (Upper)[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueUpper_Det_F9_SCC1 = new FundamentalResult("Peak Level F9 (Detail) (Upper)[dBm]", "{0:F2}");

        /// <summary>
        /// The Detail template frequencies, lower side, F1–F12 for the plain carrier, use three
        /// decimals. These are separate objects from the Detail offset frequencies with the same
        /// index.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F1 = new FundamentalResult("Template Frequency F1 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F2 = new FundamentalResult("Template Frequency F2 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F3 = new FundamentalResult("Template Frequency F3 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F4 = new FundamentalResult("Template Frequency F4 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F5 = new FundamentalResult("Template Frequency F5 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F6 = new FundamentalResult("Template Frequency F6 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F7 = new FundamentalResult("Template Frequency F7 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F8 = new FundamentalResult("Template Frequency F8 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F9 = new FundamentalResult("Template Frequency F9 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F10 = new FundamentalResult("Template Frequency F10 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F11 = new FundamentalResult("Template Frequency F11 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F12 = new FundamentalResult("Template Frequency F12 (Detail) (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The Detail lower template margins F1–F12 in dB use two decimals, so 0.994 prints "0.99".
        /// Each pairs with the Detail template frequency of the same index.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F1 = new FundamentalResult("Template Margin F1 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F2 = new FundamentalResult("Template Margin F2 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F3 = new FundamentalResult("Template Margin F3 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F4 = new FundamentalResult("Template Margin F4 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F5 = new FundamentalResult("Template Margin F5 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F6 = new FundamentalResult("Template Margin F6 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F7 = new FundamentalResult("Template Margin F7 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F8 = new FundamentalResult("Template Margin F8 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F9 = new FundamentalResult("Template Margin F9 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F10 = new FundamentalResult("Template Margin F10 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F11 = new FundamentalResult("Template Margin F11 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F12 = new FundamentalResult("Template Margin F12 (Detail) (Lower)[dB]", "{0:F2}");

        /// <summary>
        /// The PCC Detail lower template frequencies run F1–F9, following the nine-index Detail
        /// shape used for PCC.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F1_PCC = new FundamentalResult("Template Frequency F1 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F2_PCC = new FundamentalResult("Template Frequency F2 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F3_PCC = new FundamentalResult("Template Frequency F3 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F4_PCC = new FundamentalResult("Template Frequency F4 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F5_PCC = new FundamentalResult("Template Frequency F5 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F6_PCC = new FundamentalResult("Template Frequency F6 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F7_PCC = new FundamentalResult("Template Frequency F7 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F8_PCC = new FundamentalResult("Template Frequency F8 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F9_PCC = new FundamentalResult("Template Frequency F9 (Detail) (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The PCC Detail lower template margins F1–F9 pair with the PCC Detail template
        /// frequencies above.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F1_PCC = new FundamentalResult("Template Margin F1 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F2_PCC = new FundamentalResult("Template Margin F2 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F3_PCC = new FundamentalResult("Template Margin F3 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F4_PCC = new FundamentalResult("Template Margin F4 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F5_PCC = new FundamentalResult("Template Margin F5 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F6_PCC = new FundamentalResult("Template Margin F6 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F7_PCC = new FundamentalResult("Template Margin F7 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F8_PCC = new FundamentalResult("Template Margin F8 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F9_PCC = new FundamentalResult("Template Margin F9 (Detail) (Lower)[dB]", "{0:F2}");

        /// <summary>
        /// The SCC1 Detail lower template frequencies F1–F9 match the PCC shape.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F1_SCC1 = new FundamentalResult("Template Frequency F1 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F2_SCC1 = new FundamentalResult("Template Frequency F2 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F3_SCC1 = new FundamentalResult("Template Frequency F3 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F4_SCC1 = new FundamentalResult("Template Frequency F4 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F5_SCC1 = new FundamentalResult("Template Frequency F5 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F6_SCC1 = new FundamentalResult("Template Frequency F6 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F7_SCC1 = new FundamentalResult("Template Frequency F7 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F8_SCC1 = new FundamentalResult("Template Frequency F8 (Detail) (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_Det_F9_SCC1 = new FundamentalResult("Template Frequency F9 (Detail) (Lower)[MHz]", "{0:F3}");

        /// <summary>
        /// The SCC1 Detail lower template margins F1–F9 pair with the SCC1 Detail template
        /// frequencies.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F1_SCC1 = new FundamentalResult("Template Margin F1 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F2_SCC1 = new FundamentalResult("Template Margin F2 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F3_SCC1 = new FundamentalResult("Template Margin F3 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F4_SCC1 = new FundamentalResult("Template Margin F4 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F5_SCC1 = new FundamentalResult("Template Margin F5 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F6_SCC1 = new FundamentalResult("Template Margin F6 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F7_SCC1 = new FundamentalResult("Template Margin F7 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F8_SCC1 = new FundamentalResult("Template Margin F8 (Detail) (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_Det_F9_SCC1 = new FundamentalResult("Template Margin F9 (Detail) (Lower)[dB]", "{0:F2}");

        /// <summary>
        /// The Detail upper template frequencies F1–F12 for the plain carrier mirror the Detail
        /// lower template set.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F1 = new FundamentalResult("Template Frequency F1 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F2 = new FundamentalResult("Template Frequency F2 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F3 = new FundamentalResult("Template Frequency F3 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F4 = new FundamentalResult("Template Frequency F4 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F5 = new FundamentalResult("Template Frequency F5 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F6 = new FundamentalResult("Template Frequency F6 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F7 = new FundamentalResult("Template Frequency F7 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F8 = new FundamentalResult("Template Frequency F8 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F9 = new FundamentalResult("Template Frequency F9 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F10 = new FundamentalResult("Template Frequency F10 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F11 = new FundamentalResult("Template Frequency F11 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F12 = new FundamentalResult("Template Frequency F12 (Detail) (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The Detail upper template margins F1–F12 pair with those frequencies. This brings the
        /// plain carrier's Detail grid to 96 entries.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F1 = new FundamentalResult("Template Margin F1 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F2 = new FundamentalResult("Template Margin F2 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F3 = new FundamentalResult("Template Margin F3 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F4 = new FundamentalResult("Template Margin F4 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F5 = new FundamentalResult("Template Margin F5 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F6 = new FundamentalResult("Template Margin F6 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F7 = new FundamentalResult("Template Margin F7 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F8 = new FundamentalResult("Template Margin F8 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F9 = new FundamentalResult("Template Margin F9 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F10 = new FundamentalResult("Template Margin F10 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F11 = new FundamentalResult("Template Margin F11 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F12 = new FundamentalResult("Template Margin F12 (Detail) (Upper)[dB]", "{0:F2}");

        /// <summary>
        /// The PCC Detail upper template frequencies run F1–F9.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F1_PCC = new FundamentalResult("Template Frequency F1 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F2_PCC = new FundamentalResult("Template Frequency F2 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F3_PCC = new FundamentalResult("Template Frequency F3 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F4_PCC = new FundamentalResult("Template Frequency F4 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F5_PCC = new FundamentalResult("Template Frequency F5 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F6_PCC = new FundamentalResult("Template Frequency F6 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F7_PCC = new FundamentalResult("Template Frequency F7 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F8_PCC = new FundamentalResult("Template Frequency F8 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F9_PCC = new FundamentalResult("Template Frequency F9 (Detail) (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The PCC Detail upper template margins F1–F9 close the PCC Detail grid at 72 entries.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F1_PCC = new FundamentalResult("Template Margin F1 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F2_PCC = new FundamentalResult("Template Margin F2 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F3_PCC = new FundamentalResult("Template Margin F3 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F4_PCC = new FundamentalResult("Template Margin F4 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F5_PCC = new FundamentalResult("Template Margin F5 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F6_PCC = new FundamentalResult("Template Margin F6 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F7_PCC = new FundamentalResult("Template Margin F7 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F8_PCC = new FundamentalResult("Template Margin F8 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F9_PCC = new FundamentalResult("Template Margin F9 (Detail) (Upper)[dB]", "{0:F2}");

        /// <summary>
        /// The SCC1 Detail upper template frequencies run F1–F9.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F1_SCC1 = new FundamentalResult("Template Frequency F1 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F2_SCC1 = new FundamentalResult("Template Frequency F2 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F3_SCC1 = new FundamentalResult("Template Frequency F3 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F4_SCC1 = new FundamentalResult("Template Frequency F4 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F5_SCC1 = new FundamentalResult("Template Frequency F5 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F6_SCC1 = new FundamentalResult("Template Frequency F6 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F7_SCC1 = new FundamentalResult("Template Frequency F7 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F8_SCC1 = new FundamentalResult("Template Frequency F8 (Detail) (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_Det_F9_SCC1 = new FundamentalResult("Template Frequency F9 (Detail) (Upper)[MHz]", "{0:F3}");

        /// <summary>
        /// The SCC1 Detail upper template margins F1–F9 close the SCC1 Detail grid, also at 72
        /// entries, which is the last of the result fields.
        /// </summary>
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F1_SCC1 = new FundamentalResult("Template Margin F1 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F2_SCC1 = new FundamentalResult("Template Margin F2 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F3_SCC1 = new FundamentalResult("Template Margin F3 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F4_SCC1 = new FundamentalResult("Template Margin F4 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F5_SCC1 = new FundamentalResult("Template Margin F5 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F6_SCC1 = new FundamentalResult("Template Margin F6 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F7_SCC1 = new FundamentalResult("Template Margin F7 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F8_SCC1 = new FundamentalResult("Template Margin F8 (Detail) (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_Det_F9_SCC1 = new FundamentalResult("Template Margin F9 (Detail) (Upper)[dB]", "{0:F2}");

        #endregion

        #region [CheckVer]

        /// <summary>
        /// These are integer ranks, not version strings. The constructor compares checkAplVer() to
        /// VER_02_08_37B with &gt;=. As instance fields set by initializers, they still hold 1 and
        /// 2 when that check runs, since outside code cannot reach the object before its
        /// constructor finishes.
        /// </summary>
        public int VER_02_08_37B = 1;
        /// <summary>
        /// This rank is one step above VER_02_08_37B. The constructor body does not compare against
        /// it, so any gate that needs this rank must compare with it explicitly.
        /// </summary>
        public int VER_02_10_28B = 2;
        /// <summary>
        /// This is a public, writable string that starts with no characters. The constructor body
        /// neither reads nor assigns it.
        /// </summary>
        public string MODEL_NUMBER = "";

        #endregion

        /// <summary>
        /// By C# rules, every field initializer above runs first, then BasePanel's constructor with
        /// "LTE", then this body. Each result object, segment, list and flag therefore already
        /// exists before the body's first statement.
        /// </summary>
        public PanelLte() : base("LTE")
        {
            // SegSem is built here rather than by an initializer because it takes this, which C#
            // forbids in instance field initializers. It is the first statement so that it already
            // holds an object for every later call in the body, including the template load that
            // dereferences it.
            SegSem = new SegmentSem(this);
            InitialAppication();
            _InitPanel();                      // Create AppPanel

            // Only a rank of at least VER_02_08_37B (1) loads the template. For example, a rank of
            // 2 gives 2 >= 1 and loads it, while a rank of 0 skips it. When skipped, SegSemTemp
            // keeps whatever value it held before, since nothing else here assigns it.
            if (checkAplVer() >= VER_02_08_37B)
            {
                // SegSemTemp is an out argument, so C# requires _LoadIntraContTemplate to assign
                // it before returning normally. After a normal return, SegSemTemp holds the value
                // the method produced.
                SegSem._LoadIntraContTemplate(out SegSemTemp);
            }

            //
            // Segments
            //
            _InitSegments();
            //
            // Graphs
            //
            _ReadGraphParameter();
            // Graph setup comes after segments and after _ReadGraphParameter, and before
            // _InitFundamentals. The block that disables the PCC and SCC1 graphs dereferences the
            // graph fields, so it has to stay below this call.
            _InitGraphs();
            //
            // Fundamentals
            //
            _InitFundamentals();
            //
            // Initialize PCC and SCC component carrier's graphs
            //
            _GraphSem_PCC.Enabled = false;
            // For PCC, only the Sem and Obw graphs are disabled and hidden here. Each graph gets
            // both Enabled = false and Visible = false, and the plain-carrier graphs are not
            // touched by this block.
            _GraphSem_PCC.Visible = false;
            _GraphObw_PCC.Enabled = false;
            _GraphObw_PCC.Visible = false;
            // SCC1 loses more graphs than PCC: Sem, Obw, Evm, Iq, PhaseError, MagnitudeError,
            // InBandEmissions and SpectrumFlatness are all disabled and hidden. Adding a new SCC1
            // graph means deciding whether it also belongs in this list.
            _GraphSem_SCC1.Enabled = false;
            _GraphSem_SCC1.Visible = false;
            _GraphObw_SCC1.Enabled = false;
            _GraphObw_SCC1.Visible = false;
            _GraphEvm_SCC1.Enabled = false;
            _GraphEvm_SCC1.Visible = false;
            _GraphIq_SCC1.Enabled = false;
            _GraphIq_SCC1.Visible = false;
            _GraphPhaseError_SCC1.Enabled = false;
            _GraphPhaseError_SCC1.Visible = false;
            _GraphMagnitudeError_SCC1.Enabled = false;
            _GraphMagnitudeError_SCC1.Visible = false;
            _GraphInBandEmissions_SCC1.Enabled = false;
            _GraphInBandEmissions_SCC1.Visible = false;
            _GraphSpectrumFlatness_SCC1.Enabled = false;
            _GraphSpectrumFlatness_SCC1.Visible = false;
            // ContiguousCC is set to Off after the graphs are hidden and before either draw call,
            // so both first draws see it Off.
            ContiguousCC = OnOffSelector.Off;
            // The fundamentals are drawn after _InitFundamentals and after ContiguousCC is set.
            // They are drawn before the graphs, so the result area is painted first.
            _DrawFundamentals(true);
            // The graphs are drawn last, after every Enabled and Visible flag above and
            // ContiguousCC have been set, so the first graph draw already reflects the hidden PCC
            // and SCC1 graphs.
            _DrawGraphs();
        }
    }
};
