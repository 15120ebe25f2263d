/*
 * Links a GSM measurement panel to an instrument: it mirrors the instrument's settings in bindable
 * properties and combo boxes, pushes edits back, and shows results and graphs after each
 * measurement. The constructor starts the instrument application and reads the model number. It
 * then reads every setting, builds the segments, graphs and result rows, and draws a first set of
 * results. ApplySettings resets the per-property state flags, sends the whole panel through
 * VisaGsm, applies the segment settings in a chain, and rebuilds the graph axes.
 * DrawGraphAndFundametal runs a measurement, fills fixed result rows from the instrument's replies
 * by index for the chosen display slot, and then fetches graph data. The model number string is
 * shared state that decides which port segment is added, reset and colored.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Gsm
{
    /// <summary>
    /// GSM panel. It reads settings from the instrument into properties at startup, pushes them
    /// back in ApplySettings, and shows per-slot results and graphs after each measurement.
    /// </summary>
    public class PanelGsm : BasePanel
    {
        #region Property
        /// <summary>
        /// Backing fields for the bindable numeric settings. Each public setter writes here only
        /// when the value differs, then raises a change notification.
        /// </summary>
        private double _InputLevel;
        private double _Frequency;
        private int _TriggerTimeout;
        private int _TCHChannel;
        private int _TriggerLevel;
        private int _ExpectedPCL;

        /* nominal measurement */
        public bool InputLevelState = true;
        /// <summary>
        /// Each setting has a public bool ...State flag declared just before it. InitPropertyState
        /// sets the flags true, and SetPropertyStateColor reads them after an apply. The ReNaming
        /// attribute gives the caption text, with its unit in brackets or parentheses.
        /// </summary>
        [ReNaming(DisplayedText = "Input Level(dBm)")]
        [NumericEntry(1, 1.0)]
        public double InputLevel
        {
            get
            {
                return _InputLevel;
            }

            // The equality test means assigning the same value again, for example when _InitPanel
            // reads back an unchanged level, raises no change notification.
            set
            {
                if (_InputLevel != value)
                {
                    _InputLevel = value;
                    // The property is named through an expression lambda rather than a string, so
                    // renaming the property with a refactoring tool keeps the notification in
                    // step.
                    OnPropertyChanged(() => InputLevel);
                }
            }
        }

        /// <summary>
        /// Frequency is held in MHz, although the instrument reports Hz. The conversion happens in
        /// _InitPanel when the value is read.
        /// </summary>
        public bool FrequencyState = true;
        [NumericEntry(6, 1.0)]
        [ReNaming(DisplayedText = "TCH UL Frequency(MHz)")]
        public double Frequency
        {
            get
            {
                return _Frequency;
            }

            set
            {
                // The comparison is an exact floating-point test. Any bit-level difference, even
                // from rounding after the Hz-to-MHz division, counts as a change.
                if (_Frequency != value)
                {
                    _Frequency = value;
                    OnPropertyChanged(() => Frequency);
                }
            }
        }

        /// <summary>
        /// TriggerTimeout is a whole number of seconds, going by its caption. Because it is an int,
        /// fractional timeouts cannot be held.
        /// </summary>
        public bool TriggerTimeoutState = true;
        [ReNaming(DisplayedText = "Trigger Timeout[s]")]
        public int TriggerTimeout
        {
            get
            {
                return _TriggerTimeout;
            }

            set
            {
                if (_TriggerTimeout != value)
                {
                    _TriggerTimeout = value;
                    OnPropertyChanged(() => TriggerTimeout);
                }
            }
        }

        /// <summary>
        /// The combo-box settings that follow are plain auto-properties and raise no change
        /// notification. They stay null until _InitPanel assigns each one through
        /// Ar2ComboBox.Create, so the draw and graph methods must run after _InitPanel.
        /// </summary>
        public bool ULTraningSeqState = true;
        public SpecificAnalysisControl ULTraningSeq
        {
            get;
            set;
        }

        /// <summary>
        /// MeasurementTrigger offers the two items TS and VIDEO, filled in _InitPanel.
        /// </summary>
        public bool MeasurementTriggerState = true;
        public SpecificAnalysisControl MeasurementTrigger
        {
            get;
            set;
        }

        /// <summary>
        /// MeasurementSelect holds the list of measurement modes that _InitPanel fills and then
        /// matches against the instrument's reply text.
        /// </summary>
        public bool MeasurementSelectState = true;
        public SpecificAnalysisControl MeasurementSelect
        {
            get;
            set;
        }

        /// <summary>
        /// MeasuringObject's selected name is read in several places: it sets the number of PVT
        /// detail rows, is sent with the IQ, phase error and magnitude error graph queries, and
        /// narrows the phase and magnitude error X axes for 8PSK.
        /// </summary>
        public bool MeasuringObjectState = true;
        public SpecificAnalysisControl MeasuringObject
        {
            get;
            set;
        }

        /// <summary>
        /// SystemCombination has two items. Unlike most combo boxes here, it has no first item
        /// pre-selected before the instrument value is matched.
        /// </summary>
        public bool SystemCombinationState = true;
        public SpecificAnalysisControl SystemCombination
        {
            get;
            set;
        }

        /// <summary>
        /// TCHChannel is an integer channel number read straight from VisaGsm.GetTCHChannel.
        /// </summary>
        public bool TCHChannelState = true;
        [ReNaming(DisplayedText = "TCH Channel")]
        public int TCHChannel
        {
            get
            {
                return _TCHChannel;
            }

            set
            {
                if (_TCHChannel != value)
                {
                    _TCHChannel = value;
                    OnPropertyChanged(() => TCHChannel);
                }
            }
        }

        /// <summary>
        /// TriggerLevel is an int, so levels are whole dB steps, going by its caption.
        /// </summary>
        public bool TriggerLevelState = true;
        [ReNaming(DisplayedText = "Trigger Level(dB)")]
        public int TriggerLevel
        {
            get
            {
                return _TriggerLevel;
            }

            set
            {
                if (_TriggerLevel != value)
                {
                    _TriggerLevel = value;
                    OnPropertyChanged(() => TriggerLevel);
                }
            }
        }

        /// <summary>
        /// MeasurementBand is matched by the text of the instrument's band value, so that value's
        /// ToString must spell one of its four item names exactly.
        /// </summary>
        public bool MeasurementBandState = true;
        public SpecificAnalysisControl MeasurementBand
        {
            get;
            set;
        }

        /// <summary>
        /// ExpectedPCL is an integer read from VisaGsm.GetExpectedPCL at startup.
        /// </summary>
        public bool ExpectedPCLState = true;
        [ReNaming(DisplayedText = "Expected PCL")]
        public int ExpectedPCL
        {
            get
            {
                return _ExpectedPCL;
            }

            set
            {
                if (_ExpectedPCL != value)
                {
                    _ExpectedPCL = value;
                    OnPropertyChanged(() => ExpectedPCL);
                }
            }
        }

        /// <summary>
        /// ActiveSlot lists the counts "1" to "8", while TCHSlot below lists "0" to "7". Each is
        /// matched from the instrument value's text.
        /// </summary>
        public bool ActiveSlotState = true;
        public SpecificAnalysisControl ActiveSlot
        {
            get;
            set;
        }

        /// <summary>
        /// TCHSlot is selected from the instrument's slot number converted to text, so a value of 3
        /// selects the item "3".
        /// </summary>
        public bool TCHSlotState = true;
        public SpecificAnalysisControl TCHSlot
        {
            get;
            set;
        }

        /// <summary>
        /// RBWFilter chooses between the two items 30KHZ and 100KHZ, read back from
        /// VisaGsm.GetRBWFilter.
        /// </summary>
        public bool RBWFilterState = true;
        public SpecificAnalysisControl RBWFilter
        {
            get;
            set;
        }
        #endregion

        #region Segment

        /// <summary>
        /// Both port segments are always constructed, but _InitSegments adds at most one of them,
        /// depending on MODEL_NUMBER. SegPort also receives the DL text in LoadPortSetting.
        /// </summary>
        public SegmentPort SegPort = new SegmentPort();
        public SegmentPort00 SegPort00 = new SegmentPort00();
        /// <summary>
        /// SegVsg is the second link in the ApplySettings chain, and it is the only segment that
        /// receives the disable-buttons action.
        /// </summary>
        public SegmentVsg SegVsg = new SegmentVsg();

        /* Fundamental */
        public SegmentFundamental Segfundamental = new SegmentFundamental();

        /* Graph */
        public BaseSegmentEvm SegEvm = new BaseSegmentEvm("EVM");
        /// <summary>
        /// SegIq is a plain BaseSegment with no Y-range list. Its scatter graph uses the fixed ±2
        /// axes set in _InitGraphs.
        /// </summary>
        public BaseSegment SegIq = new BaseSegment("IQ Constellation");  //GsmG_1_120 IQ Constellation周りの関係性は1.x.xに近づける
        /// <summary>
        /// The phase and magnitude error segments have their GraphYRange lists filled in
        /// _InitSegments. _DrawGraphs reads their GraphType selections.
        /// </summary>
        public BaseSegmentEvm SegPhaseError = new BaseSegmentEvm("Phase Error");
        public BaseSegmentEvm SegMagniudeError = new BaseSegmentEvm("Magniude Error");
        /// <summary>
        /// SegTxPwr hosts _GraphPvt. Its GraphType selection names the data set requested from
        /// GetDataOfTxPowerGraph.
        /// </summary>
        public SegmentTxPower SegTxPwr = new SegmentTxPower();
        /// <summary>
        /// SegPVT is the third link in the ApplySettings chain, and its state flags are reset and
        /// colored with the rest.
        /// </summary>
        public SegmentPowerVsTime SegPVT = new SegmentPowerVsTime();
        #endregion

        #region Graph
        /// <summary>
        /// _GraphPvt sits in SegTxPwr and is fed by the Tx power graph data. The other four graphs
        /// each sit in the segment of the same name.
        /// </summary>
        private BaseCellularGraph _GraphPvt;
        private BaseCellularGraph _GraphEvm;
        /// <summary>
        /// _GraphIq is a scatter graph drawn with DrawScatterPlot. The other graphs are line plots.
        /// </summary>
        private GraphScatter _GraphIq;
        private BaseCellularGraph _GraphPe;
        private BaseCellularGraph _GraphMe;
        #endregion

        #region Fundamental
        /* Power Measurement */
        private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power", "{0:F2}");
        /// <summary>
        /// Each FundamentalResult row takes a caption and a format string in .NET composite format
        /// syntax. {0:F2} keeps two decimals, so 1.236 would show as 1.24.
        /// </summary>
        private FundamentalResult _FdmtlPm_CarrierOffPower = new FundamentalResult("Carrier Off Power", "{0:F2}");
        private FundamentalResult _FdmtlPm_OnOffRatio = new FundamentalResult("On/Off Ratio", "{0:F2}");
        private FundamentalResult _FdmtlPm_PowerFlatnessMaximumPower = new FundamentalResult("Power Flatness Maximum Power", "{0:F2}");
        private FundamentalResult _FdmtlPm_PowerFlatnessMinimumPower = new FundamentalResult("Power Flatness Minimum Power", "{0:F2}");
        /// <summary>
        /// Estimated Power is filled from the ESTPWR TTL query in the Power Measurement block of
        /// _DrawFundamentals.
        /// </summary>
        private FundamentalResult _Fdmtlpm_EstimatedPower = new FundamentalResult("Estimated Power", "{0:F2}");

        /* Power vs Time */
        private FundamentalResult _FdmtlPvt_Powervstime_tmp = new FundamentalResult("template", "{0:F2}");
        /// <summary>
        /// This list starts empty. _CreatePowerVsTimeFundamentals clears it and fills it with 12
        /// rows, and _DrawPowerVsTimeFundametals indexes it from 0 to 11.
        /// </summary>
        private List<FundamentalResult> _FdmtlPvt_Powervstime_offsets = new List<FundamentalResult>();
        private FundamentalResult _FdmtlPvt_Powervstime_tmp_detail = new FundamentalResult("template detail", "{0:F2}");
        /// <summary>
        /// The detail list is refilled on each rebuild with 10, 16 or 0 rows, depending on the
        /// measuring object. The PVT_DETAIL reply is written into it by index.
        /// </summary>
        private List<FundamentalResult> _FdmtlPvt_Powervstime_tmp_details = new List<FundamentalResult>();
        /// <summary>
        /// These two initial instances are replaced with new objects by
        /// _CreatePowerVsTimeFundamentals during construction. Only the replacements are in the
        /// container.
        /// </summary>
        private FundamentalResult _FdmtlPvt_TimeAlignment = new FundamentalResult("Time Alignment", "{0:F2}");
        private FundamentalResult _FdmtlPvt_TimeAlignment_worst = new FundamentalResult("Time Alignment (Worst)", "{0:F2}");

        /* Modulation Analysis */
        private FundamentalResult _FdmtlMa_CarrierFrequency = new FundamentalResult("Carrier Frequency", "{0:F0}");
        /// <summary>
        /// The ppm and Hz rows are both filled from the single CFERR TTL reply. The Hz rows use one
        /// decimal ({0:F1}), and the ppm rows use two.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm = new FundamentalResult("Carrier Frequency Error(ppm)", "{0:F2}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz = new FundamentalResult("Carrier Frequency Error(Hz)", "{0:F1}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm_worst = new FundamentalResult("Carrier Frequency Error(ppm Worst)", "{0:F2}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz_worst = new FundamentalResult("Carrier Frequency Error(Hz Worst)", "{0:F1}");
        /// <summary>
        /// The modulation rows from RMS Phase Error onward each take the average, max and min from
        /// their own TTL query.
        /// </summary>
        private FundamentalResult _FdmtlMa_RMSPhaseError = new FundamentalResult("RMS Phase Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakPhaseError = new FundamentalResult("Peak Phase Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_RMSEVM = new FundamentalResult("RMS EVM", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakEVM = new FundamentalResult("Peak EVM", "{0:F2}");
        private FundamentalResult _FdmtlMa_OriginOffset = new FundamentalResult("Origin Offset", "{0:F2}");
        private FundamentalResult _FdmtlMa_IQImbalance = new FundamentalResult("IQ Imbalance", "{0:F2}");
        /// <summary>
        /// The 95th percentile row receives one value from EVM95PCT in its first column.
        /// </summary>
        private FundamentalResult _FdmtlMa_95thPercentile = new FundamentalResult("95:th Percentile", "{0:F2}");

        /* TX IQ Measurement */
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset0 = new FundamentalResult("-270.833 kHz Offset", "{0:F2}");
        /// <summary>
        /// The nine TX IQ rows Offset0 to Offset8 line up with indices 0 to 8 of each TXIQ reply.
        /// Row 4 is the centre frequency.
        /// </summary>
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset1 = new FundamentalResult("-203.125 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset2 = new FundamentalResult("-135.416 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset3 = new FundamentalResult("-67.708 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset4 = new FundamentalResult("Center Frequency", "{0:F2}");
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset5 = new FundamentalResult("+67.708 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset6 = new FundamentalResult("+135.416 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset7 = new FundamentalResult("+203.125 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlTx_TxIqMeasurement_Offset8 = new FundamentalResult("+270.833 kHz Offset", "{0:F2}");

        /* Output RF Spectrum Measurement : Due to Modulation (Lower side) */
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset0 = new FundamentalResult("Due to Modulation 0 kHz Offset", "{0:F2}");
        /// <summary>
        /// The value rows offset0 to offset12 cover 0 kHz to -2000 kHz. The judgment rows
        /// fail_offset0 to fail_offset11 start at -100 kHz, so fail_offset k has the same label
        /// offset as value row k+1.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset1 = new FundamentalResult("Due to Modulation -100 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset2 = new FundamentalResult("Due to Modulation -200 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset3 = new FundamentalResult("Due to Modulation -250 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset4 = new FundamentalResult("Due to Modulation -400 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset5 = new FundamentalResult("Due to Modulation -600 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset6 = new FundamentalResult("Due to Modulation -800 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset7 = new FundamentalResult("Due to Modulation -1000 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset8 = new FundamentalResult("Due to Modulation -1200 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset9 = new FundamentalResult("Due to Modulation -1400 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset10 = new FundamentalResult("Due to Modulation -1600 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset11 = new FundamentalResult("Due to Modulation -1800 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_offset12 = new FundamentalResult("Due to Modulation -2000 kHz Offset", "{0:F2}");
        /// <summary>
        /// Judgment rows take only a pass flag. _DrawFundamentals fills them from a comma-separated
        /// reply of PASS, other text, or "-".
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset0 = new FundamentalResult("Due to Modulation -100 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset1 = new FundamentalResult("Due to Modulation -200 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset2 = new FundamentalResult("Due to Modulation -250 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset3 = new FundamentalResult("Due to Modulation -400 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset4 = new FundamentalResult("Due to Modulation -600 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset5 = new FundamentalResult("Due to Modulation -800 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset6 = new FundamentalResult("Due to Modulation -1000 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset7 = new FundamentalResult("Due to Modulation -1200 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset8 = new FundamentalResult("Due to Modulation -1400 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset9 = new FundamentalResult("Due to Modulation -1600 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset10 = new FundamentalResult("Due to Modulation -1800 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationLowerside_fail_offset11 = new FundamentalResult("Due to Modulation -2000 kHz Offset Template Judgment", "{0:F2}");

        /* Output RF Spectrum Measurement : Due to Modulation (Upper side) */
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset0 = new FundamentalResult("Due to Modulation 0 kHz offset", "{0:F2}");
        /// <summary>
        /// The upper-side captions use lowercase "offset", unlike the lower side, so the two sides
        /// read differently on screen.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset1 = new FundamentalResult("Due to Modulation +100 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset2 = new FundamentalResult("Due to Modulation +200 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset3 = new FundamentalResult("Due to Modulation +250 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset4 = new FundamentalResult("Due to Modulation +400 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset5 = new FundamentalResult("Due to Modulation +600 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset6 = new FundamentalResult("Due to Modulation +800 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset7 = new FundamentalResult("Due to Modulation +1000 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset8 = new FundamentalResult("Due to Modulation +1200 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset9 = new FundamentalResult("Due to Modulation +1400 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset10 = new FundamentalResult("Due to Modulation +1600 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset11 = new FundamentalResult("Due to Modulation +1800 kHz offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_offset12 = new FundamentalResult("Due to Modulation +2000 kHz offset", "{0:F2}");
        /// <summary>
        /// The upper-side judgment rows map one-to-one to the first 12 fields of the ORFSMD_JUDGE_U
        /// reply.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset0 = new FundamentalResult("Due to Modulation +100 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset1 = new FundamentalResult("Due to Modulation +200 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset2 = new FundamentalResult("Due to Modulation +250 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset3 = new FundamentalResult("Due to Modulation +400 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset4 = new FundamentalResult("Due to Modulation +600 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset5 = new FundamentalResult("Due to Modulation +800 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset6 = new FundamentalResult("Due to Modulation +1000 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset7 = new FundamentalResult("Due to Modulation +1200 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset8 = new FundamentalResult("Due to Modulation +1400 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset9 = new FundamentalResult("Due to Modulation +1600 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset10 = new FundamentalResult("Due to Modulation +1800 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoModulationUpperside_fail_offset11 = new FundamentalResult("Due to Modulation +2000 kHz Offset Template Judgment", "{0:F2}");
        /// <summary>
        /// The overall modulation judgment is shown first in its container, ahead of the per-offset
        /// rows.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoModulationJudge = new FundamentalResult("Due to Modulation Judgment", "{0:F2}");

        /* Output RF Spectrum Measurement : Due to Switching (Lower side) */
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset0 = new FundamentalResult("Due to Switching (Lower side) 0 kHz Offset", "{0:F2}");
        /// <summary>
        /// The switching rows mirror the modulation rows: 13 value rows per side fed by the
        /// ORFSSW_L and ORFSSW_U arrays, and 12 judgment rows per side.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset1 = new FundamentalResult("Due to Switching (Lower side) -100 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset2 = new FundamentalResult("Due to Switching (Lower side) -200 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset3 = new FundamentalResult("Due to Switching (Lower side) -250 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset4 = new FundamentalResult("Due to Switching (Lower side) -400 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset5 = new FundamentalResult("Due to Switching (Lower side) -600 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset6 = new FundamentalResult("Due to Switching (Lower side) -800 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset7 = new FundamentalResult("Due to Switching (Lower side) -1000 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset8 = new FundamentalResult("Due to Switching (Lower side) -1200 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset9 = new FundamentalResult("Due to Switching (Lower side) -1400 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset10 = new FundamentalResult("Due to Switching (Lower side) -1600 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset11 = new FundamentalResult("Due to Switching (Lower side) -1800 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_offset12 = new FundamentalResult("Due to Switching (Lower side) -2000 kHz Offset", "{0:F2}");
        /// <summary>
        /// The lower switching judgment captions drop the "(Lower side)" wording that the value
        /// rows above carry.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset0 = new FundamentalResult("Due to Switching -100 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset1 = new FundamentalResult("Due to Switching -200 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset2 = new FundamentalResult("Due to Switching -250 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset3 = new FundamentalResult("Due to Switching -400 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset4 = new FundamentalResult("Due to Switching -600 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset5 = new FundamentalResult("Due to Switching -800 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset6 = new FundamentalResult("Due to Switching -1000 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset7 = new FundamentalResult("Due to Switching -1200 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset8 = new FundamentalResult("Due to Switching -1400 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset9 = new FundamentalResult("Due to Switching -1600 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset10 = new FundamentalResult("Due to Switching -1800 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingLowerside_fail_offset11 = new FundamentalResult("Due to Switching -2000 kHz Offset Template Judgment", "{0:F2}");

        /* Output RF Spectrum Measurement : Due to Switching (Upper side) */
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset0 = new FundamentalResult("Due to Switching 0 kHz Offset", "{0:F2}");
        /// <summary>
        /// The upper switching value rows take the average, max and min from the ORFSSW_U TTL reply
        /// at indices k, k+13 and k+26.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset1 = new FundamentalResult("Due to Switching +100 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset2 = new FundamentalResult("Due to Switching +200 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset3 = new FundamentalResult("Due to Switching +250 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset4 = new FundamentalResult("Due to Switching +400 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset5 = new FundamentalResult("Due to Switching +600 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset6 = new FundamentalResult("Due to Switching +800 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset7 = new FundamentalResult("Due to Switching +1000 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset8 = new FundamentalResult("Due to Switching +1200 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset9 = new FundamentalResult("Due to Switching +1400 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset10 = new FundamentalResult("Due to Switching +1600 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset11 = new FundamentalResult("Due to Switching +1800 kHz Offset", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_offset12 = new FundamentalResult("Due to Switching +2000 kHz Offset", "{0:F2}");
        /// <summary>
        /// The upper switching judgment rows are filled from the ORFSSW_JUDGE_U reply.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset0 = new FundamentalResult("Due to Switching +100 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset1 = new FundamentalResult("Due to Switching +200 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset2 = new FundamentalResult("Due to Switching +250 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset3 = new FundamentalResult("Due to Switching +400 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset4 = new FundamentalResult("Due to Switching +600 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset5 = new FundamentalResult("Due to Switching +800 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset6 = new FundamentalResult("Due to Switching +1000 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset7 = new FundamentalResult("Due to Switching +1200 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset8 = new FundamentalResult("Due to Switching +1400 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset9 = new FundamentalResult("Due to Switching +1600 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset10 = new FundamentalResult("Due to Switching +1800 kHz Offset Template Judgment", "{0:F2}");
        private FundamentalResult _FdmtlOrs_DuetoSwitchingUpperside_fail_offset11 = new FundamentalResult("Due to Switching +2000 kHz Offset Template Judgment", "{0:F2}");
        /// <summary>
        /// The overall switching judgment is filled from ORFSSW_JUDGE and is placed before the
        /// switching offset rows.
        /// </summary>
        private FundamentalResult _FdmtlOrs_DuetoSwitchingJudge = new FundamentalResult("Due to Switching Judgment", "{0:F2}");
        #endregion

        /// <summary>
        /// MODEL_NUMBER is compared with the same three strings in _InitSegments, LoadPortSetting,
        /// SetPropertyStateColor and InitPropertyState. Any other value, including the initial
        /// empty string, matches no port branch.
        /// </summary>
        public string MODEL_NUMBER = "";

        /// <summary>
        /// The base class receives the panel name "GSM".
        /// </summary>
        public PanelGsm()
            : base("GSM")
        {
            // This call must run first because it sets MODEL_NUMBER, and the later init steps
            // choose port segments based on that value. If it fails, MODEL_NUMBER stays an empty
            // string and no port segment is added.
            InitialAppication();
            // _InitPanel fills the combo boxes and InputLevel. _InitFundamentals later reads the
            // MeasuringObject selection, and the Tx power graph axes read InputLevel.
            _InitPanel();
            // Segments must exist before _InitGraphs: the EVM, phase and magnitude error graph
            // axes are parsed from the GraphYRange selections filled here, and the graphs are
            // added into these segments.
            _InitSegments();
            // The graphs must exist before the first _DrawGraphs call, which reads each graph's
            // Enabled flag.
            _InitGraphs();
            // After the rows are built, the constructor draws with isStartApplet set to true, so
            // every section is queried whatever its enable switch says.
            _InitFundamentals();
            //GsmG_59_6 先にFundamentalを描画してしまう
            _DrawFundamentals(true);
            //一応Graphをここでもう一度描いている
            _DrawGraphs();                                          //GsmG_57_1 IQ Constellationが動くのは仕様 理由: 周期を合わせるため
        }

        #region Initialze
        /// <summary>
        /// These fields hold the PVT section and container so they can be rebuilt after the panel
        /// is constructed.
        /// </summary>
        FundamentalSection _SegmenFdmttPowerVsTime;
        FundamentalContainer _ContainerPowerVsTime;

        /// <summary>
        /// Each combo box is built the same way: create it, add its items, usually pre-select the
        /// first, then select the item whose text equals the instrument's reply.
        /// </summary>
        private void _InitPanel()
        {
            // The instrument reports the frequency in Hz, and the panel shows MHz. For example,
            // 1747.8e6 Hz becomes 1747.8.
            Frequency = VisaGsm.GetFrequency() / 1e+6;
            // InputLevel is read before the graphs are built because _GetTxPowerGraphInfo sets the
            // Tx power Y top to InputLevel + 10.
            InputLevel = VisaGsm.GetInputLevel();

            // Item texts must match the instrument's reply strings exactly, since selection is
            // made by display text.
            MeasurementSelect = Ar2ComboBox.Create("Measurement Select", null);
            ExSpecificAnalysisControl.AddItems(MeasurementSelect, new string[] { "FMEAS", "MRFPWRSNGL", "MRFPWR", "PREDISTQ", "PREDISTE", "HSADJ" });
            ExSpecificAnalysisControl.SelectFirstItem(MeasurementSelect);
            // The first item is selected before the instrument value is applied, so a value not in
            // the list still leaves a valid selection. SystemCombination, MeasurementBand,
            // ActiveSlot, TCHSlot and RBWFilter skip this step.
            ExSpecificAnalysisControl.SelectItemByDisplayText(MeasurementSelect, VisaGsm.GetMeasurementSelect());

            // Assigning through the property raises a change notification, since the backing field
            // starts at 0.
            TriggerTimeout = VisaGsm.GetTriggerTimeout();

            // The caption is shown with the spelling it has here.
            ULTraningSeq = Ar2ComboBox.Create("UL Traning Sequnece", null);
            ExSpecificAnalysisControl.AddItems(ULTraningSeq, new string[] { "TSC0", "TSC1", "TSC2", "TSC3", "TSC4", "TSC5", "TSC6", "TSC7" });
            ExSpecificAnalysisControl.SelectFirstItem(ULTraningSeq);
            ExSpecificAnalysisControl.SelectItemByDisplayText(ULTraningSeq, VisaGsm.GetULTraningSeq());

            // These three item names must stay equal to the keys of measObjectDic in
            // _CreatePowerVsTimeFundamentals. A new item without a matching key makes the PVT
            // rebuild throw.
            MeasuringObject = Ar2ComboBox.Create("Measuring Object", null);
            ExSpecificAnalysisControl.AddItems(MeasuringObject, new string[] { "GMSK", "8PSK", "CONT" });
            ExSpecificAnalysisControl.SelectFirstItem(MeasuringObject);
            ExSpecificAnalysisControl.SelectItemByDisplayText(MeasuringObject, VisaGsm.GetMeasuringObject());

            // The reply from GetMeasurementTrigger must spell TS or VIDEO for a match.
            MeasurementTrigger = Ar2ComboBox.Create("Measurement Trigger", null);
            ExSpecificAnalysisControl.AddItems(MeasurementTrigger, new string[] { "TS", "VIDEO" });
            ExSpecificAnalysisControl.SelectFirstItem(MeasurementTrigger);
            ExSpecificAnalysisControl.SelectItemByDisplayText(MeasurementTrigger, VisaGsm.GetMeasurementTrigger());

            // No first item is pre-selected here, so a reply not in the list does not fall back to
            // DCS1800.
            SystemCombination = Ar2ComboBox.Create("System Combination", null);
            ExSpecificAnalysisControl.AddItems(SystemCombination, new string[] { "DCS1800", "PCS1900" });
            ExSpecificAnalysisControl.SelectItemByDisplayText(SystemCombination, VisaGsm.GetSystemCombination());

            // The setters for TCHChannel, TriggerLevel and ExpectedPCL store the instrument value
            // directly, without range checks.
            TCHChannel = VisaGsm.GetTCHChannel();

            TriggerLevel = VisaGsm.GetTriggerLevel();

            ExpectedPCL = VisaGsm.GetExpectedPCL();

            MeasurementBand = Ar2ComboBox.Create("Measurement Band", null);
            ExSpecificAnalysisControl.AddItems(MeasurementBand, new string[] { "GSM850", "GSM900", "DCS1800", "PCS1900" });
            // The band value is converted to text with ToString before matching, so it must
            // produce one of GSM850, GSM900, DCS1800 or PCS1900.
            ExSpecificAnalysisControl.SelectItemByDisplayText(MeasurementBand, VisaGsm.GetMeasurementBand().ToString());

            ActiveSlot = Ar2ComboBox.Create("ActiveSlot", null);
            ExSpecificAnalysisControl.AddItems(ActiveSlot, new string[] { "1", "2", "3", "4", "5", "6", "7", "8" });
            // GetActiveSlot returns a number, and its text selects the item, so 8 selects "8".
            ExSpecificAnalysisControl.SelectItemByDisplayText(ActiveSlot, VisaGsm.GetActiveSlot().ToString());

            TCHSlot = Ar2ComboBox.Create("TCH Slot", null);
            ExSpecificAnalysisControl.AddItems(TCHSlot, new string[] { "0", "1", "2", "3", "4", "5", "6", "7" });
            // TCHSlot items run from "0", unlike ActiveSlot, which starts at "1".
            ExSpecificAnalysisControl.SelectItemByDisplayText(TCHSlot, VisaGsm.GetTCHSlot().ToString());

            RBWFilter = Ar2ComboBox.Create("Output RF spectrum due to modulation RBW filter", null);
            ExSpecificAnalysisControl.AddItems(RBWFilter, new string[] { "30KHZ", "100KHZ" });
            // The RBW value must convert to 30KHZ or 100KHZ to match.
            ExSpecificAnalysisControl.SelectItemByDisplayText(RBWFilter, VisaGsm.GetRBWFilter().ToString());

            // Ethernetの設定を取得して、Combiner用に整形したパラメータをセットする
            LoadPortSetting();
        }

        /// <summary>
        /// Ethernetの設定を取得
        /// 2:1 Combinerのときは、Ethernetの設定をCombiner用に整形したパラメータを各Portセグメントにセットする
        /// </summary>
        private void LoadPortSetting()
        {
            // These locals receive GetPort's out values. C# requires an out argument to be
            // assigned by the call, so no initial value is needed.
            int port;
            int unlocked;
            string DL;

            // Only these model numbers read port settings. For any other value, nothing is read
            // and the port segment is not touched.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                VisaGsm.GetPort(out port, out unlocked, out DL);
            }
            else if(MODEL_NUMBER == "MU887002A")
            {
                //ALM00001163対応 GetPortにて各Portに設定されている値を取得する
                VisaGsm.GetPort(out port, out unlocked, out DL);

                // The leading comma comes before the DL value in the string passed to
                // Set_OutputPort, so DL ends up as the second comma-separated field.
                string outputPortString = "," + DL;
                // The string is passed by ref, so Set_OutputPort may rewrite it. With DL equal to
                // "A", the passed string is ",A".
                SegPort.OutputPortForm.Set_OutputPort(ref outputPortString);
            }
        }

        /// <summary>
        /// This must run after InitialAppication has set MODEL_NUMBER; otherwise no port segment is
        /// added.
        /// </summary>
        private void _InitSegments()
        {
            // The model number decides which port segment is shown. SetPropertyStateColor and
            // InitPropertyState use the same test, so all three must change together.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                Add(SegPort00);
                // SegPort00 loads its instrument info only after it is added to the panel.
                SegPort00.LoadInstrumentInfo();
            }
            else if( MODEL_NUMBER == "MU887002A" )
            {
                // Here the info is loaded before Add, while SegPort00 above is added first.
                SegPort.LoadInstrumentInfo(); // Portの情報取得
                Add(SegPort);
            }
            // The VSG, fundamental and PVT segments load instrument info before they are added.
            // The graph-only segments load nothing.
            SegVsg.LoadInstrumentInfo();
            Add(SegVsg);

            // Segfundamental supplies DispSlotNo and the PM, PVT, MA and ORFS enable switches that
            // _DrawFundamentals and _DrawGraphs read.
            Segfundamental.LoadInstrumentInfo();
            Add(Segfundamental);

            // These five graph segments are added empty. _InitGraphs later puts one graph into
            // each.
            Add(SegTxPwr);
            Add(SegEvm);
            Add(SegIq);
            Add(SegPhaseError);
            Add(SegMagniudeError);

            // SegPVT is added after the graph segments, and it joins the apply chain in
            // ApplySettings.
            SegPVT.LoadInstrumentInfo();
            Add(SegPVT);

            // Each range string is written as "start~stop", and the _Get*GraphInfo methods split
            // it on '~' into the Y axis limits. Selecting the first item gives the widest range by
            // default, for example 0 to 100 for EVM.
            ExSpecificAnalysisControl.Fill(SegEvm.GraphYRange, new string[] { "0~100", "0~50", "0~20", "0~10", "0~5" });
            // The EVM list starts at 0 because EVM is never negative. The phase and magnitude
            // lists below are symmetric around 0.
            ExSpecificAnalysisControl.SelectFirstItem(SegEvm.GraphYRange);
            ExSpecificAnalysisControl.Fill(SegPhaseError.GraphYRange, new string[] { "-100~100", "-50~50", "-20~20", "-10~10", "-5~5" });
            ExSpecificAnalysisControl.SelectFirstItem(SegPhaseError.GraphYRange);
            ExSpecificAnalysisControl.Fill(SegMagniudeError.GraphYRange, new string[] { "-100~100", "-50~50", "-20~20", "-10~10", "-5~5" });
            ExSpecificAnalysisControl.SelectFirstItem(SegMagniudeError.GraphYRange);

            // The common control and test command segments are created inline and not kept in
            // fields, so this class never calls into them again.
            Add(new SegmentCommonControl());
            Add(new SegmentTestCommand());
        }

        /// <summary>
        /// The PVT section is built separately from the other result groups so that its container
        /// can be emptied and refilled when settings change.
        /// </summary>
        private void _InitPowerVsTimeFundamentals()
        {
            //Create the Power vs Time Container
            _ContainerPowerVsTime = new FundamentalContainer("Power VS Time", "GSM_FM_PVT");
            // The container must exist before this call, because the create step starts with
            // RemoveAll on it.
            _CreatePowerVsTimeFundamentals();

            // Creates the Power Vs Time Section
            _SegmenFdmttPowerVsTime = new FundamentalSection("Power VS Time");
            // The section wraps the single container, and the section, not the container, is added
            // to the panel.
            _SegmenFdmttPowerVsTime.AddContainer(_ContainerPowerVsTime);
            Add(_SegmenFdmttPowerVsTime);
        }

        /// <summary>
        /// Called at the end of a successful ApplySettings, so a changed measuring object
        /// immediately changes the number of detail rows.
        /// </summary>
        private void _ChangePowerVsTimeFundamentals()
        {
            _CreatePowerVsTimeFundamentals();
        }

        private void _CreatePowerVsTimeFundamentals()
        {
            // The container is rebuilt from scratch, so the detail rows always match the current
            // measuring object. The template and time-alignment results are new objects after each
            // rebuild, and the draw code must use these fields rather than any earlier references.
            _ContainerPowerVsTime.RemoveAll();

            //Offsetの数はUIでは固定 GsmG_36
            _FdmtlPvt_Powervstime_offsets.Clear();
            // Twelve offset rows are always created. The PVT draw accepts the AVG reply only when
            // it has exactly this count.
            for (int i = 0; i < 12; ++i)
            {
                // Rows are named Offset0 to Offset11.
                _FdmtlPvt_Powervstime_offsets.Add(new FundamentalResult("Offset" + i, "{0:F2}"));
            }
            // The offset rows come first in the container, followed by template, details and the
            // time-alignment rows.
            _ContainerPowerVsTime.AddResults(_FdmtlPvt_Powervstime_offsets);

            // A new template object is created on each rebuild, because RemoveAll dropped the
            // previous one from the container.
            _FdmtlPvt_Powervstime_tmp = new FundamentalResult("template", "{0:F2}");
            _ContainerPowerVsTime.AddResult(_FdmtlPvt_Powervstime_tmp);

            //Detailsの数はフレーム構成によって変わる GsmG_37
            _FdmtlPvt_Powervstime_tmp_details.Clear();
            // RS-25455 条件見直し対応
            var measObjectDic = new Dictionary<string, int>
            {
                {"GMSK" , 10},
                {"8PSK" , 16},
                {"CONT" , 0}
            };
            // The row count depends on the measuring object: GMSK gives 10, 8PSK gives 16 and CONT
            // gives 0. A selected name missing from this table throws KeyNotFoundException.
            var count = measObjectDic[ExSpecificAnalysisControl.SelectedName(MeasuringObject)];
            // For CONT the count is 0, so the loop does not run and an empty list is added. For
            // 8PSK, rows template detail1 to template detail16 are created.
            for (int i = 1; i <= count; ++i)
            {
                _FdmtlPvt_Powervstime_tmp_details.Add(new FundamentalResult("template detail" + i, "{0:F2}"));
            }
            // Adding the details list after the template row keeps them just below it.
            _ContainerPowerVsTime.AddResults(_FdmtlPvt_Powervstime_tmp_details);

            // The time-alignment rows are added last, after any detail rows.
            _FdmtlPvt_TimeAlignment = new FundamentalResult("Time Alignment", "{0:F2}");
            _ContainerPowerVsTime.AddResult(_FdmtlPvt_TimeAlignment);

            _FdmtlPvt_TimeAlignment_worst = new FundamentalResult("Time Alignment (Worst)", "{0:F2}");
            _ContainerPowerVsTime.AddResult(_FdmtlPvt_TimeAlignment_worst);
        }            //GsmG_35

        /// <summary>
        /// Result groups appear in this order: Power Measurement, Power VS Time, Modulation
        /// Analysis, TX IQ Measurement, Output RF Spectrum. The ORFS list puts each judgment row
        /// before its lower and upper value rows, then each side's judgment rows.
        /// </summary>
        private void _InitFundamentals()
        {
            // Each call takes a section title, an identifier string and the rows in display order.
            AddFundamentalResults("Power Measurement", "GSM_FM_PM", new[] { _FdmtlPm_TxPower, _FdmtlPm_CarrierOffPower, _FdmtlPm_OnOffRatio, _FdmtlPm_PowerFlatnessMaximumPower, _FdmtlPm_PowerFlatnessMinimumPower, _Fdmtlpm_EstimatedPower });

            // Power VS Time is built through its own method so it can later be emptied and
            // refilled.
            _InitPowerVsTimeFundamentals();

            // The 13 Modulation Analysis rows are listed in the order they are filled in
            // _DrawFundamentals.
            AddFundamentalResults("Modulation Analysis", "GSM_FM_MA", new[] {
                _FdmtlMa_CarrierFrequency, 
                _FdmtlMa_CarrierFrequencyError_ppm, 
                _FdmtlMa_CarrierFrequencyError_Hz, 
                _FdmtlMa_CarrierFrequencyError_ppm_worst, 
                _FdmtlMa_CarrierFrequencyError_Hz_worst, 
                _FdmtlMa_RMSPhaseError, 
                _FdmtlMa_PeakPhaseError, 
                _FdmtlMa_MagnitudeError, 
                _FdmtlMa_RMSEVM, 
                _FdmtlMa_PeakEVM, 
                _FdmtlMa_OriginOffset, 
                _FdmtlMa_IQImbalance,
                _FdmtlMa_95thPercentile});

            //GsmG_LIST_1 TX IQ Measurement のUI制御
            AddFundamentalResults("TX IQ Measurement", "GSM_FM_TX", new[] { _FdmtlTx_TxIqMeasurement_Offset0, _FdmtlTx_TxIqMeasurement_Offset1, _FdmtlTx_TxIqMeasurement_Offset2, _FdmtlTx_TxIqMeasurement_Offset3, _FdmtlTx_TxIqMeasurement_Offset4, _FdmtlTx_TxIqMeasurement_Offset5, _FdmtlTx_TxIqMeasurement_Offset6, _FdmtlTx_TxIqMeasurement_Offset7, _FdmtlTx_TxIqMeasurement_Offset8 });

            //GsmG_LIST_2 Output RF Spectrum Measurement のUI制御
            AddFundamentalResults("Output RF Spectrum Measurement", "GSM_FM_OR", new[] { 
                _FdmtlOrs_DuetoModulationJudge, 
                _FdmtlOrs_DuetoModulationLowerside_offset0, 
                _FdmtlOrs_DuetoModulationLowerside_offset1, 
                _FdmtlOrs_DuetoModulationLowerside_offset2, 
                _FdmtlOrs_DuetoModulationLowerside_offset3, 
                _FdmtlOrs_DuetoModulationLowerside_offset4, 
                _FdmtlOrs_DuetoModulationLowerside_offset5, 
                _FdmtlOrs_DuetoModulationLowerside_offset6, 
                _FdmtlOrs_DuetoModulationLowerside_offset7, 
                _FdmtlOrs_DuetoModulationLowerside_offset8, 
                _FdmtlOrs_DuetoModulationLowerside_offset9, 
                _FdmtlOrs_DuetoModulationLowerside_offset10, 
                _FdmtlOrs_DuetoModulationLowerside_offset11, 
                _FdmtlOrs_DuetoModulationLowerside_offset12, 
                _FdmtlOrs_DuetoModulationLowerside_fail_offset0, 
                _FdmtlOrs_DuetoModulationLowerside_fail_offset1,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset2,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset3,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset4,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset5,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset6,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset7,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset8,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset9,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset10,
                _FdmtlOrs_DuetoModulationLowerside_fail_offset11, 
                _FdmtlOrs_DuetoModulationUpperside_offset0, 
                _FdmtlOrs_DuetoModulationUpperside_offset1, 
                _FdmtlOrs_DuetoModulationUpperside_offset2, 
                _FdmtlOrs_DuetoModulationUpperside_offset3, 
                _FdmtlOrs_DuetoModulationUpperside_offset4, 
                _FdmtlOrs_DuetoModulationUpperside_offset5, 
                _FdmtlOrs_DuetoModulationUpperside_offset6, 
                _FdmtlOrs_DuetoModulationUpperside_offset7, 
                _FdmtlOrs_DuetoModulationUpperside_offset8, 
                _FdmtlOrs_DuetoModulationUpperside_offset9, 
                _FdmtlOrs_DuetoModulationUpperside_offset10, 
                _FdmtlOrs_DuetoModulationUpperside_offset11, 
                _FdmtlOrs_DuetoModulationUpperside_offset12, 
                _FdmtlOrs_DuetoModulationUpperside_fail_offset0, 
                _FdmtlOrs_DuetoModulationUpperside_fail_offset1,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset2,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset3,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset4,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset5,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset6,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset7,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset8,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset9,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset10,
                _FdmtlOrs_DuetoModulationUpperside_fail_offset11,
                _FdmtlOrs_DuetoSwitchingJudge, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset0, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset1, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset2, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset3, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset4, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset5, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset6, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset7, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset8, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset9, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset10, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset11, 
                _FdmtlOrs_DuetoSwitchingLowerside_offset12, 
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset0, 
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset1,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset2,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset3,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset4,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset5,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset6,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset7,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset8,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset9,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset10,
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset11, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset0, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset1, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset2, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset3, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset4, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset5, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset6, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset7, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset8, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset9, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset10, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset11, 
                _FdmtlOrs_DuetoSwitchingUpperside_offset12, 
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset0, 
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset1,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset2,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset3,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset4,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset5,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset6,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset7,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset8,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset9,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset10,
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset11 });
        }

        /// <summary>
        /// Returns false if the instrument application could not be started. In that case the model
        /// number is not read.
        /// </summary>
        private Boolean InitialAppication()
        {
            // bRet is set by InitialApplication; the initial true is always overwritten.
            Boolean bRet = true;
            // VisaSrcName comes from the base class. The other two arguments name the application
            // category and mode.
            bRet = VisaGsm.InitialApplication(VisaSrcName, "Cellular", "GSM");
            if (!bRet)
            {
                return bRet;
            }
            // The model number is read only after a successful start, so MODEL_NUMBER stays "" on
            // failure.
            MODEL_NUMBER = VisaGsm.GetModelNumber();

            return bRet;
        }
        #endregion

        #region UI Events
        /// <summary>
        /// Each step runs only if the one before it succeeded, in this order: instrument settings,
        /// VSG, PVT, then fundamental segments, then graph resets. A false result stops the chain,
        /// and the method returns that false.
        /// </summary>
        public override bool ApplySettings()
        {
            // Stays true only while each step succeeds. Each nested if runs the next step only on
            // success.
            var resultApplySettings = true;

            try
            {
                // The state flags are reset before the apply so that VisaGsm.ApplySettings can
                // mark rejected properties, and SetPropertyStateColor then colors them.
                InitPropertyState();  //GsmG_1_45 
                // The whole panel is passed, so VisaGsm reads the property values and can clear
                // the ...State flags of rejected ones.
                resultApplySettings = VisaGsm.ApplySettings(this);
                //From v1.4.7
                if (resultApplySettings)
                {
                    // SegVsg applies its own settings only after the main settings were accepted.
                    resultApplySettings = SegVsg.ApplySetting();
                    //v1.4.12より コードが整理されたので制御方法を変更
                    if (resultApplySettings)
                    {
                        // SegPVT follows the VSG step, so a PVT error is never reported if the VSG
                        // step failed.
                        resultApplySettings = SegPVT.ApplySetting();
                        if (resultApplySettings)
                        {
                            // The fundamental segment is applied last. Its switches and slot
                            // number are read on the next draw.
                            resultApplySettings = Segfundamental.ApplySetting();
                            if (resultApplySettings)
                            {
                                // The graph axes are rebuilt from the settings just applied, such
                                // as the input level and Y ranges, and the old points are cleared
                                // so that stale curves are not drawn on the new scale.
                                _GraphPvt.ReSize(_GetTxPowerGraphInfo());
                                // GraphDataPoints is null until a graph has received data, so the
                                // clear-and-redraw is skipped for a graph that was never drawn.
                                if (_GraphPvt.GraphDataPoints != null)
                                {
                                    _GraphPvt.GraphDataPoints.Clear();
                                    // Only this graph is redrawn with DrawLinePlot. The three
                                    // graphs below use DrawLinePlot2.
                                    _GraphPvt.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
                                }
                                // _GetEvmGraphInfo re-parses the selected "start~stop" range, so a
                                // new Y range takes effect here.
                                _GraphEvm.ReSize(_GetEvmGraphInfo());
                                if (_GraphEvm.GraphDataPoints != null)
                                {
                                    _GraphEvm.GraphDataPoints.Clear();
                                    _GraphEvm.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                                }
                                // The phase error axes also depend on MeasuringObject: 8PSK
                                // narrows X to symbols 3–144.
                                _GraphPe.ReSize(_GetPeGraphInfo());
                                if (_GraphPe.GraphDataPoints != null)
                                {
                                    _GraphPe.GraphDataPoints.Clear();
                                    _GraphPe.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                                }
                                // The magnitude error axes follow the same rule as phase error,
                                // reading its own Y range list.
                                _GraphMe.ReSize(_GetMeGraphInfo());
                                if (_GraphMe.GraphDataPoints != null)
                                {
                                    _GraphMe.GraphDataPoints.Clear();
                                    _GraphMe.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                                }
                                //GsmG_36 設定によって表示が変わるのでここで描き直す GsmG_35 で解消
                                _ChangePowerVsTimeFundamentals();
                            }
                        }
                    }
                }
            }
            catch (CvVisaTimeoutException)
            {
                // A VISA timeout makes the method return false but still falls through to
                // SetPropertyStateColor, so flags cleared before the timeout are shown.
                resultApplySettings = false;
            }
            catch (Exception ex)
            {
                // Any other exception skips SetPropertyStateColor and returns false right away.
                ApplyExceptionProc(ex);
                return false;
            }

            // Coloring runs after both success and timeout, using the flags that
            // VisaGsm.ApplySettings left.
            SetPropertyStateColor();

            return resultApplySettings;
        }

        /// <summary>
        /// Each enabled graph replaces its GraphDataPoints with a fresh query result and redraws. A
        /// disabled graph keeps its old points.
        /// </summary>
        private void _DrawGraphs()
        {
            // Only enabled graphs query the instrument, so disabled graphs cost no VISA traffic.
            if (_GraphPvt.Enabled)
            {
                //RS-24457
                _GraphPvt.GraphDataPoints = VisaGsm.GetDataOfTxPowerGraph(ExSpecificAnalysisControl.SelectedName(SegTxPwr.GraphType));

                // The Tx power graph is the only one queried without a slot number; it uses only
                // the selected graph type name.
                _GraphPvt.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }

            if (_GraphEvm.Enabled)
            {
                // The EVM query passes the graph type name and the display slot, but not the
                // measuring object.
                string graphType = ExSpecificAnalysisControl.SelectedName(SegEvm.GraphType);
                // The selected slot value is cast to int, so the slot list is expected to hold
                // integer values.
                int selectedSlot = (int)ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo);

                // The returned points replace the previous list rather than being appended.
                _GraphEvm.GraphDataPoints = VisaGsm.GetDataOfGraphEvm(graphType, selectedSlot);
                _GraphEvm.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }
            if (_GraphIq.Enabled)
            {
                string measObject = ExSpecificAnalysisControl.SelectedName(MeasuringObject);
                int selectedSlot = (int)ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo);

                // The IQ query takes the measuring object instead of a graph type, and is drawn as
                // a scatter plot.
                _GraphIq.GraphDataPoints = VisaGsm.GetDataOfIQGraph(measObject, selectedSlot);
                _GraphIq.DrawScatterPlot();
            }

            if (_GraphPe.Enabled)
            {
                string measObject = ExSpecificAnalysisControl.SelectedName(MeasuringObject);
                string graphType = ExSpecificAnalysisControl.SelectedName(SegPhaseError.GraphType);
                int selectedSlot = (int)ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo);

                // Phase error sends measuring object, graph type and slot, in that order.
                _GraphPe.GraphDataPoints = VisaGsm.GetDataOfPhaseErrorGraph(measObject, graphType, selectedSlot);
                _GraphPe.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }

            if (_GraphMe.Enabled)
            {
                string measObject = ExSpecificAnalysisControl.SelectedName(MeasuringObject);
                string graphType = ExSpecificAnalysisControl.SelectedName(SegMagniudeError.GraphType);
                int selectedSlot = (int)ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo);

                // Magnitude error uses the same argument order as phase error, with its own
                // GraphType selection.
                _GraphMe.GraphDataPoints = VisaGsm.GetDataOfMagnitudeErroGraph(measObject, graphType, selectedSlot);
                _GraphMe.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }
        }

        private void _DrawPowerVsTimeFundametals()
        {
            // All PVT queries in this method use the same selected display slot.
            var slotNo = ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo);

            //GsmG_LIST_3
            List<double> avg = VisaMain.QueryDoubleArray("PVT? AVG, " + slotNo);
            // AVG, MIN and MAX are queried separately, and each reply is one list of doubles.
            List<double> min = VisaMain.QueryDoubleArray("PVT? MIN, " + slotNo);
            List<double> max = VisaMain.QueryDoubleArray("PVT? MAX, " + slotNo);
            // The offset rows are written only when exactly 12 averages come back, which matches
            // the fixed 12 rows built in _CreatePowerVsTimeFundamentals. The min and max lists are
            // assumed to be as long as avg.
            if (avg.Count == 12)
            {
                // Row i receives the AVG, MAX and MIN values at the same index i.
                for (int i = 0; i < avg.Count; ++i)
                {
                    // The six SetResults columns are carrier frequency, AVG, MAX, MIN, frequency
                    // error and RMS phase error. Only the statistic columns are filled here.
                    _FdmtlPvt_Powervstime_offsets[i].SetResults(
                        double.NaN /* Carrier Frequency */,
                        avg[i] /* AVG */,
                        max[i] /* MAX */,
                        min[i] /* MIN */,
                        double.NaN /* Freq Error */,
                        double.NaN /* RMS Phase Error */);
                }
            }

            string tmp;
            // The template reply is a single text judgment rather than numbers.
            VisaMain.Query("PVT_TEMPLATE? " + slotNo, out tmp);
            // A "-" reply means no judgment, so the row is cleared. Any text other than "PASS"
            // counts as a fail.
            if (tmp == "-")
            {
                _FdmtlPvt_Powervstime_tmp.ResetAll();
            }
            else
            {
                // The overload with a seventh bool argument carries the pass flag, with all six
                // numeric columns set to NaN.
                bool pass = (tmp == "PASS");
                _FdmtlPvt_Powervstime_tmp.SetResults(
                    double.NaN,
                    double.NaN,
                    double.NaN,
                    double.NaN,
                    double.NaN,
                    double.NaN,
                    pass);

            }

            VisaMain.Query("PVT_DETAIL? " + slotNo, out tmp);
            // With a GMSK detail list of 10 rows, a reply of 11 comma-separated fields passes the
            // check.
            string[] splitted = tmp.Split(',');
            // The first field of the PVT_DETAIL reply comes before the detail results, so the row
            // count must equal Length - 1. For GMSK that is 10 rows, so 11 fields. If the counts
            // differ, the previous detail values stay on screen unchanged.
            if (_FdmtlPvt_Powervstime_tmp_details.Count == splitted.Length - 1) // splitted.Length = OnOffSelector1 + detail_results;
            {
                // Starts at 1 to skip the leading field, so reply field i fills row i - 1.
                for (int i = 1; i < splitted.Length; ++i)
                {
                    // Each detail field is handled like the template reply: "-" clears the row,
                    // and PASS or any other text sets the flag.
                    if (splitted[i] == "-")
                    {
                        _FdmtlPvt_Powervstime_tmp_details[i - 1].ResetAll();
                    }
                    else
                    {
                        bool pass = (splitted[i] == "PASS");
                        _FdmtlPvt_Powervstime_tmp_details[i - 1].SetResults(
                            double.NaN,
                            double.NaN,
                            double.NaN,
                            double.NaN,
                            double.NaN,
                            double.NaN,
                            pass);

                    }
                }
            }

            // The empty list is replaced by the query result on the next line.
            List<double> temp = new List<double>();
            // TERR returns average, max and min in that order. Fewer than three values throws an
            // exception here.
            temp = VisaMain.QueryDoubleArray("TERR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
            // TERR's three values fill the AVG, MAX and MIN columns, in the order given in the
            // existing comment.
            _FdmtlPvt_TimeAlignment.SetResults(
                double.NaN,
                temp[0],
                temp[1],
                temp[2],
                double.NaN,
                double.NaN);

            // The worst value is a single number and goes in the first column, unlike the averaged
            // row above.
            _FdmtlPvt_TimeAlignment_worst.SetResults(
                VisaMain.QueryDouble("TERR_WORST? " + slotNo),
                double.NaN /* Freq Error */,
                double.NaN,
                double.NaN,
                double.NaN,
                double.NaN);
        }

        /// <summary>
        /// Clears every PVT row but leaves the rows in the container, so the row count stays as
        /// last built.
        /// </summary>
        private void _ResetPowerVsTimeFundametals()
        {
            // slotNo is read here but not used further in this method.
            var slotNo = ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo);

            // ResetAll is applied to each of the 12 offset rows.
            foreach (var item in _FdmtlPvt_Powervstime_offsets)
            {
                item.ResetAll();
            }

            _FdmtlPvt_Powervstime_tmp.ResetAll();

            foreach (var item in _FdmtlPvt_Powervstime_tmp_details)
            {
                item.ResetAll();
            }

            _FdmtlPvt_TimeAlignment.ResetAll();

            _FdmtlPvt_TimeAlignment_worst.ResetAll();
        }

        /// <summary>
        /// Each of the four sections is queried when isStartApplet is true or its switch is On, and
        /// otherwise reset. The constructor passes true; DrawGraphAndFundametal uses the default
        /// false.
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = false)
        {
            /* Power Measurement features */
            if (isStartApplet || Segfundamental.PMEnable == OnOffSelector.On)
            {
                // Each TTL query returns average, max and min at indices 0, 1 and 2, which fill
                // the AVG, MAX and MIN columns.
                List<double> result = new List<double>();
                // Every query appends the display slot value, read again for each query; if the
                // selection changed mid-draw, later queries would use the new slot.
                result = VisaMain.QueryDoubleArray("TXPWR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // A TTL reply with fewer than three values throws when indexed here.
                _FdmtlPm_TxPower.SetResults(double.NaN, result[0], result[1], result[2], double.NaN, double.NaN);

                List<double> result1 = new List<double>();
                // Carrier Off Power follows the same three-value layout as Tx Power.
                result1 = VisaMain.QueryDoubleArray("OFFPWR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlPm_CarrierOffPower.SetResults(double.NaN, result1[0], result1[1], result1[2], double.NaN, double.NaN);

                List<double> result2 = new List<double>();
                // The On/Off ratio uses the same AVG, MAX and MIN layout from RATIO TTL.
                result2 = VisaMain.QueryDoubleArray("RATIO? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlPm_OnOffRatio.SetResults(double.NaN, result2[0], result2[1], result2[2], double.NaN, double.NaN);

                List<double> result3 = new List<double>();
                // The flatness maximum and minimum rows come from MAXPWR and MINPWR respectively.
                result3 = VisaMain.QueryDoubleArray("MAXPWR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlPm_PowerFlatnessMaximumPower.SetResults(double.NaN, result3[0], result3[1], result3[2], double.NaN, double.NaN);

                List<double> result4 = new List<double>();
                result4 = VisaMain.QueryDoubleArray("MINPWR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlPm_PowerFlatnessMinimumPower.SetResults(double.NaN, result4[0], result4[1], result4[2], double.NaN, double.NaN);

                List<double> result5 = new List<double>();
                // Estimated Power is the last Power Measurement query.
                result5 = VisaMain.QueryDoubleArray("ESTPWR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _Fdmtlpm_EstimatedPower.SetResults(double.NaN, result5[0], result5[1], result5[2], double.NaN, double.NaN);
            }
            else
            {
                //ResetAll
                _FdmtlPm_TxPower.ResetAll();
                // Turning the switch off clears all six Power Measurement rows.
                _FdmtlPm_CarrierOffPower.ResetAll();
                _FdmtlPm_OnOffRatio.ResetAll();
                _FdmtlPm_PowerFlatnessMaximumPower.ResetAll();
                _FdmtlPm_PowerFlatnessMinimumPower.ResetAll();
                _Fdmtlpm_EstimatedPower.ResetAll();
            }

            // PVT is handled by its own draw and reset methods, because its rows are rebuilt with
            // a variable count.
            if (isStartApplet || Segfundamental.PVTEnable == OnOffSelector.On)
            {
                // All PVT queries use the same slot that this method reads.
                _DrawPowerVsTimeFundametals();
            }
            else
            {
                // The reset keeps the current row count and empties their values.
                _ResetPowerVsTimeFundametals();
            }

            /* Modulation Analysis */
            if (isStartApplet || Segfundamental.MAEnable == OnOffSelector.On)
            {
                // The carrier frequency is a single value and goes in the first column. The
                // statistic columns are NaN.
                _FdmtlMa_CarrierFrequency.SetResults(VisaMain.QueryDouble("CFREQ? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo)), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                // The CFERR reply needs at least six values, since index 5 is read.
                List<double> result = new List<double>();
                result = VisaMain.QueryDoubleArray("CFERR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // The CFERR reply interleaves units: even indices (0, 2, 4) are ppm average, max
                // and min, and odd indices (1, 3, 5) are the Hz values in the same order.
                _FdmtlMa_CarrierFrequencyError_ppm.SetResults(double.NaN, result[0], result[2], result[4], double.NaN, double.NaN);
                _FdmtlMa_CarrierFrequencyError_Hz.SetResults(double.NaN, result[1], result[3], result[5], double.NaN, double.NaN);

                List<double> result1 = new List<double>();
                // Unlike the TTL queries, CFERR_WORST takes no TTL keyword, only the slot.
                result1 = VisaMain.QueryDoubleArray("CFERR_WORST? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // CFERR_WORST returns two values: index 0 is ppm and index 1 is Hz. Each is shown
                // in the first result column.
                _FdmtlMa_CarrierFrequencyError_ppm_worst.SetResults(result1[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlMa_CarrierFrequencyError_Hz_worst.SetResults(result1[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                List<double> result2 = new List<double>();
                // From here, each TTL reply fills AVG, MAX and MIN at indices 0, 1 and 2.
                result2 = VisaMain.QueryDoubleArray("PHASEERR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlMa_RMSPhaseError.SetResults(double.NaN, result2[0], result2[1], result2[2], double.NaN, double.NaN);

                List<double> result3 = new List<double>();
                // PPHASEERR gives the peak phase error rows, after PHASEERR for RMS.
                result3 = VisaMain.QueryDoubleArray("PPHASEERR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlMa_PeakPhaseError.SetResults(double.NaN, result3[0], result3[1], result3[2], double.NaN, double.NaN);

                List<double> result4 = new List<double>();
                result4 = VisaMain.QueryDoubleArray("MAGERR? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlMa_MagnitudeError.SetResults(double.NaN, result4[0], result4[1], result4[2], double.NaN, double.NaN);

                List<double> result5 = new List<double>();
                // EVM and PEVM give the RMS and peak EVM rows.
                result5 = VisaMain.QueryDoubleArray("EVM? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlMa_RMSEVM.SetResults(double.NaN, result5[0], result5[1], result5[2], double.NaN, double.NaN);

                List<double> result6 = new List<double>();
                result6 = VisaMain.QueryDoubleArray("PEVM? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlMa_PeakEVM.SetResults(double.NaN, result6[0], result6[1], result6[2], double.NaN, double.NaN);

                List<double> result7 = new List<double>();
                // Origin offset and IQ imbalance each use their own TTL query with the same
                // layout.
                result7 = VisaMain.QueryDoubleArray("ORGNOFS? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlMa_OriginOffset.SetResults(double.NaN, result7[0], result7[1], result7[2], double.NaN, double.NaN);

                List<double> result8 = new List<double>();
                result8 = VisaMain.QueryDoubleArray("IQIMB? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                _FdmtlMa_IQImbalance.SetResults(double.NaN, result8[0], result8[1], result8[2], double.NaN, double.NaN);

                // EVM95PCT returns a single value, placed in the first column like the carrier
                // frequency.
                _FdmtlMa_95thPercentile.SetResults(VisaMain.QueryDouble("EVM95PCT? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo)), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                /* TX IQ Measurement */
                //GsmG_LIST_6
                var average = VisaMain.QueryDoubleArray("TXIQ? AVG, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // Each TXIQ reply needs nine values, since indices 0 to 8 are read.
                var max = VisaMain.QueryDoubleArray("TXIQ? MAX, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // The TX IQ rows are filled under the MA switch. There is no separate switch for
                // them.
                var min = VisaMain.QueryDoubleArray("TXIQ? MIN, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // The TXIQ replies carry 9 values per statistic, with index 0 to 8 matching the
                // nine offset rows from -270.833 kHz through +270.833 kHz.
                _FdmtlTx_TxIqMeasurement_Offset0.SetResults(double.NaN, average[0], max[0], min[0], double.NaN, double.NaN);
                // Rows 1–8 follow the same pattern as row 0, one index each.
                _FdmtlTx_TxIqMeasurement_Offset1.SetResults(double.NaN, average[1], max[1], min[1], double.NaN, double.NaN);
                _FdmtlTx_TxIqMeasurement_Offset2.SetResults(double.NaN, average[2], max[2], min[2], double.NaN, double.NaN);
                _FdmtlTx_TxIqMeasurement_Offset3.SetResults(double.NaN, average[3], max[3], min[3], double.NaN, double.NaN);
                _FdmtlTx_TxIqMeasurement_Offset4.SetResults(double.NaN, average[4], max[4], min[4], double.NaN, double.NaN);
                _FdmtlTx_TxIqMeasurement_Offset5.SetResults(double.NaN, average[5], max[5], min[5], double.NaN, double.NaN);
                _FdmtlTx_TxIqMeasurement_Offset6.SetResults(double.NaN, average[6], max[6], min[6], double.NaN, double.NaN);
                _FdmtlTx_TxIqMeasurement_Offset7.SetResults(double.NaN, average[7], max[7], min[7], double.NaN, double.NaN);
                _FdmtlTx_TxIqMeasurement_Offset8.SetResults(double.NaN, average[8], max[8], min[8], double.NaN, double.NaN);
            }
            else
            {
                //ResetAll
                _FdmtlMa_CarrierFrequency.ResetAll();
                // With MA off, the 13 modulation rows and the nine TX IQ rows are all cleared.
                _FdmtlMa_CarrierFrequencyError_ppm.ResetAll();
                _FdmtlMa_CarrierFrequencyError_Hz.ResetAll();
                _FdmtlMa_CarrierFrequencyError_ppm_worst.ResetAll();
                _FdmtlMa_CarrierFrequencyError_Hz_worst.ResetAll();
                _FdmtlMa_RMSPhaseError.ResetAll();
                _FdmtlMa_PeakPhaseError.ResetAll();
                _FdmtlMa_MagnitudeError.ResetAll();
                _FdmtlMa_RMSEVM.ResetAll();
                _FdmtlMa_PeakEVM.ResetAll();
                _FdmtlMa_OriginOffset.ResetAll();
                _FdmtlMa_IQImbalance.ResetAll();
                _FdmtlMa_95thPercentile.ResetAll();

                // The TX IQ rows are cleared together with the modulation rows because they share
                // the MA switch.
                _FdmtlTx_TxIqMeasurement_Offset0.ResetAll();
                _FdmtlTx_TxIqMeasurement_Offset1.ResetAll();
                _FdmtlTx_TxIqMeasurement_Offset2.ResetAll();
                _FdmtlTx_TxIqMeasurement_Offset3.ResetAll();
                _FdmtlTx_TxIqMeasurement_Offset4.ResetAll();
                _FdmtlTx_TxIqMeasurement_Offset5.ResetAll();
                _FdmtlTx_TxIqMeasurement_Offset6.ResetAll();
                _FdmtlTx_TxIqMeasurement_Offset7.ResetAll();
                _FdmtlTx_TxIqMeasurement_Offset8.ResetAll();
            }

            /* Output RF Spectrum Measurement */
            if (isStartApplet || Segfundamental.ORFSEnable == OnOffSelector.On)
            {
                // result is set to "" before the query; the out argument overwrites it anyway.
                string result = "";
                // A judgment reply is one word: "-", PASS or another word.
                VisaMain.Query("ORFSMD_JUDGE? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo), out result);
                // "-" clears the overall judgment row. Only the exact text "PASS" is shown as a
                // pass.
                if (result == "-")
                {
                    _FdmtlOrs_DuetoModulationJudge.ResetAll();
                }
                else
                {
                    // Any reply other than the exact text PASS, including a different case, sets
                    // pass to false.
                    var pass = (result == "PASS");
                    _FdmtlOrs_DuetoModulationJudge.SetResults(
                        double.NaN /* Carrier Frequency */,
                        double.NaN /* AVG */,
                        double.NaN /* MAX */,
                        double.NaN /* MIN */,
                        double.NaN /* Freq Error */,
                        double.NaN /* RMS Phase Error */,
                        pass);
                }

                List<double> lowerResult = new List<double>();
                // The same 39-value layout (three blocks of 13) applies to ORFSMD_U, ORFSSW_L and
                // ORFSSW_U below.
                lowerResult = VisaMain.QueryDoubleArray("ORFSMD_L? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // Only 13 values are checked here, but the calls below read up to index 38. A
                // reply shorter than 39 values fails on indexing, not on this check.
                if (lowerResult.Count() >= 13)
                {
                    // Each ORFS array holds three blocks of 13: indices 0-12 are the averages,
                    // 13-25 the maxima and 26-38 the minima. So offset k reads k, k+13 and k+26;
                    // for example, offset 3 reads 3, 16 and 29.
                    _FdmtlOrs_DuetoModulationLowerside_offset0.SetResults(double.NaN, lowerResult[0], lowerResult[13], lowerResult[26], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset1.SetResults(double.NaN, lowerResult[1], lowerResult[14], lowerResult[27], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset2.SetResults(double.NaN, lowerResult[2], lowerResult[15], lowerResult[28], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset3.SetResults(double.NaN, lowerResult[3], lowerResult[16], lowerResult[29], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset4.SetResults(double.NaN, lowerResult[4], lowerResult[17], lowerResult[30], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset5.SetResults(double.NaN, lowerResult[5], lowerResult[18], lowerResult[31], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset6.SetResults(double.NaN, lowerResult[6], lowerResult[19], lowerResult[32], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset7.SetResults(double.NaN, lowerResult[7], lowerResult[20], lowerResult[33], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset8.SetResults(double.NaN, lowerResult[8], lowerResult[21], lowerResult[34], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset9.SetResults(double.NaN, lowerResult[9], lowerResult[22], lowerResult[35], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset10.SetResults(double.NaN, lowerResult[10], lowerResult[23], lowerResult[36], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset11.SetResults(double.NaN, lowerResult[11], lowerResult[24], lowerResult[37], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationLowerside_offset12.SetResults(double.NaN, lowerResult[12], lowerResult[25], lowerResult[38], double.NaN, double.NaN);
                }
                // result is cleared before the next query, though the out argument replaces it.
                result = "";
                VisaMain.Query("ORFSMD_JUDGE_L? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo), out result);
                // A reply such as "PASS,PASS,-,..." becomes one field per offset. An empty reply
                // splits into one field and fails the count check.
                string[] offsetResults = result.Split(',');
                // Fields past the twelfth are ignored, since the loop stops at 12.
                if (offsetResults.Count() >= 12)
                {
                    // The array lists the fail rows in index order, so offsets[i] is fail_offset
                    // i.
                    FundamentalResult[] offsets = { _FdmtlOrs_DuetoModulationLowerside_fail_offset0,_FdmtlOrs_DuetoModulationLowerside_fail_offset1,_FdmtlOrs_DuetoModulationLowerside_fail_offset2, _FdmtlOrs_DuetoModulationLowerside_fail_offset3,_FdmtlOrs_DuetoModulationLowerside_fail_offset4,
                        _FdmtlOrs_DuetoModulationLowerside_fail_offset5,_FdmtlOrs_DuetoModulationLowerside_fail_offset6,_FdmtlOrs_DuetoModulationLowerside_fail_offset7,_FdmtlOrs_DuetoModulationLowerside_fail_offset8,
                        _FdmtlOrs_DuetoModulationLowerside_fail_offset9,_FdmtlOrs_DuetoModulationLowerside_fail_offset10,_FdmtlOrs_DuetoModulationLowerside_fail_offset11
                    };
                    // For a reply of "PASS,FAIL,-" followed by nine more fields, row 0 passes, row
                    // 1 fails and row 2 is cleared.
                    for (var i = 0; i < 12; i++)
                    {
                        // Index i of the judgment reply maps to fail_offset i. The reply must have
                        // at least 12 comma-separated fields, or the whole block is left
                        // unchanged.
                        if (offsetResults[i] == "-")
                        {
                            // "-" clears the row, as for the single judgment above.
                            offsets[i].ResetAll();
                        }
                        else
                        {
                            // Only the exact text PASS counts as a pass.
                            var pass = (offsetResults[i] == "PASS");
                            offsets[i].SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, pass);
                        }
                    }
                }
                List<double> upperResult = new List<double>();
                // The upper side is read with its own ORFSMD_U query in the same layout as the
                // lower side.
                upperResult = VisaMain.QueryDoubleArray("ORFSMD_U? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // As on the lower side, the upper block is skipped entirely when fewer than 13
                // values come back.
                if (upperResult.Count() >= 13)
                {
                    _FdmtlOrs_DuetoModulationUpperside_offset0.SetResults(double.NaN, upperResult[0], upperResult[13], upperResult[26], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset1.SetResults(double.NaN, upperResult[1], upperResult[14], upperResult[27], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset2.SetResults(double.NaN, upperResult[2], upperResult[15], upperResult[28], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset3.SetResults(double.NaN, upperResult[3], upperResult[16], upperResult[29], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset4.SetResults(double.NaN, upperResult[4], upperResult[17], upperResult[30], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset5.SetResults(double.NaN, upperResult[5], upperResult[18], upperResult[31], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset6.SetResults(double.NaN, upperResult[6], upperResult[19], upperResult[32], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset7.SetResults(double.NaN, upperResult[7], upperResult[20], upperResult[33], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset8.SetResults(double.NaN, upperResult[8], upperResult[21], upperResult[34], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset9.SetResults(double.NaN, upperResult[9], upperResult[22], upperResult[35], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset10.SetResults(double.NaN, upperResult[10], upperResult[23], upperResult[36], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset11.SetResults(double.NaN, upperResult[11], upperResult[24], upperResult[37], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoModulationUpperside_offset12.SetResults(double.NaN, upperResult[12], upperResult[25], upperResult[38], double.NaN, double.NaN);
                }

                result = "";
                // The upper judgment reply is parsed the same way as the lower one, into the upper
                // fail rows.
                VisaMain.Query("ORFSMD_JUDGE_U? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo), out result);
                offsetResults = result.Split(',');
                // The offsetResults variable is reused, so the lower-side fields are replaced
                // here.
                if (offsetResults.Count() >= 12)
                {
                    // A new local array is built in each block, each holding the twelve fail rows
                    // for that side.
                    FundamentalResult[] offsets = { _FdmtlOrs_DuetoModulationUpperside_fail_offset0,_FdmtlOrs_DuetoModulationUpperside_fail_offset1,_FdmtlOrs_DuetoModulationUpperside_fail_offset2, _FdmtlOrs_DuetoModulationUpperside_fail_offset3,_FdmtlOrs_DuetoModulationUpperside_fail_offset4,
                        _FdmtlOrs_DuetoModulationUpperside_fail_offset5,_FdmtlOrs_DuetoModulationUpperside_fail_offset6,_FdmtlOrs_DuetoModulationUpperside_fail_offset7,_FdmtlOrs_DuetoModulationUpperside_fail_offset8,
                        _FdmtlOrs_DuetoModulationUpperside_fail_offset9,_FdmtlOrs_DuetoModulationUpperside_fail_offset10,_FdmtlOrs_DuetoModulationUpperside_fail_offset11
                    };
                    for (var i = 0; i < 12; i++)
                    {
                        if (offsetResults[i] == "-")
                        {
                            offsets[i].ResetAll();
                        }
                        else
                        {
                            var pass = (offsetResults[i] == "PASS");
                            offsets[i].SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, pass);
                        }
                    }
                }

                // Unlike the other judgment queries, result is not cleared first; the out argument
                // sets it either way.
                VisaMain.Query("ORFSSW_JUDGE? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo), out result);
                // The switching judgment uses the same "-" and PASS rules as the modulation
                // judgment.
                if (result == "-")
                {
                    _FdmtlOrs_DuetoSwitchingJudge.ResetAll();
                }
                else
                {
                    var pass = (result == "PASS");
                    _FdmtlOrs_DuetoSwitchingJudge.SetResults(
                        double.NaN /* Carrier Frequency */,
                        double.NaN /* AVG */,
                        double.NaN /* MAX */,
                        double.NaN /* MIN */,
                        double.NaN /* Freq Error */,
                        double.NaN /* RMS Phase Error */,
                        pass);
                }

                List<double> lowerswitchResult = new List<double>();
                // The switching lower-side reply follows the average, max, min block layout of 13
                // each.
                lowerswitchResult = VisaMain.QueryDoubleArray("ORFSSW_L? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // The switching blocks are skipped when fewer than 13 values come back.
                if (lowerswitchResult.Count() >= 13)
                {
                    _FdmtlOrs_DuetoSwitchingLowerside_offset0.SetResults(double.NaN, lowerswitchResult[0], lowerswitchResult[13], lowerswitchResult[26], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset1.SetResults(double.NaN, lowerswitchResult[1], lowerswitchResult[14], lowerswitchResult[27], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset2.SetResults(double.NaN, lowerswitchResult[2], lowerswitchResult[15], lowerswitchResult[28], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset3.SetResults(double.NaN, lowerswitchResult[3], lowerswitchResult[16], lowerswitchResult[29], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset4.SetResults(double.NaN, lowerswitchResult[4], lowerswitchResult[17], lowerswitchResult[30], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset5.SetResults(double.NaN, lowerswitchResult[5], lowerswitchResult[18], lowerswitchResult[31], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset6.SetResults(double.NaN, lowerswitchResult[6], lowerswitchResult[19], lowerswitchResult[32], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset7.SetResults(double.NaN, lowerswitchResult[7], lowerswitchResult[20], lowerswitchResult[33], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset8.SetResults(double.NaN, lowerswitchResult[8], lowerswitchResult[21], lowerswitchResult[34], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset9.SetResults(double.NaN, lowerswitchResult[9], lowerswitchResult[22], lowerswitchResult[35], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset10.SetResults(double.NaN, lowerswitchResult[10], lowerswitchResult[23], lowerswitchResult[36], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset11.SetResults(double.NaN, lowerswitchResult[11], lowerswitchResult[24], lowerswitchResult[37], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingLowerside_offset12.SetResults(double.NaN, lowerswitchResult[12], lowerswitchResult[25], lowerswitchResult[38], double.NaN, double.NaN);
                }
                result = "";
                // The switching lower judgment reply fills the twelve lower switching fail rows.
                VisaMain.Query("ORFSSW_JUDGE_L? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo), out result);
                offsetResults = result.Split(',');
                // Each switching judgment reply needs at least 12 fields, or none of that side's
                // rows change.
                if (offsetResults.Count() >= 12)
                {
                    // The array order fixes the mapping from reply field i to fail row i.
                    FundamentalResult[] offsets = { _FdmtlOrs_DuetoSwitchingLowerside_fail_offset0,_FdmtlOrs_DuetoSwitchingLowerside_fail_offset1,_FdmtlOrs_DuetoSwitchingLowerside_fail_offset2, _FdmtlOrs_DuetoSwitchingLowerside_fail_offset3,_FdmtlOrs_DuetoSwitchingLowerside_fail_offset4,
                        _FdmtlOrs_DuetoSwitchingLowerside_fail_offset5,_FdmtlOrs_DuetoSwitchingLowerside_fail_offset6,_FdmtlOrs_DuetoSwitchingLowerside_fail_offset7,_FdmtlOrs_DuetoSwitchingLowerside_fail_offset8,
                        _FdmtlOrs_DuetoSwitchingLowerside_fail_offset9,_FdmtlOrs_DuetoSwitchingLowerside_fail_offset10,_FdmtlOrs_DuetoSwitchingLowerside_fail_offset11
                    };
                    for (var i = 0; i < 12; i++)
                    {
                        if (offsetResults[i] == "-")
                        {
                            offsets[i].ResetAll();
                        }
                        else
                        {
                            var pass = (offsetResults[i] == "PASS");
                            offsets[i].SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, pass);
                        }
                    }
                }
                List<double> upperswitchResult = new List<double>();
                // The upper switching values use the ORFSSW_U TTL query.
                upperswitchResult = VisaMain.QueryDoubleArray("ORFSSW_U? TTL, " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo));
                // Upper switching values follow the lower switching ones in the same index layout.
                if (upperswitchResult.Count() >= 13)
                {
                    _FdmtlOrs_DuetoSwitchingUpperside_offset0.SetResults(double.NaN, upperswitchResult[0], upperswitchResult[13], upperswitchResult[26], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset1.SetResults(double.NaN, upperswitchResult[1], upperswitchResult[14], upperswitchResult[27], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset2.SetResults(double.NaN, upperswitchResult[2], upperswitchResult[15], upperswitchResult[28], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset3.SetResults(double.NaN, upperswitchResult[3], upperswitchResult[16], upperswitchResult[29], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset4.SetResults(double.NaN, upperswitchResult[4], upperswitchResult[17], upperswitchResult[30], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset5.SetResults(double.NaN, upperswitchResult[5], upperswitchResult[18], upperswitchResult[31], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset6.SetResults(double.NaN, upperswitchResult[6], upperswitchResult[19], upperswitchResult[32], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset7.SetResults(double.NaN, upperswitchResult[7], upperswitchResult[20], upperswitchResult[33], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset8.SetResults(double.NaN, upperswitchResult[8], upperswitchResult[21], upperswitchResult[34], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset9.SetResults(double.NaN, upperswitchResult[9], upperswitchResult[22], upperswitchResult[35], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset10.SetResults(double.NaN, upperswitchResult[10], upperswitchResult[23], upperswitchResult[36], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset11.SetResults(double.NaN, upperswitchResult[11], upperswitchResult[24], upperswitchResult[37], double.NaN, double.NaN);
                    _FdmtlOrs_DuetoSwitchingUpperside_offset12.SetResults(double.NaN, upperswitchResult[12], upperswitchResult[25], upperswitchResult[38], double.NaN, double.NaN);
                }

                result = "";
                // The last query of the ORFS block reads the upper switching judgments.
                VisaMain.Query("ORFSSW_JUDGE_U? " + ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo), out result);
                offsetResults = result.Split(',');
                // This is the same 12-field check used for the other three judgment replies.
                if (offsetResults.Count() >= 12)
                {
                    // The upper switching fail rows are listed in index order.
                    FundamentalResult[] offsets = { _FdmtlOrs_DuetoSwitchingUpperside_fail_offset0,_FdmtlOrs_DuetoSwitchingUpperside_fail_offset1,_FdmtlOrs_DuetoSwitchingUpperside_fail_offset2, _FdmtlOrs_DuetoSwitchingUpperside_fail_offset3,_FdmtlOrs_DuetoSwitchingUpperside_fail_offset4,
                        _FdmtlOrs_DuetoSwitchingUpperside_fail_offset5,_FdmtlOrs_DuetoSwitchingUpperside_fail_offset6,_FdmtlOrs_DuetoSwitchingUpperside_fail_offset7,_FdmtlOrs_DuetoSwitchingUpperside_fail_offset8,
                        _FdmtlOrs_DuetoSwitchingUpperside_fail_offset9,_FdmtlOrs_DuetoSwitchingUpperside_fail_offset10,_FdmtlOrs_DuetoSwitchingUpperside_fail_offset11
                    };
                    for (var i = 0; i < 12; i++)
                    {
                        if (offsetResults[i] == "-")
                        {
                            offsets[i].ResetAll();
                        }
                        else
                        {
                            var pass = (offsetResults[i] == "PASS");
                            offsets[i].SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, pass);
                        }
                    }
                }
            }
            else
            {
                //ResetAll
                _FdmtlOrs_DuetoModulationJudge.ResetAll();

                // With ORFS off, every ORFS row is cleared: both judgments, the 13 value rows and
                // 12 judgment rows per side.
                _FdmtlOrs_DuetoModulationLowerside_offset0.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset1.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset2.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset3.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset4.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset5.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset6.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset7.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset8.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset9.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset10.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset11.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_offset12.ResetAll();

                // Lower modulation judgment rows are cleared after the value rows.
                _FdmtlOrs_DuetoModulationLowerside_fail_offset0.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset1.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset2.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset3.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset4.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset5.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset6.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset7.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset8.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset9.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset10.ResetAll();
                _FdmtlOrs_DuetoModulationLowerside_fail_offset11.ResetAll();

                //ResetAll
                _FdmtlOrs_DuetoModulationUpperside_offset0.ResetAll();
                // The upper modulation value rows are cleared in index order.
                _FdmtlOrs_DuetoModulationUpperside_offset1.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset2.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset3.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset4.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset5.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset6.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset7.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset8.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset9.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset10.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset11.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_offset12.ResetAll();

                // The upper modulation judgment rows come next.
                _FdmtlOrs_DuetoModulationUpperside_fail_offset0.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset1.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset2.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset3.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset4.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset5.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset6.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset7.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset8.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset9.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset10.ResetAll();
                _FdmtlOrs_DuetoModulationUpperside_fail_offset11.ResetAll();

                //ResetAll
                _FdmtlOrs_DuetoSwitchingJudge.ResetAll();


                // The switching side starts with the lower value rows.
                _FdmtlOrs_DuetoSwitchingLowerside_offset0.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset1.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset2.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset3.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset4.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset5.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset6.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset7.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset8.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset9.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset10.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset11.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_offset12.ResetAll();

                // The lower switching judgment rows follow.
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset0.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset1.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset2.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset3.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset4.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset5.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset6.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset7.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset8.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset9.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset10.ResetAll();
                _FdmtlOrs_DuetoSwitchingLowerside_fail_offset11.ResetAll();

                //ResetAll
                _FdmtlOrs_DuetoSwitchingUpperside_offset0.ResetAll();
                // The upper switching value rows are cleared next.
                _FdmtlOrs_DuetoSwitchingUpperside_offset1.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset2.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset3.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset4.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset5.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset6.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset7.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset8.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset9.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset10.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset11.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_offset12.ResetAll();


                // The upper switching judgment rows are the last group cleared.
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset0.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset1.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset2.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset3.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset4.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset5.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset6.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset7.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset8.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset9.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset10.ResetAll();
                _FdmtlOrs_DuetoSwitchingUpperside_fail_offset11.ResetAll();
            }
        }

        /// <summary>
        /// Runs one measurement cycle: store the slot, measure, fill results, show the elapsed
        /// time, then draw graphs.
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            // The display slot is stored before measuring, so later VisaGsm graph queries use the
            // same slot as the fundamentals.
            VisaGsm.DisplaySlot = (int)ExSpecificAnalysisControl.SelectedValue(Segfundamental.DispSlotNo);

            // The stopwatch starts before the connection check, but without a connection nothing
            // uses it.
            Stopwatch swHdMesMod = new Stopwatch();
            swHdMesMod.Start();

            // If there is no connection, the method returns before measuring, so the status bar
            // and results are not updated.
            if (!VisaMain.IsConnect)
            {
                return;
            }

            // The measurement status is written through an out argument into
            // MeasurementStatus.MeasureStatus.
            MeasureStart(out MeasurementStatus.MeasureStatus);

            // Called with isStartApplet false, so each section follows its enable switch.
            _DrawFundamentals();

            // The elapsed time shown covers the measurement and the fundamental result queries,
            // not graph drawing.
            swHdMesMod.Stop();
            // The status bar receives the error code text and the elapsed milliseconds as a
            // double.
            DrawStatusBar(MeasurementStatus.GetErrorCodeString(), swHdMesMod.Elapsed.TotalMilliseconds);

            // The connection is checked again because it can drop during the measurement or the
            // result queries. Graphs are drawn only while it is still connected.
            if (!VisaMain.IsConnect)
            {
                return;
            }


            // Graphs are drawn last and are not included in the time shown.
            _DrawGraphs();
        }

        /* Graph parameter */
        private void _InitGraphs()
        {
            // The graph is sized from the current input level. ApplySettings calls ReSize later
            // when settings change.
            _GraphPvt = new BaseCellularGraph(_GetTxPowerGraphInfo(), "Graph", "Tx Power", "GSM_Graph_PVT", true);
            // The graph is added to its segment, which _InitSegments has already added to the
            // panel.
            SegTxPwr.Add(_GraphPvt);

            // The EVM graph takes its Y limits from the first EVM range item, selected in
            // _InitSegments, so 0 to 100.
            _GraphEvm = new BaseCellularGraph(_GetEvmGraphInfo(), "Graph", "EVM", "GSM_Graph_EVM", true);
            SegEvm.Add(_GraphEvm);

            using (var iqInfo = new GraphInfo { StartY = -2, StopY = 2, StartX = -2, StopX = 2, LabelY = "Q", LabelX = "I" })
            {
                // Horizontal Y label orientation and four-decimal labels are set only for the IQ
                // graph.
                iqInfo.LabelOrientationY = Orientation.Horizontal;
                iqInfo.LabelFormatY = "F4";
                iqInfo.LabelFormatX = "F4";
                // (2 - (-2)) / 2 = 2, which gives three ticks per axis: -2, 0 and 2.
                iqInfo.TickMarkStepY = (iqInfo.StopY - iqInfo.StartY) / 2;
                iqInfo.TickMarkStepX = (iqInfo.StopX - iqInfo.StartX) / 2;
                // IsSquare is set only for the IQ graph.
                iqInfo.IsSquare = true;

                // The graph is constructed inside the using block, so it receives iqInfo before
                // disposal.
                _GraphIq = new GraphScatter(iqInfo, "Graph", "IQ Constellation", "GSM_Graph_IQ", true); //GsmG_1_120 IQ Constellation周りの関係性は1.x.xに近づける
                // The IQ graph is added to SegIq inside the using block.
                SegIq.Add(_GraphIq);
            }

            // The phase error graph reads both its Y range selection and MeasuringObject when
            // built.
            _GraphPe = new BaseCellularGraph(_GetPeGraphInfo(), "Graph", "Phase Error", "GSM_Graph_PE", true);
            SegPhaseError.Add(_GraphPe);

            // The magnitude error graph is built the same way and goes into SegMagniudeError.
            _GraphMe = new BaseCellularGraph(_GetMeGraphInfo(), "Graph", "Magnitude Error", "GSM_Graph_ME", true);
            SegMagniudeError.Add(_GraphMe);
        }

        /// <summary>
        /// Rebuilt on each call from the current InputLevel, so ApplySettings picks up a new level.
        /// </summary>
        private GraphInfo _GetTxPowerGraphInfo()
        {
            // The Y top follows the input level. For example, an input level of 10 dBm gives -90
            // to 20 dBm with a tick every 11 dB.
            using (var iq = new GraphInfo { StartY = -90, StopY = InputLevel + 10, StartX = -27, StopX = 1277, LabelY = "[dBm]", LabelX = "[symbol]" })
            {
                // The Y labels use two decimals and the X labels three.
                iq.LabelFormatY = "F2";
                iq.LabelFormatX = "F3";
                // With an input level of 0, Y spans -90 to 10, so the step is 100 / 10 = 10 dB.
                iq.TickMarkStepY = (iq.StopY - iq.StartY) / 10;
                // X spans -27 to 1277, so the step is 1304 / 10 = 130.4.
                iq.TickMarkStepX = (iq.StopX - iq.StartX) / 10;
                return iq;
            }
        }

        /// <summary>
        /// The selected "start~stop" text is split twice, once for each limit. "0~20" gives StartY
        /// 0 and StopY 20. A string without '~' throws when index 1 is read.
        /// </summary>
        private GraphInfo _GetEvmGraphInfo()
        {
            var iq = new GraphInfo
            {
                StartY = double.Parse(ExSpecificAnalysisControl.SelectedValue(SegEvm.GraphYRange).ToString().Split("~".ToCharArray())[0]),
                StopY = double.Parse(ExSpecificAnalysisControl.SelectedValue(SegEvm.GraphYRange).ToString().Split("~".ToCharArray())[1]),
                StartX = 3,
                StopX = 144,
                LabelY = "[%]",
                LabelX = "[symbol]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };
            // With 0~100, the Y step is 50, giving ticks at 0, 50 and 100. The X step is (144 - 3)
            // / 10 = 14.1.
            iq.TickMarkStepY = (iq.StopY - iq.StartY) / 2;
            iq.TickMarkStepX = (iq.StopX - iq.StartX) / 10;
            return iq;
        }

        /// <summary>
        /// Same parsing as the EVM axes, using the phase error range list. "-20~20" gives a Y step
        /// of 20.
        /// </summary>
        private GraphInfo _GetPeGraphInfo()
        {
            var iq = new GraphInfo
            {
                StartY = double.Parse(ExSpecificAnalysisControl.SelectedValue(SegPhaseError.GraphYRange).ToString().Split("~".ToCharArray())[0]),
                StopY = double.Parse(ExSpecificAnalysisControl.SelectedValue(SegPhaseError.GraphYRange).ToString().Split("~".ToCharArray())[1]),
                StartX = 0,
                StopX = 147,
                LabelY = "[deg]",
                LabelX = "[symbol]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };

            // For 8PSK, the X axis is narrowed to symbols 3 to 144, the same span as the EVM
            // graph. Otherwise it spans 0 to 147.
            if (ExSpecificAnalysisControl.SelectedName(MeasuringObject).Equals("8PSK"))
            {
                // For 8PSK, the X step becomes 14.1 instead of 147 / 10 = 14.7.
                iq.StartX = 3.0;
                iq.StopX = 144;
            }
            // Tick steps are computed after the 8PSK adjustment so they follow the final span.
            iq.TickMarkStepY = (iq.StopY - iq.StartY) / 2;
            iq.TickMarkStepX = (iq.StopX - iq.StartX) / 10;

            return iq;
        }

        /// <summary>
        /// Same as the phase error axes except for the label texts. Its X label reads [chip] rather
        /// than [symbol].
        /// </summary>
        private GraphInfo _GetMeGraphInfo()
        {
            var iq = new GraphInfo
            {
                StartY = double.Parse(ExSpecificAnalysisControl.SelectedValue(SegMagniudeError.GraphYRange).ToString().Split("~".ToCharArray())[0]),
                StopY = double.Parse(ExSpecificAnalysisControl.SelectedValue(SegMagniudeError.GraphYRange).ToString().Split("~".ToCharArray())[1]),
                StartX = 0,
                StopX = 147,
                LabelY = "[%]",
                LabelX = "[chip]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };

            // The 8PSK narrowing here matches the phase error graph, using the same name
            // comparison.
            if (ExSpecificAnalysisControl.SelectedName(MeasuringObject).Equals("8PSK"))
            {
                iq.StartX = 3.0;
                iq.StopX = 144;
            }
            // The Y step is half the span, so three ticks, as in the other error graphs.
            iq.TickMarkStepY = (iq.StopY - iq.StartY) / 2;
            iq.TickMarkStepX = (iq.StopX - iq.StartX) / 10;

            return iq;
        }
        #endregion

        #region Setting
        /// <summary>
        /// LoadSettings from the base class supplies the chosen file name to the lambda.
        /// </summary>
        public override void ClickLoadSettings()
        {
            // The settings file is read into this panel's properties through GsmSettings.
            LoadSettings(filename => GsmSettings.Load(filename, this));
        }

        /// <summary>
        /// Save and Save As both delegate to GsmSettings.Save with the panel first and the file
        /// name second.
        /// </summary>
        public override void ClickSaveSettings()
        {
            // "GSM Settings.xml" is the default file name offered when saving.
            SaveSettings(filename => GsmSettings.Save(this, filename), "GSM Settings.xml");
        }

        /// <summary>
        /// The same default name is offered as for Save.
        /// </summary>
        public override void ClickSaveAsSettings()
        {
            SaveAsSettings(filename => GsmSettings.Save(this, filename), "GSM Settings.xml");
        }

        #endregion

        #region StateColorChanged
        /// <summary>
        /// Each property is colored from its state flag. The flags are set true by
        /// InitPropertyState and may be cleared while settings are applied.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // Each lambda names the property to color, and the bool chooses its color.
            SetPropertyStateColor(() => InputLevel, InputLevelState);
            SetPropertyStateColor(() => Frequency, FrequencyState);
            SetPropertyStateColor(() => TriggerTimeout, TriggerTimeoutState);
            SetPropertyStateColor(() => ULTraningSeq, ULTraningSeqState);
            SetPropertyStateColor(() => MeasurementTrigger, MeasurementTriggerState);
            SetPropertyStateColor(() => MeasurementSelect, MeasurementSelectState);
            SetPropertyStateColor(() => MeasuringObject, MeasuringObjectState);
            SetPropertyStateColor(() => SystemCombination, SystemCombinationState);
            SetPropertyStateColor(() => TCHChannel, TCHChannelState);
            SetPropertyStateColor(() => TriggerLevel, TriggerLevelState);
            SetPropertyStateColor(() => MeasurementBand, MeasurementBandState);
            SetPropertyStateColor(() => ExpectedPCL, ExpectedPCLState);
            SetPropertyStateColor(() => ActiveSlot, ActiveSlotState);
            SetPropertyStateColor(() => TCHSlot, TCHSlotState);
            SetPropertyStateColor(() => RBWFilter, RBWFilterState);

            // Uses the same model test as _InitSegments, so only the port segment that was added
            // is colored.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.SetPropertyStateColor();
            }
            else if ( MODEL_NUMBER == "MU887002A")
            {
                SegPort.SetPropertyStateColor();
            }
            // The VSG, PVT and fundamental segments color their own properties.
            SegVsg.SetPropertyStateColor();
            SegPVT.SetPropertyStateColor();
            Segfundamental.SetPropertyStateColor();
        }

        /// <summary>
        /// All flags start as true, and the matching port segment is reset based on the model
        /// number, the same way SetPropertyStateColor chooses it.
        /// </summary>
        public override void InitPropertyState()
        {
            // All fifteen panel flags are set true before an apply, so any flag left false
            // afterwards comes from that apply.
            InputLevelState = true;
            FrequencyState = true;
            TriggerTimeoutState = true;
            ULTraningSeqState = true;
            MeasurementTriggerState = true;
            MeasurementSelectState = true;
            MeasuringObjectState = true;
            SystemCombinationState = true;
            TCHChannelState = true;
            TriggerLevelState = true;
            MeasurementBandState = true;
            ExpectedPCLState = true;
            ActiveSlotState = true;
            TCHSlotState = true;
            RBWFilterState = true;

            // Only the port segment matching the model number is reset.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.InitPropertyState();
            }
            else if ( MODEL_NUMBER == "MU887002A")
            {
                SegPort.InitPropertyState();
            }

            // The three segments in the apply chain reset their own flags.
            SegVsg.InitPropertyState();
            SegPVT.InitPropertyState();
            Segfundamental.InitPropertyState();
        }
        #endregion

        #region Common Segment
        /// <summary>
        /// Only the VSG segment receives the action that disables buttons.
        /// </summary>
        public override void SetDisableButtonsAction(Action action)
        {
            // The action is forwarded only to SegVsg; no other segment receives it.
            SegVsg.SetDisableButtonsAction(action);
        }
        #endregion


    }
}
