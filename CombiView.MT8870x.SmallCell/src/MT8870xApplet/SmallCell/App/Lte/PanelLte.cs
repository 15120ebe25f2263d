/*
 * Builds a settings-and-results panel for a downlink LTE measurement that is kept in step with a
 * measuring instrument through VisaLte. The constructor opens the instrument application, reads
 * the model string, pulls the current instrument settings into the panel's properties and combo
 * boxes, builds the segments, result rows and ACLR graph, then draws the first results. Editing a
 * watched property sends the whole panel back through _ApplySettings and recolours the property
 * states. A measurement run fills the result rows and graph, and the settings-file handlers detach
 * every change handler while loading so the loaded values are not each applied as they arrive.
 * Port handling branches on the model string in several places, and those branches must stay in
 * step with one another.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI;
using SegmentPort00 = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI.SegmentPort00;
using SegmentVsgBs = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI.SegmentVsgBs;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte
{
    /// <summary>
    /// Panel for downlink LTE measurements. It holds the editable settings, a readiness flag for
    /// each of them, the segments shown on the panel, the result rows, and the one ACLR graph. Its
    /// base class provides the property-change event, the segment list, result registration and the
    /// settings-file dialogs.
    /// </summary>
    public class PanelLte : BasePanel
    {
        #region "Properties"

        /// <summary>
        /// Holds the centre frequency in MHz. _InitPanel converts the instrument reading with
        /// ExDouble.ToMHz before storing it, and _GetAclrGraphInfo uses it as the midpoint of the
        /// fallback graph span.
        /// </summary>
        private double _Frequency;
        [NumericEntry(6, 1.0e-6)]
        [ReNaming(DisplayedText = "Frequency [MHz]")]
        public double Frequency
        {
            get { return _Frequency; }
            // The event is raised only when the value really differs, so setting the same value
            // twice causes no second apply. Because NaN never equals NaN, assigning NaN raises the
            // event every time. PanelVisaLte_PropertyChanged matches on the name of the property,
            // so this expression must keep the name that the handler's list spells out.
            set { if (_Frequency != value) { _Frequency = value; OnPropertyChanged(() => Frequency); } }
        }

        /// <summary>
        /// Starting subframe for batch analysis, read from the instrument as an integer in
        /// _InitPanel. Like the other numeric settings, a change to it triggers a full apply.
        /// </summary>
        private int _BatchAnaTimeStart;
        [ReNaming(DisplayedText = "Starting Subframe Number")]
        public int BatchAnaTimeStart
        {
            get { return _BatchAnaTimeStart; }
            set { if (_BatchAnaTimeStart != value) { _BatchAnaTimeStart = value; OnPropertyChanged(() => BatchAnaTimeStart); } }
        }

        /// <summary>
        /// Length of the measurement interval, filled from GetMeasurementInterval through
        /// ExObject.ToInt when the panel is built.
        /// </summary>
        private int _BatchAnaTimeLength;
        [ReNaming(DisplayedText = "Measurement Interval")]
        public int BatchAnaTimeLength
        {
            get { return _BatchAnaTimeLength; }
            set { if (_BatchAnaTimeLength != value) { _BatchAnaTimeLength = value; OnPropertyChanged(() => BatchAnaTimeLength); } }
        }

        /// <summary>
        /// Starting OFDM symbol number, filled from GetStartingOFDMSymbolNumber. The property name
        /// is spelled exactly as the handler's name list spells it.
        /// </summary>
        private int _BatchAnaTimeUWEMissionsStart;
        [ReNaming(DisplayedText = "Starting OFDM Symbol Number")]
        public int BatchAnaTimeUWEMissionsStart
        {
            get { return _BatchAnaTimeUWEMissionsStart; }
            set { if (_BatchAnaTimeUWEMissionsStart != value) { _BatchAnaTimeUWEMissionsStart = value; OnPropertyChanged(() => BatchAnaTimeUWEMissionsStart); } }
        }

        /// <summary>
        /// Measurement interval for UE, filled from GetMeasurementIntervalforUE. A change is
        /// matched in the handler by this exact property name.
        /// </summary>
        private int _BatchAnaTimeUWEMissionsLength;
        [ReNaming(DisplayedText = "Measurement Interval for UE")]
        public int BatchAnaTimeUWEMissionsLength
        {
            get { return _BatchAnaTimeUWEMissionsLength; }
            set { if (_BatchAnaTimeUWEMissionsLength != value) { _BatchAnaTimeUWEMissionsLength = value; OnPropertyChanged(() => BatchAnaTimeUWEMissionsLength); } }
        }

        /// <summary>
        /// These three are created as Ar2ComboBox instances in _InitPanel. Until then they are
        /// null. AddPropertyChangedHander and RemovePropertyChangedHander cast them to Ar2ComboBox,
        /// so assigning any other SpecificAnalysisControl type would make those casts throw.
        /// </summary>
        public SpecificAnalysisControl TriggerSwitch { get; set; }
        public SpecificAnalysisControl TriggerSource { get; set; }
        public SpecificAnalysisControl TriggerEdge { get; set; }

        /// <summary>
        /// Trigger delay as the instrument reports it through GetTriggerDelay, with no unit
        /// conversion applied, unlike the MHz properties.
        /// </summary>
        private double _TriggerDelay;
        [ReNaming(DisplayedText = "Trigger Delay [s]")]
        [NumericEntry(6, 1.0e-6)]
        public double TriggerDelay
        {
            get { return _TriggerDelay; }
            set { if (_TriggerDelay != value) { _TriggerDelay = value; OnPropertyChanged(() => TriggerDelay); } }
        }

        /// <summary>
        /// Input level in dBm. Besides being sent to the instrument, it sets the vertical range of
        /// the ACLR graph: _GetAclrGraphInfo draws from InputLevel minus 100 up to InputLevel.
        /// </summary>
        private double _InputLevel;
        [NumericEntry(1, 0.1)]
        [ReNaming(DisplayedText = "Input Level [dBm]")]
        public double InputLevel
        {
            get { return _InputLevel; }
            set { if (_InputLevel != value) { _InputLevel = value; OnPropertyChanged(() => InputLevel); } }
        }
        /// <summary>
        /// Combo boxes for the band emission settings. Their change events reach the handler under
        /// the names passed to Ar2ComboBox.Create ("OBUE Standard", "OBUE Standard Additional",
        /// "Interfering Mode"), and the handler's list uses those same strings.
        /// </summary>
        public SpecificAnalysisControl BandObueStandard { get; set; }
        public SpecificAnalysisControl BandOBUEStandardAdditional { get; set; }
        public SpecificAnalysisControl BandInterferingMode { get; set; }

        /// <summary>
        /// Interfering-signal offset in MHz, converted with ExDouble.ToMHz from the instrument's
        /// band-0 reading in _InitPanel.
        /// </summary>
        private double _BandInterferingFrequencyOffset;
        [ReNaming(DisplayedText = "Interfering Frequency Offset [MHz]")]
        [NumericEntry(6, 1.0e-6)]
        public double BandInterferingFrequencyOffset
        {
            get { return _BandInterferingFrequencyOffset; }
            set { if (_BandInterferingFrequencyOffset != value) { _BandInterferingFrequencyOffset = value; OnPropertyChanged(() => BandInterferingFrequencyOffset); } }
        }

        /// <summary>
        /// Interfering-signal bandwidth in MHz, read for band 0 just like the offset above.
        /// </summary>
        private double _BandInterferingFrequencyBandwidth;
        [ReNaming(DisplayedText = "Interfering Frequency Bandwidth [MHz]")]
        [NumericEntry(6, 1.0e-6)]
        public double BandInterferingFrequencyBandwidth
        {
            get { return _BandInterferingFrequencyBandwidth; }
            set { if (_BandInterferingFrequencyBandwidth != value) { _BandInterferingFrequencyBandwidth = value; OnPropertyChanged(() => BandInterferingFrequencyBandwidth); } }
        }

        #endregion

        #region "PropertyState"

        /// <summary>
        /// One flag per setting, each starting true. SetPropertyStateColor passes each flag with
        /// its property to the base colouring routine. Within this class, only InitPropertyState
        /// assigns one of them again (TriggerEdgeState, back to true); the others keep whatever
        /// value outside code gives them.
        /// </summary>
        public bool FrequencyState = true;
        public bool BatchAnaTimeStartState = true;
        public bool BatchAnaTimeLengthState = true;
        public bool BatchAnaTimeUWEMissionsStartState = true;
        public bool BatchAnaTimeUWEMissionsLengthState = true;
        public bool TriggerSwitchState = true;
        public bool TriggerSourceState = true;
        public bool TriggerEdgeState = true;
        public bool TriggerDelayState = true;
        public bool InputLevelState = true;
        public bool BandObueStandardState = true;
        public bool BandOBUEStandardAdditionalState = true;
        public bool BandInterferingModeState = true;
        public bool BandInterferingFrequencyOffsetState = true;
        public bool BandInterferingFrequencyBandwidthState = true;

        #endregion

        #region "Segments"

        /// <summary>
        /// Two port segments exist side by side. Only the one matching MODEL_NUMBER is added to the
        /// panel and gets its handlers attached. With the first two model strings that is
        /// SegPort00, and with the third it is SegPort.
        /// </summary>
        public SegmentPort SegPort = new SegmentPort();
        public SegmentPort00 SegPort00 = new SegmentPort00();
        public SegmentVsgBs SegVsgBs = new SegmentVsgBs();
        /// <summary>
        /// The Start Trigger segment is added in _InitSegments, is applied in ApplySettings, and
        /// takes part in handler toggling, colouring and state reset.
        /// </summary>
        public SegmentStartFrameTrigger SegStartFrameTrigger = new SegmentStartFrameTrigger("Start Trigger");
        public SegmentMeasurement SegFundamental = new SegmentMeasurement();
        /// <summary>
        /// SegSem is not passed to Add in _InitSegments, but ClickLoadSettings,
        /// SetPropertyStateColor and InitPropertyState still call into it.
        /// </summary>
        public SegmentSem SegSem = new SegmentSem("Spectrum Emission Mask");
        /// <summary>
        /// A plain segment that serves only as the container for the ACLR graph, which _InitGraphs
        /// adds to it.
        /// </summary>
        public BaseSegment SegAclr = new BaseSegment("OBW/ACLR Spectrum");
        public SegmentBand SegBand = new SegmentBand();
        public SegmentComponentCarrier SegComponentCarrier = new SegmentComponentCarrier();

        #endregion

        #region "Fundamental"

        /// <summary>
        /// Each result row gets a display label and a composite format string. For example,
        /// "{0:F1}" shows 12.345 as "12.3" and "{0:F6}" shows six decimals. The Bma rows form the
        /// "Modulation Analysis" group registered in _InitFundamentals.
        /// </summary>
        private FundamentalResult _FdmtlBma_Frequency_Error_Hz = new FundamentalResult("Frequency Error [Hz]", "{0:F1}");
        private FundamentalResult _FdmtlBma_Frequency_Error_ppm = new FundamentalResult("Frequency Error [ppm]", "{0:F6}");
        private FundamentalResult _FdmtlBma_PDSCH_Modulation_Analysis_per = new FundamentalResult("PDSCH EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlBma_PDSCH_QPSK_Modulation_Analysis_per = new FundamentalResult("PDSCH QPSK EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlBma_PDSCH_16QAM_Modulation_Analysis_per = new FundamentalResult("PDSCH 16QAM EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlBma_PDSCH_64QAM_Modulation_Analysis_per = new FundamentalResult("PDSCH 64QAM EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlBma_Band_Power_dBm = new FundamentalResult("Tx Power [dBm]", "{0:F2}");
        /// <summary>
        /// Unlike the other modulation-analysis rows, this one is filled through the first result
        /// slot with a single current value (Tx_Power_UnSync_dBm_cur) rather than average and
        /// maximum.
        /// </summary>
        private FundamentalResult _FdmtlBma_Band_Power_Unsync_dBm = new FundamentalResult("Tx Power (Unsync) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBma_RS_Power_dBm = new FundamentalResult("RS Power [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBma_OSTP_Power_dBm = new FundamentalResult("OSTP Power [dBm]", "{0:F2}");

        /// <summary>
        /// The single OBW row, shown with three decimals in MHz and filled from
        /// Occupied_Bandwidth_MHz.
        /// </summary>
        private FundamentalResult _FdmtlBobw_OBW_MHz = new FundamentalResult("OBW [MHz]", "{0:F3}");

        /// <summary>
        /// The eight ACLR rows cover second and first lower and upper adjacent channels for both
        /// E-UTRA and UTRA. Each is filled through the first slot only.
        /// </summary>
        private FundamentalResult _FdmtlBaclr_ACLR_E_UTRA_L2_dB = new FundamentalResult("E-UTRA L2 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBaclr_ACLR_E_UTRA_L1_dB = new FundamentalResult("E-UTRA L1 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBaclr_ACLR_E_UTRA_U1_dB = new FundamentalResult("E-UTRA U1 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBaclr_ACLR_E_UTRA_U2_dB = new FundamentalResult("E-UTRA U2 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBaclr_ACLR_UTRA_L2_dB = new FundamentalResult("UTRA L2 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBaclr_ACLR_UTRA_L1_dB = new FundamentalResult("UTRA L1 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBaclr_ACLR_UTRA_U1_dB = new FundamentalResult("UTRA U1 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBaclr_ACLR_UTRA_U2_dB = new FundamentalResult("UTRA U2 [dB]", "{0:F2}");

        /// <summary>
        /// Pass/fail rows are never given a number. _DrawFundamentals passes NaN in every numeric
        /// slot plus a bool, so the format string here has no effect on what is shown for the
        /// verdict.
        /// </summary>
        private FundamentalResult _FdmtlBobue_OBUE_Pass_Fail = new FundamentalResult("OBUE Pass/Fail", "{0:F2}");
        private FundamentalResult _FdmtlBobue_OBUE_Margin_dB = new FundamentalResult("Margin [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_OBUE_Peak_Absolute_Level_dBm = new FundamentalResult("Peak Absolute Level [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_OBUE_Peak_Frequency_MHz = new FundamentalResult("Peak Frequency [MHz]", "{0:F4}");
        /// <summary>
        /// Ranges #0 to #5 each have lower and upper groups of margin, peak level, peak frequency
        /// and verdict, for 48 "Normal" rows. Some field names end in _dB while the labels and the
        /// result fields they are filled from use dBm or MHz; the label text is what the panel
        /// shows.
        /// </summary>
        private FundamentalResult _FdmtlBobue_R0_Lower_OBUE_Margin_Normal_dB = new FundamentalResult("Range #0 Lower OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Lower_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #0 Lower OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Lower_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #0 Lower OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #0 Lower OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Upper_OBUE_Margin_Normal_dB = new FundamentalResult("Range #0 Upper OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Upper_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #0 Upper OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Upper_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #0 Upper OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #0 Upper OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R1_Lower_OBUE_Margin_Normal_dB = new FundamentalResult("Range #1 Lower OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R1_Lower_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #1 Lower OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R1_Lower_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #1 Lower OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R1_Lower_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #1 Lower OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R1_Upper_OBUE_Margin_Normal_dB = new FundamentalResult("Range #1 Upper OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R1_Upper_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #1 Upper OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R1_Upper_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #1 Upper OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R1_Upper_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #1 Upper OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R2_Lower_OBUE_Margin_Normal_dB = new FundamentalResult("Range #2 Lower OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R2_Lower_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #2 Lower OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R2_Lower_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #2 Lower OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R2_Lower_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #2 Lower OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R2_Upper_OBUE_Margin_Normal_dB = new FundamentalResult("Range #2 Upper OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R2_Upper_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #2 Upper OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R2_Upper_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #2 Upper OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R2_Upper_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #2 Upper OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R3_Lower_OBUE_Margin_Normal_dB = new FundamentalResult("Range #3 Lower OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R3_Lower_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #3 Lower OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R3_Lower_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #3 Lower OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R3_Lower_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #3 Lower OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R3_Upper_OBUE_Margin_Normal_dB = new FundamentalResult("Range #3 Upper OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R3_Upper_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #3 Upper OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R3_Upper_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #3 Upper OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R3_Upper_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #3 Upper OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R4_Lower_OBUE_Margin_Normal_dB = new FundamentalResult("Range #4 Lower OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R4_Lower_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #4 Lower OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R4_Lower_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #4 Lower OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R4_Lower_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #4 Lower OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R4_Upper_OBUE_Margin_Normal_dB = new FundamentalResult("Range #4 Upper OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R4_Upper_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #4 Upper OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R4_Upper_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #4 Upper OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R4_Upper_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #4 Upper OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R5_Lower_OBUE_Margin_Normal_dB = new FundamentalResult("Range #5 Lower OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R5_Lower_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #5 Lower OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R5_Lower_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #5 Lower OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R5_Lower_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #5 Lower OBUE Pass/Fail (Normal)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R5_Upper_OBUE_Margin_Normal_dB = new FundamentalResult("Range #5 Upper OBUE Margin (Normal) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R5_Upper_OBUE_Peak_Abs_Level_Normal_dB = new FundamentalResult("Range #5 Upper OBUE Peak Absolute Level (Normal) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R5_Upper_OBUE_Peak_Freq_Normal_dB = new FundamentalResult("Range #5 Upper OBUE Peak Frequency (Normal) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R5_Upper_OBUE_Pass_Fail_Normal = new FundamentalResult("Range #5 Upper OBUE Pass/Fail (Normal)", "{0:F2}");
        /// <summary>
        /// The "Additional" rows exist only for range 0 and are fed from the _Addi result fields.
        /// Their labels carry no range number.
        /// </summary>
        private FundamentalResult _FdmtlBobue_R0_Lower_OBUE_Margin_Additional_dB = new FundamentalResult("Lower OBUE Margin (Additional) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Lower_OBUE_Peak_Abs_Level_Additional_dB = new FundamentalResult("Lower OBUE Peak Absolute Level (Additional) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Lower_OBUE_Peak_Freq_Additional_dB = new FundamentalResult("Lower OBUE Peak Frequency (Additional) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Additional = new FundamentalResult("Lower OBUE Pass/Fail (Additional)", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Upper_OBUE_Margin_Additional_dB = new FundamentalResult("Upper OBUE Margin (Additional) [dB]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Upper_OBUE_Peak_Abs_Level_Additional_dB = new FundamentalResult("Upper OBUE Peak Absolute Level (Additional) [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBobue_R0_Upper_OBUE_Peak_Freq_Additional_dB = new FundamentalResult("Upper OBUE Peak Frequency (Additional) [MHz]", "{0:F4}");
        private FundamentalResult _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Additional = new FundamentalResult("Upper OBUE Pass/Fail (Additional)", "{0:F2}");
        /// <summary>
        /// Component-carrier result rows. None of these is passed to AddFundamentalResults or
        /// filled in _DrawFundamentals here.
        /// </summary>
        private FundamentalResult _FdmtlBmaCc_Frequency_Error_Hz = new FundamentalResult("Frequency Error [Hz]", "{0:F2}");
        private FundamentalResult _FdmtlBmaCc_PDSCH_Modulation_Analysis_per = new FundamentalResult("PDSCH Modulation Analysis [%]", "{0:F2}");
        private FundamentalResult _FdmtlBmaCc_PDSCH_QPSK_Modulation_Analysis_per = new FundamentalResult("PDSCH QPSK Modulation Analysis [%]", "{0:F2}");
        private FundamentalResult _FdmtlBmaCc_PDSCH_16QAM_Modulation_Analysis_per = new FundamentalResult("PDSCH 16QAM Modulation Analysis [%]", "{0:F2}");
        private FundamentalResult _FdmtlBmaCc_PDSCH_64QAM_Modulation_Analysis_per = new FundamentalResult("PDSCH 64QAM Modulation Analysis [%]", "{0:F2}");
        private FundamentalResult _FdmtlBmaC_Band_Power_dBm = new FundamentalResult("Band Power [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBmaCc_RS_Power_dBm = new FundamentalResult("RS Power [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBmaCc_OSTP_Power_dBm = new FundamentalResult("OSTP Power [dBm]", "{0:F2}");
        private FundamentalResult _FdmtlBmaCc_Time_Offset_s = new FundamentalResult("Time Offset [s]", "{0:F2}");

        /// <summary>
        /// OBW row for a component carrier. Like the Cc rows above, it is not registered in
        /// _InitFundamentals.
        /// </summary>
        private FundamentalResult _FdmtlBobwCc = new FundamentalResult("OBW [MHz]", "{0:F2}");

        #endregion

        #region "Graphs"

        /// <summary>
        /// Null until _InitGraphs. _DrawGraphs and _ApplySettings dereference it without a check,
        /// so _InitGraphs must run before either of them.
        /// </summary>
        private BaseCellularGraph _GraphAclr = null;

        #endregion

        #region "Construct/Destruct"
        /// <summary>
        /// Model string reported by the instrument. It stays empty if InitialAppication fails, and
        /// it selects which port segment is used. A value that matches none of the three tested
        /// strings leaves the panel with no port segment at all.
        /// </summary>
        public string MODEL_NUMBER = "";
        /// <summary>
        /// The order of calls is fixed. The instrument application must open first so that
        /// MODEL_NUMBER is known to the port branches. Properties and combo boxes must exist before
        /// the graph info reads Frequency and InputLevel and before the handlers cast the combos.
        /// The change handler is attached last.
        /// </summary>
        public PanelLte()
            : base("LTE FDD DL")
        {
            // The panel applies edits as they happen through its change handler, so no separate
            // apply button is shown.
            HasApplyButton = false;

            // Must be set before any handler can run, because PanelVisaLte_PropertyChanged ignores
            // every change while IsApplet is false.
            AppletViewer.IsApplet = true;
            // Opening the application also fills MODEL_NUMBER. On failure nothing else has been
            // built yet.
            bool IsSuccess= InitialAppication();

            if (IsSuccess==false)
            {
                // Failure aborts construction entirely, so no half-initialised panel with an empty
                // model string is ever returned.
                throw new Exception("PanelLte InitialAppication Error.");
            }

            // Fills every setting from the instrument. PanelVisaLte_PropertyChanged is not
            // attached yet, so these assignments do not push the same values straight back to the
            // instrument.
            _InitPanel();
            _InitSegments();
            // Creates the ACLR graph inside SegAclr. This must come before _DrawGraphs and before
            // any _ApplySettings, which both use _GraphAclr.
            _InitGraphs();
            _InitFundamentals();
            // Passing true fetches the instrument's current results at start-up. If the fetch
            // returns null, the rows keep their initial state.
            _DrawFundamentals(true);
            // Sizes the graph from the instrument's frequency data, or from Frequency when that
            // data is absent, and plots the instrument's current trace if one is returned.
            _DrawGraphs();
            //设置Port的句柄
            if (this.MODEL_NUMBER=="MU887000A"|| this.MODEL_NUMBER=="MU887001A")
            {
                // Port-segment change handling follows the same model test as _InitSegments, so
                // only the segment that was added listens for changes.
                SegPort00.AddPropertyChangedHandler();
            }
            else if(this.MODEL_NUMBER == "MU887002A")
            {
                // The third model string uses SegPort, whose output ports were prefilled by
                // LoadPortSetting.
                SegPort.AddPropertyChangedHandler();
            }
            


            // Attached only after all initial values are in place, so later edits apply and
            // recolour while start-up reads do not.
            AddPropertyChangedHander();
        }
        /// <summary>
        /// Subscribes one handler to the panel's own PropertyChanged and to the six combo boxes.
        /// Panel properties raise their property names and the combos raise their created names,
        /// and all of them funnel into the same apply path.
        /// </summary>
        private void AddPropertyChangedHander()
        {
            // Every subscription creates a new delegate. RemovePropertyChangedHander can still
            // detach it because delegates compare equal by target and method.
            PropertyChanged += new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)TriggerSwitch).PropertyChanged += new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)TriggerSource).PropertyChanged += new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)TriggerEdge).PropertyChanged += new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)BandObueStandard).PropertyChanged += new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)BandOBUEStandardAdditional).PropertyChanged += new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)BandInterferingMode).PropertyChanged += new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);

        }
        /// <summary>
        /// Mirror of AddPropertyChangedHander. Each call removes one subscription from each source,
        /// so add and remove calls must stay paired. A second add without a remove would make each
        /// change apply twice.
        /// </summary>
        private void RemovePropertyChangedHander()
        {
            PropertyChanged -= new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)TriggerSwitch).PropertyChanged -= new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)TriggerSource).PropertyChanged -= new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)TriggerEdge).PropertyChanged -= new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)BandObueStandard).PropertyChanged -= new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)BandOBUEStandardAdditional).PropertyChanged -= new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
            ((Ar2ComboBox)BandInterferingMode).PropertyChanged -= new PropertyChangedEventHandler(PanelVisaLte_PropertyChanged);
        }

        /// <summary>
        /// Central reaction to edits. A name in the list triggers a full send of the panel to the
        /// instrument, followed by recolouring. Any other name is ignored. The names are compared
        /// case-sensitively.
        /// </summary>
        private void PanelVisaLte_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Guard flag shared with the applet host. While IsApplet is false, edits are kept only
            // in the panel and nothing is sent to the instrument.
            if (!AppletViewer.IsApplet)
            {
                return;
            }

            // The list mixes property names ("Frequency", "TriggerDelay") with combo labels
            // ("Trigger Switch", "Interfering Mode"), plus names such as "InputPort", "OutputPort"
            // and "Trigger" that none of this class's own sources raise. If a property or combo
            // label is renamed, it must also be renamed here, or its edits will stop being
            // applied.
            if (e.PropertyName == "InputPort"
                || e.PropertyName == "OutputPort"
                || e.PropertyName == "Frequency"
                || e.PropertyName == "Trigger"
                || e.PropertyName == "BatchAnaTimeStart"
                || e.PropertyName == "BatchAnaTimeLength"
                || e.PropertyName == "BatchAnaTimeUWEMissionsStart"
                || e.PropertyName == "BatchAnaTimeUWEMissionsLength"
                || e.PropertyName == "Trigger Switch"
                || e.PropertyName == "Trigger Source"
                || e.PropertyName == "Trigger Edge"
                || e.PropertyName == "TriggerDelay"
                || e.PropertyName == "InputLevel"
                || e.PropertyName == "OBUE Standard"
                || e.PropertyName == "OBUE Standard Additional"
                || e.PropertyName == "Interfering Mode"
                || e.PropertyName == "BandInterferingFrequencyOffset"
                || e.PropertyName == "BandInterferingFrequencyBandwidth")
            {
                // The return value is ignored here. A failed apply still goes on to recolour.
                _ApplySettings();
                SetPropertyStateColor();
            }
        }

        /// <summary>
        /// Opens the measurement application on the instrument and records the model string. It
        /// returns false without querying the model if opening fails.
        /// </summary>
        private bool InitialAppication()
        {
            bool IsSuccess = true;

            // VisaSrcName comes from the base panel. The two mode strings select the application
            // on the instrument side.
            IsSuccess = VisaLte.InitialApplication(VisaSrcName, "SMALLCELL", "3GLTE_DL");
            if (IsSuccess==false)
            {
                return IsSuccess;
            }
           // Read only after a successful open. On failure MODEL_NUMBER stays empty and the
           // constructor throws.
           this.MODEL_NUMBER = VisaLte.GetModelNumber();
            return IsSuccess;
           
        }

        /// <summary>
        /// When a property on the panel is changed, this method is called.
        /// </summary>
        /// <param name="propertyName">The name of the property that was changed.</param>
        protected override void AfterPropertyChanged(string propertyName)
        {
            // Adds nothing to the base behaviour. Apply and recolour on edit happen in
            // PanelVisaLte_PropertyChanged instead.
            base.AfterPropertyChanged(propertyName);
        }

        #endregion

        #region "Initialize"

        /// <summary>
        /// Pulls every panel setting from the instrument. Numbers are converted to the panel's
        /// units, and each combo is built, filled with fixed choices and set to the instrument's
        /// current choice by display text.
        /// </summary>
        private void _InitPanel()
        {
            // The instrument reading is passed through ExDouble.ToMHz, so Frequency holds MHz as
            // its label states.
            Frequency = ExDouble.ToMHz(VisaLte.GetFrequency());
            // The instrument getters return values that ExObject.ToInt converts to the integer
            // properties.
            BatchAnaTimeStart = ExObject.ToInt(VisaLte.GetStartingSubframeNumber());
            BatchAnaTimeLength = ExObject.ToInt(VisaLte.GetMeasurementInterval());
            BatchAnaTimeUWEMissionsStart = ExObject.ToInt(VisaLte.GetStartingOFDMSymbolNumber());
            BatchAnaTimeUWEMissionsLength = ExObject.ToInt(VisaLte.GetMeasurementIntervalforUE());

            // The null argument means no change source is attached at creation. Change events from
            // this combo reach the panel only through AddPropertyChangedHander.
            TriggerSwitch = Ar2ComboBox.Create("Trigger Switch", (INotifyPropertyChanged)null);
            ExSpecificAnalysisControl.Fill(TriggerSwitch, new string[] { "Off", "On" });
            // Selection is by display text, so the instrument's reply must match one of the
            // strings just filled ("Off" or "On"). The same holds for every combo below.
            ExSpecificAnalysisControl.SelectItemByDisplayText(TriggerSwitch, VisaLte.GetTriggerSwitch());

            TriggerSource = Ar2ComboBox.Create("Trigger Source", (INotifyPropertyChanged)null);
            ExSpecificAnalysisControl.Fill(TriggerSource, new string[] { "External", "Immediate" });
            ExSpecificAnalysisControl.SelectItemByDisplayText(TriggerSource, VisaLte.GetTriggerSource());

            TriggerEdge = Ar2ComboBox.Create("Trigger Edge", (INotifyPropertyChanged)null);
            ExSpecificAnalysisControl.Fill(TriggerEdge, new string[] { "Rise", "Fall" });
            ExSpecificAnalysisControl.SelectItemByDisplayText(TriggerEdge, VisaLte.GetTriggerEdge());

            TriggerDelay = VisaLte.GetTriggerDelay();
            InputLevel = VisaLte.GetInputLevel();

            BandObueStandard = Ar2ComboBox.Create("OBUE Standard", (INotifyPropertyChanged)null);
            ExSpecificAnalysisControl.Fill(BandObueStandard, new string[]
            {
                "Wide Area BS Category A <1G",
                "Wide Area BS Category A 1-3G",
                "Wide Area BS Category A >3G",
                "Wide Area BS Category B Option 1 <1G",
                "Wide Area BS Category B Option 1 1-3G",
                "Wide Area BS Category B Option 1 >3G",
                "Wide Area BS Category B Option 2",
                "Local Area BS <=3G",
                "Local Area BS >3G",
                "Home BS <=3G",
                "Home BS >3G",
                "Medium Range BS <=3G, 31 <P <=38dBm",
                "Medium Range BS >3G, 31 <P <=38dBm",
                "Medium Range BS <=3G, P <=31dBm",
                "Medium Range BS >3G, P <=31dBm"
            });
            // Band-specific getters take band index 0, and every band read in this method uses
            // band 0 only.
            ExSpecificAnalysisControl.SelectItemByDisplayText(BandObueStandard, VisaLte.GetBandOBUEStandard(0));

            BandOBUEStandardAdditional = Ar2ComboBox.Create("OBUE Standard Additional", (INotifyPropertyChanged)null);
            // Four additional-standard choices. The instrument's band-0 reply must match one of
            // these texts to be selected.
            ExSpecificAnalysisControl.Fill(BandOBUEStandardAdditional, new string[] { "Off", "Band 5", "Band 2,4,10,23,25,35,36,41", "Band 12,13,14,17" });
            ExSpecificAnalysisControl.SelectItemByDisplayText(BandOBUEStandardAdditional, VisaLte.GetBandOBUEStandardAdditional(0));

            BandInterferingMode = Ar2ComboBox.Create("Interfering Mode", (INotifyPropertyChanged)null);
            ExSpecificAnalysisControl.Fill(BandInterferingMode, new string[] { "Off", "On" });
            ExSpecificAnalysisControl.SelectItemByDisplayText(BandInterferingMode, VisaLte.GetBandInterferingMode(0));

            // Interfering offset and bandwidth are converted to MHz, matching their property
            // labels.
            BandInterferingFrequencyOffset = ExDouble.ToMHz(VisaLte.GetBandInterferingFrequencyOffset(0));
            BandInterferingFrequencyBandwidth = ExDouble.ToMHz(VisaLte.GetBandInterferingFrequencyBandwidth(0));

            // Runs last, after all settings are in place, and depends on MODEL_NUMBER already
            // being set.
            LoadPortSetting();
        }

        /// <summary>
        /// Reads the port configuration from the instrument. For the first two model strings the
        /// values are read and discarded. For the third, the output-port list is forwarded to
        /// SegPort's form. Any other model string reads nothing.
        /// </summary>
        private void LoadPortSetting()
        {
            int inputPort, outputPort;
            string outputPortList;
            if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
            {
                // Both out parameters must be assigned by the call, but nothing in this branch
                // uses them.
                VisaLte.GetPort(out inputPort, out outputPort, out outputPortList);
            }
            else if (this.MODEL_NUMBER == "MU887002A")
            {
                VisaLte.GetPort(out inputPort, out outputPort, out outputPortList);
                // A comma is placed before the list before it is handed over, so a list "1,2"
                // becomes ",1,2". The form receives it by reference and may change the string.
                string portSetting = "," + outputPortList;
                SegPort.OutputPortForm.Set_OutputPort(ref portSetting);
            }
        }

        /// <summary>
        /// Registers the segments the panel shows. One port segment is chosen by model string, then
        /// the remaining segments follow in a fixed order. Most segments read their instrument
        /// values through LoadInstrumentInfo when they are added.
        /// </summary>
        private void _InitSegments()
        {
            if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
            {
                Add(SegPort00);
                SegPort00.LoadInstrumentInfo();
            }
            else if (this.MODEL_NUMBER == "MU887002A")
            {
                SegPort.LoadInstrumentInfo();
                Add(SegPort);
            }
            // SegVsgBs, SegStartFrameTrigger, SegFundamental and SegComponentCarrier all load
            // instrument info and are then added. ApplySettings later applies them in a different
            // sequence.
            SegVsgBs.LoadInstrumentInfo();
            Add(SegVsgBs);
            SegStartFrameTrigger.LoadInstrumentInfo();
            Add(SegStartFrameTrigger);
            SegFundamental.LoadInstrumentInfo();
            Add(SegFundamental);
            SegComponentCarrier.LoadInstrumentInfo();
            Add(SegComponentCarrier);
            // SegAclr loads no instrument info. Its only content is the graph added in
            // _InitGraphs, which runs after this method.
            Add(SegAclr);
            // The common-control and test-command segments are created here and not kept in
            // fields, so later code in this class cannot reach them.
            Add(new SegmentCommonControl());
            Add(new SegmentTestCommand());
        }

        /// <summary>
        /// Registers the result rows in four groups, each with a display title and a key string.
        /// Only rows listed here take part; declared rows that are not listed are never registered.
        /// </summary>
        private void _InitFundamentals()
        {
            // The ten modulation-analysis rows go under key "LTE_DL_MA", listed in their
            // declaration order.
            AddFundamentalResults("Modulation Analysis", "LTE_DL_MA", new FundamentalResult[]
            {
                _FdmtlBma_Frequency_Error_Hz,
                _FdmtlBma_Frequency_Error_ppm,
                _FdmtlBma_PDSCH_Modulation_Analysis_per,
                _FdmtlBma_PDSCH_QPSK_Modulation_Analysis_per,
                _FdmtlBma_PDSCH_16QAM_Modulation_Analysis_per,
                _FdmtlBma_PDSCH_64QAM_Modulation_Analysis_per,
                _FdmtlBma_Band_Power_dBm,
                _FdmtlBma_Band_Power_Unsync_dBm,
                _FdmtlBma_RS_Power_dBm,
                _FdmtlBma_OSTP_Power_dBm
            });
            AddFundamentalResults("OBW", "LTE_DL_OBW", new FundamentalResult[]
            {
                _FdmtlBobw_OBW_MHz
            });
            AddFundamentalResults("ACLR", "LTE_DL_ACLR", new FundamentalResult[]
            {
                _FdmtlBaclr_ACLR_E_UTRA_L2_dB,
                _FdmtlBaclr_ACLR_E_UTRA_L1_dB,
                _FdmtlBaclr_ACLR_E_UTRA_U1_dB,
                _FdmtlBaclr_ACLR_E_UTRA_U2_dB,
                _FdmtlBaclr_ACLR_UTRA_L2_dB,
                _FdmtlBaclr_ACLR_UTRA_L1_dB,
                _FdmtlBaclr_ACLR_UTRA_U1_dB,
                _FdmtlBaclr_ACLR_UTRA_U2_dB
            });
            // In this group the overall margin, peak level and peak frequency come before the
            // overall verdict, which differs from the field order. After them come ranges 0 to 5
            // (lower then upper) and finally the two Additional groups, 60 rows in all.
            AddFundamentalResults("OBUE", "LTE_DL_OBUE", new FundamentalResult[]
            {
                _FdmtlBobue_OBUE_Margin_dB,
                _FdmtlBobue_OBUE_Peak_Absolute_Level_dBm,
                _FdmtlBobue_OBUE_Peak_Frequency_MHz,
                _FdmtlBobue_OBUE_Pass_Fail,
                _FdmtlBobue_R0_Lower_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R0_Lower_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R0_Lower_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R0_Upper_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R0_Upper_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R0_Upper_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R1_Lower_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R1_Lower_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R1_Lower_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R1_Lower_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R1_Upper_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R1_Upper_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R1_Upper_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R1_Upper_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R2_Lower_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R2_Lower_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R2_Lower_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R2_Lower_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R2_Upper_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R2_Upper_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R2_Upper_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R2_Upper_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R3_Lower_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R3_Lower_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R3_Lower_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R3_Lower_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R3_Upper_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R3_Upper_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R3_Upper_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R3_Upper_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R4_Lower_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R4_Lower_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R4_Lower_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R4_Lower_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R4_Upper_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R4_Upper_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R4_Upper_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R4_Upper_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R5_Lower_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R5_Lower_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R5_Lower_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R5_Lower_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R5_Upper_OBUE_Margin_Normal_dB,
                _FdmtlBobue_R5_Upper_OBUE_Peak_Abs_Level_Normal_dB,
                _FdmtlBobue_R5_Upper_OBUE_Peak_Freq_Normal_dB,
                _FdmtlBobue_R5_Upper_OBUE_Pass_Fail_Normal,
                _FdmtlBobue_R0_Lower_OBUE_Margin_Additional_dB,
                _FdmtlBobue_R0_Lower_OBUE_Peak_Abs_Level_Additional_dB,
                _FdmtlBobue_R0_Lower_OBUE_Peak_Freq_Additional_dB,
                _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Additional,
                _FdmtlBobue_R0_Upper_OBUE_Margin_Additional_dB,
                _FdmtlBobue_R0_Upper_OBUE_Peak_Abs_Level_Additional_dB,
                _FdmtlBobue_R0_Upper_OBUE_Peak_Freq_Additional_dB,
                _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Additional
            });
        }

        /// <summary>
        /// Builds the ACLR graph with an initial size from _GetAclrGraphInfo, which queries the
        /// instrument's frequency axis, and places it in SegAclr.
        /// </summary>
        private void _InitGraphs()
        {
            // The title and the key "LTE_Graph_ACLR" identify the graph. The constructor's final
            // argument is passed as true.
            _GraphAclr = new BaseCellularGraph(_GetAclrGraphInfo(), "Graph", "OBW/ACLR Spectrum", "LTE_Graph_ACLR", true);
            SegAclr.Add(_GraphAclr);
        }

        /// <summary>
        /// Redraws the ACLR graph when it is enabled. The axes are resized, any old trace is
        /// cleared and redrawn empty, and the instrument's current trace is fetched and drawn. If
        /// the fetch returns null, the graph is left empty.
        /// </summary>
        private void _DrawGraphs()
        {
            if (_GraphAclr.Enabled)
            {
                // Resizing queries the instrument's frequency axis again, so the scale follows the
                // latest settings before the new points are drawn.
                _GraphAclr.ReSize(_GetAclrGraphInfo());
                // Clearing and redrawing first means a failed fetch below leaves an empty plot,
                // not a stale trace drawn on new axes.
                if (_GraphAclr.GraphDataPoints != null)
                {
                    _GraphAclr.GraphDataPoints.Clear();
                    _GraphAclr.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                }
                // Replaces the point collection with whatever the instrument returns for trace 0,
                // which may be null.
                _GraphAclr.GraphDataPoints = VisaLte.GetDataOfAclrGraph(0);
                if (_GraphAclr.GraphDataPoints != null)
                {
                    _GraphAclr.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                }
            }
        }


        /// <summary>
        /// Fills or clears every registered result row. With true it fetches all results in one
        /// call and writes them into the rows. With false it resets every row without contacting
        /// the instrument. The default of true is what the constructor and DrawGraphAndFundametal
        /// pass.
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = true)
        {
            // Stays null on the reset path. That path never reads it.
            MeasurementResult result = null;
            if (isStartApplet == true)
            {
                result = VisaLte.GetAllMeasurementResult();
                // A null fetch returns before any row is touched, so the rows keep the previous
                // measurement.
                if (result == null)
                {
                    return;
                }
            }

            // SetResults takes six numeric slots. Judging by the result fields passed, the first
            // holds a single current value, the second the average, the third the maximum and the
            // fourth the minimum. NaN marks a slot that a row does not use.
            if (isStartApplet == true)
            {
                _FdmtlBma_Frequency_Error_Hz.SetResults(double.NaN, result.Frequency_Error_Hz_ave, result.Frequency_Error_Hz_max, double.NaN, double.NaN, double.NaN);
                _FdmtlBma_Frequency_Error_ppm.SetResults(double.NaN, result.Frequency_Error_ppm_ave, result.Frequency_Error_ppm_max, double.NaN, double.NaN, double.NaN);
                _FdmtlBma_PDSCH_Modulation_Analysis_per.SetResults(double.NaN, result.PDSCH_EVM_ave, result.PDSCH_EVM_max, double.NaN, double.NaN, double.NaN);
                _FdmtlBma_PDSCH_QPSK_Modulation_Analysis_per.SetResults(double.NaN, result.PDSCH_QPSK_EVM_ave, result.PDSCH_QPSK_EVM_max, double.NaN, double.NaN, double.NaN);
                _FdmtlBma_PDSCH_16QAM_Modulation_Analysis_per.SetResults(double.NaN, result.PDSCH_16QAM_EVM_ave, result.PDSCH_16QAM_EVM_max, double.NaN, double.NaN, double.NaN);
                _FdmtlBma_PDSCH_64QAM_Modulation_Analysis_per.SetResults(double.NaN, result.PDSCH_64QAM_EVM_ave, result.PDSCH_64QAM_EVM_max, double.NaN, double.NaN, double.NaN);
                _FdmtlBma_Band_Power_dBm.SetResults(double.NaN,result.Tx_Power_dBm_ave, result.Tx_Power_dBm_max, result.Tx_Power_dBm_min, double.NaN, double.NaN);
                // The unsynchronised power has only a current value, so it goes into the first
                // slot rather than into average and maximum.
                _FdmtlBma_Band_Power_Unsync_dBm.SetResults(result.Tx_Power_UnSync_dBm_cur, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBma_RS_Power_dBm.SetResults(double.NaN, result.RS_Power_dBm_ave, result.RS_Power_dBm_max, result.RS_Power_dBm_min, double.NaN, double.NaN);
                _FdmtlBma_OSTP_Power_dBm.SetResults(double.NaN, result.OSTPTx_Power_dBm_ave, result.OSTP_Power_dBm_max, result.OSTP_Power_dBm_min, double.NaN, double.NaN);

            }
            else
            {
                // Reset path. Each row is cleared with ResetAll rather than set to NaN.
                _FdmtlBma_Frequency_Error_Hz.ResetAll();
                _FdmtlBma_Frequency_Error_ppm.ResetAll();
                _FdmtlBma_PDSCH_Modulation_Analysis_per.ResetAll();
                _FdmtlBma_PDSCH_QPSK_Modulation_Analysis_per.ResetAll();
                _FdmtlBma_PDSCH_16QAM_Modulation_Analysis_per.ResetAll();
                _FdmtlBma_PDSCH_64QAM_Modulation_Analysis_per.ResetAll();
                _FdmtlBma_Band_Power_dBm.ResetAll();
                _FdmtlBma_Band_Power_Unsync_dBm.ResetAll();
                _FdmtlBma_RS_Power_dBm.ResetAll();
                _FdmtlBma_OSTP_Power_dBm.ResetAll();
              
            }

            if (isStartApplet == true)
            {
                // OBW and every ACLR and OBUE number row below carry a single value in the first
                // slot.
                _FdmtlBobw_OBW_MHz.SetResults(result.Occupied_Bandwidth_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
               
            }
            else
            {
                _FdmtlBobw_OBW_MHz.ResetAll();
            }

            if (isStartApplet == true)
            {
                _FdmtlBaclr_ACLR_E_UTRA_L2_dB.SetResults(result.ACLR_E_Utra_L2_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBaclr_ACLR_E_UTRA_L1_dB.SetResults(result.ACLR_E_Utra_L1_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBaclr_ACLR_E_UTRA_U1_dB.SetResults(result.ACLR_E_Utra_U1_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBaclr_ACLR_E_UTRA_U2_dB.SetResults(result.ACLR_E_Utra_U2_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBaclr_ACLR_UTRA_L2_dB.SetResults(result.ACLR_Utra_L2_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBaclr_ACLR_UTRA_L1_dB.SetResults(result.ACLR_Utra_L1_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBaclr_ACLR_UTRA_U1_dB.SetResults(result.ACLR_Utra_U1_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBaclr_ACLR_UTRA_U2_dB.SetResults(result.ACLR_Utra_U2_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            }
            else
            {
                _FdmtlBaclr_ACLR_E_UTRA_L2_dB.ResetAll();
                _FdmtlBaclr_ACLR_E_UTRA_L1_dB.ResetAll();
                _FdmtlBaclr_ACLR_E_UTRA_U1_dB.ResetAll();
                _FdmtlBaclr_ACLR_E_UTRA_U2_dB.ResetAll();
                _FdmtlBaclr_ACLR_UTRA_L2_dB.ResetAll();
                _FdmtlBaclr_ACLR_UTRA_L1_dB.ResetAll();
                _FdmtlBaclr_ACLR_UTRA_U1_dB.ResetAll();
                _FdmtlBaclr_ACLR_UTRA_U2_dB.ResetAll();
            }

            if (isStartApplet == true)
            {
                bool bResult;

                _FdmtlBobue_OBUE_Margin_dB.SetResults(result.OBUE_Margin_dB, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_OBUE_Peak_Absolute_Level_dBm.SetResults(result.OBUE_Peak_Abs_Level_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_OBUE_Peak_Frequency_MHz.SetResults(result.OBUE_Peak_Frequency_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                // The instrument's verdict is text. "-" clears the row, "PASS" gives true, and any
                // other text, such as "FAIL" or a different letter case, gives false. The same
                // three-way rule repeats for every verdict row below.
                if (result.OBUE_Pass_Fail == "-")
                {
                    _FdmtlBobue_OBUE_Pass_Fail.ResetAll();
                }
                else
                {
                    // The comparison is exact and case-sensitive, so "Pass" would be recorded as a
                    // failure.
                    bResult = (result.OBUE_Pass_Fail == "PASS") ? true : false;
                    // The verdict travels in the seventh, bool argument. All six numeric slots are
                    // NaN, so only the pass or fail state is shown.
                    _FdmtlBobue_OBUE_Pass_Fail.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R0_Lower_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R0_L_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R0_Lower_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R0_L_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R0_Lower_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R0_L_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R0_L_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R0_L_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R0_Upper_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R0_U_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R0_Upper_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R0_U_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R0_Upper_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R0_U_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R0_U_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R0_U_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R1_Lower_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R1_L_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R1_Lower_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R1_L_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R1_Lower_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R1_L_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R1_L_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R1_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R1_L_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R1_Lower_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R1_Upper_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R1_U_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R1_Upper_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R1_U_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R1_Upper_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R1_U_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R1_U_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R1_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R1_U_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R1_Upper_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R2_Lower_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R2_L_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R2_Lower_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R2_L_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R2_Lower_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R2_L_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R2_L_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R2_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R2_L_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R2_Lower_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R2_Upper_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R2_U_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R2_Upper_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R2_U_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R2_Upper_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R2_U_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R2_U_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R2_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R2_U_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R2_Upper_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R3_Lower_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R3_L_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R3_Lower_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R3_L_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R3_Lower_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R3_L_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R3_L_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R3_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R3_L_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R3_Lower_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R3_Upper_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R3_U_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R3_Upper_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R3_U_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R3_Upper_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R3_U_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R3_U_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R3_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R3_U_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R3_Upper_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R4_Lower_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R4_L_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R4_Lower_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R4_L_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R4_Lower_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R4_L_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R4_L_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R4_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R4_L_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R4_Lower_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R4_Upper_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R4_U_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R4_Upper_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R4_U_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R4_Upper_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R4_U_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R4_U_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R4_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R4_U_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R4_Upper_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R5_Lower_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R5_L_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R5_Lower_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R5_L_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R5_Lower_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R5_L_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R5_L_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R5_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R5_L_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R5_Lower_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R5_Upper_OBUE_Margin_Normal_dB.SetResults(result.OBUE_R5_U_Mar_Norm_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R5_Upper_OBUE_Peak_Abs_Level_Normal_dB.SetResults(result.OBUE_R5_U_PeakAbs_Norm_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R5_Upper_OBUE_Peak_Freq_Normal_dB.SetResults(result.OBUE_R5_U_PeakFreq_Norm_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R5_U_Pass_Fail_Norm == "-")
                {
                    _FdmtlBobue_R5_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R5_U_Pass_Fail_Norm == "PASS") ? true : false;
                    _FdmtlBobue_R5_Upper_OBUE_Pass_Fail_Normal.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                // The two Additional groups fill rows from the _Addi fields in the same margin,
                // level, frequency and verdict pattern as the Normal ranges.
                _FdmtlBobue_R0_Lower_OBUE_Margin_Additional_dB.SetResults(result.OBUE_R0_L_Mar_Addi_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R0_Lower_OBUE_Peak_Abs_Level_Additional_dB.SetResults(result.OBUE_R0_L_PeakAbs_Addi_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R0_Lower_OBUE_Peak_Freq_Additional_dB.SetResults(result.OBUE_R0_L_PeakFreq_Addi_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R0_L_Pass_Fail_Addi == "-")
                {
                    _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Additional.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R0_L_Pass_Fail_Addi == "PASS") ? true : false;
                    _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Additional.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
                _FdmtlBobue_R0_Upper_OBUE_Margin_Additional_dB.SetResults(result.OBUE_R0_U_Mar_Addi_db, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R0_Upper_OBUE_Peak_Abs_Level_Additional_dB.SetResults(result.OBUE_R0_U_PeakAbs_Addi_dBm, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlBobue_R0_Upper_OBUE_Peak_Freq_Additional_dB.SetResults(result.OBUE_R0_U_PeakFreq_Addi_MHz, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                if (result.OBUE_R0_U_Pass_Fail_Addi == "-")
                {
                    _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Additional.ResetAll();
                }
                else
                {
                    bResult = (result.OBUE_R0_U_Pass_Fail_Addi == "PASS") ? true : false;
                    _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Additional.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult);
                }
            }
            else
            {
                // Clears all 60 OBUE rows in the same order they were registered.
                _FdmtlBobue_OBUE_Margin_dB.ResetAll();
                _FdmtlBobue_OBUE_Peak_Absolute_Level_dBm.ResetAll();
                _FdmtlBobue_OBUE_Peak_Frequency_MHz.ResetAll();
                _FdmtlBobue_OBUE_Pass_Fail.ResetAll();
                _FdmtlBobue_R0_Lower_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R0_Lower_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R0_Lower_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R0_Upper_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R0_Upper_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R0_Upper_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R1_Lower_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R1_Lower_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R1_Lower_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R1_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R1_Upper_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R1_Upper_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R1_Upper_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R1_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R2_Lower_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R2_Lower_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R2_Lower_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R2_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R2_Upper_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R2_Upper_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R2_Upper_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R2_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R3_Lower_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R3_Lower_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R3_Lower_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R3_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R3_Upper_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R3_Upper_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R3_Upper_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R3_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R4_Lower_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R4_Lower_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R4_Lower_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R4_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R4_Upper_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R4_Upper_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R4_Upper_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R4_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R5_Lower_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R5_Lower_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R5_Lower_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R5_Lower_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R5_Upper_OBUE_Margin_Normal_dB.ResetAll();
                _FdmtlBobue_R5_Upper_OBUE_Peak_Abs_Level_Normal_dB.ResetAll();
                _FdmtlBobue_R5_Upper_OBUE_Peak_Freq_Normal_dB.ResetAll();
                _FdmtlBobue_R5_Upper_OBUE_Pass_Fail_Normal.ResetAll();
                _FdmtlBobue_R0_Lower_OBUE_Margin_Additional_dB.ResetAll();
                _FdmtlBobue_R0_Lower_OBUE_Peak_Abs_Level_Additional_dB.ResetAll();
                _FdmtlBobue_R0_Lower_OBUE_Peak_Freq_Additional_dB.ResetAll();
                _FdmtlBobue_R0_Lower_OBUE_Pass_Fail_Additional.ResetAll();
                _FdmtlBobue_R0_Upper_OBUE_Margin_Additional_dB.ResetAll();
                _FdmtlBobue_R0_Upper_OBUE_Peak_Abs_Level_Additional_dB.ResetAll();
                _FdmtlBobue_R0_Upper_OBUE_Peak_Freq_Additional_dB.ResetAll();
                _FdmtlBobue_R0_Upper_OBUE_Pass_Fail_Additional.ResetAll();
            }
        }
        #endregion

        #region "Methods"

        /// <summary>
        /// Calls for the analysis and update of the graph and fundamental results.
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            // Timing starts before the connection check and ends after the result rows are filled,
            // so the time shown covers the measurement and the result transfer but not the graph
            // redraw.
            Stopwatch Sw = new Stopwatch();
            Sw.Start();
            // With no connection the method returns without measuring and without updating the
            // status bar.
            if (!VisaMain.IsConnect) return;
            // The measurement status is written straight into the shared MeasurementStatus field,
            // and that status is what the status bar shows below.
            MeasureStartScLte(out MeasurementStatus.MeasureStatus);

            // The rows are refreshed with a fresh fetch. If the fetch returns null, the previous
            // numbers stay on screen.
            _DrawFundamentals(true);

            Sw.Stop();

            // The status text is the error-code string for the status just stored, shown with the
            // elapsed milliseconds.
            DrawStatusBar(MeasurementStatus.GetErrorCodeString_SmallCell(), Sw.Elapsed.TotalMilliseconds);
            // Connection is checked again because it may have dropped during the measurement. If
            // it has, the graph keeps its previous state.
            if (VisaMain.IsConnect)
                _DrawGraphs();
        }
        /// <summary>
        /// 设置applet 界面所有参数到仪器
        /// </summary>
        /// <returns></returns>
        public override bool ApplySettings()
        {
            // Sends the whole panel and its segments to the instrument in a fixed order and stops
            // at the first step that fails. A timeout gives false with the states still coloured.
            // Any other exception is passed to ApplyExceptionProc and gives false without
            // recolouring.
            bool _Result = true;
            try
            {
                // State is reset first so the colouring after the apply reflects this apply only.
                InitPropertyState();
                // The panel's own settings go first. A failure skips every segment after it.
                _Result = _ApplySettings();
                if (_Result) _Result = SegVsgBs.ApplySettings();
                if (_Result) _Result = SegStartFrameTrigger.ApplySettings();
                if (_Result) _Result = SegFundamental.ApplySettings();
                if (_Result) _Result = SegComponentCarrier.ApplySettings();
                if (_Result) _Result = SegAclr.ApplySettings();
                // On failure the capture button is disabled, but only when VisaMain reports the
                // failure is not a parameter error.
                if (!_Result)
                {
                    if (VisaMain.IsNotParamError)
                        captureSystem.DisableCaptureButton();
                }
            }
            catch (CvVisaTimeoutException)
            {
                // A timeout is absorbed here and execution continues to the recolouring below.
                _Result = false;
            }
            catch (Exception ex)
            {
                // Other exceptions are handed to the base handler, and the early return skips
                // SetPropertyStateColor.
                ApplyExceptionProc(ex);
                return false;
            }
            // Recolouring runs after a success, an ordinary failure or a timeout.
            SetPropertyStateColor();
            return _Result;
        }



        /// <summary>
        /// Sends the panel's properties to the instrument by passing the panel itself. On success
        /// the graph is resized and any existing trace is cleared, since it was measured under the
        /// previous settings. On failure the graph is left as it was.
        /// </summary>
        private bool _ApplySettings()
        {
            bool _Result = true;

            // The instrument layer reads the settings off this panel, which is why the properties
            // and combos must already hold the values to send.
            _Result = VisaLte.ApplySettings(this);
            if (_Result)
            {
                // Needs _GraphAclr to exist. Only the handler and ApplySettings call this, and
                // both run after _InitGraphs.
                _GraphAclr.ReSize(_GetAclrGraphInfo());
                if (_GraphAclr.GraphDataPoints != null)
                {
                    _GraphAclr.GraphDataPoints.Clear();
                    _GraphAclr.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                }
            }
            return _Result;
        }

        /// <summary>
        /// 绘制 ACLRGraph
        /// </summary>
        /// <returns></returns>
        private GraphInfo _GetAclrGraphInfo()
        {
            // Builds the ACLR graph's axes. The horizontal span comes from the instrument's
            // frequency points when they are available, and otherwise is 100 MHz centred on
            // Frequency. The vertical span runs from InputLevel minus 100 dB up to InputLevel,
            // with both axes split into ten tick steps.
            double freqRangeMHz = 100;

           // Frequency data for trace 0. Null means the instrument supplied none, and the fallback
           // span below is used.
           List<Point> xaxis= VisaLte.GetDataOfAclrFreq(0);
            double startFreqMHz, stopFreqMHz;
            if (xaxis != null)
            {
                // The frequency is taken from the Y member of the first and last points and
                // divided by 1e6 to get MHz. A first point with Y 2.09e9 gives a start of 2090
                // MHz.
                startFreqMHz = xaxis[0].Y/ 1.0e6;
                stopFreqMHz = xaxis[xaxis.Count - 1].Y / 1.0e6;
            }
            else
            {
                // Fallback span. With Frequency 2140, the axis runs from 2090 to 2190 MHz.
                startFreqMHz = Frequency - freqRangeMHz / 2.0;
                stopFreqMHz = Frequency + freqRangeMHz / 2.0;
            }
            // With InputLevel -10 the vertical axis runs from -110 to -10 dBm. The labels use two
            // decimals for power and three for frequency.
            GraphInfo ginfo = new GraphInfo
            {
                StartY = InputLevel - 100.0,
                StopY = InputLevel,
                StartX = startFreqMHz,
                StopX = stopFreqMHz,
                LabelY = "[dBm]",
                LabelX = "Frequency[MHz]",
                LabelFormatY = "F2",
                LabelFormatX = "F3",
            };
            // Ten equal steps per axis. The example above gives 10 dB and 10 MHz per tick.
            ginfo.TickMarkStepY = (ginfo.StopY - ginfo.StartY) / 10.0;
            ginfo.TickMarkStepX = (ginfo.StopX - ginfo.StartX) / 10.0;
            return ginfo;
        }

        /// <summary>
        /// Loads a settings file into the panel with every change handler detached, then reattaches
        /// them. Without the detach, each loaded value would fire an apply to the instrument as it
        /// was assigned. Detach and reattach cover the same sources, so the subscription counts
        /// stay balanced.
        /// </summary>
        public override void ClickLoadSettings()
        {
            // The panel's own handler comes off first, so loaded panel and combo values do not
            // reach PanelVisaLte_PropertyChanged.
            RemovePropertyChangedHander();
            // The port segment is detached under the same model test used when it was attached, so
            // a segment that never had a handler is not touched.
            if (this.MODEL_NUMBER== "MU887000A" || this.MODEL_NUMBER == "MU887001A")
            {
                 SegPort00.RemoveProperyChangedHandler();
            }
            else if (this.MODEL_NUMBER == "MU887002A")
            {
                 SegPort.RemoveProperyChangedHandler();
            }
            SegVsgBs.RemoveProperyChangedHandler();
            SegStartFrameTrigger.RemoveProperyChangedHandler();
            SegFundamental.RemoveProperyChangedHandler();
            SegSem.RemoveProperyChangedHandler();
            SegAclr.RemoveProperyChangedHandler();
            SegComponentCarrier.RemoveProperyChangedHandler();

            // LteSettings.Load writes the file's values into this panel through the base
            // file-selection routine.
            LoadSettings((filename) => LteSettings.Load(filename, this));

            // Reattached in the same set as detached. A second call to AddPropertyChangedHander
            // without a matching remove would double every apply.
            AddPropertyChangedHander();
            if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
            {
                 SegPort00.AddPropertyChangedHandler();
            }
            else if (this.MODEL_NUMBER == "MU887002A")
            {
                 SegPort.AddPropertyChangedHandler();
            }
            SegVsgBs.AddPropertyChangedHandler();
            SegStartFrameTrigger.AddPropertyChangedHandler();
            SegFundamental.AddPropertyChangedHandler();
            SegSem.AddPropertyChangedHandler();
            SegAclr.AddPropertyChangedHandler();
            SegComponentCarrier.AddPropertyChangedHandler();
        }

        /// <summary>
        /// Saves the panel through LteSettings, with "3G LTE FDD DL Settings.xml" offered as the
        /// file name.
        /// </summary>
        public override void ClickSaveSettings()
        {
            // The base routine chooses the file, and the lambda writes this panel's values to it.
            SaveSettings(filename => LteSettings.Save(this, filename), "3G LTE FDD DL Settings.xml");
        }

        public override void ClickSaveAsSettings()
        {
            // Same serialiser as Save, but through the base save-as dialog.
            SaveAsSettings(filename => LteSettings.Save(this, filename), "3G LTE FDD DL Settings.xml");
        }

        /// <summary>
        /// Set the state in which the same value changes or only inspection 
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // The handler is detached while colouring, so any PropertyChanged raised by the
            // colouring calls does not start another apply, which would recolour again.
            RemovePropertyChangedHander();
            SetPropertyStateColor(() => Frequency , FrequencyState);
            SetPropertyStateColor(() => BatchAnaTimeStart, BatchAnaTimeStartState);
            SetPropertyStateColor(() => BatchAnaTimeLength, BatchAnaTimeLengthState);
            SetPropertyStateColor(() => BatchAnaTimeUWEMissionsStart, BatchAnaTimeUWEMissionsStartState);
            SetPropertyStateColor(() => BatchAnaTimeUWEMissionsLength, BatchAnaTimeUWEMissionsLengthState);
            SetPropertyStateColor(() => TriggerSwitch, TriggerSwitchState);
            SetPropertyStateColor(() => TriggerSource, TriggerSourceState);
            SetPropertyStateColor(() => TriggerEdge, TriggerEdgeState);
            SetPropertyStateColor(() => TriggerDelay , TriggerDelayState);
            SetPropertyStateColor(() => InputLevel , InputLevelState);
            SetPropertyStateColor(() => BandObueStandard , BandObueStandardState);
            SetPropertyStateColor(() => BandOBUEStandardAdditional , BandOBUEStandardAdditionalState);
            SetPropertyStateColor(() => BandInterferingMode , BandInterferingModeState);
            SetPropertyStateColor(() => BandInterferingFrequencyOffset , BandInterferingFrequencyOffsetState);
            SetPropertyStateColor(() => BandInterferingFrequencyBandwidth, BandInterferingFrequencyBandwidthState);
            // Reattached before the segments are coloured. The segments' own handlers are not
            // detached here.
            AddPropertyChangedHander();

            // Only the port segment in use for this model string is coloured. The other segments
            // are coloured regardless of model.
            if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
            {
                 SegPort00.SetPropertyStateColor();
            }
            else if (this.MODEL_NUMBER == "MU887002A")
            {
                 SegPort.SetPropertyStateColor();
            }
            SegFundamental.SetPropertyStateColor();
            SegSem.SetPropertyStateColor();
            SegStartFrameTrigger.SetPropertyStateColor();
            SegVsgBs.SetPropertyStateColor();
            SegAclr.SetPropertyStateColor();
            SegComponentCarrier.SetPropertyStateColor();

        }

        /// <summary>
        /// expection user change the value to make invalid the value change
        /// </summary>
        public override void InitPropertyState()
        {
            // Among the panel's own flags, only TriggerEdgeState is reset. The segment calls below
            // reset their own state, while SegComponentCarrier is not reset here.
            TriggerEdgeState = true;
            if (this.MODEL_NUMBER == "MU887000A" || this.MODEL_NUMBER == "MU887001A")
            {
                 SegPort00.InitPropertyState();
            }
            else if (this.MODEL_NUMBER == "MU887002A")
            {
                 SegPort.InitPropertyState();
            }
            SegStartFrameTrigger.InitPropertyState();
            SegSem.InitPropertyState();
            SegVsgBs.InitPropertyState();
            SegFundamental.InitPropertyState();
            SegAclr.InitPropertyState();
        }

        /// <summary>
        /// Set the specified actions to buttons of segment table
        /// </summary>
        /// <param name="action"></param>
        public override void SetDisableButtonsAction(Action action)
        {
            // Only the VSG/BS segment receives the action.
            SegVsgBs.SetDisableButtonsAction(action);
        }

        /// <summary>
        /// Runs a single measurement on a worker thread. The callback sends the start command, then
        /// polls the instrument's error status until the query fails or isFinished accepts the
        /// reply. The finally block signals _threadsync, so a waiting thread is released after
        /// success, failure or an exception.
        /// </summary>
        public override void TheadPoolCallback(object obj)
        {
            try
            {
                // In debug-connection mode nothing is sent to the instrument, and the signal in
                // finally is still raised.
                if (VisaMain.IsDebugConnect == false)
                {
                    string ret;
                    bool error = true;

                    // The command string clears status, starts a single-mode measurement, and
                    // requests operation-complete. Polling happens only when this call returns
                    // true.
                    error = VisaLte.VisaAppleteWrite("*CLS;INIT:MODE:SING;*OPC");
                    if (error)
                    {
                        // The loop has no count or time limit. It ends only when the query returns
                        // false or isFinished returns true.
                        while (true)
                        {
                            // Queries the instrument's error status through the shared VISA
                            // instance. A false return ends polling straight away.
                            error = NIVISA.Instatnce.Query("STAT:ERR?", out ret);
                            if (error == false) break;

                            // isFinished decides from the reply text. A reply that converts to 1
                            // keeps polling, and any other value stops the loop.
                            if (isFinished(ret))
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged with message and stack trace, not rethrown, so the caller
                // sees only the signal from finally.
                CvLog.ErrorLog(string.Format("{0}\n{1}", e.Message, e.StackTrace));
            }
            finally
            {
                // Signals the waiting side whether the measurement succeeded, failed or threw.
                _threadsync.Set();
            }
        }
        /// <summary>
        /// Polling end test for TheadPoolCallback. The reply is converted with ToInt: 1 means keep
        /// waiting (false is returned), and every other value means finished (true).
        /// </summary>
        protected override bool isFinished(string res)
        {
            // For example, a reply of "1" gives false and the loop queries again, while "0" gives
            // true and the loop ends.
            if (res.ToInt() == 1)
            {
                return false;
            }
            return true;
        }

        #endregion

    }
}
