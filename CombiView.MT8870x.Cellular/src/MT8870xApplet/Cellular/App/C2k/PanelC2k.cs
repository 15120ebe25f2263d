/*
 * Builds and drives the CDMA2000 panel of the cellular applet. On construction it calls
 * VisaC2k.InitialApplication, reads the model number and the current settings into properties and
 * combo boxes, adds the measurement segments and graphs, registers the fundamental result groups
 * and does a first full read of results. ApplySettings sends the panel to VisaC2k and then to the
 * VSG, OBW and averaging segments, stopping at the first step that returns false, and then
 * rescales the graphs. DrawGraphAndFundametal starts a measurement, fills the result objects from
 * VisaMain queries for each group switched on in SegAvg, and then refreshes the enabled graphs.
 * MODEL_NUMBER decides which port segment is added, loaded, reset and coloured, and the twelve
 * *State flags are reset before each apply and turned into property colours after it.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.C2k
{
    /// <summary>
    /// The constructor queries the instrument through VisaC2k and VisaMain. All field initializers
    /// below, including every segment and result object, have run before those calls start.
    /// </summary>
    public class PanelC2k : BasePanel
    {
        /// <summary>
        /// Each *State flag pairs with the property of the same stem. InitPropertyState sets all
        /// twelve back to true before VisaC2k.ApplySettings receives the panel, and
        /// SetPropertyStateColor hands each flag with its property to the base overload after the
        /// apply.
        /// </summary>
        public bool BandClassState = true;
        public bool ChannelState = true;
        public bool InputLevelState = true;
        public bool InputFrequencyRevState = true;
        public bool RadioConfigurationState = true;
        public bool LongSpanCodeSearchState = true;
        public bool TrgSourceState = true;
        public bool TrgLevelState = true;
        public bool TrgDelayState = true;
        public bool TrgTimeoutState = true;
        public bool DataRateState = true;
        public bool BandState = true;

        /// <summary>
        /// Backing fields for the numeric properties. They are written only through the setters,
        /// which raise a change notice when the stored value actually changes.
        /// </summary>
        private int _Channel;
        private double _InputLevel;
        private double _InputFrequencyRev;
        private double _TrgLevel;
        private double _TrgDelay;
        private int _TrgTimeout;

        #region Segment

        /// <summary>
        /// Both port segments are built for every model, but _InitSegments adds only one of them to
        /// the panel. It uses SegPort00 for MU887000A and MU887001A, and SegPort from the Gsm
        /// namespace for MU887002A.
        /// </summary>
        public Gsm.SegmentPort SegPort = new Gsm.SegmentPort();
        public SegmentPort00 SegPort00 = new SegmentPort00();
        public SegmentVsgAWGN SegVsg = new SegmentVsgAWGN();
        public SegmentAverage SegAvg = new SegmentAverage();
        public SegmentObw SegObw = new SegmentObw();
        public SegmentSpuriousEmissions SegSE = new SegmentSpuriousEmissions();
        /// <summary>
        /// SegCDP's Walsh code length selection sets the x range of both CDP graphs in
        /// _GetCdpGraphInfo. The same selection is passed by name to the CDP graph data queries in
        /// _DrawGraphs.
        /// </summary>
        public SegmentCDP SegCDP = new SegmentCDP(true);

        #endregion

        #region Graphs
        /// <summary>
        /// The graphs are null until _InitGraphs runs. ApplySettings and _DrawGraphs dereference
        /// them without a check, so they depend on the constructor having already created them.
        /// </summary>
        private BaseCellularGraph _GraphSE;
        private BaseCellularGraph _GraphCdpI;
        private BaseCellularGraph _GraphCdpQ;
        private BaseCellularGraph _GraphObw;
        #endregion

        #region FundamentalResults

        #region Power Measurement FDM
        /// <summary>
        /// Each result gets a display title and a .NET composite format string. Formatted with
        /// string.Format, "{0:F2}" shows -12.3456 as -12.35 and "{0:F0}" shows 836520000.4 as
        /// 836520000.
        /// </summary>
        private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power", "{0:F2}");
        private FundamentalResult _FdmtlPm_FilteredPower = new FundamentalResult("Filtered Power ( /1.23 MHz)", "{0:F2}");
        #endregion

        #region Modulation Analysis FDM
        /// <summary>
        /// The ppm and Hz pairs below are filled from a single query each in _DrawFundamentals, so
        /// the two members of a pair always come from the same reply.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequency = new FundamentalResult("Carrier Frequency", "{0:F0}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm = new FundamentalResult("Carrier Frequency Error[ppm]", "{0:F2}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz = new FundamentalResult("Carrier Frequency Error[Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyErrorWorst_ppm = new FundamentalResult("Worst Carrier Frequency Error[ppm]", "{0:F2}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyErrorWorst_Hz = new FundamentalResult("Worst Carrier Frequency Error[Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_Rho = new FundamentalResult("Rho", "{0:F5}");
        private FundamentalResult _FdmtlMa_TimeError = new FundamentalResult("Time Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_TimeErrorWorst = new FundamentalResult("Worst Time Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakVectorError = new FundamentalResult("Peak Vector Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_PhaseError = new FundamentalResult("Phase Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error", "{0:F2}");
        private FundamentalResult _FdmtlMa_OriginOffset = new FundamentalResult("Origin Offset", "{0:F2}");
        #endregion

        #region Code Domain Power FDM
        /// <summary>
        /// Filled only when the CDP group is enabled in SegAvg, or unconditionally during the
        /// start-up read.
        /// </summary>
        private FundamentalResult _FdmtlCdp_MaxInactiveChannelPower = new FundamentalResult("Max Inactive Channel Power", "{0:F2}");
        private FundamentalResult _FdmtlCdp_RPichPower = new FundamentalResult("R-PICH Power", "{0:F2}");
        private FundamentalResult _FdmtlCdp_RDcchPower = new FundamentalResult("R-DCCH Power", "{0:F2}");
        private FundamentalResult _FdmtlCdp_RFchPower = new FundamentalResult("R-FCH Power", "{0:F2}");
        private FundamentalResult _FdmtlCdp_RSch1APower = new FundamentalResult("R-SCH1A Power", "{0:F2}");
        private FundamentalResult _FdmtlCdp_RSch1BPower = new FundamentalResult("R-SCH1B Power", "{0:F2}");
        private FundamentalResult _FdmtlCdp_RSch2APower = new FundamentalResult("R-SCH2A Power", "{0:F2}");
        private FundamentalResult _FdmtlCdp_RSch2BPower = new FundamentalResult("R-SCH2B Power", "{0:F2}");
        #endregion

        #region Occupied Bandwidth FDM
        /// <summary>
        /// Three decimals are used here, so a bandwidth of 1.2734 shows as 1.273.
        /// </summary>
        private FundamentalResult _FdmtlObw_OccupiedBandwidth = new FundamentalResult("Occupied Bandwidth (MHz)", "{0:F3}");
        private FundamentalResult _FdmtlObw_UpperFrequency = new FundamentalResult("Upper Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_LowerFrequency = new FundamentalResult("Lower Frequency", "{0:F3}");
        private FundamentalResult _FdmtlObw_Center = new FundamentalResult("Center Frequency", "{0:F3}");
        #endregion

        #region Spurious Emission FDM
        /// <summary>
        /// Forty of these are filled in one VisaC2k.GetFDM_SEM call whose argument order is fixed,
        /// and the pass/fail judgment comes from a separate SEM? query.
        /// </summary>
        private FundamentalResult _FdmtlSem_TemplatePassFail = new FundamentalResult("Judgment", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F1 = new FundamentalResult("Offset Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F2 = new FundamentalResult("Offset Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F3 = new FundamentalResult("Offset Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F4 = new FundamentalResult("Offset Frequency F4 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqLower_F5 = new FundamentalResult("Offset Frequency F5 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F1 = new FundamentalResult("Peak Level F1 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F2 = new FundamentalResult("Peak Level F2 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F3 = new FundamentalResult("Peak Level F3 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F4 = new FundamentalResult("Peak Level F4 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValueLower_F5 = new FundamentalResult("Peak Level F5 (Lower)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F1 = new FundamentalResult("Offset Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F2 = new FundamentalResult("Offset Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F3 = new FundamentalResult("Offset Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F4 = new FundamentalResult("Offset Frequency F4 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemOffsetFreqUpper_F5 = new FundamentalResult("Offset Frequency F5 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F1 = new FundamentalResult("Peak Level F1 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F2 = new FundamentalResult("Peak Level F2 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F3 = new FundamentalResult("Peak Level F3 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F4 = new FundamentalResult("Peak Level F4 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemPeakValuLUpper_F5 = new FundamentalResult("Peak Level F5 (Upper)[dBc]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F1 = new FundamentalResult("Template Frequency F1 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F2 = new FundamentalResult("Template Frequency F2 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F3 = new FundamentalResult("Template Frequency F3 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F4 = new FundamentalResult("Template Frequency F4 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqLower_F5 = new FundamentalResult("Template Frequency F5 (Lower)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F1 = new FundamentalResult("Template Margin F1 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F2 = new FundamentalResult("Template Margin F2 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F3 = new FundamentalResult("Template Margin F3 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F4 = new FundamentalResult("Template Margin F4 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginLower_F5 = new FundamentalResult("Template Margin F5 (Lower)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F1 = new FundamentalResult("Template Frequency F1 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F2 = new FundamentalResult("Template Frequency F2 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F3 = new FundamentalResult("Template Frequency F3 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F4 = new FundamentalResult("Template Frequency F4 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateFreqUpper_F5 = new FundamentalResult("Template Frequency F5 (Upper)[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F1 = new FundamentalResult("Template Margin F1 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F2 = new FundamentalResult("Template Margin F2 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F3 = new FundamentalResult("Template Margin F3 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F4 = new FundamentalResult("Template Margin F4 (Upper)[dB]", "{0:F2}");
        private FundamentalResult _FdmtlSem_SemTemplateMarginUpper_F5 = new FundamentalResult("Template Margin F5 (Upper)[dB]", "{0:F2}");
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// The combo box is created in _InitPanel; until then this property is null.
        /// </summary>
        public SpecificAnalysisControl BandClass { get; set; }

        /// <summary>
        /// Like the other numeric properties, the setter raises OnPropertyChanged only when the new
        /// value differs. Assigning the value already held, such as re-reading an unchanged
        /// channel, sends no notice.
        /// </summary>
        [ReNaming(DisplayedText = "Channel(CH)")]
        public int Channel
        {
            set
            {
                if (_Channel != value)
                {
                    _Channel = value;
                    OnPropertyChanged(() => Channel);
                }
            }
            get
            {
                return _Channel;
            }
        }

        /// <summary>
        /// The comparison is exact double equality, so a value that differs only in the last bit
        /// still counts as a change and raises the notice.
        /// </summary>
        [ReNaming(DisplayedText = "Input Level(dBm)")]
        [NumericEntry(1)]
        public double InputLevel
        {
            set
            {
                if (_InputLevel != value)
                {
                    _InputLevel = value;
                    OnPropertyChanged(() => InputLevel);
                }
            }
            get
            {
                return _InputLevel;
            }
        }

        /// <summary>
        /// Held in MHz after _InitPanel divides the instrument's reading. The SEM and OBW graph
        /// axes are centred on it, but only when their GraphInfo is rebuilt in _InitGraphs or
        /// ApplySettings.
        /// </summary>
        [ReNaming(DisplayedText = "Input Frequency(Rev.)(MHz)")]
        [NumericEntry(6)]
        public double InputFrequencyRev
        {
            set
            {
                if (_InputFrequencyRev != value)
                {
                    _InputFrequencyRev = value;
                    OnPropertyChanged(() => InputFrequencyRev);
                }
            }
            get
            {
                return _InputFrequencyRev;
            }
        }

        /// <summary>
        /// Filled with RC1 to RC4 in _InitPanel and selected from the instrument's reply text.
        /// </summary>
        public SpecificAnalysisControl RadioConfiguration { get; set; }

        public SpecificAnalysisControl LongSpanCodeSearch { get; set; }

        /// <summary>
        /// Holds FREERUN or PWR after _InitPanel.
        /// </summary>
        public SpecificAnalysisControl TrgSource { get; set; }

        /// <summary>
        /// Read from VisaC2k.GetTrgLevel in _InitPanel through this setter.
        /// </summary>
        [ReNaming(DisplayedText = "Trigger Level")]
        public double TrgLevel
        {
            set
            {
                if (_TrgLevel != value)
                {
                    _TrgLevel = value;
                    OnPropertyChanged(() => TrgLevel);
                }
            }
            get
            {
                return _TrgLevel;
            }
        }

        /// <summary>
        /// Read from VisaC2k.GetTrgDelay in _InitPanel through this setter.
        /// </summary>
        [ReNaming(DisplayedText = "Trigger Delay")]
        [NumericEntry(3)]
        public double TrgDelay
        {
            set
            {
                if (_TrgDelay != value)
                {
                    _TrgDelay = value;
                    OnPropertyChanged(() => TrgDelay);
                }
            }
            get
            {
                return _TrgDelay;
            }
        }

        /// <summary>
        /// An integer, unlike the other trigger values, because VisaC2k.GetTrgTimeout is assigned
        /// to it directly.
        /// </summary>
        [ReNaming(DisplayedText = "Trigger Timeout")]
        public int TrgTimeout
        {
            set
            {
                if (_TrgTimeout != value)
                {
                    _TrgTimeout = value;
                    OnPropertyChanged(() => TrgTimeout);
                }
            }
            get
            {
                return _TrgTimeout;
            }
        }

        /// <summary>
        /// Filled with 0 to 3 in _InitPanel.
        /// </summary>
        public SpecificAnalysisControl DataRate { get; set; }

        public SpecificAnalysisControl Band { get; set; }

        #endregion

        /// <summary>
        /// Empty until InitialAppication stores the instrument's reply. LoadPortSetting,
        /// _InitSegments, SetPropertyStateColor and InitPropertyState compare it exactly against
        /// three model strings; for any other value none of them touches a port segment.
        /// </summary>
        public string MODEL_NUMBER = string.Empty;

        /// <summary>
        /// The order of these steps is needed. InitialAppication sets MODEL_NUMBER, which
        /// _InitPanel (through LoadPortSetting) and _InitSegments branch on. The graphs need the
        /// segments and InputFrequencyRev, and the first draws need the graphs and the registered
        /// results.
        /// </summary>
        public PanelC2k()
            : base("CDMA2000")
        {
            // Must run first, because every later step that branches on MODEL_NUMBER would
            // otherwise see string.Empty and skip the port segment.
            InitialAppication();
            _InitPanel();
            _InitSegments();
            // Runs after _InitSegments because the graphs are added to SegSE, SegCDP and SegObw,
            // and after _InitPanel because the SEM and OBW axes are centred on InputFrequencyRev.
            _InitGraphs();
            _InitFundamentals();
            // Passing true makes every result group query the instrument regardless of the SegAvg
            // switches. Any query or parse exception therefore leaves the constructor.
            _DrawFundamentals(true);
            // Only graphs whose Enabled flag is set fetch data here.
            _DrawGraphs();
        }

        /// <summary>
        /// Creates each combo box with its items before selecting from the instrument's reply,
        /// since SelectItemByDisplayText needs the items to exist. It then reads the numeric
        /// settings through the property setters.
        /// </summary>
        public void _InitPanel()
        {
            // Long Span Code Search
            LongSpanCodeSearch = Ar2ComboBox.Create("Long Span Code Search", null);
            // Selection is by display text, so these item strings have to equal what
            // VisaC2k.GetLongSpanCodeSearch returns.
            LongSpanCodeSearch.AddItems("OFF", "ON");

            // Radio Configuration
            RadioConfiguration = Ar2ComboBox.Create("Radio Configration", null);
            RadioConfiguration.AddItems("RC1", "RC2", "RC3", "RC4");

            // Trigger Source
            TrgSource = Ar2ComboBox.Create("Trigger Source", null);
            TrgSource.AddItems("FREERUN", "PWR");

            // Band Class
            BandClass = Ar2ComboBox.Create("Band Class", null);
            // The list runs from 0 to 21 without 17. The instrument's integer is turned into text
            // with ToString, so a band class of 5 selects the item shown as "5".
            BandClass.Fill(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 18, 19, 20, 21);
            BandClass.SelectItemByDisplayText(VisaC2k.GetBandClass().ToString());

            Channel = VisaC2k.GetChannel();
            InputLevel = VisaC2k.GetInputLevel();
            // Dividing by 1,000,000 gives the MHz the property's label shows, so a reading of
            // 836,520,000 becomes 836.52.
            InputFrequencyRev = VisaC2k.GetInputFrequency() / 1000000.0;
            TrgDelay = VisaC2k.GetTrgDelay();
            TrgTimeout = VisaC2k.GetTrgTimeout();
            TrgLevel = VisaC2k.GetTrgLevel();

            // The three replies below are matched against the item texts added above, for example
            // "FREERUN" or "PWR" for the trigger source.
            TrgSource.SelectItemByDisplayText(VisaC2k.GetTrgSource());
            LongSpanCodeSearch.SelectItemByDisplayText(VisaC2k.GetLongSpanCodeSearch());
            RadioConfiguration.SelectItemByDisplayText(VisaC2k.GetRadioConfiguration());

            // Data Rate
            DataRate = Ar2ComboBox.Create("DataRate", null);
            DataRate.Fill(0, 1, 2, 3);
            // The integer reply is turned into text the same way as for BandClass, so 2 selects
            // "2".
            DataRate.SelectItemByDisplayText(VisaC2k.GetDataRate().ToString());

            // band
            Band = Ar2ComboBox.Create("Band", null);
            // Uses the same value list as BandClass, and is selected from VisaC2k.GetBand rather
            // than GetBandClass.
            Band.Fill(0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 18, 19, 20, 21);
            Band.SelectItemByDisplayText(VisaC2k.GetBand().ToString());

            // Runs last in _InitPanel, after MODEL_NUMBER has been set by the constructor's first
            // step.
            LoadPortSetting();
        }

        //port setting
        private void LoadPortSetting()
        {
            // For MU887002A, the port string from VisaC2k.GetPort gets a leading comma before it
            // goes to SegPort's output port form by reference. A reply "X" is passed as ",X".
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                int res1;
                int res2;
                string tempres;
                VisaC2k.GetPort(out res1, out res2, out tempres);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                int res1;
                int res2;
                string tempres;
                VisaC2k.GetPort(out res1, out res2, out tempres);
                tempres = ',' + tempres;
                SegPort.OutputPortForm.Set_OutputPort(ref tempres);
            }
        }

        /// <summary>
        /// Adds the segments to the panel in this order: the model's port segment, then VSG,
        /// averaging, OBW, spurious emissions, CDP, common control and test command.
        /// </summary>
        public void _InitSegments()
        {
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                // Here the segment is added before loading its instrument info, while the
                // MU887002A branch loads before adding. Either way both steps are done before the
                // constructor reaches _InitGraphs.
                Add(SegPort00);
                SegPort00.LoadInstrumentInfo();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {

                SegPort.LoadInstrumentInfo();
                Add(SegPort);
            }

            // VSG, averaging and OBW load their instrument info here. SegSE and SegCDP are added
            // without a LoadInstrumentInfo call.
            SegVsg.LoadInstrumentInfo();
            Add(SegVsg);

            SegAvg.LoadInstrumentInfo();
            Add(SegAvg);

            SegObw.LoadInstrumentInfo();

            Add(SegObw);
            Add(SegSE);

            Add(SegCDP);

            // These two segments are created inline and not kept in fields, so this class never
            // resets or colours them.
            Add(new SegmentCommonControl());
            Add(new SegmentTestCommand());
        }

        /// <summary>
        /// Registers the five result groups, each with a title, a key string and its results in the
        /// order they appear. The spurious group holds 31 entries: the judgment, then for the lower
        /// side and then the upper side, offset, peak and margin for F1 to F5.
        /// </summary>
        public void _InitFundamentals()
        {
            // Power Measurement
            AddFundamentalResults("Power Measurement", "C2K_FM_PM",
                _FdmtlPm_TxPower,
                _FdmtlPm_FilteredPower);

            // Modulation Analysis
            AddFundamentalResults("Modulation Analysis", "C2K_FM_MA",
                _FdmtlMa_CarrierFrequency,
                _FdmtlMa_CarrierFrequencyError_ppm,
                _FdmtlMa_CarrierFrequencyError_Hz,
                _FdmtlMa_CarrierFrequencyErrorWorst_ppm,
                _FdmtlMa_CarrierFrequencyErrorWorst_Hz,
                _FdmtlMa_Rho,
                _FdmtlMa_TimeError,
                _FdmtlMa_TimeErrorWorst,
                _FdmtlMa_EVM,
                _FdmtlMa_PeakVectorError,
                _FdmtlMa_PhaseError,
                _FdmtlMa_MagnitudeError,
                _FdmtlMa_OriginOffset);

            // Code Domain Power
            AddFundamentalResults("Code Domain Power", "C2K_FM_CDP",
                _FdmtlCdp_MaxInactiveChannelPower,
                _FdmtlCdp_RPichPower,
                _FdmtlCdp_RDcchPower,
                _FdmtlCdp_RFchPower,
                _FdmtlCdp_RSch1APower,
                _FdmtlCdp_RSch1BPower,
                _FdmtlCdp_RSch2APower,
                _FdmtlCdp_RSch2BPower);

            // OBW
            AddFundamentalResults("Occupied Bandwidth", "C2K_FM_OBW",
                _FdmtlObw_OccupiedBandwidth,
                _FdmtlObw_UpperFrequency,
                _FdmtlObw_LowerFrequency,
                _FdmtlObw_Center);

            //Spurious emissions
            AddFundamentalResults("Spurious emission", "C2K_FM_SE",
            _FdmtlSem_TemplatePassFail,
            _FdmtlSem_SemOffsetFreqLower_F1,
            _FdmtlSem_SemPeakValueLower_F1,
            _FdmtlSem_SemTemplateMarginLower_F1,
            _FdmtlSem_SemOffsetFreqLower_F2,
            _FdmtlSem_SemPeakValueLower_F2,
            _FdmtlSem_SemTemplateMarginLower_F2,
            _FdmtlSem_SemOffsetFreqLower_F3,
            _FdmtlSem_SemPeakValueLower_F3,
            _FdmtlSem_SemTemplateMarginLower_F3,
            _FdmtlSem_SemOffsetFreqLower_F4,
            _FdmtlSem_SemPeakValueLower_F4,
            _FdmtlSem_SemTemplateMarginLower_F4,
            _FdmtlSem_SemOffsetFreqLower_F5,
            _FdmtlSem_SemPeakValueLower_F5,
            _FdmtlSem_SemTemplateMarginLower_F5,
            _FdmtlSem_SemOffsetFreqUpper_F1,
            _FdmtlSem_SemPeakValuLUpper_F1,
            _FdmtlSem_SemTemplateMarginUpper_F1,
            _FdmtlSem_SemOffsetFreqUpper_F2,
            _FdmtlSem_SemPeakValuLUpper_F2,
            _FdmtlSem_SemTemplateMarginUpper_F2,
            _FdmtlSem_SemOffsetFreqUpper_F3,
            _FdmtlSem_SemPeakValuLUpper_F3,
            _FdmtlSem_SemTemplateMarginUpper_F3,
            _FdmtlSem_SemOffsetFreqUpper_F4,
            _FdmtlSem_SemPeakValuLUpper_F4,
            _FdmtlSem_SemTemplateMarginUpper_F4,
            _FdmtlSem_SemOffsetFreqUpper_F5,
            _FdmtlSem_SemPeakValuLUpper_F5,
            _FdmtlSem_SemTemplateMarginUpper_F5);
        }

        /// <summary>
        /// Uses the base panel's VisaSrcName. It is called from the constructor before any other
        /// instrument access in this class.
        /// </summary>
        public void InitialAppication()
        {
            VisaC2k.InitialApplication(VisaSrcName, "Cellular", "CDMA2000");
            // The exact reply is kept and later compared with "MU887000A", "MU887001A" and
            // "MU887002A".
            MODEL_NUMBER = VisaC2k.GetModelNumber();
        }

        /// <summary>
        /// Execution determination setting
        /// </summary>
        public override bool ApplySettings()
        {
            // Stays true only while each step in turn succeeds. A false result skips every later
            // step but still reaches SetPropertyStateColor.
            bool result = true;

            try
            {
                // Every flag goes back to true first, so the colours after this apply reflect only
                // this run.
                InitPropertyState();

                // The whole panel is passed in, giving VisaC2k access to the properties and *State
                // flags.
                result = VisaC2k.ApplySettings(this);

                if (result)
                {
                    // Runs only if the panel settings applied. OBW and averaging follow in the
                    // same way, so a false from VSG stops both.
                    result = SegVsg.ApplySetting();
                }

                if (result)
                {
                    result = SegObw.ApplySetting();
                }

                if (result)
                {
                    result = SegAvg.ApplySetting();
                }

                if (result)
                {
                    // Each graph's axes are rebuilt from current values. SEM and OBW recentre on
                    // InputFrequencyRev, and both CDP graphs take the current Walsh code length;
                    // for example, 64 gives an x range of 0 to 63.
                    _GraphSE.ReSize(_GetSemGraphInfo());
                    if (_GraphSE.GraphDataPoints != null)
                    {
                        // Old points are cleared and the axes redrawn only if a point list exists.
                        // The graph stays empty until DrawGraphAndFundametal fetches new data.
                        _GraphSE.GraphDataPoints.Clear();
                        _GraphSE.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                    }
                    _GraphCdpI.ReSize(_GetCdpGraphInfo());
                    if (_GraphCdpI.GraphDataPoints != null)
                    {
                        _GraphCdpI.GraphDataPoints.Clear();
                        _GraphCdpI.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                    }
                    _GraphCdpQ.ReSize(_GetCdpGraphInfo());
                    if (_GraphCdpQ.GraphDataPoints != null)
                    {
                        _GraphCdpQ.GraphDataPoints.Clear();
                        _GraphCdpQ.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                    }
                    _GraphObw.ReSize(_GetObwGraphInfo());
                    if (_GraphObw.GraphDataPoints != null)
                    {
                        _GraphObw.GraphDataPoints.Clear();
                        _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                    }
                }
            }
                catch (CvVisaTimeoutException)
                {
                    // A timeout is not passed to ApplyExceptionProc. The method leaves the catch
                    // and still colours the properties before returning false.
                    result = false;
                }
                catch (Exception ex)
                {
                // For any other error, false is returned before SetPropertyStateColor runs. A VISA
                // timeout, by contrast, falls through with a false result and still updates the
                // colours.
                ApplyExceptionProc(ex);
                return false;
            }
            // Runs after a successful apply, after a false step, and after a timeout, but not
            // after other exceptions.
            SetPropertyStateColor();

            return result;
        }

        #region ApplyDraw

        /// <summary>
        /// Each enabled graph replaces its point list with fresh instrument data and redraws. A
        /// disabled graph keeps whatever it showed before.
        /// </summary>
        private void _DrawGraphs()
        {
            if (_GraphSE.Enabled)
            {
                // The spurious graph data depends on the name selected in SegSE's RB control.
                _GraphSE.GraphDataPoints = VisaC2k.GetDataOfSemGraph(SegSE.RB.SelectedName());
                _GraphSE.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }

            if (_GraphCdpI.Enabled)
            {
                _GraphCdpI.GraphDataPoints = VisaC2k.GetDataOfCdpGraph(true, SegCDP.WalshCodelength.SelectedName());
                _GraphCdpI.DrawBarPlot();
            }

            if (_GraphCdpQ.Enabled)
            {
                _GraphCdpQ.GraphDataPoints = VisaC2k.GetDataOfCdpGraph(false, SegCDP.WalshCodelength.SelectedName());
                _GraphCdpQ.DrawBarPlot();
            }

            if (_GraphObw.Enabled)
            {
                _GraphObw.GraphDataPoints = VisaC2k.GetDataOfGraphObw();
                _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }
        }

        /// <summary>
        /// For each group, reads the instrument when isStartApplet is true or the group's switch in
        /// SegAvg is On. Otherwise it calls ResetAll on every result of that group. No exception is
        /// caught here, so a failed query or a short reply leaves the method.
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = false)
        {
            if (isStartApplet || SegAvg.PmEnable == OnOffSelector.On)
            {
                var ret_pm_txpwr = new List<double>();
                // The "TTL" queries are handled as returning at least three values. A list with
                // fewer entries makes the indexer below throw ArgumentOutOfRangeException.
                ret_pm_txpwr = VisaMain.QueryDoubleArray("TXPWR? TTL");
                // The first argument is double.NaN, and list entries 0, 1 and 2 fill the next
                // three arguments in order. Most "TTL" results below use this same layout.
                _FdmtlPm_TxPower.SetResults(double.NaN, ret_pm_txpwr[0], ret_pm_txpwr[1], ret_pm_txpwr[2]);

                var ret_fdm_fltpwr = new List<double>();
                ret_fdm_fltpwr = VisaMain.QueryDoubleArray("FILTPWR? TTL");
                _FdmtlPm_FilteredPower.SetResults(double.NaN, ret_fdm_fltpwr[0], ret_fdm_fltpwr[1], ret_fdm_fltpwr[2]);
            }
            else
            {
                // With the group switched off, both power results are cleared rather than left
                // holding older values.
                _FdmtlPm_TxPower.ResetAll();
                _FdmtlPm_FilteredPower.ResetAll();
            }

            if (isStartApplet || SegAvg.MaEnable == OnOffSelector.On)
            {
                // Carrier frequency is a single value, placed in the first argument with the
                // remaining five set to double.NaN.
                _FdmtlMa_CarrierFrequency.SetResults(VisaMain.QueryDouble("CFREQ?"), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                var ret_CIRerr = new List<double>();
                // The reply is read as six interleaved values. For [p0, h0, p1, h1, p2, h2], the
                // ppm result gets p0, p1, p2 (indices 0, 2, 4) and the Hz result gets h0, h1, h2
                // (indices 1, 3, 5).
                ret_CIRerr = VisaMain.QueryDoubleArray("CFERR? TTL");
                _FdmtlMa_CarrierFrequencyError_ppm.SetResults(double.NaN, ret_CIRerr[0], ret_CIRerr[2], ret_CIRerr[4]);
                _FdmtlMa_CarrierFrequencyError_Hz.SetResults(double.NaN, ret_CIRerr[1], ret_CIRerr[3], ret_CIRerr[5]);

                var ret_CFerr = new List<double>();
                // Two values are used: index 0 goes to the ppm result and index 1 to the Hz
                // result, each as the first argument with NaN in the rest.
                ret_CFerr = VisaMain.QueryDoubleArray("CFERR_WORST?");
                _FdmtlMa_CarrierFrequencyErrorWorst_ppm.SetResults(ret_CFerr[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
                _FdmtlMa_CarrierFrequencyErrorWorst_Hz.SetResults(ret_CFerr[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                var ret_fdm_rho = new List<double>();
                ret_fdm_rho = VisaMain.QueryDoubleArray("RHO? TTL");
                _FdmtlMa_Rho.SetResults(double.NaN, ret_fdm_rho[0], ret_fdm_rho[1], ret_fdm_rho[2]);

                var ret_t_err = new List<double>();
                // Only the first value of this reply is used, through the one-argument SetResults.
                ret_t_err = VisaMain.QueryDoubleArray("TAU_WORST?");
                _FdmtlMa_TimeErrorWorst.SetResults(ret_t_err[0]);

                var ret_tau_ave = new List<double>();
                // The average time error uses the usual NaN-first layout with three values.
                ret_tau_ave = VisaMain.QueryDoubleArray("TAU? TTL");
                _FdmtlMa_TimeError.SetResults(double.NaN, ret_tau_ave[0], ret_tau_ave[1], ret_tau_ave[2]);

                var ret_evm = new List<double>();
                ret_evm = VisaMain.QueryDoubleArray("EVM? TTL");
                _FdmtlMa_EVM.SetResults(double.NaN, ret_evm[0], ret_evm[1], ret_evm[2]);

                var ret_pevm = new List<double>();
                ret_pevm = VisaMain.QueryDoubleArray("PEVM? TTL");
                _FdmtlMa_PeakVectorError.SetResults(double.NaN, ret_pevm[0], ret_pevm[1], ret_pevm[2]);

                var ret_phasearr = new List<double>();
                ret_phasearr = VisaMain.QueryDoubleArray("PHASEERR? TTL");
                _FdmtlMa_PhaseError.SetResults(double.NaN, ret_phasearr[0], ret_phasearr[1], ret_phasearr[2]);

                var ret_magerr = new List<double>();
                ret_magerr = VisaMain.QueryDoubleArray("MAGERR? TTL");
                _FdmtlMa_MagnitudeError.SetResults(double.NaN, ret_magerr[0], ret_magerr[1], ret_magerr[2]);

                var ret_orgnofs = new List<double>();
                ret_orgnofs = VisaMain.QueryDoubleArray("ORGNOFS? TTL");
                _FdmtlMa_OriginOffset.SetResults(double.NaN, ret_orgnofs[0], ret_orgnofs[1], ret_orgnofs[2]);
            }
            else
            {
                // All thirteen modulation results are cleared when the group is off, matching the
                // thirteen set above.
                _FdmtlMa_CarrierFrequency.ResetAll();
                _FdmtlMa_CarrierFrequencyError_ppm.ResetAll();
                _FdmtlMa_CarrierFrequencyError_Hz.ResetAll();
                _FdmtlMa_CarrierFrequencyErrorWorst_ppm.ResetAll();
                _FdmtlMa_CarrierFrequencyErrorWorst_Hz.ResetAll();
                _FdmtlMa_Rho.ResetAll();
                _FdmtlMa_TimeError.ResetAll();
                _FdmtlMa_TimeErrorWorst.ResetAll();
                _FdmtlMa_EVM.ResetAll();
                _FdmtlMa_PeakVectorError.ResetAll();
                _FdmtlMa_PhaseError.ResetAll();
                _FdmtlMa_MagnitudeError.ResetAll();
                _FdmtlMa_OriginOffset.ResetAll();
            }

            {
                // The braces only limit the scope of the two string variables. The array's initial
                // four slots are replaced by the Split result.
                string str_getStr = string.Empty;
                string[] str_getsplit = new string[4];

                // CDP results are read when the group is enabled or at start-up.
                if (isStartApplet || SegAvg.CdpEnable == OnOffSelector.On)
                {
                    // The raw string is split on commas, and only the first field is parsed.
                    // double.Parse uses the invariant culture, so a reply such as "-45.2" is read
                    // with a dot as the decimal separator.
                    VisaMain.Query("MAXINACTCODE?", out str_getStr);
                    str_getsplit = str_getStr.Split(',');
                    // If the first field is not a number, double.Parse throws FormatException,
                    // which leaves this method.
                    _FdmtlCdp_MaxInactiveChannelPower.SetResults(double.Parse(str_getsplit[0], System.Globalization.CultureInfo.InvariantCulture), double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

                    var ret_cdp_pilot = new List<double>();
                    // The seven channel powers below each use the NaN-first, three-value layout
                    // from their own "TTL" query.
                    ret_cdp_pilot = VisaMain.QueryDoubleArray("CDP_PILOT? TTL");
                    _FdmtlCdp_RPichPower.SetResults(double.NaN, ret_cdp_pilot[0], ret_cdp_pilot[1], ret_cdp_pilot[2]);

                    var ret_cdp_dcch = new List<double>();
                    ret_cdp_dcch = VisaMain.QueryDoubleArray("CDP_DCCH? TTL");
                    _FdmtlCdp_RDcchPower.SetResults(double.NaN, ret_cdp_dcch[0], ret_cdp_dcch[1], ret_cdp_dcch[2]);

                    var ret_cdp_fch = new List<double>();
                    ret_cdp_fch = VisaMain.QueryDoubleArray("CDP_FCH? TTL");
                    _FdmtlCdp_RFchPower.SetResults(double.NaN, ret_cdp_fch[0], ret_cdp_fch[1], ret_cdp_fch[2]);

                    var ret_cdp_sch1a = new List<double>();
                    ret_cdp_sch1a = VisaMain.QueryDoubleArray("CDP_SCH1A? TTL");
                    _FdmtlCdp_RSch1APower.SetResults(double.NaN, ret_cdp_sch1a[0], ret_cdp_sch1a[1], ret_cdp_sch1a[2]);

                    var ret_cdp_sch1b = new List<double>();
                    ret_cdp_sch1b = VisaMain.QueryDoubleArray("CDP_SCH1B? TTL");
                    _FdmtlCdp_RSch1BPower.SetResults(double.NaN, ret_cdp_sch1b[0], ret_cdp_sch1b[1], ret_cdp_sch1b[2]);

                    var ret_cdp_sch2a = new List<double>();
                    ret_cdp_sch2a = VisaMain.QueryDoubleArray("CDP_SCH2A? TTL");
                    _FdmtlCdp_RSch2APower.SetResults(double.NaN, ret_cdp_sch2a[0], ret_cdp_sch2a[1], ret_cdp_sch2a[2]);

                    var ret_cdp_sch2b = new List<double>();
                    ret_cdp_sch2b = VisaMain.QueryDoubleArray("CDP_SCH2B? TTL");
                    _FdmtlCdp_RSch2BPower.SetResults(double.NaN, ret_cdp_sch2b[0], ret_cdp_sch2b[1], ret_cdp_sch2b[2]);
                }
                else
                {
                    // Clears all eight CDP results, including the maximum inactive channel power.
                    _FdmtlCdp_MaxInactiveChannelPower.ResetAll();
                    _FdmtlCdp_RPichPower.ResetAll();
                    _FdmtlCdp_RDcchPower.ResetAll();
                    _FdmtlCdp_RFchPower.ResetAll();
                    _FdmtlCdp_RSch1APower.ResetAll();
                    _FdmtlCdp_RSch1BPower.ResetAll();
                    _FdmtlCdp_RSch2APower.ResetAll();
                    _FdmtlCdp_RSch2BPower.ResetAll();
                }
            }

            if (isStartApplet || SegAvg.ObwEnable == OnOffSelector.On)
            {
                // Each OBW value comes from its own single-value query and goes to the
                // one-argument SetResults.
                _FdmtlObw_OccupiedBandwidth.SetResults(VisaMain.QueryDouble("OBW?"));
                _FdmtlObw_UpperFrequency.SetResults(VisaMain.QueryDouble("OBWFREQ? UPPER"));
                _FdmtlObw_LowerFrequency.SetResults(VisaMain.QueryDouble("OBWFREQ? LOWER"));
                _FdmtlObw_Center.SetResults(VisaMain.QueryDouble("OBWFREQ? CENTER"));
            }
            else
            {
                // All four OBW results are cleared when the group is off.
                _FdmtlObw_OccupiedBandwidth.ResetAll();
                _FdmtlObw_UpperFrequency.ResetAll();
                _FdmtlObw_LowerFrequency.ResetAll();
                _FdmtlObw_Center.ResetAll();
            }

            if (isStartApplet || SegAvg.SeEnable == OnOffSelector.On)
            {
                string str_tmp = string.Empty;

                // The raw reply text decides the judgment below.
                VisaMain.Query("SEM?", out str_tmp);

                // A reply of "-" clears the judgment instead of recording pass or fail.
                if (str_tmp == "-")
                {
                    _FdmtlSem_TemplatePassFail.ResetAll();
                }
                else
                {
                    // Only the exact text "PASS" counts as passed. "FAIL", or any other text
                    // except "-", records a failure.
                    bool result = (str_tmp == "PASS") ? true : false;
                    _FdmtlSem_TemplatePassFail.SetResults(passed: result);
                }

                // The 40 results must be given in this order: lower peak F1 to F5, lower offset,
                // upper peak, upper offset, lower margin, lower template frequency, upper margin,
                // and upper template frequency. Swapping a block would put values under the wrong
                // titles.
                VisaC2k.GetFDM_SEM(_FdmtlSem_SemPeakValueLower_F1, _FdmtlSem_SemPeakValueLower_F2, _FdmtlSem_SemPeakValueLower_F3, _FdmtlSem_SemPeakValueLower_F4, _FdmtlSem_SemPeakValueLower_F5,
                           _FdmtlSem_SemOffsetFreqLower_F1, _FdmtlSem_SemOffsetFreqLower_F2, _FdmtlSem_SemOffsetFreqLower_F3, _FdmtlSem_SemOffsetFreqLower_F4, _FdmtlSem_SemOffsetFreqLower_F5,
                           _FdmtlSem_SemPeakValuLUpper_F1, _FdmtlSem_SemPeakValuLUpper_F2, _FdmtlSem_SemPeakValuLUpper_F3, _FdmtlSem_SemPeakValuLUpper_F4, _FdmtlSem_SemPeakValuLUpper_F5,
                           _FdmtlSem_SemOffsetFreqUpper_F1, _FdmtlSem_SemOffsetFreqUpper_F2, _FdmtlSem_SemOffsetFreqUpper_F3, _FdmtlSem_SemOffsetFreqUpper_F4, _FdmtlSem_SemOffsetFreqUpper_F5,
                           _FdmtlSem_SemTemplateMarginLower_F1, _FdmtlSem_SemTemplateMarginLower_F2, _FdmtlSem_SemTemplateMarginLower_F3, _FdmtlSem_SemTemplateMarginLower_F4, _FdmtlSem_SemTemplateMarginLower_F5,
                           _FdmtlSem_SemTemplateFreqLower_F1, _FdmtlSem_SemTemplateFreqLower_F2, _FdmtlSem_SemTemplateFreqLower_F3, _FdmtlSem_SemTemplateFreqLower_F4, _FdmtlSem_SemTemplateFreqLower_F5,
                           _FdmtlSem_SemTemplateMarginUpper_F1, _FdmtlSem_SemTemplateMarginUpper_F2, _FdmtlSem_SemTemplateMarginUpper_F3, _FdmtlSem_SemTemplateMarginUpper_F4, _FdmtlSem_SemTemplateMarginUpper_F5,
                           _FdmtlSem_SemTemplateFreqUpper_F1, _FdmtlSem_SemTemplateFreqUpper_F2, _FdmtlSem_SemTemplateFreqUpper_F3, _FdmtlSem_SemTemplateFreqUpper_F4, _FdmtlSem_SemTemplateFreqUpper_F5);
            }
            else
            {
                // All 41 spurious results are cleared when the group is off, including the
                // template frequencies that are filled but not listed in the group.
                _FdmtlSem_TemplatePassFail.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F1.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F2.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F3.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F4.ResetAll();
                _FdmtlSem_SemOffsetFreqLower_F5.ResetAll();
                _FdmtlSem_SemPeakValueLower_F1.ResetAll();
                _FdmtlSem_SemPeakValueLower_F2.ResetAll();
                _FdmtlSem_SemPeakValueLower_F3.ResetAll();
                _FdmtlSem_SemPeakValueLower_F4.ResetAll();
                _FdmtlSem_SemPeakValueLower_F5.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F1.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F2.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F3.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F4.ResetAll();
                _FdmtlSem_SemOffsetFreqUpper_F5.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F1.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F2.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F3.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F4.ResetAll();
                _FdmtlSem_SemPeakValuLUpper_F5.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F1.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F2.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F3.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F4.ResetAll();
                _FdmtlSem_SemTemplateFreqLower_F5.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F1.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F2.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F3.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F4.ResetAll();
                _FdmtlSem_SemTemplateMarginLower_F5.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F1.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F2.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F3.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F4.ResetAll();
                _FdmtlSem_SemTemplateFreqUpper_F5.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F1.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F2.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F3.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F4.ResetAll();
                _FdmtlSem_SemTemplateMarginUpper_F5.ResetAll();
            }
        }

        /// <summary>
        /// Measures, reads the results and then refreshes the graphs. The status bar time covers
        /// the measurement and the result reads but not the graph refresh.
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            var st = new Stopwatch();
            st.Start();

            // Without a connection the method returns before measuring, so the status bar and
            // results are left unchanged.
            if (VisaMain.IsConnect == false)
            {	//Device not connected
                return;
            }

            // The measurement status is written into MeasurementStatus.MeasureStatus. Its error
            // code string is then shown in the status bar.
            MeasureStart(out MeasurementStatus.MeasureStatus);

            // The no-argument call uses isStartApplet = false, so the SegAvg switches decide which
            // groups are read.
            _DrawFundamentals();

            st.Stop();

            // The elapsed time is passed in milliseconds. A stopwatch reading of 0.35 s appears as
            // 350.
            DrawStatusBar(MeasurementStatus.GetErrorCodeString(), st.Elapsed.TotalMilliseconds);

            // The connection is checked again after the result reads, so graph queries are skipped
            // if the link is no longer up.
            if (VisaMain.IsConnect == false)
            {	//Device not connected
                return;
            }

            _DrawGraphs();
        }

        #endregion

        #region GraphsInit

        /// <summary>
        /// Each graph is created with its axis info, two titles and a key string, and then added to
        /// the segment that owns it. The two CDP graphs both go into SegCDP.
        /// </summary>
        public void _InitGraphs()
        {
            _GraphSE = new BaseCellularGraph(_GetSemGraphInfo(), "Spurious emissions", "Spurious emissions", "C2K_Graph_SEM");
            SegSE.Add(_GraphSE);

            _GraphCdpI = new BaseCellularGraph(_GetCdpGraphInfo(), "Code Domain Power(I)", "Code Domain Power(I)", "C2K_Graph_CDP_I");
            _GraphCdpQ = new BaseCellularGraph(_GetCdpGraphInfo(), "Code Domain Power(Q)", "Code Domain Power(Q)", "C2K_Graph_CDP_Q");
            SegCDP.Add(_GraphCdpI);
            SegCDP.Add(_GraphCdpQ);

            _GraphObw = new BaseCellularGraph(_GetObwGraphInfo(), "OBW", "OBW", "C2K_Graph_OBW");
            SegObw.Add(_GraphObw);
        }

        /// <summary>
        /// Builds a 25 MHz wide view centred on InputFrequencyRev, from -100 to 0 dBm. At 836.52
        /// MHz the x axis runs from 824.02 to 849.02.
        /// </summary>
        private GraphInfo _GetSemGraphInfo()
        {
            double span = 25.0;

            var gi = new GraphInfo()
            {
                StartY = -100, StopY = 0,
                StartX = InputFrequencyRev - span / 2.0, StopX = InputFrequencyRev + span / 2.0,
                LabelY = "[dBm]", LabelX = string.Format("Span={0:F2}MHz", span),
                LabelFormatY = "F2", LabelFormatX = "F2"
            };
            // Both axes get ten divisions: 10 dB steps on y and 2.5 MHz steps on x for the 25 MHz
            // span.
            gi.TickMarkStepY = (gi.StopY - gi.StartY) / 10.0;
            gi.TickMarkStepX = (gi.StopX - gi.StartX) / 10.0;
            return gi;
        }

        /// <summary>
        /// Puts one bar per code from 0 to the Walsh code length minus one, on a y range of -40 to
        /// 0 dB.
        /// </summary>
        private GraphInfo _GetCdpGraphInfo()
        {
            var gi = new GraphInfo()
            {
                StartY = -40, StopY = 0.0,
                StartX = 0, StopX = SegCDP.WalshCodelengthSelectedValue() - 1,
                LabelY = "[dB]", LabelX = "I",
                LabelFormatY = "F2", LabelFormatX = "F2"
            };
            // Two divisions per axis: y steps are 20 dB and, for a code length of 64, x steps are
            // (63 − 0) / 2 = 31.5.
            gi.TickMarkStepY = (gi.StopY - gi.StartY) / 2.0;
            gi.TickMarkStepX = (gi.StopX - gi.StartX) / 2.0;
            // A width of 1.0 matches the one-unit spacing between neighbouring codes on the x
            // axis.
            gi.BarWidth = 1.0;

            return gi;
        }

        /// <summary>
        /// Builds a 12.6 MHz wide view centred on InputFrequencyRev. At 836.52 MHz the x axis runs
        /// from 830.22 to 842.82, with ten steps of 1.26 MHz.
        /// </summary>
        private GraphInfo _GetObwGraphInfo()
        {
            double span = 12.6;

            var gi = new GraphInfo()
            {
                StartY = -100, StopY = 0.0,
                StartX = InputFrequencyRev - span / 2.0, StopX = InputFrequencyRev + span / 2.0,
                LabelY = "[dB]", LabelX = string.Format("Span={0:F1}MHz", span),
                LabelFormatY = "F2", LabelFormatX = "F1"
            };
            gi.TickMarkStepY = (gi.StopY - gi.StartY) / 10.0;
            gi.TickMarkStepX = (gi.StopX - gi.StartX) / 10.0;

            return gi;
        }

        #endregion

        #region Load Save Settings

        /// <summary>
        /// The base LoadSettings supplies the file name, and C2kSettings.Load fills this panel from
        /// it.
        /// </summary>
        public override void ClickLoadSettings()
        {
            LoadSettings((filename) =>
            {
                // Load takes the file name first and the panel second, which is the reverse of
                // Save.
                C2kSettings.Load(filename, this);
            });
        }

        /// <summary>
        /// Saves this panel through C2kSettings, with "CDMA2000 Settings.xml" offered as the
        /// default file name.
        /// </summary>
        public override void ClickSaveSettings()
        {
            SaveSettings((filename) =>
            {
                C2kSettings.Save(this, filename);
            }
            , "CDMA2000 Settings.xml");
        }

        /// <summary>
        /// Uses the same writer and default file name as ClickSaveSettings, through the base
        /// SaveAsSettings flow.
        /// </summary>
        public override void ClickSaveAsSettings()
        {
            SaveAsSettings((filename) =>
            {
                C2kSettings.Save(this, filename);
            }
            , "CDMA2000 Settings.xml");
        }

        #endregion

        //color
        public override void SetPropertyStateColor()
        {
            // Each property is coloured from its own flag after VisaC2k.ApplySettings has had the
            // panel.
            SetPropertyStateColor(() => BandClass, BandClassState);
            SetPropertyStateColor(() => Channel, ChannelState);
            SetPropertyStateColor(() => InputLevel, InputLevelState);
            SetPropertyStateColor(() => InputFrequencyRev, InputFrequencyRevState);
            SetPropertyStateColor(() => RadioConfiguration, RadioConfigurationState);
            SetPropertyStateColor(() => LongSpanCodeSearch, LongSpanCodeSearchState);
            SetPropertyStateColor(() => TrgSource, TrgSourceState);
            SetPropertyStateColor(() => TrgLevel, TrgLevelState);
            SetPropertyStateColor(() => TrgDelay, TrgDelayState);
            SetPropertyStateColor(() => TrgTimeout, TrgTimeoutState);
            SetPropertyStateColor(() => DataRate, DataRateState);
            SetPropertyStateColor(() => Band, BandState);

            // Only the port segment that _InitSegments added for this model is coloured. For any
            // other model no port segment is coloured.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.SetPropertyStateColor();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.SetPropertyStateColor();
            }

            // VSG, OBW and averaging are coloured, which are the segments ApplySettings applies.
            // SegSE and SegCDP are not included here.
            SegVsg.SetPropertyStateColor();
            SegObw.SetPropertyStateColor();
            SegAvg.SetPropertyStateColor();
        }

        /// <summary>
        ///Color initialization
        /// </summary>
        public override void InitPropertyState()
        {
            // All twelve flags are set back to true, the same starting value their field
            // initializers give.
            BandClassState = true;
            ChannelState = true;
            InputLevelState = true;
            InputFrequencyRevState = true;
            RadioConfigurationState = true;
            LongSpanCodeSearchState = true;
            TrgSourceState = true;
            TrgLevelState = true;
            TrgDelayState = true;
            TrgTimeoutState = true;
            DataRateState = true;
            BandState = true;

            // The model check matches the one in _InitSegments, so only the port segment in use is
            // reset.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.InitPropertyState();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.InitPropertyState();
            }

            // The same three segments that ApplySettings applies and SetPropertyStateColor colours
            // are reset here.
            SegVsg.InitPropertyState();
            SegObw.InitPropertyState();
            SegAvg.InitPropertyState();
        }

        ///Registers the action that disables the buttons
        public override void SetDisableButtonsAction(Action action)
        {
            // Only the VSG segment receives the action. No other segment of this panel is given it
            // here.
            SegVsg.SetDisableButtonsAction(action);
        }

    }
}
