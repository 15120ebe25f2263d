/*
 * Drives the NR measurement panel. At construction it asks the instrument for its application
 * version, model number and EN-DC support, then uses those answers to fill the combo boxes, choose
 * which segments to add, and build the result sections and graphs. The constructor's call order is
 * required: the segments need the version and model fields, the graphs need the parameters cached
 * from the loaded segments, and the result reads need their sections to exist. ApplySettings sends
 * every setting through VisaNR and re-caches the graph parameters. DrawGraphAndFundametal reads
 * the result values into the FundamentalResult fields and redraws each enabled graph. Lookup
 * helpers convert between NR and E-UTRA channel numbers, operating bands and frequencies in MHz.
 * VER_ENDC, MODEL_NUMBER and checkAplVer gate the same segments in _InitSegments,
 * InitPropertyState and SetPropertyStateColor, so those three places must change together.
 */
using System;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace  Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    /// <summary>
    /// Derives from BasePanel, whose constructor receives "NR". Add, Tests, VisaSrcName,
    /// ApplicationVersion, MeasureStart, DrawStatusBar and the load and save helpers used below are
    /// not declared in this class.
    /// </summary>
    public class PanelNR : BasePanel
    {
        /// <summary>
        /// The order of the calls in this constructor matters. Segments built from this panel must
        /// exist before _InitPanel assigns their combo boxes. InitialAppication must run before
        /// _InitPanel, because the version, RESTRICT and model fields it sets decide the list
        /// contents and which port segment is used.
        /// </summary>
        public PanelNR() : base("NR")
        {
            // IsApplet is assigned through the type name, so the value is shared by everything
            // that reads AppletViewer.IsApplet, not held by this panel alone. It is set at the
            // very start of the constructor body, after the field initializers have already run.
            Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.AppletViewer.IsApplet = true;

            // These nine segments take the panel in their constructors. A C# field initializer
            // cannot refer to this, so they are created here rather than where they are declared,
            // and they must be created before _InitPanel stores combo boxes in them.
            SegTxMeasurement = new SegmentTxMeasurement(this);
            SegUplinkFreqLevel = new SegmentUplinkFreqLevel(this);
            SegDownlinkFreqLevel = new SegmentDownlinkFreqLevel(this);
            SegPhysical = new SegmentPhysical(this);
            SegUlRmc = new SegmentUlRmc(this);
            SegSignal = new SegmentSignal(this);
            SegBand = new SegmentBand(this);
            SegCell = new SegmentCell(this);
            SegENDC = new SegmentENDC(this);

            // The bool result is discarded here. Construction continues with whatever fields
            // InitialAppication managed to set before it returned, and every later gate reads
            // those fields.
            InitialAppication();
            // _InitPanel creates and fills the combo boxes that _InitSegments then selects values
            // in, so it must run first. Otherwise the SelectItemByValue calls and
            // LoadInstrumentInfo would have no boxes to work on.
            _InitPanel();
            // Segments are added and loaded from the instrument here. Once this returns, each
            // combo box holds the instrument's current selection instead of its first list item.
            _InitSegments();

            // Caching must come after _InitSegments, so that the cached names are the loaded
            // selections. It must also come before _InitGraphs, because every graph range is
            // computed from _SelectedCbwName and the other cached fields.
            _ReadGraphParameter();
            // Graphs are created here and attached to the graph segments that _InitSegments has
            // already added.
            _InitGraphs();

            // The result sections must exist before _DrawFundamentals fills them.
            // _InitFundamentals creates them in Tests in the order of its calls, because
            // _FindSection adds each missing section when it is first asked for.
            _InitFundamentals();
            // Passing true shows every result section at start-up, whatever the measurement
            // switches say. Later measurement cycles call it without the flag.
            _DrawFundamentals(true);

        }


        /// <summary>
        /// Segments that need no reference to the panel are created by field initializers, which
        /// run before the constructor body. Creating a segment here does not show it; _InitSegments
        /// decides which ones are added.
        /// </summary>
        public SegmentPort SegPort = new SegmentPort();
        public SegmentPort00 SegPort00 = new SegmentPort00();
        public SegmentTrigger SegTrigger = new  SegmentTrigger();
        public SegmentMeasurement SegMeasurement = new SegmentMeasurement();
        public SegmentGraphModulationAnalysis SegGraphModulationAnalysis = new SegmentGraphModulationAnalysis();
        public SegmentGraphSpectrum SegGraphSpectrum = new SegmentGraphSpectrum();
        /// <summary>
        /// The IQ constellation, in-band emissions and spectrum flatness graph segments use types
        /// from the Ltev2x namespace. The E-UTRA in-band emissions segment on the next lines uses
        /// this namespace's own type.
        /// </summary>
        public Ltev2x.SegmentGraphIQConstellation SegGraphIQConstellation = new Ltev2x.SegmentGraphIQConstellation();
        public Ltev2x.SegmentGraphInBandEmissions SegGraphInBandEmissions = new Ltev2x.SegmentGraphInBandEmissions();
        public SegmentGraphInBandEmissionsEutra SegGraphInBandEmissionsEutra = new SegmentGraphInBandEmissionsEutra();
        public Ltev2x.SegmentGraphSpectrumFlatness SegGraphSpectrumFlatness = new Ltev2x.SegmentGraphSpectrumFlatness();
        public SegmentGraphTimeDomain SegGraphTimeDomain = new SegmentGraphTimeDomain();
        public SegmentGraphFreqDomain SegGraphFreqDomain = new SegmentGraphFreqDomain();
        /// <summary>
        /// Assigned at the start of the constructor and null until then, so no field initializer
        /// can use them.
        /// </summary>
        public SegmentUplinkFreqLevel SegUplinkFreqLevel;
        public SegmentDownlinkFreqLevel SegDownlinkFreqLevel;
        public SegmentTxMeasurement SegTxMeasurement;
        public SegmentSignal SegSignal;
        public SegmentUlRmc SegUlRmc;
        public SegmentPhysical SegPhysical;
        public SegmentENDC SegENDC;
        public SegmentBand SegBand;
        public SegmentCell SegCell;
        /// <summary>
        /// SegVsg is never passed to Add in this class. The only use shown is in
        /// SetDisableButtonsAction, where it receives the button-disable callback.
        /// </summary>
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.SegmentVsgAWGN SegVsg = new Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.SegmentVsgAWGN();
        /// <summary>
        /// SegArbNR is typed as the common SegmentArbCatM. It is added, coloured, reset and given
        /// the button-disable callback like the panel's own segments.
        /// </summary>
        public Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.SegmentArbCatM SegArbNR = new Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.SegmentArbCatM();
        private const string TOTAL_PARAM = "";

        #region Graphs
        /// <summary>
        /// The graph fields are assigned in _InitGraphs. _GraphInBandEmissionsEutra stays null
        /// unless VER_ENDC was true at construction, which is why every use of it is behind a
        /// VER_ENDC test.
        /// </summary>
        private BaseCellularGraph _GraphEvm;
        private BaseCellularGraph _GraphPhaseError;
        private BaseCellularGraph _GraphMagnitudeError;
        /// <summary>
        /// _GraphIq is a GraphScatter rather than a BaseCellularGraph. It is drawn with
        /// DrawScatterPlot, and its axes are set once at construction and never resized.
        /// </summary>
        private GraphScatter _GraphIq;
        private BaseCellularGraph _GraphInBandEmissions;
        private BaseCellularGraph _GraphInBandEmissionsEutra;
        private BaseCellularGraph _GraphSpectrumFlatness;
        private BaseCellularGraph _GraphSem;
        private BaseCellularGraph _GraphObw;
        private BaseCellularGraph _GraphTime;
        private BaseCellularGraph _GraphFreq;
        #endregion        

        #region FUNDAMENTAL
        /// <summary>
        /// The status result is the first one filled on every cycle. When its read fails,
        /// _DrawFundamentals stops before it touches any other section.
        /// </summary>
        private MeasurementResultStatus _NRMeasurementResultStatus = new MeasurementResultStatus("Measurement Status");
        // Power Measurement
        private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power [dBm]", "{0:F2}");
        /// <summary>
        /// Each FundamentalResult takes a display label and a .NET composite format string.
        /// "{0:F2}" prints two decimals, so 23.456 is shown as 23.46.
        /// </summary>
        private FundamentalResult _FdmtlPm_ChannelPower = new FundamentalResult("Channel Power [dBm]", "{0:F2}");
        // Modulation Analysis
        private FundamentalResult _FdmtlMa_CarrierFrequency = new FundamentalResult("Carrier Frequency [MHz]", "{0:F6}");
        /// <summary>
        /// The carrier frequency error is stored twice with different precision: in Hz with one
        /// decimal, and in ppm with two decimals on the next line.
        /// </summary>
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_Hz = new FundamentalResult("Carrier Frequency Error [Hz]", "{0:F1}");
        private FundamentalResult _FdmtlMa_CarrierFrequencyError_ppm = new FundamentalResult("Carrier Frequency Error [ppm]", "{0:F2}");
        private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_ReferenceSignalEVM = new FundamentalResult("Reference Signal EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakVectorError = new FundamentalResult("Peak EVM [%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_PhaseError = new FundamentalResult("Phase Error [deg.]", "{0:F2}");
        private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error [%]", "{0:F2}");
        /// <summary>
        /// Rho uses five decimals, so 0.999876 prints as 0.99988.
        /// </summary>
        private FundamentalResult _FdmtlMa_Rho = new FundamentalResult("Rho", "{0:F5}");
        private FundamentalResult _FdmtlMa_CarrierLeakage = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
        // In-Band Emissions
        private FundamentalResult _FdmtlIme_Judgement = new FundamentalResult("Judgment", "{0:F2}");
        /// <summary>
        /// In-band emission values print with two decimals. The three limit rows below use one.
        /// </summary>
        private FundamentalResult _FdmtlIme_General = new FundamentalResult("General [dB]", "{0:F2}");
        private FundamentalResult _FdmtlIme_IQImage = new FundamentalResult("IQ Image [dB]", "{0:F2}");
        private FundamentalResult _FdmtlIme_CarrierLeakage = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
        /// <summary>
        /// The limit rows use F1, so −29.96 prints as −30.0.
        /// </summary>
        private FundamentalResult _FdmtlIme_LimitWorstGeneral = new FundamentalResult("Limit Worst General [dB]", "{0:F1}");
        private FundamentalResult _FdmtlIme_LimitWorstIqImage = new FundamentalResult("Limit Worst IQ Image [dB]", "{0:F1}");
        private FundamentalResult _FdmtlIme_LimitWorstCarrierLeakage = new FundamentalResult("Limit Worst Carrier Leakage [dBc]", "{0:F1}");
        private FundamentalResult _FdmtlIme_Margin = new FundamentalResult("In-Band Emissions Margin [dB]", "{0:F2}");
        // In-Band Emissions Eutra
        private FundamentalResult _FdmtlIme_JudgementEutra = new FundamentalResult("Judgment", "{0:F2}");
        /// <summary>
        /// The E-UTRA set repeats the NR labels word for word. The two sets are told apart only by
        /// the sub-section name "In-Band Emissions E-UTRA", under which
        /// _InitFundamentalsInbandEmissions adds them.
        /// </summary>
        private FundamentalResult _FdmtlIme_GeneralEutra = new FundamentalResult("General [dB]", "{0:F2}");
        private FundamentalResult _FdmtlIme_IQImageEutra = new FundamentalResult("IQ Image [dB]", "{0:F2}");
        private FundamentalResult _FdmtlIme_CarrierLeakageEutra = new FundamentalResult("Carrier Leakage [dBc]", "{0:F2}");
        private FundamentalResult _FdmtlIme_LimitWorstGeneralEutra = new FundamentalResult("Limit Worst General [dB]", "{0:F1}");
        private FundamentalResult _FdmtlIme_LimitWorstIqImageEutra = new FundamentalResult("Limit Worst IQ Image [dB]", "{0:F1}");
        private FundamentalResult _FdmtlIme_LimitWorstCarrierLeakageEutra = new FundamentalResult("Limit Worst Carrier Leakage [dBc]", "{0:F1}");
        private FundamentalResult _FdmtlIme_MarginEutra = new FundamentalResult("In-Band Emissions Margin [dB]", "{0:F2}");

        /// <summary>
        /// Spectrum flatness results. GetFDM_SpectrumFlatness fills the judgement together with the
        /// eight values passed before it.
        /// </summary>
        private FundamentalResult _FdmtlSf_Judgement = new FundamentalResult("Judgment", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1P = new FundamentalResult(">= 3MHz R1+ [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR1M = new FundamentalResult(">= 3MHz R1- [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzWorst = new FundamentalResult(">= 3MHz Worst [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2P = new FundamentalResult("< 3MHz R2+ [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzR2M = new FundamentalResult("< 3MHz R2- [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzLtWorst = new FundamentalResult("< 3MHz Worst [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP1 = new FundamentalResult(">= 3MHz RP1 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatness3MHzRP2 = new FundamentalResult("< 3MHz RP2 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatnessRP12 = new FundamentalResult("RP12 [dB]", "{0:F2}");
        private FundamentalResult _FdmtlSf_SpectrumFlatnessRP21 = new FundamentalResult("RP21 [dB]", "{0:F2}");

        // ACLR
        private FundamentalResult _FdmtlAcp_NR_ACLR_LOW = new FundamentalResult("NR LOW [dB]", "{0:F2}");
        /// <summary>
        /// The ACLR results are passed to GetFDM_ACLR in the same order they are added to the
        /// section: NR low, NR up, UTRA ACLR2 low, ACLR1 low, ACLR1 up, ACLR2 up.
        /// </summary>
        private FundamentalResult _FdmtlAcp_NR_ACLR_UP = new FundamentalResult("NR UP [dB]", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR2_LOW = new FundamentalResult("UTRA ACLR2 LOW [dB]", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR1_LOW = new FundamentalResult("UTRA ACLR1 LOW [dB]", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR1_UP = new FundamentalResult("UTRA ACLR1 UP [dB]", "{0:F2}");
        private FundamentalResult _FdmtlAcp_UTRA_ACLR2_UP = new FundamentalResult("UTRA ACLR2 UP [dB]", "{0:F2}");
        // OBW
        private ObwResultMHz _FdmtlObw_OccupiedBandwidth = new ObwResultMHz("Occupied Bandwidth");
        // SEM
        private FundamentalResult _FdmtlSem_Judgement = new FundamentalResult("Judgement", "{0:F2}");
        #endregion // FUNDAMENTAL

        #region SEM_NEW

        /// <summary>
        /// Row objects for the fixed SEM sub-section. _InitFundamentalsSEM clears and refills this
        /// list, so each redraw replaces the rows, and GetFDM_Sem writes into the new ones.
        /// </summary>
        private List<SpectrumEmissionMaskMHzResult> _NRSpectrumEmissionMaskResult = new List<SpectrumEmissionMaskMHzResult>();
        /// <summary>
        /// Detail rows. _InitFundamentalsSEMDetail sizes this list from SEM_FREQ_NUM, and
        /// GetFDM_SemDetail fills it.
        /// </summary>
        private List<SpectrumEmissionMaskMHzResult> _NRSpectrumEmissionMaskDetailResult = new List<SpectrumEmissionMaskMHzResult>();
        #endregion SEM_NEW

        /// <summary>
        /// False while _InitSegments is adding and loading segments. It becomes true only as the
        /// last step, after the property-changed handlers are attached.
        /// </summary>
        public bool FlgRendo = false;
        /// <summary>
        /// The change flags are public, so code outside this class can set them. _InitSegments
        /// clears every flag in this block except isMapping and InstRendo, which keep their values.
        /// </summary>
        public bool isBandChanged = false;
        public bool isUlChannelChanged = false;
        public bool isDlChannelChanged = false;
        public bool isBandwidthChanged = false;
        public bool isDlLevelChanged = false;
        public bool isDlLevelEpreChanged = false;
        public bool isNoOfRBChanged = false;
        public bool isULscshanged = false;
        public bool isDLULperiodhanged = false;
        public bool isHopping = false;
        public bool isENDC = false;
        public bool isMapping = false;
        public bool InstRendo = false;
        /// <summary>
        /// Set from CheckENDC at start-up and not changed anywhere else in this class. It decides
        /// whether the EN-DC segment, the E-UTRA graph segment and graph, and the E-UTRA in-band
        /// results exist at all.
        /// </summary>
        public bool VER_ENDC = false;
        public bool RESTRICT = false;

        /// <summary>
        /// Every gate compares checkAplVer() with these values using &gt;=. So a gate at
        /// VER_02_10_15A, value 2, stays open for every level from 2 to 6, and a gated list or
        /// segment, once added, remains at every higher level.
        /// </summary>
        public int VER_02_10_10A = 1;
        public int VER_02_10_15A = 2;
        public int VER_02_10_17A = 3;
        public int VER_02_10_45B = 4;
        public int VER_02_10_45F = 5;
        public int VER_04_01_02B = 6;
        /// <summary>
        /// Compared with fixed model strings in LoadPortSetting, _InitSegments,
        /// SetPropertyStateColor and InitPropertyState. Those four tests must agree on which port
        /// segment is in use.
        /// </summary>
        public String MODEL_NUMBER = "";
        /// <summary>
        /// Written through the ref argument of CheckENDC. It keeps its default of zero if
        /// InitialAppication returns before that call.
        /// </summary>
        public int SEM_FREQ_NUM;

        //グラフパラメータ
        private string _SelectedCbwName;
        /// <summary>
        /// Graph parameters cached by _ReadGraphParameter. The graph data requests use the
        /// selections accepted at construction or at the last successful apply, not whatever the
        /// combo boxes show at draw time.
        /// </summary>
        private string _SelectedSubcarrierSpacing;
        private string _SelectedModAnaGraphType;
        private string _SelectedIBEGraphType;
        private string _SelectedIBEGraphTypeEutra;
        private string _SelectedSFGraphType;
        /// <summary>
        /// Symbol positions are stored as ints, parsed from the "0" to "13" combo items.
        /// </summary>
        private int _SelectedModAnaSymbolPosition;
        private int _SelectedIQConstSymbolPosition;
        private string _SelectedUnit;
        private string _SelectedUnitEutra;
        private string _SelectedTDFormat;
        private string _SelectedTDFrame;
        private string _SelectedCbwNameEutra;
        /// <summary>
        /// Taken from the EN-DC mode box, "NR" or "CONT", and passed with the OBW, SEM and spectrum
        /// data requests.
        /// </summary>
        private string _SelectedMeasMode;
        /// <summary>
        /// The E-UTRA RB count, passed with the E-UTRA in-band emissions data request.
        /// </summary>
        private int _SelectedNRB;

        /// <summary>
        /// Queries the instrument once at start-up. A failure to initialise returns early, which
        /// leaves ApplicationVersion, VER_ENDC, SEM_FREQ_NUM and MODEL_NUMBER at their field
        /// defaults. With those defaults, every later version or ENDC gate takes its lowest branch,
        /// and no port segment is added.
        /// </summary>
        private bool InitialAppication()
        {
            // Starts as true but is overwritten by the first call, so it reflects only that call's
            // result.
            bool blnRet = true;
            // VisaSrcName is read here, inside the constructor, so it must already hold its value
            // when the PanelNR constructor body runs.
            blnRet = VisaNR.InitialApplication(VisaSrcName,"Cellular", "NR");
            if(!blnRet)
            {
                return blnRet;
            }
            // ApplicationVersion is set before any checkAplVer call, the first of which is in
            // _InitPanel. checkAplVer parses this string with System.Version.
            ApplicationVersion = GetAplVersion();
            // CheckENDC also writes SEM_FREQ_NUM through the ref argument. That value later sets
            // how many SEM detail rows exist and is passed to GetFDM_SemDetail.
            VER_ENDC = VisaNR.CheckENDC(ref SEM_FREQ_NUM);
            // LoadPortSetting reads MODEL_NUMBER next, as the first step of _InitPanel.
            MODEL_NUMBER = VisaNR.GetModelNumber();

            // The presence of Debug.txt in the current working directory turns on RESTRICT.
            // RESTRICT adds 256QAM to the modulation list and forces checkAplVer to its highest
            // level. Only the file's existence is checked, not its content.
            string path = System.Environment.CurrentDirectory + "\\Debug.txt";

            if (System.IO.File.Exists(path))
            {
                RESTRICT = true;
            }
            else
            {
                RESTRICT = false;
            }

            // Returns true whenever the first call succeeded, whatever the version, ENDC and model
            // queries returned.
            return blnRet;
        }

        /// <summary>
        /// Fills every combo box before the segments load their state from the instrument. Lists
        /// that depend on the version call checkAplVer, so ApplicationVersion and RESTRICT must
        /// already be set.
        /// </summary>
        private void _InitPanel()
        {
            //Ar2ComboBoxの事前セット
            LoadPortSetting();
            // Every combo box follows the same two steps: Ar2ComboBox.Create builds a box with the
            // given label, and ExSpecificAnalysisControl.Fill loads the item strings. These
            // strings are the values compared later in code, so changing an item's spelling
            // changes every comparison made with it.
            String[] frameStructure = { "FDD", "TDD" };
            // The box is stored on the segment here, before _InitSegments calls
            // SegCell.LoadInstrumentInfo. The segment therefore loads into a box that already
            // holds these items.
            SegCell.FrameStructure = Ar2ComboBox.Create("Frame Structure");
            ExSpecificAnalysisControl.Fill(SegCell.FrameStructure, frameStructure);

            // Only FR1 is offered.
            String[] frequencyRange = { "FR1" };
            SegCell.FrequencyRange = Ar2ComboBox.Create("Frequency Range");
            ExSpecificAnalysisControl.Fill(SegCell.FrequencyRange, frequencyRange);

            String[] ulChannelBandwidth = {"5MHz",  "10MHz", "15MHz", "20MHz", "25MHz","40MHz" , "50MHz", "60MHz", "80MHz","100MHz"};
            // At level 5 or higher this list gains 30MHz and 90MHz, giving 12 entries.
            if (checkAplVer() >= VER_02_10_45F){
                ulChannelBandwidth    = new String[]{"5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "80MHz", "90MHz", "100MHz"};
            }

            // The list assigned here is the one that gets filled into the combo box, whatever the
            // version checks above decided.
            ulChannelBandwidth = new String[] { "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz","70MHz", "80MHz", "90MHz", "100MHz" };
            SegCell.UlChannelBandwidth = Ar2ComboBox.Create("UL Channel Bandwidth");
            ExSpecificAnalysisControl.Fill(SegCell.UlChannelBandwidth, ulChannelBandwidth);

            // The spacing strings are mixed case. _FindStopX upper-cases them to match the table
            // rows keyed 15KHZ, 30KHZ and 60KHZ.
            String[] ulSubcarrierSpacing = { "15kHz", "30kHz", "60kHz" };
            SegCell.UlSubcarrierSpacing = Ar2ComboBox.Create("UL Subcarrier Spacing");
            ExSpecificAnalysisControl.Fill(SegCell.UlSubcarrierSpacing, ulSubcarrierSpacing);

            String[] dlUlPeriodicity = { "1MS", "5MS", "10MS" };
            // Level 2 or higher inserts 2.5MS. A level-1 instrument sees 3 entries and a level-2
            // instrument sees 4.
            if (checkAplVer() >= VER_02_10_15A)
            {
                dlUlPeriodicity = new String[]{"1MS", "2.5MS", "5MS", "10MS"};
            }

            SegCell.DLULPeriodicity = Ar2ComboBox.Create("DL/UL Periodicity");
            ExSpecificAnalysisControl.Fill(SegCell.DLULPeriodicity, dlUlPeriodicity);

            String[] rmcConfig = { "PUSCH" };
            SegSignal.RmcConfig = Ar2ComboBox.Create("RMC Configuration");
            ExSpecificAnalysisControl.Fill(SegSignal.RmcConfig, rmcConfig);

            String[] ulRmcWaveform = { "CPOFDM" };
            // Level 1 or higher adds DFTOFDM. At level 0 only CPOFDM is offered.
            if (checkAplVer() >= VER_02_10_10A)
            {
                ulRmcWaveform = new String[]{"CPOFDM", "DFTOFDM"};
            }
            SegUlRmc.RMCWaveform = Ar2ComboBox.Create("Waveform");
            ExSpecificAnalysisControl.Fill(SegUlRmc.RMCWaveform, ulRmcWaveform);

            // 256QAM is offered only when RESTRICT is set and the version level is at least 1.
            String[] ulRmcMod = { "QPSK", "16QAM", "64QAM" };
            // Traced through: level 0 keeps 3 entries; level 1 or more adds PI2BPSK, giving 4
            // entries; with RESTRICT, 256QAM is added for 5. RESTRICT also forces checkAplVer to
            // 6, so the 5-entry list appears whenever RESTRICT is true.
            if (checkAplVer() >= VER_02_10_10A)
            {
                if (RESTRICT)
                {
                    ulRmcMod = new String[] { "PI2BPSK", "QPSK", "16QAM", "64QAM", "256QAM" };
                }
                else
                {
                    ulRmcMod = new String[] { "PI2BPSK", "QPSK", "16QAM", "64QAM" };
                }
            }

            SegUlRmc.UlRmcModulation = Ar2ComboBox.Create("Modulation");
            ExSpecificAnalysisControl.Fill(SegUlRmc.UlRmcModulation, ulRmcMod);

            // DMRS duration offers one value, as does the UL DMRS config type below.
            String[] dmrsDuration = { "SINGLE" };
            SegPhysical.DmrsDuration = Ar2ComboBox.Create("DMRS Duration");
            ExSpecificAnalysisControl.Fill(SegPhysical.DmrsDuration, dmrsDuration);

            String[] mappingType = { "TYPEA","TYPEB" };
            SegPhysical.MappingType = Ar2ComboBox.Create("Mapping Type");
            ExSpecificAnalysisControl.Fill(SegPhysical.MappingType, mappingType);

            String[] ulDmrsConfigType = {"TYPE1"};
            SegPhysical.UlDrmsConfigType = Ar2ComboBox.Create("UL DMRS Config Type");
            ExSpecificAnalysisControl.Fill(SegPhysical.UlDrmsConfigType, ulDmrsConfigType);

            String[] groupHopping = { "OFF", "ON" };
            SegPhysical.GroupHopping = Ar2ComboBox.Create("Group Hopping");
            ExSpecificAnalysisControl.Fill(SegPhysical.GroupHopping, groupHopping);

            String[] sequenceHopping = { "OFF", "ON" };
            SegPhysical.SequenceHopping = Ar2ComboBox.Create("Sequence Hopping");
            ExSpecificAnalysisControl.Fill(SegPhysical.SequenceHopping, sequenceHopping);

            // _InitSegments selects "NONE" here when the instrument has no EN-DC support.
            String[] ranOpe = { "NONE", "ENDC" };
            SegENDC.RANOpe = Ar2ComboBox.Create("RAN Operation");
            ExSpecificAnalysisControl.Fill(SegENDC.RANOpe, ranOpe);

            // "NR" is the string that _GetSemGraphRange and _GetObwGraphRange test for. Any other
            // selection switches both graph ranges to the EN-DC tables.
            String[] endcmeasmode = { "NR", "CONT" };
            SegENDC.ENDCmeasmode = Ar2ComboBox.Create("EN-DC Measurement Mode");
            ExSpecificAnalysisControl.Fill(SegENDC.ENDCmeasmode, endcmeasmode);

            String[] eutraFrameStructure = { "FDD", "TDD" };
            SegENDC.EutraFrameStructure = Ar2ComboBox.Create("E-UTRA Frame Structure");
            ExSpecificAnalysisControl.Fill(SegENDC.EutraFrameStructure, eutraFrameStructure);

            // Upper-cased, these names are the row keys of the EN-DC frequency and OBW tables and
            // the column keys of _GetRBStopXEutra. For example, "1.4MHz" becomes "1.4MHZ".
            String[] eutraUlChannelBandwidth = { "1.4MHz", "3MHz", "5MHz", "10MHz", "15MHz", "20MHz" };
            SegENDC.EutraCbw = Ar2ComboBox.Create("E-UTRA UL Channel Bandwidth");
            ExSpecificAnalysisControl.Fill(SegENDC.EutraCbw, eutraUlChannelBandwidth);

            String[] gr = {"OFF", "ON"};
            SegENDC.EutraGroupHopping = Ar2ComboBox.Create("E-UTRA Group Hopping");
            ExSpecificAnalysisControl.Fill(SegENDC.EutraGroupHopping, gr);

            String[] cs = {"OFF", "ON"};
            SegENDC.EutraCyclicShift = Ar2ComboBox.Create("E-UTRA Cyclic shift");
            ExSpecificAnalysisControl.Fill(SegENDC.EutraCyclicShift, cs);

            string[] ts = { "Free", "Video", "Frame"};
            SegTrigger.TriggerSource = Ar2ComboBox.Create("Source");
            ExSpecificAnalysisControl.Fill(SegTrigger.TriggerSource, ts);

            // Graph
            string[] gt = { "AVG", "MAX" };
            // The selected graph type string is cached and sent unchanged with the EVM, phase
            // error and magnitude error data requests.
            SegGraphModulationAnalysis.GraphType = Ar2ComboBox.Create("Graph Type");
            ExSpecificAnalysisControl.Fill(SegGraphModulationAnalysis.GraphType, gt);

            // _ReadGraphParameter parses the symbol positions 0 to 13 into an int.
            string[] sp = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13" };
            SegGraphModulationAnalysis.SymbolPos = Ar2ComboBox.Create("Symbol Pos.");
            ExSpecificAnalysisControl.Fill(SegGraphModulationAnalysis.SymbolPos, sp);

            // The scale items must match the case labels in _GetEvmGraphInfo, _GetPErrGraphInfo
            // and _GetMErrGraphInfo. Anything else falls back to 50.
            string[] sc = { "10", "20", "50" };
            SegGraphModulationAnalysis.Scale = Ar2ComboBox.Create("Scale");
            ExSpecificAnalysisControl.Fill(SegGraphModulationAnalysis.Scale, sc);

            // The IQ constellation has its own symbol position, cached separately from the
            // modulation analysis one.
            string[] spIQConst = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13" };
            SegGraphIQConstellation.SymbolPos = Ar2ComboBox.Create("Symbol Pos.");
            ExSpecificAnalysisControl.Fill(SegGraphIQConstellation.SymbolPos, spIQConst);

            string[] gtIBE = { "AVG", "MAX" };
            SegGraphInBandEmissions.GraphType = Ar2ComboBox.Create("Graph Type");
            ExSpecificAnalysisControl.Fill(SegGraphInBandEmissions.GraphType, gtIBE);

            // These scale values match the switch in _GetIbEmmGraphInfo, where "50" gives the
            // narrower range.
            string[] scIBE = { "50", "100" };
            SegGraphInBandEmissions.Scale = Ar2ComboBox.Create("Scale");
            ExSpecificAnalysisControl.Fill(SegGraphInBandEmissions.Scale, scIBE);

            // The chosen unit is cached and used as the Y-axis label, either "[dB]" or "[dBc]".
            string[] unitIBE = { "dB", "dBc" };
            SegGraphInBandEmissions.Unit = Ar2ComboBox.Create("Unit");
            ExSpecificAnalysisControl.Fill(SegGraphInBandEmissions.Unit, unitIBE);

            // The E-UTRA graph boxes are filled even without EN-DC support. Only their segment is
            // left out of the panel.
            string[] gtIBEEutra = {"AVG", "MAX"};
            SegGraphInBandEmissionsEutra.GraphType = Ar2ComboBox.Create("Graph Type");
            ExSpecificAnalysisControl.Fill(SegGraphInBandEmissionsEutra.GraphType, gtIBEEutra);

            string[] scIBEEutra = {"50","100"};
            SegGraphInBandEmissionsEutra.Scale = Ar2ComboBox.Create("Scale");
            ExSpecificAnalysisControl.Fill(SegGraphInBandEmissionsEutra.Scale, scIBEEutra);

            string[] unitIBEEutra = {"dB","dBc"};
            SegGraphInBandEmissionsEutra.Unit = Ar2ComboBox.Create("Unit");
            ExSpecificAnalysisControl.Fill(SegGraphInBandEmissionsEutra.Unit, unitIBEEutra);

            // Spectrum flatness adds MIN to the two graph types used by the other graphs.
            string[] gtSF = { "AVG", "MAX" ,"MIN"};
            SegGraphSpectrumFlatness.GraphType = Ar2ComboBox.Create("Graph Type");
            ExSpecificAnalysisControl.Fill(SegGraphSpectrumFlatness.GraphType, gtSF);

            // These items must match the cases in _GetSpectrumFlatnessGraphInfo.
            string[] scSF = { "5", "10" };
            SegGraphSpectrumFlatness.Scale = Ar2ComboBox.Create("Scale");
            ExSpecificAnalysisControl.Fill(SegGraphSpectrumFlatness.Scale, scSF);

            // Format and frame are cached as strings and passed unchanged to
            // GetDataOfGraphTimeDomain.
            string[] gtTime = { "1", "2", "3" };
            SegGraphTimeDomain.TDFormat = Ar2ComboBox.Create("Format");
            ExSpecificAnalysisControl.Fill(SegGraphTimeDomain.TDFormat, gtTime);

            string[] slTime = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10"};
            SegGraphTimeDomain.TDFrame = Ar2ComboBox.Create("Frame");
            ExSpecificAnalysisControl.Fill(SegGraphTimeDomain.TDFrame, slTime);
        }

        /// <summary>
        /// Only MU887002A passes the port information to the form. It is prefixed with a comma
        /// before Set_OutputPort is called. Any other model number leaves the port settings
        /// untouched.
        /// </summary>
        private void LoadPortSetting()
        {
            int outputPortA = 0;
            int outputPortB = 0;
            string outputPortInfo = "";

            // Runs as the first step of _InitPanel, after InitialAppication has set MODEL_NUMBER.
            // For any model outside the three tested here, GetPort is not called.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A"){
                VisaNR.GetPort(out outputPortA, out outputPortB, out outputPortInfo);
            } else if (MODEL_NUMBER == "MU887002A"){
                VisaNR.GetPort(out outputPortA, out outputPortB, out outputPortInfo);
                // For example, port information "A" is passed on as ",A".
                string w = "," + outputPortInfo;
                SegPort.OutputPortForm.Set_OutputPort(ref w);
            }
        }

        /// <summary>
        /// Finds the band for an NR uplink channel and returns the paired downlink channel. The
        /// ranges of several bands overlap: 384000–396000 matches both Band1 and Band65, and
        /// 620000–653333 matches both Band77 and Band78. The first branch that matches wins, so
        /// reordering these branches changes which band is reported. dl_ch is -1 for bands that
        /// return no downlink pairing. When no range matches, every output is -1 and the method
        /// returns false.
        /// </summary>
        public bool GetUlChToBandData(int ch, out double f_low, out double N_ChOffset, out int Band, out int dl_ch)
        {
            // blnRet becomes false only in the final else. Every branch assigns all four out
            // values, as C# requires before the method returns.
            bool blnRet = true;
            // For example, channel 390000 falls in Band1, and its paired downlink channel is
            // 390000 + 38000 = 428000.
            if (ch >= 384000 && ch <= 396000){
                //Band1
                f_low = 1920;
                N_ChOffset = 384000;
                Band = 1;
                dl_ch = ch + 38000;
            } else if (ch >= 370000 && ch <= 382000){
                //Band2
                f_low = 1850;
                N_ChOffset = 370000;
                Band = 2;
                // Band2: 376000 maps to 376000 + 16000 = 392000, the same pair that
                // GetBandToDlUlChannel gives as the Band2 default.
                dl_ch = ch + 16000;
            } else if (ch >= 342000 && ch <= 357000){
                //Band3
                f_low = 1710;
                N_ChOffset = 342000;
                Band = 3;
                // Band3 covers 342000 to 357000, so any channel in that span is reported as Band3
                // with dl_ch = ch + 19000. For example, 349000 gives 368000.
                dl_ch = ch + 19000;
            } else if (ch >= 164800 && ch <= 169800){
                //Band5
                f_low = 824;
                N_ChOffset = 164800;
                Band = 5;
                dl_ch = ch + 9000;
            } else if (ch >= 500000 && ch <= 514000){
                //Band7
                f_low = 2500;
                N_ChOffset = 500000;
                Band = 7;
                dl_ch = ch + 24000;
            } else if (ch >= 176000 && ch <= 183000){
                //Band8
                f_low = 880;
                N_ChOffset = 176000;
                Band = 8;
                dl_ch = ch + 9000;
            } else if (ch >= 139800 && ch <= 143200){
                //Band12
                f_low = 699;
                N_ChOffset = 139800;
                Band = 12;
                dl_ch = ch + 6000;
            } else if (ch >= 155400 && ch <= 157400){
                //Band13
                f_low = 777;
                N_ChOffset = 155400;
                Band = 13;
                // Band13 pairs downward: 156400 − 6200 = 150200, which GetDlChToBandData maps back
                // to 156400 under Band13.
                dl_ch = ch - 6200;
            } else if (ch >= 157600 && ch <= 159600){
                //Band14
                f_low = 788;
                N_ChOffset = 157600;
                Band = 14;
                dl_ch = ch - 6000;
            } else if (ch >= 163000 && ch <= 166000){
                //Band18
                f_low = 815;
                N_ChOffset = 163000;
                Band = 18;
                dl_ch = ch + 9000;
            } else if (ch >= 166400 && ch <= 172400){
                //Band20
                f_low = 832;
                N_ChOffset = 166400;
                Band = 20;
                // Band20 also pairs downward: 169400 − 8200 = 161200, which falls inside the
                // Band20 downlink range.
                dl_ch = ch - 8200; // + 791 -  791
            } else if (ch >= 325300 && ch <= 332100){
                //Band24
                f_low = 1626.5;
                N_ChOffset = 325300;
                Band = 24;
                dl_ch = ch - 20300; //+1525 – 1626.5 
            } else if (ch >= 370000 && ch <= 383000){
                //Band25
                f_low = 1850;
                N_ChOffset = 370000;
                Band = 25;
                // Band2 covers 370000 to 382000 and is tested first, so only 382001 to 383000
                // reach this branch and report Band25.
                dl_ch = ch + 16000;
            } else if (ch >= 162800 && ch <= 169800){
                //Band26
                f_low = 814;
                N_ChOffset = 162800;
                Band = 26;
                // Band5 and Band18 are tested earlier, so only 162800 to 162999 report Band26.
                dl_ch = ch + 9000;
            } else if (ch >= 140600 && ch <= 149600){
                //Band28
                f_low = 703;
                N_ChOffset = 140600;
                Band = 28;
                dl_ch = ch + 11000;
            } else if (ch >= 461000 && ch <= 463000){
                //Band30
                f_low = 2305;
                N_ChOffset = 461000;
                Band = 30;
                dl_ch = ch + 9000;
            } else if (ch >= 402000 && ch <= 405000){
                //Band34
                f_low = 2010;
                N_ChOffset = 402000;
                Band = 34;
                // Band34 and the other bands that GetBandToDlUlChannel marks with frame structure
                // 1 pair a channel with itself, so dl_ch equals ch.
                dl_ch = ch;
            } else if (ch >= 514000 && ch <= 524000){
                //Band38
                f_low = 2570;
                N_ChOffset = 514000;
                Band = 38;
                // Channel 514000 is taken by Band7 above, so Band38 is reported from 514001 on.
                dl_ch = ch;
            } else if (ch >= 376000 && ch <= 384000){
                //Band39
                f_low = 1880;
                N_ChOffset = 376000;
                Band = 39;
                dl_ch = ch;
            } else if (ch >= 460000 && ch <= 480000){
                //Band40
                f_low = 2300;
                N_ChOffset = 460000;
                Band = 40;
                dl_ch = ch;
            } else if (ch >= 499200 && ch <= 538000){
                //Band41
                f_low = 2496;
                N_ChOffset = 499200;
                Band = 41;
                // Band41 overlaps Band7 and Band38, so it is reported only for 499200 to 499999
                // and for 524001 to 538000.
                dl_ch = ch;
            } else if (ch >= 743333 && ch <= 795000){
                //Band46
                f_low = 5150;
                N_ChOffset = 743333;
                Band = 46;
                dl_ch = ch;
            } else if (ch >= 636667 && ch <= 646666){
                //Band48
                f_low = 3550;
                N_ChOffset = 636667;
                Band = 48;
                dl_ch = ch;
            } else if (ch >= 286400 && ch <= 303400){
                //Band50
                f_low = 1432;
                N_ChOffset = 286400;
                Band = 50;
                dl_ch = ch;
            } else if (ch >= 285400 && ch <= 286400){
                //Band51
                f_low = 1427;
                N_ChOffset = 285400;
                Band = 51;
                dl_ch = ch;
            } else if (ch >= 496700 && ch <= 499000){
                //Band53
                f_low = 2483.5;
                N_ChOffset = 496700;
                Band = 53;
                dl_ch = ch;
            } else if (ch >= 384000 && ch <= 402000){
                //Band65
                f_low = 1920;
                N_ChOffset = 384000;
                Band = 65;
                // Band1 claims 384000 to 396000 first, so Band65 is reported only from 396001. For
                // example, 398000 gives Band65 with dl_ch 436000.
                dl_ch = ch + 38000;
            } else if (ch >= 342000 && ch <= 356000){
                //Band66
                f_low = 1710;
                N_ChOffset = 342000;
                Band = 66;
                dl_ch = ch + 80000;
            } else if (ch >= 339000 && ch <= 342000){
                //Band70
                f_low = 1695;
                N_ChOffset = 339000;
                Band = 70;
                // Band3 claims 342000 first, so this branch covers 339000 to 341999. For example,
                // 340500 gives dl_ch 400500.
                dl_ch = ch + 60000;
            } else if (ch >= 132600 && ch <= 139600){
                //Band71
                f_low = 663;
                N_ChOffset = 132600;
                Band = 71;
                // Band71 pairs downward: 136100 − 9200 = 126900.
                dl_ch = ch - 9200;                
            } else if (ch >= 285400 && ch <= 294000){
                //Band74
                f_low = 1427;
                N_ChOffset = 285400;
                Band = 74;
                dl_ch = ch + 9600;                
            } else if (ch >= 0 && ch < 0){
                //Band75 
                f_low = -1;
                N_ChOffset = 0;
                Band = 75;
                dl_ch = 286400;                
            } else if (ch >= 0 && ch < 0){
                //Band76 
                f_low = -1;
                N_ChOffset = 0;
                Band = 76;
                dl_ch = 285400;                
            } else if (ch >= 620000 && ch <= 680000){
                //Band77
                f_low = 3300;
                // Band78's range lies inside Band77's, so a channel such as 636666 reports Band77
                // here, with dl_ch 636666.
                N_ChOffset = 620000;
                Band = 77;
                dl_ch = ch;
            } else if (ch >= 620000 && ch <= 653333){
                //Band78
                f_low = 3300;
                N_ChOffset = 620000;
                Band = 78;
                dl_ch = ch;
            } else if (ch >= 693334 && ch <= 733333){
                //Band79
                f_low = 4400;
                N_ChOffset = 693334;
                Band = 79;
                // For example, 713333 reports Band79 and pairs with itself.
                dl_ch = ch;                
            } else if (ch >= 342000 && ch <= 357000){
                //Band80 
                f_low = 1710;
                N_ChOffset = 342000;
                Band = 80;
                dl_ch = -1;               
            } else if (ch >= 176000 && ch <= 183000){
                //Band81 
                f_low = 880;
                N_ChOffset = 176000;
                Band = 81;
                dl_ch = -1;                
            } else if (ch >= 166400 && ch <= 172400){
                //Band82 
                f_low = 832;
                N_ChOffset = 166400;
                Band = 82;                
                dl_ch = -1;                
            } else if (ch >= 140600 && ch <= 149600){
                //Band83 
                f_low = 703;
                N_ChOffset = 140600;
                Band = 83;
                dl_ch = -1;
            } else if (ch >= 384000 && ch <= 396000){
                //Band84 
                f_low = 1920;
                N_ChOffset = 384000;
                Band = 84;
                dl_ch = -1;                
            } else if (ch >= 139600 && ch <= 143200){
                //Band85 
                f_low = 698;
                N_ChOffset = 139600;
                Band = 85;
                dl_ch = ch + 6000;
            } else if (ch >= 499200 && ch <= 538000){
                //Band90 
                f_low = 2496;
                N_ChOffset = 499200;
                Band = 90;
                dl_ch = ch;
            } else if (ch >= 166400 && ch <= 172400){
                //Band91 
                f_low = 832;
                N_ChOffset = 166400;
                Band = 91;
                dl_ch = ch + 119000;
            } else if (ch >= 166400 && ch <= 172400){
                //Band92 
                f_low = 832;
                N_ChOffset = 166400;
                Band = 92;
                dl_ch = ch + 120000;                
            } else if (ch >= 176000 && ch <= 183000){
                //Band93 
                f_low = 880;
                N_ChOffset = 176000;
                Band = 93;
                dl_ch = ch + 109400;
            } else if (ch >= 176000 && ch <= 183000){
                //Band94 
                f_low = 880;
                N_ChOffset = 176000;
                Band = 94;          
                dl_ch = ch + 110400;
            } else if (ch >= 795000 && ch <= 875000){
                //Band96 
                f_low = 5925;
                N_ChOffset = 795000;
                Band = 96;
                // Band46 claims 795000 first. So 835000 reports Band96, but 795000 does not.
                dl_ch = ch;
            } else {
                //該当bandなし
                f_low = -1;
                N_ChOffset = -1;
                Band = -1;
                dl_ch = -1;
                blnRet = false;
            }
            return blnRet;
        }
        /// <summary>
        /// Reverse of GetUlChToBandData: finds the band for an NR downlink channel and returns the
        /// paired uplink channel, or -1 where a band returns no uplink pairing. The same
        /// first-match rule applies, so overlapping ranges resolve to the earlier band. Unmatched
        /// input sets all outputs to -1 and returns false.
        /// </summary>
        public bool GetDlChToBandData(int ch, out double f_low, out double N_ChOffset, out int Band, out int ul_ch)
        {
            // Same structure as the uplink lookup: only the final else clears blnRet, and every
            // branch sets all four outputs.
            bool blnRet = true;
            if (ch >= 422000 && ch <= 434000){
                //Band1
                f_low = 2110;
                N_ChOffset = 422000;
                Band = 1;
                // Round trip with the uplink lookup: 428000 − 38000 = 390000, and 390000 maps
                // forward again to 428000.
                ul_ch = ch - 38000;
            } else if (ch >= 386000 && ch <= 398000){
                //Band2
                f_low = 1930;
                N_ChOffset = 386000;
                Band = 2;
                ul_ch = ch - 16000;
            } else if (ch >= 361000 && ch <= 376000){
                //Band3
                f_low = 1805;
                N_ChOffset = 361000;
                Band = 3;
                ul_ch = ch - 19000;
            } else if (ch >= 173800 && ch <= 178800){
                //Band5
                f_low = 869;
                N_ChOffset = 173800;
                Band = 5;
                ul_ch = ch - 9000;
            } else if (ch >= 524000 && ch <= 538000){
                //Band7
                f_low = 2620;
                N_ChOffset = 524000;
                Band = 7;
                ul_ch = ch - 24000;
            } else if (ch >= 185000 && ch <= 192000){
                //Band8
                f_low = 925;
                N_ChOffset = 185000;
                Band = 8;
                ul_ch = ch - 9000;
            } else if (ch >= 145800 && ch <= 149200){
                //Band12
                f_low = 729;
                N_ChOffset = 145800;
                Band = 12;
                ul_ch = ch - 6000;
            } else if (ch >= 149200 && ch <= 151200){
                //Band13
                f_low = 746;
                N_ChOffset = 149200;
                Band = 13;
                // On this side Band13 pairs upward: 150200 + 6200 = 156400, the reverse of the
                // uplink offset.
                ul_ch = ch + 6200;
            } else if (ch >= 151600 && ch <= 153600){
                //Band14
                f_low = 729;
                N_ChOffset = 151600;
                Band = 14;
                ul_ch = ch + 6000;
            } else if (ch >= 172000 && ch <= 175000){
                //Band18
                f_low = 860;
                N_ChOffset = 172000;
                Band = 18;
                ul_ch = ch - 9000;
            } else if (ch >= 158200 && ch <= 164200){
                //Band20
                f_low = 791;
                N_ChOffset = 158200;
                Band = 20;
                // Band20: 161200 + 8200 = 169400, which undoes the uplink subtraction.
                ul_ch = ch + 8200;
            } else if (ch >= 305000 && ch <= 311800){
                //Band24
                f_low = 1559;
                N_ChOffset = 305000;
                Band = 24;
                // Band24: 308400 + 20300 = 328700.
                ul_ch = ch + 20300;
            } else if (ch >= 386000 && ch <= 399000){
                //Band25
                f_low = 1930;
                N_ChOffset = 386000;
                Band = 25;
                // Band2 covers up to 398000 and is tested first, so Band25 is reported only for
                // 398001 to 399000.
                ul_ch = ch - 16000;
            } else if (ch >= 171800 && ch <= 178800){
                //Band26
                f_low = 859;
                N_ChOffset = 171800;
                Band = 26;
                ul_ch = ch - 9000;
            } else if (ch >= 151600 && ch <= 160600){
                //Band28
                f_low = 758;
                N_ChOffset = 151600;
                Band = 28;
                ul_ch = ch - 11000;
            } else if (ch >= 470000 && ch <= 472000){
                //Band30
                f_low = 2350;
                N_ChOffset = 470000;
                Band = 30;
                ul_ch = ch - 9000;
            } else if (ch >= 402000 && ch <= 405000){
                //Band34
                f_low = 2010;
                N_ChOffset = 402000;
                Band = 34;
                ul_ch = ch;
            } else if (ch >= 514000 && ch <= 524000){
                //Band38
                f_low = 2570;
                N_ChOffset = 514000;
                Band = 38;
                ul_ch = ch;
            } else if (ch >= 376000 && ch <= 384000){
                //Band39
                f_low = 1880;
                N_ChOffset = 376000;
                Band = 39;
                ul_ch = ch;
            } else if (ch >= 460000 && ch <= 480000){
                //Band40
                f_low = 2300;
                N_ChOffset = 460000;
                Band = 40;
                ul_ch = ch;
            } else if (ch >= 499200 && ch <= 538000){
                //Band41
                f_low = 2496;
                N_ChOffset = 499200;
                Band = 41;
                ul_ch = ch;
            } else if (ch >= 743333 && ch <= 795000){
                //Band46
                f_low = 5150;
                N_ChOffset = 743333;
                Band = 46;
                ul_ch = ch;
            } else if (ch >= 636667 && ch <= 646666){
                //Band48
                f_low = 3550;
                N_ChOffset = 636667;
                Band = 48;
                ul_ch = ch;
            } else if (ch >= 286400 && ch <= 303400){
                //Band50
                f_low = 1432;
                N_ChOffset = 286400;
                Band = 50;
                ul_ch = ch;
            } else if (ch >= 285400 && ch <= 286400){
                //Band51
                f_low = 1427;
                N_ChOffset = 285400;
                Band = 51;
                ul_ch = ch;
            } else if (ch >= 496700 && ch <= 499000){
                //Band53
                f_low = 2483.5;
                N_ChOffset = 496700;
                Band = 53;
                ul_ch = ch;
            } else if (ch >= 422000 && ch <= 440000){
                //Band65
                f_low = 2110;
                // Band1 claims 422000 to 434000 first, so Band65 is reported for 434001 to 440000.
                // For example, 436000 gives ul_ch 398000.
                N_ChOffset = 470000;
                Band = 65;
                ul_ch = ch - 38000;
            } else if (ch >= 422000 && ch <= 440000){
                //Band66
                f_low = 2110;
                N_ChOffset = 422000;
                Band = 66;
                ul_ch = ch - 80000;
                // The downlink range here is wider than the uplink range it maps back to. A
                // downlink channel with no uplink counterpart still returns true, but with ul_ch
                // set to -1.
                if (ul_ch < 342000 || ul_ch > 356000){
                    ul_ch = -1;
                }
            } else if (ch >= 399000 && ch <= 404000){
                //Band70
                f_low = 1995;
                N_ChOffset = 399000;
                Band = 70;
                // Band25 claims 399000 first. For example, 400500 − 60000 = 340500, which is
                // inside 339000 to 342000 and is kept. 403000 − 60000 = 343000 is outside, so
                // ul_ch becomes −1 while the method still returns true.
                ul_ch = ch - 60000;
                if (ul_ch < 339000 || ul_ch > 342000){
                    ul_ch = -1;
                }
            } else if (ch >= 123400 && ch <= 130400){
                //Band71
                f_low = 617;
                N_ChOffset = 123400;
                Band = 71;
                // Band71: 126900 + 9200 = 136100.
                ul_ch = ch + 9200;
            } else if (ch >= 295000 && ch <= 303600){
                //Band74
                f_low = 1475;
                N_ChOffset = 295000;
                Band = 74;
                // Band50 claims everything up to 303400 first, so only 303401 to 303600 report
                // Band74 here.
                ul_ch = ch - 9600;                
            } else if (ch >= 286400 && ch <= 303400){
                //Band75
                f_low = 1432;
                N_ChOffset = 286400;
                Band = 75;
                ul_ch = -1;                
            } else if (ch >= 285400 && ch <= 286400){
                //Band76
                f_low = 1427;
                N_ChOffset = 285400;
                Band = 76;
                ul_ch = -1;
            } else if (ch >= 620000 && ch <= 680000){
                //Band77
                f_low = 3300;
                N_ChOffset = 620000;
                Band = 77;
                ul_ch = ch;
            } else if (ch >= 620000 && ch <= 653333){
                //Band78
                f_low = 3300;
                N_ChOffset = 620000;
                Band = 78;
                ul_ch = ch;
            } else if (ch >= 693334 && ch <= 733333){
                //Band79
                f_low = 4400;
                N_ChOffset = 693334;
                Band = 79;
                ul_ch = ch;
            } else if (ch >= -1 && ch <= -1){
                //Band80 
                f_low = -1;
                // An input of −1, which the other lookups return as their "no channel" value,
                // reaches this branch. It returns true with Band 80 and ul_ch 342000.
                // SetFreqUlAndDl comes here when the uplink lookup found no downlink pairing.
                N_ChOffset = -1;
                Band = 80;
                ul_ch = 342000;
            } else if (ch >= -1 && ch <= -1){
                //Band81 
                f_low = -1;
                N_ChOffset = -1;
                Band = 81;
                ul_ch = 176000;
            } else if (ch >= -1 && ch <= -1){
                //Band82 
                f_low = -1;
                N_ChOffset = -1;
                Band = 82;
                ul_ch = 166400;
            } else if (ch >= -1 && ch <= -1){
                //Band83 
                f_low = -1;
                N_ChOffset = -1;
                Band = 83;
                ul_ch = 140600;
            } else if (ch >= -1 && ch <= -1){
                //Band84 
                f_low = -1;
                N_ChOffset = -1;
                Band = 84;
                ul_ch = 384000;
            } else if (ch >= 145600 && ch <= 149200){
                //Band85 
                f_low = 728;
                N_ChOffset = 145600;
                Band = 85;
                // Band12 claims 145800 to 149200 first, so Band85 is reported only for 145600 to
                // 145799.
                ul_ch = ch - 6000;
            } else if (ch >= 499200 && ch <= 538000){
                //Band90 
                f_low = 2496;
                N_ChOffset = 499200;
                Band = 90;
                ul_ch = ch;
            } else if (ch >= 285400 && ch <= 286400){
                //Band91 
                f_low = 1427;
                N_ChOffset = 285400;
                Band = 91;
                ul_ch = ch - 119000;
            } else if (ch >= 286400 && ch <= 303400){
                //Band92 
                f_low = 1432;
                N_ChOffset = 286400;
                Band = 92;
                ul_ch = ch - 120000;
            } else if (ch >= 285400 && ch <= 286400){
                //Band93 
                f_low = 1427;
                N_ChOffset = 295000;
                Band = 93;
                ul_ch = ch - 109400;
            } else if (ch >= 286400 && ch <= 303600){
                //Band94 
                f_low = 1432;
                N_ChOffset = 286400;
                Band = 94;                
                ul_ch = ch - 110400;
            } else if (ch >= 795000 && ch <= 875000){
                //Band96 
                f_low = 5925;
                N_ChOffset = 795000;
                Band = 96;
                ul_ch = ch;
            } else {
                //該当bandなし
                f_low = -1;
                N_ChOffset = -1;
                Band = -1;
                ul_ch = -1;
                blnRet = false;
            }
            return blnRet;
        }

        /// <summary>
        /// Returns the default uplink and downlink channels for a band. frame_structure is 0 for
        /// FDD and 1 for TDD, which matches the values SetFrameStructure expects. Bands with no
        /// pairing return -1 on the missing side. An unknown band returns -1 everywhere and false.
        /// </summary>
        public bool GetBandToDlUlChannel(int band, out int dl_ch, out int ul_ch, out int frame_structure)
        {
            // blnRet becomes false only for a band number that has no branch. Each known band
            // returns one fixed default channel pair.
            bool blnRet = true;
            // For example, Band1 gives ul_ch 390000 and dl_ch 428000. GetUlFreq turns 390000 into
            // 390000 × 5 kHz = 1950 MHz.
            if (band == 1){
                //Band1
                ul_ch = 390000;
                dl_ch = ul_ch + 38000;
                frame_structure = 0;
            } else if (band == 2){
                //Band2
                ul_ch = 376000;
                // Band2 default: 376000 + 16000 = 392000, which the downlink lookup maps back to
                // 376000.
                dl_ch = ul_ch + 16000;
                frame_structure = 0;
            } else if (band == 3){
                //Band3
                ul_ch = 349500;
                dl_ch = ul_ch + 19000;
                frame_structure = 0;
            } else if (band == 5){
                //Band5
                ul_ch = 167300;
                dl_ch = ul_ch + 9000;
                frame_structure = 0;
            } else if (band == 7){
                //Band7
                ul_ch = 507000;
                dl_ch = ul_ch + 24000;
                frame_structure = 0;
            } else if (band == 8){
                //Band8
                ul_ch = 179500;
                dl_ch = ul_ch + 9000;
                frame_structure = 0;
            } else if (band == 12){
                //Band12
                ul_ch = 141500;
                dl_ch = ul_ch + 6000;
                frame_structure = 0;
            } else if (band == 13){
                //Band13
                ul_ch = 156400;
                // Band13 default: 156400 − 6200 = 150200.
                dl_ch = ul_ch - 6200;
                frame_structure = 0;
            } else if (band == 14){
                //Band14
                ul_ch = 158600;
                dl_ch = ul_ch - 6000;
                frame_structure = 0;
            } else if (band == 18){
                //Band18
                ul_ch = 164500;
                dl_ch = ul_ch + 9000;
                frame_structure = 0;
            } else if (band == 20){
                //Band20
                ul_ch = 169400;
                dl_ch = ul_ch - 8200; // + 791 -  791
                frame_structure = 0;
            } else if (band == 24){
                //Band24
                ul_ch = 328700;
                dl_ch = ul_ch - 20300; //+1525 – 1626.5 
                frame_structure = 0;
            } else if (band == 25){
                //Band25
                ul_ch = 376500;
                dl_ch = ul_ch + 16000;
                frame_structure = 0;
            } else if (band == 26){
                //Band26
                ul_ch = 166300;
                dl_ch = ul_ch + 9000;
                frame_structure = 0;
            } else if (band == 28){
                //Band28
                ul_ch = 145100;
                dl_ch = ul_ch + 11000;
                frame_structure = 0;
            } else if (band == 30){
                //Band30
                ul_ch = 462000;
                dl_ch = ul_ch + 9000;
                frame_structure = 0;
            } else if (band == 34){
                //Band34
                ul_ch = 403500;
                dl_ch = ul_ch;
                // frame_structure 1 marks the bands where dl_ch equals ul_ch. SetFrameStructure
                // turns 1 into "TDD".
                frame_structure = 1;
            } else if (band == 38){
                //Band38
                ul_ch = 519000;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 39){
                //Band39
                ul_ch = 380000;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 40){
                //Band40
                ul_ch = 470000;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 41){
                //Band41
                ul_ch = 518600;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 46){
                //Band46
                ul_ch = 769166;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 48){
                //Band48
                ul_ch = 641666;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 50){
                //Band50
                ul_ch = 294900;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 51){
                //Band51
                ul_ch = 285900;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 53){
                //Band53
                ul_ch = 497850;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 65){
                //Band65
                ul_ch = 393000;
                // 393000 + 38000 = 431000. Passed back through GetDlChToBandData, 431000 falls in
                // Band1's range, which is tested first, so it is reported as Band1.
                dl_ch = ul_ch + 38000;
                frame_structure = 0;
            } else if (band == 66){ 
                //Band66
                ul_ch = 349000;
                // Band66 default: 349000 + 80000 = 429000.
                dl_ch = ul_ch + 80000;
                frame_structure = 0;
            } else if (band == 70){
                //Band70
                ul_ch = 340500;
                dl_ch = ul_ch + 60000;
                frame_structure = 0;
            } else if (band == 71){
                //Band71
                ul_ch = 136100;
                dl_ch = ul_ch - 9200;
                frame_structure = 0;
            } else if (band == 74){
                //Band74
                ul_ch = 289700;
                dl_ch = ul_ch + 9600;
                frame_structure = 0;
            } else if (band == 75){
                //Band75 
                ul_ch = -1;
                // ul_ch is −1, and dl_ch = −1 + 286401 = 286400, so Band75 gives only a downlink
                // channel.
                dl_ch = ul_ch + 286401;
                frame_structure = 0;
            } else if (band == 76){
                //Band76 
                ul_ch = -1;
                // Band76: −1 + 285401 = 285400.
                dl_ch = ul_ch + 285401;
                frame_structure = 0;
            } else if (band == 77){
                //Band77
                ul_ch = 650000;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 78){
                //Band78
                ul_ch = 636666;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 79){
                //Band79
                ul_ch = 713333;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 80){
                //Band80 
                ul_ch = 349500;
                // Band80 to Band84 give only an uplink channel, with dl_ch −1 and frame structure
                // 0.
                dl_ch = -1;
                frame_structure = 0;
            } else if (band == 81){
                //Band81 
                ul_ch = 179500;
                dl_ch = -1;
                frame_structure = 0;
            } else if (band == 82){
                //Band82 
                ul_ch = 169400;
                dl_ch = -1;
                frame_structure = 0;
            } else if (band == 83){
                //Band83 
                ul_ch = 145100;
                dl_ch = -1;
                frame_structure = 0;
            } else if (band == 84){
                //Band84 
                ul_ch = 390000;
                dl_ch = -1;
                frame_structure = 0;
            } else if (band == 85){
                //Band85 
                ul_ch = 141400;
                dl_ch = ul_ch + 6000;
                frame_structure = 0;
            } else if (band == 90){
                //Band90 
                ul_ch = 518600;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else if (band == 91){
                //Band91 
                ul_ch = 166900;
                // 166900 + 119000 = 285900, which CheckBandToDlChannel maps back to 166900 for
                // Band91.
                dl_ch = ul_ch + 119000;
                frame_structure = 0;
            } else if (band == 92){
                //Band92 
                ul_ch = 169400;
                dl_ch = ul_ch + 120000;
                frame_structure = 0;
            } else if (band == 93){
                //Band93 
                ul_ch = 176500;
                dl_ch = ul_ch + 109400;
                frame_structure = 0;
            } else if (band == 94){
                //Band94 
                ul_ch = 179500;
                // Band94: 179500 + 110400 = 289900.
                dl_ch = ul_ch + 110400;
                frame_structure = 0;
            } else if (band == 96){
                //Band96 
                ul_ch = 835000;
                dl_ch = ul_ch;
                frame_structure = 1;
            } else {
                //該当bandなし
                dl_ch = -1;
                ul_ch = -1;
                frame_structure = -1;
                blnRet = false;
            }
            return blnRet;
        }

        /// <summary>
        /// Checks that an uplink channel lies inside the given band and returns the paired downlink
        /// channel. dl_ch starts at -1 and stays -1 when the channel is out of range or the band
        /// returns no downlink pairing. In some branches, such as Band80–84, Band90 and Band96, the
        /// method returns true while dl_ch is still -1. Unlike GetUlChToBandData, the band is
        /// given, so overlapping ranges between bands do not matter here.
        /// </summary>
        public bool CheckBandToUlChannel(int band, int ch, out int dl_ch)
        {
            // Both outputs start at their failure values. An unknown band, Band75, Band76 or an
            // out-of-range channel therefore returns false with dl_ch −1.
            bool blnRet = false;
            dl_ch = -1;
            if (band == 1){
                //Band1
                if (ch >= 384000 && ch <= 396000){
                    // For example, Band1 with 390000 gives true and 428000. Band1 with 397000
                    // gives false and −1.
                    dl_ch = ch + 38000;
                    blnRet = true;
                }
            } else if (band == 2){
                //Band2
                if (ch >= 370000 && ch <= 382000){
                    dl_ch = ch + 16000;
                    blnRet = true;
                }
            } else if (band == 3){
                //Band3
                if (ch >= 342000 && ch <= 357000){
                    dl_ch = ch + 19000;
                    blnRet = true;
                }
            } else if (band == 5){
                //Band5
                if (ch >= 164800 && ch <= 169800){
                    dl_ch = ch + 9000;
                    blnRet = true;
                }
            } else if (band == 7){
                //Band7
                if (ch >= 500000 && ch <= 514000){
                    dl_ch = ch + 24000;
                    blnRet = true;
                }
            } else if (band == 8){
                //Band8
                if (ch >= 176000 && ch <= 183000){
                    dl_ch = ch + 9000;
                    blnRet = true;
                }
            } else if (band == 12){
                //Band12
                if (ch >= 139800 && ch <= 143200){
                    dl_ch = ch + 6000;
                    blnRet = true;
                }
            } else if (band == 13){
                //Band13
                if (ch >= 155400 && ch <= 157400){
                    // Band13 pairs downward: 156400 gives 150200.
                    dl_ch = ch - 6200;
                    blnRet = true;
                }
            } else if (band == 14){
                //Band14
                if (ch >= 157600 && ch <= 159600){
                    dl_ch = ch - 6000;
                    blnRet = true;
                }
            } else if (band == 18){
                //Band18
                if (ch >= 163000 && ch <= 166000){
                    dl_ch = ch + 9000;
                    blnRet = true;
                }
            } else if (band == 20){
                //Band20
                if (ch >= 166400 && ch <= 172400){
                    dl_ch = ch - 8200; // + 791 -  791
                    blnRet = true;
                }
            } else if (band == 24){
                //Band24
                if (ch >= 325300 && ch <= 332100){
                    dl_ch = ch - 20300; //+1525 – 1626.5 
                    blnRet = true;
                }
            } else if (band == 25){
                //Band25
                if (ch >= 370000 && ch <= 383000){
                    dl_ch = ch + 16000;
                    blnRet = true;
                }
            } else if (band == 26){
                //Band26
                if (ch >= 162800 && ch <= 169800){
                    dl_ch = ch + 9000;
                    blnRet = true;
                }
            } else if (band == 28){
                //Band28
                if (ch >= 140600 && ch <= 149600){
                    dl_ch = ch + 11000;
                    blnRet = true;
                }
            } else if (band == 30){
                //Band30
                if (ch >= 461000 && ch <= 463000){
                    dl_ch = ch + 9000;
                    blnRet = true;
                }
            } else if (band == 34){
                //Band34
                if (ch >= 402000 && ch <= 405000){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 38){
                //Band38
                if (ch >= 514000 && ch <= 524000){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 39){
                //Band39
                if (ch >= 376000 && ch <= 384000){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 40){
                //Band40
                if (ch >= 460000 && ch <= 480000){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 41){
                //Band41
                if (ch >= 499200 && ch <= 538000){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 46){
                //Band46
                if (ch >= 743333 && ch <= 795000){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 48){
                //Band48
                if (ch >= 636667 && ch <= 646666){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 50){
                //Band50
                if (ch >= 286400 && ch <= 303400){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 51){
                //Band51
                if (ch >= 285400 && ch <= 286400){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 53){
                //Band53
                if (ch >= 496700 && ch <= 499000){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 65){
                //Band65
                if (ch >= 384000 && ch <= 402000){
                    // Band65 accepts channels up to 402000, beyond Band1's limit, and uses the
                    // same offset. For example, 400000 gives 438000.
                    dl_ch = ch + 38000;
                    blnRet = true;
                }
            } else if (band == 66){
                //Band66
                if (ch >= 342000 && ch <= 356000){
                    dl_ch = ch + 80000;
                    blnRet = true;
                }
            } else if (band == 70){
                //Band70
                if (ch >= 339000 && ch <= 342000){
                    dl_ch = ch + 60000;
                    blnRet = true;
                }
            } else if (band == 71){
                //Band71
                if (ch >= 132600 && ch <= 139600){
                    // Adding −9200 is the same as subtracting 9200: 136100 gives 126900.
                    dl_ch = ch + -9200;
                    blnRet = true;
                }
            } else if (band == 74){
                //Band74
                if (ch >= 285400 && ch <= 294000){
                    dl_ch = ch + 9600;
                    blnRet = true;
                }
            } else if (band == 75){
                //Band75 
                blnRet = false;
            } else if (band == 76){
                //Band76 
                blnRet = false;
            } else if (band == 77){
                //Band77
                if (ch >= 620000 && ch <= 680000){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 78){
                //Band78
                if (ch >= 620000 && ch <= 653333){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 79){
                //Band79
                if (ch >= 693334 && ch <= 733333){
                    dl_ch = ch;
                    blnRet = true;
                }
            } else if (band == 80){
                //Band80 
                if (ch >= 342000 && ch <= 357000){
                    blnRet = true;
                }
            } else if (band == 81){
                //Band81 
                if (ch >= 176000 && ch <= 183000){
                    blnRet = true;
                }
            } else if (band == 82){
                //Band82 
                if (ch >= 166400 && ch <= 172400){
                    blnRet = true;
                }
            } else if (band == 83){
                //Band83 
                if (ch >= 140600 && ch <= 149600){
                    blnRet = true;
                }
            } else if (band == 84){
                //Band84 
                if (ch >= 384000 && ch <= 396000){
                    blnRet = true;
                }
            } else if (band == 85){
                //Band85 
                if (ch >= 139600 && ch <= 143200){
                    // Band85: 141400 gives 147400, which lies within the Band85 downlink range of
                    // 145600 to 149200.
                    dl_ch = ch + 6000;
                    blnRet = true;
                }
            } else if (band == 90){
                //Band90 
                if (ch >= 499200 && ch <= 538000){
                    blnRet = true;
                }
            } else if (band == 91){
                //Band91 
                if (ch >= 166400 && ch <= 172400){
                    // Band91: 166900 gives 285900.
                    dl_ch = ch + 119000;
                    blnRet = true;
                }
            } else if (band == 92){
                //Band92 
                if (ch >= 166400 && ch <= 172400){
                    dl_ch = ch + 120000;
                    blnRet = true;
                }
            } else if (band == 93){
                //Band93 
                if (ch >= 176000 && ch <= 183000){
                    dl_ch = ch + 109400;
                    blnRet = true;
                }
            } else if (band == 94){
                //Band94 
                if (ch >= 176000 && ch <= 183000){
                    // Band94: 179500 gives 289900.
                    dl_ch = ch + 110400;
                    blnRet = true;
                }
            } else if (band == 96){
                //Band96 
                if (ch >= 795000 && ch <= 875000){
                    blnRet = true;
                }
            } else {
                //該当bandなし
                dl_ch = -1;
                blnRet = false;
            }
            return blnRet;
        }

        /// <summary>
        /// Downlink counterpart of CheckBandToUlChannel. ul_ch starts at -1. Band75 and Band76 only
        /// validate the range. Band80 to Band84 always return false.
        /// </summary>
        public bool CheckBandToDlChannel(int band, int ch, out int ul_ch)
        {
            // ul_ch starts at −1. Branches that only validate the range, and every failure, leave
            // it at −1.
            bool blnRet = false;
            ul_ch = -1;
            if (band == 1){
                //Band1
                if (ch >= 422000 && ch <= 434000){
                    // For example, Band1 with 428000 gives true and 390000.
                    ul_ch = ch - 38000;
                    blnRet = true;
                }
            } else if (band == 2){
                //Band2
                if (ch >= 386000 && ch <= 398000){
                    ul_ch = ch - 16000;
                    blnRet = true;
                }
            } else if (band == 3){
                //Band3
                if (ch >= 361000 && ch <= 376000){
                    ul_ch = ch - 19000;
                    blnRet = true;
                }
            } else if (band == 5){
                //Band5
                if (ch >= 173800 && ch <= 178800){
                    ul_ch = ch - 9000;
                    blnRet = true;
                }
            } else if (band == 7){
                //Band7
                if (ch >= 524000 && ch <= 538000){
                    ul_ch = ch - 24000;
                    blnRet = true;
                }
            } else if (band == 8){
                //Band8
                if (ch >= 185000 && ch <= 192000){
                    ul_ch = ch - 9000;
                    blnRet = true;
                }
            } else if (band == 12){
                //Band12
                if (ch >= 145800 && ch <= 149200){
                    ul_ch = ch - 6000;
                    blnRet = true;
                }
            } else if (band == 13){
                //Band13
                if (ch >= 149200 && ch <= 151200){
                    // On this side Band13 pairs upward: 150200 gives 156400.
                    ul_ch = ch + 6200;
                    blnRet = true;
                }
            } else if (band == 14){
                //Band14
                if (ch >= 151600 && ch <= 153600){
                    ul_ch = ch + 6000;
                    blnRet = true;
                }
            } else if (band == 18){
                //Band18
                if (ch >= 172000 && ch <= 175000){
                    ul_ch = ch - 9000;
                    blnRet = true;
                }
            } else if (band == 20){
                //Band20
                if (ch >= 158200 && ch <= 164200){
                    ul_ch = ch + 8200; // + 791 -  791
                    blnRet = true;
                }
            } else if (band == 24){
                //Band24
                if (ch >= 305000 && ch <= 311800){
                    ul_ch = ch + 20300; //+1525 – 1626.5 
                    blnRet = true;
                }
            } else if (band == 25){
                //Band25
                if (ch >= 386000 && ch <= 399000){
                    ul_ch = ch - 16000;
                    blnRet = true;
                }
            } else if (band == 26){
                //Band26
                if (ch >= 171800 && ch <= 178800){
                    ul_ch = ch - 9000;
                    blnRet = true;
                }
            } else if (band == 28){
                //Band28
                if (ch >= 151600 && ch <= 160600){
                    ul_ch = ch - 11000;
                    blnRet = true;
                }
            } else if (band == 30){
                //Band30
                if (ch >= 470000 && ch <= 472000){
                    ul_ch = ch - 9000;
                    blnRet = true;
                }
            } else if (band == 34){
                //Band34
                if (ch >= 402000 && ch <= 405000){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else if (band == 38){
                //Band38
                if (ch >= 514000 && ch <= 524000){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else if (band == 39){
                //Band39
                if (ch >= 376000 && ch <= 384000){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else if (band == 40){
                //Band40
                if (ch >= 460000 && ch <= 480000){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else if (band == 41){
                //Band41
                if (ch >= 499200 && ch <= 538000){
                    ul_ch = ch;
                    blnRet = true;                    
                }
            } else if (band == 46){
                //Band46
                if (ch >= 743333 && ch <= 795000){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else if (band == 48){
                //Band48
                if (ch >= 636667 && ch <= 646666){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else if (band == 50){
                //Band50
                if (ch >= 286400 && ch <= 303400){
                    ul_ch = ch;
                    blnRet = true;                    
                }
            } else if (band == 51){
                //Band51
                if (ch >= 285400 && ch <= 286400){
                    ul_ch = ch;
                    blnRet = true;                    
                }
            } else if (band == 53){
                //Band53
                if (ch >= 496700 && ch <= 499000){
                    ul_ch = ch;
                    blnRet = true;                    
                }
            } else if (band == 65){
                //Band65
                if (ch >= 422000 && ch <= 440000)
                {
                    // Band65 with 436000 gives ul_ch 398000, which CheckBandToUlChannel accepts
                    // for Band65.
                    ul_ch = ch - 38000;
                    blnRet = true;
                }
            } else if (band == 66){
                //Band66
                if (ch >= 422000 && ch <= 440000){
                    // blnRet is already true before the paired uplink channel is range-checked, so
                    // a valid downlink channel can return true with ul_ch set to -1.
                    ul_ch = ch - 80000;
                    blnRet = true;
                    if (ul_ch < 342000 || ul_ch > 356000){
                        ul_ch = -1;
                    }
                }
            } else if (band == 70){
                //Band70
                if (ch >= 399000 && ch <= 404000){
                    ul_ch = ch - 60000;
                    blnRet = true;
                    // For example, 400500 keeps ul_ch 340500. 403000 gives 343000, which is
                    // outside the range and is cleared to −1.
                    if (ul_ch < 339000 || ul_ch > 342000){
                        ul_ch = -1;
                    }
                }
            } else if (band == 71){
                //Band71
                if (ch >= 123400 && ch <= 130400){
                    ul_ch = ch + 9200;
                    blnRet = true;
                }
            } else if (band == 74){
                //Band74
                if (ch >= 295000 && ch <= 303600){
                    ul_ch = ch - 9600;
                    blnRet = true;                    
                }
            } else if (band == 75){
                //Band75
                if (ch >= 286400 && ch <= 303400){
                    // Band75 and Band76 downlink channels are accepted, but no uplink channel is
                    // returned.
                    blnRet = true;
                }
            } else if (band == 76){
                //Band76
                if (ch >= 285400 && ch <= 286400){
                    blnRet = true;
                }
            } else if (band == 77){
                //Band77
                if (ch >= 620000 && ch <= 680000){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else if (band == 78){
                //Band78
                if (ch >= 620000 && ch <= 653333){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else if (band == 79){
                //Band79
                if (ch >= 693334 && ch <= 733333){
                    ul_ch = ch;
                    blnRet = true;                    
                }
            } else if (band == 80){
                //Band80
                blnRet = false;
            } else if (band == 81){
                //Band81
                blnRet = false;                
            } else if (band == 82){
                //Band82
                blnRet = false;                
            } else if (band == 83){
                //Band83
                blnRet = false;                
            } else if (band == 84){
                //Band84
                blnRet = false;
            } else if (band == 85){
                //Band85
                if (ch >= 145600 && ch <= 149200){
                    // Band85: 147400 gives 141400.
                    ul_ch = ch - 6000;
                    blnRet = true;
                }
            } else if (band == 90){
                //Band90
                if (ch >= 499200 && ch <= 538000){
                    ul_ch = ch;
                    blnRet = true;                    
                }
            } else if (band == 91){
                //Band91
                if (ch >= 285400 && ch <= 286400){
                    // Band91: 285900 gives 166900, the Band91 default uplink channel.
                    ul_ch = ch - 119000;
                    blnRet = true;
                }
            } else if (band == 92){
                //Band92
                if (ch >= 286400 && ch <= 303400){
                    ul_ch = ch - 120000;
                    blnRet = true;
                }
            } else if (band == 93){
                //Band93
                if (ch >= 285400 && ch <= 286400){
                    // Band93 accepts only 285400 to 286400, so the uplink result lies between
                    // 176000 and 177000.
                    ul_ch = ch - 109400;
                    blnRet = true;
                }
            } else if (band == 94){
                //Band94
                if (ch >= 286400 && ch <= 303600){
                    // Band94: 289900 gives 179500.
                    ul_ch = ch - 110400;
                    blnRet = true;
                }
            } else if (band == 96){
                //Band96
                if (ch >= 795000 && ch <= 875000){
                    ul_ch = ch;
                    blnRet = true;
                }
            } else {
                //該当bandなし
                ul_ch = -1;
                blnRet = false;
            }
            return blnRet;
        }

        /// <summary>
        /// Returns true when the current downlink or uplink channel falls outside the given band.
        /// The downlink channel is checked first, and the uplink channel only if the downlink
        /// passes. Bands missing from this list are never reported, so the method returns false for
        /// them whatever channels are set.
        /// </summary>
        public bool CheckBandRendo(int band, int DlChannel, int UlChannel)
        {
            // result stays false unless the band is in the list below and one of the two channel
            // checks fails.
            bool result = false;
            // Among the bands the lookups above handle, those not listed here are 46, 48, 53, 75,
            // 76, 80 to 84, 90 and 96. For those, neither check is called.
            if (band == 1 || band == 2 || band == 3 || band == 5 || band == 7 || band == 8 || band == 12 || band == 20 || band == 25 || band == 28 || band == 34 || band == 38 || band == 39 || band == 40 || band == 41 || band == 50 || band == 51 || band == 66 || band == 70 || band == 71 || band == 74 || band == 77 || band == 78 || band == 79 || band == 13 || band == 14 || band == 18 || band == 24 || band == 26 || band == 30 || band == 65 || band == 85 || band == 91 || band == 92 || band == 93 || band == 94)
            {
                // Only the bool results matter here; the paired channels that the checks write out
                // are not needed.
                int DlCheck = 0;
                int ULCheck = 0;
                // For example, Band1 with DlChannel 500000 fails here, so the method returns true
                // without checking the uplink channel.
                bool blnRet = CheckBandToDlChannel(band, DlChannel, out DlCheck);
                if (!blnRet)
                {
                    result = true;
                }
                else
                {
                    // A Band66 or Band70 downlink channel that passes with ul_ch −1 still counts
                    // as valid. The rest of the decision depends only on the uplink channel's own
                    // range.
                    blnRet = CheckBandToUlChannel(band, UlChannel, out ULCheck);
                    if (!blnRet)
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns GetNRVersion's string unchanged. checkAplVer expects it to parse with
        /// System.Version once at most one trailing letter has been removed.
        /// </summary>
        private string GetAplVersion()
        {
            String success = "";
            success = VisaNR.GetNRVersion();
            return success;
        }

        /// <summary>
        /// Maps the instrument's NR application version to a level from 0 to 6. The level is
        /// compared with the VER_* fields, which must stay 1 to 6 in the same order as
        /// BaseAppVerString. Each entry in BaseAppVerString that is less than or equal to the
        /// running version raises the result to that entry's position plus one. For example,
        /// "02.10.17a" becomes 2.10.17, which is at or above the first three entries, so the result
        /// is 3.
        /// </summary>
        public int checkAplVer()
        {
            // The level is recomputed on every call. It is used several times in _InitPanel and
            // again in _InitSegments, SetPropertyStateColor and InitPropertyState, so it always
            // follows the current ApplicationVersion and RESTRICT.
            int retValue = 0;
            // The array is built fresh on each call, so trimming its entries below does not affect
            // later calls.
            String[] BaseAppVerString = { "02.10.10a", "02.10.15a", "02.10.17a", "02.10.45b", "02.10.45f", "04.01.02b"};
            System.Version[] baseAppVer = new System.Version[BaseAppVerString.Length];
            String modifiedAppVer = "";

            //Convert version for cmpring
            for (int i = 0; i < BaseAppVerString.Length; i++){
                // A single trailing letter is dropped before parsing, because System.Version only
                // accepts numeric parts. As a result, "02.10.45b" and "02.10.45f" both compare as
                // 2.10.45, so any 2.10.45 build reaches level 5.
                if (System.Text.RegularExpressions.Regex.IsMatch(BaseAppVerString[i].Substring(BaseAppVerString[i].Length - 1, 1), @"^[a-zA-Z]+")){
                    //version having lower case character.
                    BaseAppVerString[i] = BaseAppVerString[i].Substring(0, BaseAppVerString[i].Length - 1);
                }
                // System.Version parses "02.10.10" as 2.10.10. Leading zeros do not matter, and
                // each part compares as a number, so 2.10.9 is below 2.10.10.
                baseAppVer[i] = new System.Version(BaseAppVerString[i]);
            }

            // With an empty version string no comparison is made, and the level stays 0 unless
            // RESTRICT raises it below. Every list that is gated on a version then keeps its
            // shortest form.
            if (ApplicationVersion != ""){
                // Only the last character is tested. When it is a letter, exactly one character is
                // removed before parsing.
                if (System.Text.RegularExpressions.Regex.IsMatch(ApplicationVersion.Substring(ApplicationVersion.Length - 1, 1), @"^[a-zA-Z]+")){
                    //version having lower case character.
                    modifiedAppVer = ApplicationVersion.Substring(0, ApplicationVersion.Length - 1);
                }
                else{
                    modifiedAppVer = ApplicationVersion;
                }

                // An ApplicationVersion that does not parse as two to four numeric parts makes the
                // System.Version constructor throw, and the exception passes out of checkAplVer to
                // its caller.
                System.Version appVer = new System.Version(modifiedAppVer);
                // The loop does not stop at the first match. Because the list is in ascending
                // order, the last entry that satisfies the test decides the result.
                foreach (var item in baseAppVer.Select((value, index) => new { value, index }))
                {
                    // System.Version's >= compares major, minor, build and revision in turn. For
                    // example, "02.10.12" is at or above only the first entry, so the result is 1.
                    // A running version of 2.10.45 is at or above the first five entries but below
                    // 4.1.2, so the result is 5.
                    if (appVer >= item.value)
                    {
                        retValue = item.index+1;
                    }
                }
            } 

            // When Debug.txt is present, the highest level is reported whatever the instrument
            // returned.
            if (RESTRICT == true)
            {
                // This override comes after the comparison, so RESTRICT wins even when the
                // instrument reports a lower version.
                retValue = this.VER_04_01_02B;
            }

            return retValue;
        }

        #region "InitSegments"

        /// <summary>
        /// Clears the change flags and adds the segments in display order. FlgRendo is set to true
        /// only at the end, after the property-changed handlers are attached. Code that reads
        /// FlgRendo can use it to ignore changes made during loading.
        /// </summary>
        private void _InitSegments()
        {
            // Cleared first so that any code reading FlgRendo during the loads below sees false.
            FlgRendo = false;
            isBandChanged = false;
            isDlChannelChanged = false;
            isUlChannelChanged = false;
            isBandwidthChanged = false;
            isDlLevelChanged = false;
            isDlLevelEpreChanged = false;
            isNoOfRBChanged = false;
            isULscshanged = false;
            isDLULperiodhanged = false;
            isHopping = false;
            isENDC = false;

            // Exactly one port segment is added, based on MODEL_NUMBER. With an unrecognised or
            // empty model number, no port segment is added. The same test appears in
            // SetPropertyStateColor and InitPropertyState and must stay in step with this one.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                // Only one of the two port segments is ever added, although both exist as fields
                // from construction.
                Add(SegPort00);
                SegPort00.LoadInstrumentInfo();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                Add(SegPort);
                SegPort.LoadInstrumentInfo();
            }
            // The band, uplink, downlink and cell segments are added whatever the version or
            // model.
            Add(SegBand);
            SegBand.LoadInstrumentInfo();

            Add(SegUplinkFreqLevel);
            SegUplinkFreqLevel.LoadInstrumentInfo();

            Add(SegDownlinkFreqLevel);
            SegDownlinkFreqLevel.LoadInstrumentInfo();

            Add(SegCell);
            SegCell.LoadInstrumentInfo();

            Add(SegSignal);
            SegSignal.LoadInstrumentInfo();

            Add(SegUlRmc);
            SegUlRmc.LoadInstrumentInfo();

            Add(SegPhysical);
            SegPhysical.LoadInstrumentInfo();

            // The Tx measurement segment needs level 2 or higher. SetPropertyStateColor and
            // InitPropertyState repeat this same gate.
            if (checkAplVer() >= VER_02_10_15A){
                Add(SegTxMeasurement);
                SegTxMeasurement.LoadInstrumentInfo();
            }

            // Without EN-DC support the segment is not added, but its combo boxes still exist from
            // _InitPanel. The else branch gives them fixed values.
            if (VER_ENDC){
                Add(SegENDC);
                SegENDC.LoadInstrumentInfo();
            } else {
                // _GetSemGraphRange and _GetObwGraphRange read ENDCmeasmode directly, and
                // _ReadGraphParameter caches it. Selecting "NR" keeps the NR graph ranges while
                // the segment is hidden.
                ExSpecificAnalysisControl.SelectItemByValue(SegENDC.RANOpe, "NONE");
                ExSpecificAnalysisControl.SelectItemByValue(SegENDC.ENDCmeasmode, "NR");
                ExSpecificAnalysisControl.SelectItemByValue(SegENDC.EutraCbw, "1.4MHZ");
            }

            Add(SegTrigger);
            SegTrigger.LoadInstrumentInfo();

            // SegArbNR loads its instrument state before it is added, unlike the other segments.
            SegArbNR.LoadInstrumentInfo();
            Add(SegArbNR);

            Add(SegMeasurement);
            SegMeasurement.LoadInstrumentInfo();

            Add(SegGraphModulationAnalysis);
            SegGraphModulationAnalysis.LoadInstrumentInfo();

            Add(SegGraphIQConstellation);
            SegGraphIQConstellation.LoadInstrumentInfo();

            Add(SegGraphInBandEmissions);
            SegGraphInBandEmissions.LoadInstrumentInfo();

            // The E-UTRA graph segment follows the same VER_ENDC test as _InitGraphs, which
            // creates the graph it holds.
            if (VER_ENDC){
                Add(SegGraphInBandEmissionsEutra);
                SegGraphInBandEmissionsEutra.LoadInstrumentInfo();
            }

            Add(SegGraphSpectrumFlatness);
            SegGraphSpectrumFlatness.LoadInstrumentInfo();

            Add(SegGraphSpectrum);
            SegGraphSpectrum.LoadInstrumentInfo();

            Add(SegGraphTimeDomain);
            SegGraphTimeDomain.LoadInstrumentInfo();

            Add(SegGraphFreqDomain);
            SegGraphFreqDomain.LoadInstrumentInfo();

            // The common-control and test-command segments are created inline. The panel keeps no
            // field for them, so SetPropertyStateColor and InitPropertyState cannot reach them.
            Add(new Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.SegmentCommonControl());

            Add(new Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.SegmentTestCommand());

            // Handlers are attached after every segment has loaded, so the initial loads do not
            // raise change events.
            SegCell.AddPropertyChangedHandler();
            // Handlers are attached only to the cell, physical and UL RMC segments, and to the
            // EN-DC segment when EN-DC is supported.
            SegPhysical.AddPropertyChangedHandler();
            SegUlRmc.AddPropertyChangedHandler();
            if (VER_ENDC)
            {
                SegENDC.AddPropertyChangedHandler();
            }

            FlgRendo = true;
        }

        #endregion

        #region "InitFundamentals"
        private void _InitFundamentalsPowerMeasurement()
        {
            AddFundamentalResultsEx("Power Measurement", "Power Measurement",
                                    _FdmtlPm_TxPower, _FdmtlPm_ChannelPower);
        }

        private void _InitFundamentalsModulationAnalysis()
        {
            // The order here is the row order of the section. GetFDM_ModulationAnalysis receives
            // the same ten results in the same order.
            AddFundamentalResultsEx("Modulation Analysis", "Modulation Analysis",
                                    _FdmtlMa_CarrierFrequency, _FdmtlMa_CarrierFrequencyError_Hz,
                                    _FdmtlMa_CarrierFrequencyError_ppm, _FdmtlMa_EVM,
                                    _FdmtlMa_ReferenceSignalEVM, _FdmtlMa_PeakVectorError,
                                    _FdmtlMa_PhaseError, _FdmtlMa_MagnitudeError,
                                    _FdmtlMa_Rho, _FdmtlMa_CarrierLeakage);
        }

        private void _InitFundamentalsInbandEmissions()
        {
            AddFundamentalResultsEx("In-Band Emissions", "In-Band Emissions",
                                   _FdmtlIme_Judgement,_FdmtlIme_General, _FdmtlIme_IQImage,
                                    _FdmtlIme_CarrierLeakage,
                                    _FdmtlIme_LimitWorstGeneral, _FdmtlIme_LimitWorstIqImage,
                                    _FdmtlIme_LimitWorstCarrierLeakage, _FdmtlIme_Margin);
            // With EN-DC, the section holds two sub-sections: the NR one first, then E-UTRA.
            if (VER_ENDC){
                AddFundamentalResultsEx("In-Band Emissions", "In-Band Emissions E-UTRA",
                                        _FdmtlIme_JudgementEutra, _FdmtlIme_GeneralEutra, _FdmtlIme_IQImageEutra,
                                        _FdmtlIme_CarrierLeakageEutra,
                                        _FdmtlIme_LimitWorstGeneralEutra, _FdmtlIme_LimitWorstIqImageEutra,
                                        _FdmtlIme_LimitWorstCarrierLeakageEutra, _FdmtlIme_MarginEutra);
            }
        }

        private void _InitFundamentalsSpectrumFlatness()
        {
            // Nine results: the judgement followed by the eight values in the order
            // GetFDM_SpectrumFlatness takes them. That method receives the judgement last instead
            // of first.
            AddFundamentalResultsEx("Spectrum Flatness", "Spectrum Flatness",
                                    _FdmtlSf_Judgement, _FdmtlSf_SpectrumFlatness3MHzR1P,
                                    _FdmtlSf_SpectrumFlatness3MHzR1M, _FdmtlSf_SpectrumFlatness3MHzR2P,
                                    _FdmtlSf_SpectrumFlatness3MHzR2M, _FdmtlSf_SpectrumFlatness3MHzRP1, 
                                    _FdmtlSf_SpectrumFlatness3MHzRP2, _FdmtlSf_SpectrumFlatnessRP12,
                                     _FdmtlSf_SpectrumFlatnessRP21);
        }

        private void _InitFundamentalsACLR()
        {
            AddFundamentalResultsEx("ACLR", "ACLR",
                                    _FdmtlAcp_NR_ACLR_LOW,  _FdmtlAcp_NR_ACLR_UP,
                                    _FdmtlAcp_UTRA_ACLR2_LOW, _FdmtlAcp_UTRA_ACLR1_LOW,
                                    _FdmtlAcp_UTRA_ACLR1_UP, _FdmtlAcp_UTRA_ACLR2_UP);
        }

        private void _InitFundamentalsOBW()
        {
            // All four values start as NaN, so the OBW row shows no numbers until GetFDM_OBW
            // succeeds. Every rebuild resets them to NaN again.
            _FdmtlObw_OccupiedBandwidth.SetResultsMHz(double.NaN, double.NaN, double.NaN, double.NaN);
            // The leading underscore selects this class's overload for ObwResultMHz, not
            // AddFundamentalResultsEx.
            _AddFundamentalResultsEx("OBW", "OBW", _FdmtlObw_OccupiedBandwidth);
        }

        /// <summary>
        /// Adds the OBW result to its sub-section container, creating the container on first use.
        /// The Redraw methods empty the section first, so repeated calls do not add the same result
        /// twice.
        /// </summary>
        private void _AddFundamentalResultsEx(String sectionName, String subSectionName, MT8870xApplet.Cellular.Common.UI.ObwResultMHz result)
        {
            // _FindSection creates missing sections, so the section lookup cannot return null.
            // Only the container needs a null test.
            var container = _FindSubSection<ObwResultMHzContainer>(sectionName, subSectionName);
            if(container is null)
            {
                var section = _FindSection(sectionName);
                container = new ObwResultMHzContainer(subSectionName);
                // The new container is attached to the section before the result is added. A
                // second call with the same names therefore finds it and adds to it.
                section.AddContainer(container);
            }
            container.Add(result);
        }

        private void _InitFundamentalsSEMJudge()
        {
            AddFundamentalResultsEx("Spectrum Emission Mask", "Judgement",  _FdmtlSem_Judgement);
        }

        /// <summary>
        /// Always builds 4 Lower and 4 Upper rows, F1(Lower) to F4(Lower) and then F1(Upper) to
        /// F4(Upper). That makes 8 entries in the order GetFDM_Sem fills them.
        /// </summary>
        private void _InitFundamentalsSEM()
        {
            int i = 0;
            int sem_num = 0;

            // Fixed at four per side, unlike the detail rows, whose count follows SEM_FREQ_NUM.
            sem_num = 4;
            // Clearing drops the row objects from the previous build. The container created after
            // RemoveResultSection gets the new rows, and GetFDM_Sem writes into those.
            _NRSpectrumEmissionMaskResult.Clear();
            for (i = 1; i <= sem_num; i++)
            {
                // The labels run from "F1(Lower)" to "F4(Lower)", and then the Upper set starts
                // again at F1.
                _NRSpectrumEmissionMaskResult.Add(new SpectrumEmissionMaskMHzResult("F" + i + "(Lower)"));
            }
            for (i = 1; i <= sem_num; i++)
            {
                _NRSpectrumEmissionMaskResult.Add(new SpectrumEmissionMaskMHzResult("F" + i + "(Upper)"));
            }

            _AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask",
                                                       _NRSpectrumEmissionMaskResult);

        }

        private void _InitFundamentalsSEMDetail()
        {
            int i = 0;
            int sem_num = 0;
            
            // SEM_FREQ_NUM is the instrument's total count, split evenly between the lower and
            // upper sides. For example, 10 gives F1 to F5 on each side. An odd count loses its
            // last point to integer division, and 0 leaves the detail list empty.
            sem_num = SEM_FREQ_NUM / 2;
            // Cleared like the fixed SEM list, so each rebuild starts with rows for the current
            // SEM_FREQ_NUM.
            _NRSpectrumEmissionMaskDetailResult.Clear();
            for (i = 1; i <= sem_num; i++)
            {
                _NRSpectrumEmissionMaskDetailResult.Add(new SpectrumEmissionMaskMHzResult("F" + i + "(Lower)"));
            }
            for (i = 1; i <= sem_num; i++)
            {
                _NRSpectrumEmissionMaskDetailResult.Add(new SpectrumEmissionMaskMHzResult("F" + i + "(Upper)"));
            }

            _AddFundamentalResultsEx("Spectrum Emission Mask", "Spectrum Emission Mask Detail",
                                                       _NRSpectrumEmissionMaskDetailResult);

        }


        private T _FindSubSection<T>(String sectionName, String subSectionName)
        {
            // This goes through _FindSection, so asking for a sub-section of a missing section
            // creates that section as a side effect.
            return _FindSection(sectionName).FindSubSection<T>(subSectionName);
        }

        /// <summary>
        /// SEM version of the container helper. Results are added in list order, so all Lower rows
        /// appear before all Upper rows.
        /// </summary>
        private void _AddFundamentalResultsEx(String sectionName, String subSectionName, List<SpectrumEmissionMaskMHzResult> results)
        {
            var container = _FindSubSection<SpectrumEmissionMaskResultMHzContainer>(sectionName, subSectionName);
            if(container is null)
            {
                var section = _FindSection(sectionName);
                container = new SpectrumEmissionMaskResultMHzContainer(subSectionName);
                section.AddContainer(container);
            }
            foreach (var result in results)
            {
                container.Add(result);
            }
        }

        private void _InitFundamentalsStatus()
        {
            // Called on every rebuild of the Status section, before GetFDM_MeasurementStatus fills
            // the result.
            _NRMeasurementResultStatus.SetResults("Measurement Status");
            _AddFundamentalResultsEx("Status", "Status", _NRMeasurementResultStatus);
        }

        private void _AddFundamentalResultsEx(String sectionName, String subSectionName, MeasurementResultStatus result)
        {
            // Same find-or-create pattern as the other container helpers, typed for
            // MeasurementResultStatus.
            var container = _FindSubSection<MeasurementResultStatusContainer>(sectionName, subSectionName);
            if(container is null)
            {
                var section = _FindSection(sectionName);
                container = new MeasurementResultStatusContainer(subSectionName);
                section.AddContainer(container);
            }
            container.Add(result);
        }

        private void _InitFundamentals()
        {
            // Sections are created in Tests in this call order, because _FindSection adds each
            // missing section when it is first requested.
            _InitFundamentalsStatus();
            _InitFundamentalsPowerMeasurement();
            _InitFundamentalsModulationAnalysis();
            _InitFundamentalsInbandEmissions();
            _InitFundamentalsSpectrumFlatness();
            _InitFundamentalsACLR();
            _InitFundamentalsOBW();
            _InitFundamentalsSEMJudge();
            _InitFundamentalsSEM();
            _InitFundamentalsSEMDetail();
        }

        /// <summary>
        /// Each Redraw method empties its section and rebuilds it only when enabled. Turning a
        /// measurement off therefore leaves an empty section rather than stale values.
        /// </summary>
        public void RedrawFdmtlMeasStatus(bool enabled)
        {
            // In _DrawFundamentals every section is redrawn before its read, so each cycle starts
            // from empty containers.
            RemoveResultSection("Status");
            if(enabled)
            {
                _InitFundamentalsStatus();
            }
        }

        public void RedrawFdmtlPowMeas(bool enabled)
        {
            RemoveResultSection("Power Measurement");
            if(enabled)
            {
                _InitFundamentalsPowerMeasurement();
            }
        }

        public void RedrawFdmtlModAna(bool enabled)
        {
            RemoveResultSection("Modulation Analysis");
            if(enabled)
            {
                _InitFundamentalsModulationAnalysis();
            }
        }

        /// <summary>
        /// When VER_ENDC is set, the E-UTRA container is added to the same "In-Band Emissions"
        /// section. This removal clears both containers together.
        /// </summary>
        public void RedrawFdmtlInBand(bool enabled)
        {
            RemoveResultSection("In-Band Emissions");
            if(enabled)
            {
                _InitFundamentalsInbandEmissions();
            }
        }

        public void RedrawFdmtlSpectrumFlatness(bool enabled)
        {
            RemoveResultSection("Spectrum Flatness");
            if(enabled)
            {
                _InitFundamentalsSpectrumFlatness();
            }
        }

        public void RedrawFdmtlAclr(bool enabled)
        {
            RemoveResultSection("ACLR");
            if(enabled)
            {
                _InitFundamentalsACLR();
            }
        }

        public void RedrawFdmtlObw(bool enabled)
        {
            // Rebuilding also resets the OBW values to NaN, through _InitFundamentalsOBW.
            RemoveResultSection("OBW");
            if (enabled)
            {
                _InitFundamentalsOBW();
            }
        }

        public void RedrawFdmtlSem(bool enabled)
        {
            // All three SEM sub-sections share one section, so they are removed and rebuilt
            // together.
            RemoveResultSection("Spectrum Emission Mask");
            if(enabled)
            {
                // The judgement is added first, then the fixed SEM rows, then the detail rows.
                _InitFundamentalsSEMJudge();
                _InitFundamentalsSEM();
                _InitFundamentalsSEMDetail();
            }
        }

        /// <summary>
        /// Copies the section's measurements to a list before removing them, because removing items
        /// while enumerating the live collection would invalidate the loop. The section object
        /// itself stays in Tests and ends up empty.
        /// </summary>
        private void RemoveResultSection(string SectionName)
        {
            // _FindSection creates the section if it is missing, so removing an unknown section
            // leaves an empty, hidden one in Tests.
            var section = _FindSection(SectionName);
            List<IMeasurementBase> container = new List<IMeasurementBase>();
            // The list created on the line above is replaced by this snapshot.
            container = section.Measurements.ToList();
            foreach (var item in container)
            {
                // Each item is removed from the live section by reference.
                section.RemoveConainer(item);
            }
        }

        /// <summary>
        /// Looks up a result section in Tests by exact name. If none exists, a new section is
        /// created, added and hidden. Every name-based lookup therefore returns a section, and a
        /// misspelled name quietly creates an extra one.
        /// </summary>
        private FundamentalSection _FindSection(string sectionName)
        {
            FundamentalSection ret = null;

            // Each item is type-tested before its name is compared.
            foreach (var item in Tests)
            {
                // string.Equals(string) is ordinal and case-sensitive, so "ACLR" and "Aclr" would
                // count as different sections.
                if(item is FundamentalSection && item.Name.Equals(sectionName))
                {
                    ret = (FundamentalSection)item;
                    // If two sections share a name, the first one in Tests is returned.
                    break;
                }
            }

            if(ret is null)
            {
                ret = new FundamentalSection(sectionName);
                Add(ret);
                // Hidden when first created. This class never sets IsVisible to true.
                ret.IsVisible = false;
            }

            return ret;
        }

        #endregion

        #region "SegUplFreq"
        public void SetSegUlRmcNumberOfRB(int rb)
        {
            // Writes straight to the UL RMC segment's property without any range check.
            // SetSegUlRmcStartingRB below does the same.
            SegUlRmc.NoOfRB = rb;
        }

        public void SetSegUlRmcStartingRB(int rb)
        {
            SegUlRmc.StartingRB = rb;
        }

        /// <summary>
        /// Takes the uplink channel entered in the segment and sets both the uplink and downlink
        /// frequencies. The downlink channel comes from the uplink band lookup. When there is no
        /// band or no pairing, dl_ch is -1, GetDlFreq fails, and the downlink frequency is set to
        /// 0.
        /// </summary>
        public void SetFreqUlAndDl()
        {

            double UlFreq = 0;
            double DlFreq = 0;
            int UlCh = 0;
            int Band = 0;
            int dl_ch = 0;
            double f_low = 0;
            double N_ChOffset = 0;

            // Reads the uplink channel the user entered. Everything else in this method is derived
            // from it.
            UlCh = SegUplinkFreqLevel.UlChannel;

            //Bandの設定
            GetUlChToBandData(UlCh, out f_low, out N_ChOffset, out Band, out dl_ch);

            // Return values are ignored. An unknown channel gives Band −1 and dl_ch −1, and
            // GetUlFreq rejects only channels outside 120000 to 800000. For example, 390000 sets
            // 1950 MHz uplink and, through dl_ch 428000, 2140 MHz downlink.
            GetUlFreq(Band, UlCh, f_low, N_ChOffset, out UlFreq);
            // The uplink frequency is written before the downlink lookup, so it is set even when
            // the downlink side fails.
            SetUlFreq(UlFreq);

            // This call overwrites f_low, N_ChOffset, Band and UlCh with the downlink side's
            // values. UlCh is not used after this point.
            GetDlChToBandData(dl_ch, out f_low, out N_ChOffset, out Band, out UlCh);

            // GetDlFreq depends only on dl_ch, so the band values just returned do not change its
            // result.
            GetDlFreq(Band,dl_ch, f_low, N_ChOffset, out DlFreq);
            SetDlFreq(DlFreq);
        }
        #endregion

        #region "SegGenOpeBand"
        public void SetSegGenOpeBand(int ob)
        {
            // Sets the band on the band segment only. No channel or frequency is updated here.
            SegBand.OperationBand = ob;
        }

        public void GetSegGenOpeBand(out int ob)
        {
            ob = SegBand.OperationBand;
        }
        #endregion

        #region "SegDownlinkFreqLevel"
        public void SetSegDownlinkFreqLevelLevel(double ob)
        {
            // Writes the level to the downlink segment unchanged.
            SegDownlinkFreqLevel.DlLevel = ob;
        }

        public void GetSegDownlinkFreqLevelLevel(out double ob)
        {
            ob = SegDownlinkFreqLevel.DlLevel;
        }
        #endregion

        #region "UL Frequency・Channel"
        /// <summary>
        /// Converts an NR channel number to a frequency in MHz. Below channel 600000 the step is 5
        /// kHz from 0 Hz. From 600000 up, the step is 15 kHz from 3 GHz, counted from channel
        /// 600000. For example, 650000 gives (3e9 + 15000 × 50000) / 1e6 = 3750 MHz. Channels
        /// outside 120000 to 800000 return false and give 0. The ob, FLow and ChOff parameters are
        /// not used.
        /// </summary>
        public bool GetUlFreq(int ob, int UlCh, double FLow, double ChOff, out double UlFreq)
        {
            // Always reassigned below, so the initial true is never returned as is.
            bool blnRet = true;
            // The threshold where the channel raster switches from 5 kHz steps to 15 kHz steps.
            const double ULChFirst = 600000;
            // The lowest and highest accepted channels: 120000 gives 600 MHz and 800000 gives (3e9
            // + 15000 × 200000) / 1e6 = 6000 MHz.
            const double ULChSecond = 120000;
            const double ULChThird = 800000;

            double CfStep;//Chにおける周波数ステップ
            double Fbase;//f_offset 
            double ChOffsetForFbase;//Nref_Offs
            double tmpUlFreq;

            // All three ternaries test the same threshold. At the boundary, 599999 gives 2999.995
            // MHz and 600000 gives exactly 3000 MHz.
            CfStep = UlCh < ULChFirst ? 5000 : 15000;
            Fbase = UlCh < ULChFirst ? 0 : 3000000000.0;
            ChOffsetForFbase = UlCh < ULChFirst ? 0 : 600000;
            // The value is computed before the range test, but it is only copied out when the
            // channel is in range.
            tmpUlFreq = (Fbase + CfStep * (UlCh - ChOffsetForFbase)) / 1000000.0;

            // The non-short-circuit & evaluates both comparisons. Both bounds are inclusive.
            if((UlCh >= ULChSecond)&(UlCh <= ULChThird))
            {
                blnRet = true;
                UlFreq = tmpUlFreq;
            }else{
                blnRet = false;
                // An out-of-range channel gives 0, and SetFreqUlAndDl passes that 0 on to the
                // segment.
                UlFreq = 0;
            }

            return blnRet;
        }

        public void SetUlCh(int UlCh) 
        {
            // Writes only the channel. The frequency field on the segment is not recomputed here.
            SegUplinkFreqLevel.UlChannel = UlCh;
        }

        public void SetUlFreq(double UlFreq)
        {
            SegUplinkFreqLevel.UlFrequency = UlFreq;
        }
        #endregion

        #region "DL Frequency"
        /// <summary>
        /// Same conversion as GetUlFreq, applied to a downlink channel. For example, 428000 gives
        /// 428000 × 5 kHz = 2140 MHz. The constants reuse the UL names, but the rule is the same.
        /// </summary>
        public bool GetDlFreq(int ob, int DlCh, double FLow, double ChOff, out double DlFreq)
        {
            bool blnRet = true;
            const double ULChFirst = 600000;
            const double ULChSecond = 120000;
            const double ULChThird = 800000;

            double CfStep;//Chにおける周波数ステップ
            double Fbase;//f_offset 
            double ChOffsetForFbase;//Nref_Offs
            double tmpDlFreq;

            // With the 15 kHz step, 636666 gives (3e9 + 15000 × 36666) / 1e6 = 3549.99 MHz.
            CfStep = DlCh < ULChFirst ? 5000 : 15000;
            Fbase = DlCh < ULChFirst ? 0 : 3000000000.0;
            ChOffsetForFbase = DlCh < ULChFirst ? 0 : 600000;
            tmpDlFreq = (Fbase + CfStep * (DlCh - ChOffsetForFbase)) / 1000000.0;

            // Uses the same inclusive window of 120000 to 800000. A −1 from a failed band lookup
            // falls outside it and gives 0.
            if ((DlCh >= ULChSecond) & (DlCh <= ULChThird))
            {
                blnRet = true;
                DlFreq = tmpDlFreq;
            }
            else
            {
                blnRet = false;
                DlFreq = 0;
            }

            return blnRet;
        }

        public void SetDlCh(int DlCh)
        {
            SegDownlinkFreqLevel.DlChannel = DlCh;
        }

        public void SetDlFreq(double DlFreq)
        {
            SegDownlinkFreqLevel.DlFrequency = DlFreq;
        }

        #endregion

        #region "Frame Structure"
        public void SetFrameStructure(int FrameStructure)
        {
            // Any value other than 0 selects TDD, including the −1 that GetBandToDlUlChannel
            // returns for an unknown band.
            if (FrameStructure == 0)
            {
                ExSpecificAnalysisControl.SelectItemByValue(SegCell.FrameStructure, "FDD");
            }
            else
            {
                ExSpecificAnalysisControl.SelectItemByValue(SegCell.FrameStructure, "TDD");
            }
        }
        #endregion

        #region "SegGenChannelBandwidth"
        public void SetSegGenChBandwidth(String ob)
        {
            // Passes the string straight to SelectItemByValue. The items are spelled as in
            // _InitPanel, for example "20MHz".
            ExSpecificAnalysisControl.SelectItemByValue(SegCell.UlChannelBandwidth,ob);
        }

        public void GetSegGenChBandwidth(out String ob)
        {
            ob = ExSpecificAnalysisControl.SelectedName(SegCell.UlChannelBandwidth);
        }
        #endregion

        #region "SegGenDLULPeridicity"
        public void SetSegGenDLULPeriodicity(String ob)
        {
            ExSpecificAnalysisControl.SelectItemByValue(SegCell.DLULPeriodicity, ob);
        }

        public void GetSegGenDLULPeriodicity(out String ob)
        {
            ob = ExSpecificAnalysisControl.SelectedName(SegCell.DLULPeriodicity);
        }
        #endregion

        #region "SegGenULDuration"
        public void SetSegGenULDuration(int ob)
        {
            // Sets the int property on the cell segment without any validation here.
            SegCell.ULDuration = ob;
        }

        public void GetSegGenULDuration(out int ob)
        {
            ob = SegCell.ULDuration;
        }
        #endregion

        #region "EUTRA_Ch"
        /// <summary>
        /// Converts an E-UTRA uplink channel to the uplink and downlink frequencies in MHz, using
        /// f_low + 0.1 × (ch − N_ChOffset) for each side. For example, 18300 gives 1920 + 30 = 1950
        /// MHz uplink and 2110 + 30 = 2140 MHz downlink. Couple_ch is the channel minus a fixed
        /// offset for FDD ranges, and the channel itself for TDD ranges. The ranges are half-open,
        /// [low, high), and some values between them match nothing.
        /// </summary>
        public bool EutraULChToFreq(int ch, out int Couple_ch, out double chFreq, out double DlchFreq, out String FStructure)
        {
            // Both locals are assigned in every branch, including the final else, so the formula
            // after the chain can use them.
            double f_low, N_ChOffset;
            // Defaults before the chain. Each matching branch overwrites all of them except
            // chFreq, which is computed after the chain.
            Couple_ch = -1;
            chFreq = 0;
            DlchFreq = 0;
            FStructure = "";
            bool blnRet = false;

            // Each range starts at its own N_ChOffset, so ch − N_ChOffset counts 0.1 MHz steps
            // from f_low.
            if (ch >= 18000 && ch < 18600)
            {
                blnRet = true;
                f_low = 1920; N_ChOffset = 18000; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 2110;
            }
            else if (ch >= 18600 && ch < 19200)
            {
                blnRet = true;
                f_low = 1850; N_ChOffset = 18600; FStructure = "FDD";
                // For example, 18600 gives 1850 MHz uplink, 1930 MHz downlink and Couple_ch 600.
                Couple_ch = ch - 18000; DlchFreq = 1930;
            }
            else if (ch >= 19200 && ch < 19950)
            {
                blnRet = true;
                f_low = 1710; N_ChOffset = 19200; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 1805;
            }
            else if (ch >= 19950 && ch < 20400)
            {
                blnRet = true;
                f_low = 1710; N_ChOffset = 19950; FStructure = "FDD";
                // For example, 20000 gives 1710 + 5 = 1715 MHz uplink, 2110 + 5 = 2115 MHz
                // downlink and Couple_ch 2000.
                Couple_ch = ch - 18000; DlchFreq = 2110;
            }
            else if (ch >= 20400 && ch < 20650)
            {
                blnRet = true;
                f_low = 824; N_ChOffset = 20400; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 869;
            }
            else if (ch >= 20650 && ch < 20750)
            {
                blnRet = true;
                f_low = 830; N_ChOffset = 20650; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 875;
            }
            else if (ch >= 20750 && ch < 21450)
            {
                blnRet = true;
                f_low = 2500; N_ChOffset = 20750; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 2620;
            }
            else if (ch >= 21450 && ch < 21800)
            {
                blnRet = true;
                f_low = 880; N_ChOffset = 21450; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 925;
            }
            else if (ch >= 21800 && ch < 22150)
            {
                blnRet = true;
                f_low = 1749.9; N_ChOffset = 21800; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 1844.9;
            }
            else if (ch >= 22150 && ch < 22750)
            {
                blnRet = true;
                f_low = 1710; N_ChOffset = 22150; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 2110;
            }
            else if (ch >= 22750 && ch < 22950)
            {
                blnRet = true;
                f_low = 1427.9; N_ChOffset = 22750; FStructure = "FDD";
                // Channels 22950 to 23009 lie between this range and the next one and match no
                // branch.
                Couple_ch = ch - 18000; DlchFreq = 1475.9;
            }
            else if (ch >= 23010 && ch < 23180)
            {
                blnRet = true;
                f_low = 699; N_ChOffset = 23010; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 729;
            }
            else if (ch >= 23180 && ch < 23280)
            {
                blnRet = true;
                f_low = 777; N_ChOffset = 23180; FStructure = "FDD";
                // Here the downlink base, 746, is below the uplink base, 777. The formula still
                // adds the same offset to each.
                Couple_ch = ch - 18000; DlchFreq = 746;
            }
            else if (ch >= 23280 && ch < 23380)
            {
                blnRet = true;
                f_low = 788; N_ChOffset = 23280; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 758;
            }
            else if (ch >= 23730 && ch < 23850)
            {
                blnRet = true;
                f_low = 704; N_ChOffset = 23730; FStructure = "FDD";
                // Channels 23380 to 23729 fall in the gap before this range.
                Couple_ch = ch - 18000; DlchFreq = 734;
            }
            else if (ch >= 23850 && ch < 24000)
            {
                blnRet = true;
                f_low = 815; N_ChOffset = 23850; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 860;
            }
            else if (ch >= 24000 && ch < 24150)
            {
                blnRet = true;
                f_low = 830; N_ChOffset = 24000; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 875;
            }
            else if (ch >= 24150 && ch < 24450)
            {
                blnRet = true;
                f_low = 832; N_ChOffset = 24150; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 791;
            }
            else if (ch >= 24450 && ch < 24600)
            {
                blnRet = true;
                f_low = 1447.9; N_ChOffset = 24450; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 1495.9;
            }
            else if (ch >= 24600 && ch < 25400)
            {
                blnRet = true;
                f_low = 3410; N_ChOffset = 24600; FStructure = "FDD";
                // The range 24600 to 25399 is followed by a gap up to 25499.
                Couple_ch = ch - 18000; DlchFreq = 3510;
            }
            else if (ch >= 25500 && ch < 25700)
            {
                blnRet = true;
                f_low = 2000; N_ChOffset = 25500; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 2180;
            }
            else if (ch >= 25700 && ch < 26040)
            {
                blnRet = true;
                f_low = 1626.5; N_ChOffset = 25700; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 1525;
            }
            else if (ch >= 26040 && ch < 26690)
            {
                blnRet = true;
                f_low = 1850; N_ChOffset = 26040; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 1930;
            }
            else if (ch >= 26690 && ch < 27040)
            {
                blnRet = true;
                f_low = 814; N_ChOffset = 26690; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 859;
            }
            else if (ch >= 27040 && ch < 27210)
            {
                blnRet = true;
                f_low = 807; N_ChOffset = 27040; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 852;
            }
            else if (ch >= 27210 && ch < 27660)
            {
                blnRet = true;
                f_low = 703; N_ChOffset = 27210; FStructure = "FDD";
                Couple_ch = ch - 18000; DlchFreq = 758;
            }
            else if (ch >= 27660 && ch < 27760)
            {
                blnRet = true;
                f_low = 2305; N_ChOffset = 27660; FStructure = "FDD";
                // The last two FDD ranges below 36000 subtract 17890 instead of 18000 for
                // Couple_ch. For example, 27700 gives Couple_ch 9810, with 2309 MHz uplink and
                // 2354 MHz downlink.
                Couple_ch = ch - 17890; DlchFreq = 2350;
            }
            else if (ch >= 27760 && ch < 27810)
            {
                blnRet = true;
                f_low = 452.5; N_ChOffset = 27760; FStructure = "FDD";
                Couple_ch = ch - 17890; DlchFreq = 462.5;
            }
            else if (ch >= 36000 && ch < 36200)
            {
                blnRet = true;
                f_low = 1900; N_ChOffset = 36000; FStructure = "TDD";
                // In the TDD ranges, DlchFreq starts equal to f_low and Couple_ch equals ch, so
                // uplink and downlink come out the same. For example, 38000 gives 2570 + 25 = 2595
                // MHz for both.
                Couple_ch = ch; DlchFreq = 1900;
            }
            else if (ch >= 36200 && ch < 36350)
            {
                blnRet = true;
                f_low = 2010; N_ChOffset = 36200; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 2010;
            }
            else if (ch >= 36350 && ch < 36950)
            {
                blnRet = true;
                f_low = 1850; N_ChOffset = 36350; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 1850;
            }
            else if (ch >= 36950 && ch < 37550)
            {
                blnRet = true;
                f_low = 1930; N_ChOffset = 36950; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 1930;
            }
            else if (ch >= 37550 && ch < 37750)
            {
                blnRet = true;
                f_low = 1910; N_ChOffset = 37550; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 1910;
            }
            else if (ch >= 37750 && ch < 38250)
            {
                blnRet = true;
                f_low = 2570; N_ChOffset = 37750; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 2570;
            }
            else if (ch >= 38250 && ch < 38650)
            {
                blnRet = true;
                f_low = 1880; N_ChOffset = 38250; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 1880;
            }
            else if (ch >= 38650 && ch < 39650)
            {
                blnRet = true;
                f_low = 2300; N_ChOffset = 38650; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 2300;
            }
            else if (ch >= 39650 && ch < 41590)
            {
                blnRet = true;
                f_low = 2496; N_ChOffset = 39650; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 2496;
            }
            else if (ch >= 41590 && ch < 43590)
            {
                blnRet = true;
                f_low = 3400; N_ChOffset = 41590; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 3400;
            }
            else if (ch >= 43590 && ch < 45590)
            {
                blnRet = true;
                f_low = 3600; N_ChOffset = 43590; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 3600;
            }
            else if (ch >= 45590 && ch < 46590)
            {
                blnRet = true;
                f_low = 703; N_ChOffset = 45590; FStructure = "TDD";
                Couple_ch = ch; DlchFreq = 703;
            }
            else if (ch >= 46590 && ch < 46790)
            {
                blnRet = true;
                f_low = 1447; N_ChOffset = 46590; FStructure = "TDD";
                // After this range, channels 46790 to 131071 match nothing, as do 27810 to 35999
                // further up the chain.
                Couple_ch = ch; DlchFreq = 1447;
            }
            else if (ch >= 131072 && ch < 131972)
            {
                blnRet = true;
                f_low = 1920; N_ChOffset = 131072; FStructure = "FDD";
                // Above 131071 the FDD ranges subtract 65536 for Couple_ch. For example, 131500
                // gives Couple_ch 65964, with 1962.8 MHz uplink and 2152.8 MHz downlink.
                Couple_ch = ch - 65536; DlchFreq = 2110;
            }
            else if (ch >= 131972 && ch < 132672)
            {
                blnRet = true;
                f_low = 1710; N_ChOffset = 131972; FStructure = "FDD";
                Couple_ch = ch - 65536; DlchFreq = 2110;
            }
            else
            {
                blnRet = false;
                f_low = 0; N_ChOffset = -1;
                Couple_ch = -1; chFreq = 0;
            }

            //周波数計算
            chFreq = f_low + 0.1 * (ch - N_ChOffset);
            // Until this line DlchFreq holds only the downlink base frequency. The same 0.1 MHz
            // offset is added here.
            DlchFreq = DlchFreq + 0.1 * (ch - N_ChOffset);

            return blnRet;
        }
        #endregion

        #region "ENDC"
        public void GetSegENDC(out String ob)
        {
            // Returns the selected RAN operation name, "NONE" or "ENDC".
            ob = ExSpecificAnalysisControl.SelectedName(SegENDC.RANOpe);
        }
        #endregion

        public void SetStartSymbol(int symbol)
        {
           // Written straight to the physical segment, as is the symbol length in SetSymbolLength.
           SegPhysical.StartSymbol = symbol;
        }

        public void SetSymbolLength(int length)
        {
            SegPhysical.SymbolLength = length;            
        }

        #region "Graph"
        /// <summary>
        /// Caches the current selections used by the graph ranges and data requests. The E-UTRA
        /// fields are only set when VER_ENDC is set, and stay null otherwise. The OBW, SEM and
        /// spectrum requests pass _SelectedCbwNameEutra even in that case.
        /// </summary>
        private void _ReadGraphParameter()
        {
            // Each value is read from the live combo box at the time of the call. Nothing is
            // checked here.
            _SelectedCbwName = ExSpecificAnalysisControl.SelectedName(SegCell.UlChannelBandwidth).ToString();
            _SelectedSubcarrierSpacing = ExSpecificAnalysisControl.SelectedName(SegCell.UlSubcarrierSpacing).ToString();
            _SelectedModAnaGraphType = ExSpecificAnalysisControl.SelectedName(SegGraphModulationAnalysis.GraphType).ToString();
            _SelectedIBEGraphType = ExSpecificAnalysisControl.SelectedName(SegGraphInBandEmissions.GraphType).ToString();
            _SelectedSFGraphType = ExSpecificAnalysisControl.SelectedName(SegGraphSpectrumFlatness.GraphType).ToString();
            // ExString.ToInt turns the "0" to "13" items into the symbol position sent with the
            // graph requests.
            _SelectedModAnaSymbolPosition = ExString.ToInt(ExSpecificAnalysisControl.SelectedName(SegGraphModulationAnalysis.SymbolPos));
            _SelectedIQConstSymbolPosition = ExString.ToInt(ExSpecificAnalysisControl.SelectedName(SegGraphIQConstellation.SymbolPos));
            _SelectedUnit = ExSpecificAnalysisControl.SelectedName(SegGraphInBandEmissions.Unit).ToString();
            _SelectedTDFormat = ExSpecificAnalysisControl.SelectedName(SegGraphTimeDomain.TDFormat).ToString();
            _SelectedTDFrame = ExSpecificAnalysisControl.SelectedName(SegGraphTimeDomain.TDFrame).ToString();

            if(VER_ENDC){
                _SelectedIBEGraphTypeEutra = ExSpecificAnalysisControl.SelectedName(SegGraphInBandEmissionsEutra.GraphType).ToString();
                _SelectedUnitEutra = ExSpecificAnalysisControl.SelectedName(SegGraphInBandEmissionsEutra.Unit).ToString();
                _SelectedCbwNameEutra = ExSpecificAnalysisControl.SelectedName(SegENDC.EutraCbw).ToString();
            }

            // Read without the VER_ENDC test. When the EN-DC segment is absent, _InitSegments has
            // selected "NR" in this box.
            _SelectedMeasMode = ExSpecificAnalysisControl.SelectedName(SegENDC.ENDCmeasmode).ToString();
            // ExObject.ToInt converts the EN-DC segment's RB count for the E-UTRA in-band
            // emissions request.
            _SelectedNRB = ExObject.ToInt(SegENDC.EutraNumberOfRB);
        }
        #endregion

        #region ドロップダウン変更時の処理
        /// <summary>
        /// Pushes every setting to the instrument. The cached graph parameters are re-read only on
        /// success, so a failed apply leaves the graphs using the last values that were accepted. A
        /// VISA timeout returns before SetPropertyStateColor, so the state colours are not
        /// refreshed. Other exceptions go to ApplyExceptionProc.
        /// </summary>
        public override bool ApplySettings()
        {
            bool blnRet = true;

            try
            {
                //プロパティステータス初期化
                InitPropertyState();

                // VisaNR.ApplySettings receives the whole panel rather than individual values.
                blnRet = VisaNR.ApplySettings(this);

                if (blnRet)
                {
                    _ReadGraphParameter();                    
                }
            }
            catch (CvVisaTimeoutException)
            {
                return false;
            }
            catch (Exception ex)
            {
                // ApplyExceptionProc handles every other exception. The method then returns false,
                // so the state colours are not refreshed either.
                ApplyExceptionProc(ex);
                return false;
            }
            // Reached after a normal run, whether VisaNR.ApplySettings returned true or false.
            SetPropertyStateColor();
            return blnRet;
        }
        #endregion

        /// <summary>
        /// Each enabled graph is resized before its data is fetched, because its axis range depends
        /// on the bandwidth and scale selected at the last successful ApplySettings. Only the EVM
        /// graph is also gated on the Modulation Analysis switch.
        /// </summary>
        private void _DrawGraphs()
        {
            // EVM alone also needs the Modulation Analysis switch on. The phase and magnitude
            // error graphs in the same segment are drawn whenever they are enabled.
            if (_GraphEvm.Enabled && SegMeasurement.ModAnalysis == OnOffSelector.On)
            {
                // ReSize reads the scale and subcarrier spacing from the combo boxes as they are
                // now. The data request below uses the values cached at the last successful apply.
                _GraphEvm.ReSize(_GetEvmGraphInfo());
                _GraphEvm.GraphDataPoints = VisaNR.GetDataOfGraphEvm(_SelectedCbwName,
                                                                          _SelectedSubcarrierSpacing, _SelectedModAnaGraphType, _SelectedModAnaSymbolPosition);
                _GraphEvm.DrawScatterPlot2();
            }
            // The IQ graph skips ReSize because its axes were fixed at construction.
            if (_GraphIq.Enabled)
            {
                _GraphIq.GraphDataPoints = VisaNR.GetDataOfIQGraph(_SelectedCbwName,
                                                                             _SelectedSubcarrierSpacing, _SelectedIQConstSymbolPosition);
                _GraphIq.DrawScatterPlot();
            }
            if (_GraphPhaseError.Enabled)
            {
                _GraphPhaseError.ReSize(_GetPErrGraphInfo());
                _GraphPhaseError.GraphDataPoints = VisaNR.GetDataOfPhaseErrorGraph(_SelectedCbwName,
                                                                                    _SelectedSubcarrierSpacing, _SelectedModAnaGraphType, _SelectedModAnaSymbolPosition);
                _GraphPhaseError.DrawScatterPlot2();
            }
            if (_GraphMagnitudeError.Enabled)
            {
                _GraphMagnitudeError.ReSize(_GetMErrGraphInfo());
                _GraphMagnitudeError.GraphDataPoints = VisaNR.GetDataOfMagnitudeErroGraph(_SelectedCbwName,
                                                                                    _SelectedSubcarrierSpacing, _SelectedModAnaGraphType, _SelectedModAnaSymbolPosition);
                _GraphMagnitudeError.DrawScatterPlot2();
            }
            if (_GraphInBandEmissions.Enabled)
            {
                // Both in-band emission graphs use ReSizeNR rather than ReSize.
                _GraphInBandEmissions.ReSizeNR(_GetIbEmmGraphInfo());
                _GraphInBandEmissions.GraphDataPoints = VisaNR.GetDataOfBandEmissionsGraph(_SelectedCbwName,
                                                                                    _SelectedSubcarrierSpacing, _SelectedIBEGraphType, _SelectedUnit);
                _GraphInBandEmissions.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }
            // _GraphInBandEmissionsEutra is created only when VER_ENDC is set, so this guard also
            // prevents reading a null graph.
            if(VER_ENDC){
                if(_GraphInBandEmissionsEutra.Enabled){
                    _GraphInBandEmissionsEutra.ReSizeNR(_GetIbEmmGraphInfoEutra());
                    // The E-UTRA request adds the cached E-UTRA RB count to the bandwidth,
                    // spacing, graph type and unit.
                    _GraphInBandEmissionsEutra.GraphDataPoints = VisaNR.GetDataOfBandEmissionsGraphEutra(_SelectedCbwNameEutra, _SelectedSubcarrierSpacing, _SelectedNRB, _SelectedIBEGraphTypeEutra, _SelectedUnitEutra);
                    _GraphInBandEmissionsEutra.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
                }
            }
            if (_GraphSpectrumFlatness.Enabled)
            {
                _GraphSpectrumFlatness.ReSize(_GetSpectrumFlatnessGraphInfo());
                _GraphSpectrumFlatness.GraphDataPoints = VisaNR.GetDataOfGraphSpectrumFlatness(_SelectedCbwName, _SelectedSubcarrierSpacing, _SelectedSFGraphType);
                _GraphSpectrumFlatness.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
            }
            if (_GraphObw.Enabled)
            {
                _GraphObw.ReSize(_GetObwGraphInfo());
                // The OBW, SEM and spectrum requests all carry the NR bandwidth, the E-UTRA
                // bandwidth and the EN-DC measurement mode.
                _GraphObw.GraphDataPoints = VisaNR.GetDataOfObwGraph(_SelectedCbwName, _SelectedCbwNameEutra, _SelectedMeasMode);
                _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }
            if (_GraphSem.Enabled)
            {
                _GraphSem.ReSize(_GetSemGraphInfo());
                _GraphSem.GraphDataPoints = VisaNR.GetDataOfSemGraph(_SelectedCbwName, _SelectedCbwNameEutra, _SelectedMeasMode);
                _GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }
            // Power vs Time and Spectrum start disabled, so this block and the next are skipped
            // until something enables those graphs.
            if (_GraphTime.Enabled)
            {
                _GraphTime.ReSize(_GetTimeDGraphInfo());
                // The time-domain request uses only the cached format and frame.
                _GraphTime.GraphDataPoints = VisaNR.GetDataOfGraphTimeDomain(_SelectedTDFormat, _SelectedTDFrame);
                _GraphTime.DrawLinePlot3("Frequency", "MHz", "Power", "dBm");
            }
            if (_GraphFreq.Enabled)
            {
                _GraphFreq.ReSize(_GetFreqDGraphInfo());
                _GraphFreq.GraphDataPoints = VisaNR.GetDataOfFreqGraph(_SelectedCbwName, _SelectedCbwNameEutra, _SelectedMeasMode);
                _GraphFreq.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }
        }

        /// <summary>
        /// Fills the result panels from the instrument. Measurement Status is read first, and any
        /// failed read returns at once. Sections after a failure are neither refreshed nor cleared,
        /// so they keep their previous contents. At applet start, isAppletStart forces every
        /// section on, regardless of the measurement switches.
        /// </summary>
        private void _DrawFundamentals(bool isAppletStart=false)
        {

            bool blnRet = true;

            // Measurement Status
            RedrawFdmtlMeasStatus(true);
            // The status result is refilled after its section is rebuilt. A failure here stops the
            // whole refresh.
            blnRet = VisaNR.GetFDM_MeasurementStatus(_NRMeasurementResultStatus);
            if (!blnRet)
            {
                return;
            }

            //　Power Measurement
            if ((isAppletStart || SegMeasurement.PowerMeas == OnOffSelector.On))
            {
                // The section is rebuilt before the read, so the same result objects sit in a
                // fresh container and are then filled.
                RedrawFdmtlPowMeas(true);
                blnRet = VisaNR.GetFDM_PowerMeasurement(_FdmtlPm_TxPower, _FdmtlPm_ChannelPower);
                if (!blnRet)
                {
                    return;
                }
            }
            else
            {
                RedrawFdmtlPowMeas(false);
            }

            // Modulation Analysis
            if ((isAppletStart || (SegMeasurement.ModAnalysis == OnOffSelector.On)))
            {
                // One Modulation Analysis switch controls three sections: modulation analysis,
                // in-band emissions and spectrum flatness.
                RedrawFdmtlModAna(true);
                RedrawFdmtlInBand(true);
                RedrawFdmtlSpectrumFlatness(true);

                blnRet = VisaNR.GetFDM_ModulationAnalysis(_FdmtlMa_CarrierFrequency, _FdmtlMa_CarrierFrequencyError_Hz,
                                                 _FdmtlMa_CarrierFrequencyError_ppm, _FdmtlMa_EVM, _FdmtlMa_ReferenceSignalEVM,
                                                 _FdmtlMa_PeakVectorError, _FdmtlMa_PhaseError,
                                                 _FdmtlMa_MagnitudeError, _FdmtlMa_Rho, _FdmtlMa_CarrierLeakage);
                if (!blnRet)
                {
                    return;
                }

                blnRet = VisaNR.GetFDM_InBandEmissions2(_FdmtlIme_General, _FdmtlIme_IQImage,
                                           _FdmtlIme_CarrierLeakage, _FdmtlIme_LimitWorstGeneral, _FdmtlIme_LimitWorstIqImage,
                                           _FdmtlIme_LimitWorstCarrierLeakage, _FdmtlIme_Margin, _FdmtlIme_Judgement, VER_ENDC);
                if (!blnRet)
                {
                    return;
                }

                // E-UTRA in-band emissions are read only with EN-DC support, matching the
                // sub-section added in _InitFundamentalsInbandEmissions.
                if(VER_ENDC){
                    blnRet = VisaNR.GetFDM_InBandEmissionsEutra(_FdmtlIme_GeneralEutra, _FdmtlIme_IQImageEutra,
                                               _FdmtlIme_CarrierLeakageEutra, _FdmtlIme_LimitWorstGeneralEutra, _FdmtlIme_LimitWorstIqImageEutra,
                                               _FdmtlIme_LimitWorstCarrierLeakageEutra, _FdmtlIme_MarginEutra, _FdmtlIme_JudgementEutra);
                    if(!blnRet){
                        return;
                    }
                }
                // The judgement is passed last here, although it is the first row of the section.
                blnRet = VisaNR.GetFDM_SpectrumFlatness(_FdmtlSf_SpectrumFlatness3MHzR1P,
                                               _FdmtlSf_SpectrumFlatness3MHzR1M,  _FdmtlSf_SpectrumFlatness3MHzR2P,
                                                _FdmtlSf_SpectrumFlatness3MHzR2M,
                                               _FdmtlSf_SpectrumFlatness3MHzRP1, _FdmtlSf_SpectrumFlatness3MHzRP2,
                                               _FdmtlSf_SpectrumFlatnessRP12, _FdmtlSf_SpectrumFlatnessRP21, _FdmtlSf_Judgement, VER_ENDC);
                if (!blnRet)
                {
                    return;
                }
            }
            else
            {
                RedrawFdmtlModAna(false);
                RedrawFdmtlInBand(false);
                RedrawFdmtlSpectrumFlatness(false);
            }

            // ACLR
            if ((isAppletStart || SegMeasurement.AclrMeas == OnOffSelector.On))
            {
                RedrawFdmtlAclr(true);
                blnRet = VisaNR.GetFDM_ACLR(_FdmtlAcp_NR_ACLR_LOW, _FdmtlAcp_NR_ACLR_UP,
                                                   _FdmtlAcp_UTRA_ACLR2_LOW, _FdmtlAcp_UTRA_ACLR1_LOW,
                                                   _FdmtlAcp_UTRA_ACLR1_UP, _FdmtlAcp_UTRA_ACLR2_UP);
                if (!blnRet)
                {
                    return;
                }
            }
            else
            {
                RedrawFdmtlAclr(false);
            }

            // OBW
            if ((isAppletStart || SegMeasurement.ObwMeas == OnOffSelector.On))
            {
                // Rebuilding resets the OBW values to NaN before GetFDM_OBW fills them.
                RedrawFdmtlObw(true);
                blnRet = VisaNR.GetFDM_OBW(_FdmtlObw_OccupiedBandwidth);
                if (!blnRet)
                {
                    return;
                }
            }
            else
            {
                RedrawFdmtlObw(false);
            }

            // SEM
            if ((isAppletStart || SegMeasurement.SemMeas == OnOffSelector.On))
            {
                // Rebuilding clears and recreates both SEM row lists, so the reads below fill new
                // row objects.
                RedrawFdmtlSem(true);
                blnRet = VisaNR.GetFDM_SemJudge(_FdmtlSem_Judgement);
                if (!blnRet)
                {
                    return;
                }

                // GetFDM_Sem receives the eight fixed rows. The detail read also gets
                // SEM_FREQ_NUM, the count that sized its list.
                blnRet = VisaNR.GetFDM_Sem(_NRSpectrumEmissionMaskResult, VER_ENDC);
                if (!blnRet)
                {
                    return;
                }

                blnRet = VisaNR.GetFDM_SemDetail(_NRSpectrumEmissionMaskDetailResult, VER_ENDC, SEM_FREQ_NUM);
                if (!blnRet)
                {
                    return;
                }
            }
            else
            {
                RedrawFdmtlSem(false);
            }
        }

        /// <summary>
        /// Runs one measurement cycle and measures its duration for the status bar. The link is
        /// checked again before the graphs are drawn, because it can drop while the fundamentals
        /// are being read. Graphs are drawn even when _DrawFundamentals returned early after a
        /// failed read.
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            // Timing starts before the connection check and stops before the graphs are drawn. The
            // status-bar time therefore covers the status, ESR and result reads only.
            Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // Without a connection nothing runs, including the status-bar update.
            if (!VisaMain.IsConnect)
            {
                return;
            }

            // MeasureStart writes the measurement status through its out argument into
            // MeasurementStatus.MeasureStatus.
            MeasureStart(out MeasurementStatus.MeasureStatus);

            VisaNR.GetStatusESR();

            // Called with the default false, so each section follows its measurement switch.
            _DrawFundamentals();

            sw.Stop();
            // Passes the error code string and the elapsed milliseconds to the status-bar
            // delegate.
            DrawStatusBar.Invoke(MeasurementStatus.GetErrorCodeString(), sw.Elapsed.TotalMilliseconds);

            if (!VisaMain.IsConnect)
            {
                return;
            }
            _DrawGraphs();
        }


        /// <summary>
        /// Builds all graphs and attaches them to their segments. Power vs Time and Spectrum start
        /// disabled and hidden, so _DrawGraphs skips them until something enables them.
        /// </summary>
        private void _InitGraphs()
        {
            // Every graph range is computed now from the cached parameters, so _ReadGraphParameter
            // must already have run.
            _GraphSem = new BaseCellularGraph(_GetSemGraphInfo(), "SEM", "SEM", "NR_Graph_SEM", true);
            _GraphSem.Enabled = true;
            _GraphSem.Visible = true;

            _GraphEvm = new BaseCellularGraph(_GetEvmGraphInfo(), "EVM", "EVM", "NR_Graph_EVM", true);
            _GraphEvm.Enabled = true;
            _GraphEvm.Visible = true;

            GraphInfo gInfoIq = new GraphInfo()
            {
                StartY = -2,
                StopY = 2,
                StartX = -2,
                StopX = 2,
                LabelY = "Q",
                LabelX = "I",
            };
            // The GraphScatter is built inside try/finally so that the GraphInfo is disposed even
            // if construction throws. The IQ axes are fixed at ±2 with ticks every 2, which gives
            // three labels per axis.
            try
            {
                gInfoIq.LabelOrientationY = Orientation.Horizontal;
                gInfoIq.LabelFormatY = "F4";
                gInfoIq.LabelFormatX = "F4";
                gInfoIq.TickMarkStepY = (gInfoIq.StopY - gInfoIq.StartY) / 2;
                gInfoIq.TickMarkStepX = (gInfoIq.StopX - gInfoIq.StartX) / 2;
                gInfoIq.IsSquare = true;
                _GraphIq = new GraphScatter(gInfoIq, "IQ Constellation", "IQ Constellation", "NR_Graph_IQ", true);
                _GraphIq.Enabled = true;
                _GraphIq.Visible = true;
            }
            finally
            {
                if (gInfoIq != null) ((IDisposable)gInfoIq).Dispose();
            }

            _GraphPhaseError = new BaseCellularGraph(_GetPErrGraphInfo(), "Phase Error", "Phase Error", "NR_Graph_PE", true);
            _GraphPhaseError.Enabled = true;
            _GraphPhaseError.Visible = true;

            _GraphMagnitudeError = new BaseCellularGraph(_GetMErrGraphInfo(), "Magnitude Error", "Magnitude Error", "NR_Graph_ME", true);
            _GraphMagnitudeError.Enabled = true;
            _GraphMagnitudeError.Visible = true;

            _GraphInBandEmissions = new BaseCellularGraph(_GetIbEmmGraphInfo(), "In-Band Emissions", "In-Band Emissions", "NR_Graph_IE", true);
            _GraphInBandEmissions.Enabled = true;
            _GraphInBandEmissions.Visible = true;
            if(VER_ENDC){
                _GraphInBandEmissionsEutra = new BaseCellularGraph(_GetIbEmmGraphInfoEutra(), "In-Band Emissions E-UTRA", "In-Band Emissions E-UTRA", "NR_Graph_IE_EUTRA", true);
                _GraphInBandEmissionsEutra.Enabled = true;
                _GraphInBandEmissionsEutra.Visible = true;
            }
            _GraphObw = new BaseCellularGraph(_GetObwGraphInfo(), "OBW", "OBW", "NR_Graph_OBW", true);
            _GraphObw.Enabled = true;
            _GraphObw.Visible = true;

            _GraphSpectrumFlatness = new BaseCellularGraph(_GetSpectrumFlatnessGraphInfo(), "Spectrum Flatness", "Spectrum Flatness", "NR_Graph_SF", true);
            _GraphSpectrumFlatness.Enabled = true;
            _GraphSpectrumFlatness.Visible = true;

            _GraphTime = new BaseCellularGraph(_GetTimeDGraphInfo(), "Power vs Time", "Power vs Time", "NR_Graph_TIME", true);
            _GraphTime.Enabled = false;
            _GraphTime.Visible = false;

            _GraphFreq = new BaseCellularGraph(_GetFreqDGraphInfo(), "Spectrum", "Spectrum", "NR_Graph_FREQ", true);
            _GraphFreq.Enabled = false;
            _GraphFreq.Visible = false;

            // The three modulation analysis graphs share one segment.
            SegGraphModulationAnalysis.Add(_GraphEvm);
            SegGraphModulationAnalysis.Add(_GraphPhaseError);
            SegGraphModulationAnalysis.Add(_GraphMagnitudeError);
            SegGraphIQConstellation.Add(_GraphIq);
            SegGraphInBandEmissions.Add(_GraphInBandEmissions);
            if(VER_ENDC){
                // Attached only when the graph was created. _InitSegments adds the segment itself
                // only with EN-DC support.
                SegGraphInBandEmissionsEutra.Add(_GraphInBandEmissionsEutra);
            }
            SegGraphSpectrumFlatness.Add(_GraphSpectrumFlatness);
            // The OBW and SEM graphs both go into the spectrum segment, OBW first.
            SegGraphSpectrum.Add(_GraphObw);
            SegGraphSpectrum.Add(_GraphSem);
            SegGraphTimeDomain.Add(_GraphTime);
            SegGraphFreqDomain.Add(_GraphFreq);

        }
        /// <summary>
        /// Looks up an axis stop value using upper-case keys. An unknown subcarrier spacing falls
        /// back to 30KHZ, and an unknown bandwidth falls back to 5MHZ, so the lookup never throws
        /// for unlisted names. For example, ("15kHz", "20MHz") returns 1271 from the subcarrier
        /// table.
        /// </summary>
        private double _FindStopX(Dictionary<string, Dictionary<string, double>> list, string scs, string cbw)
        {
            // Both keys are upper-cased first, so "30kHz" and "20MHz" from the combo boxes match
            // the table keys. Both arguments must be non-null for ToUpper.
            cbw = cbw.ToUpper();
            scs = scs.ToUpper();
            if (!list.ContainsKey(scs))
            {
                // 30KHZ is the fallback row for the subcarrier, RB and E-UTRA RB tables alike.
                scs = "30KHZ";
            }
            // The bandwidth is looked up in the row chosen above, after any spacing fallback.
            if (!list[scs].ContainsKey(cbw))
            {
                cbw = "5MHZ";
            }

            return list[scs][cbw];
        }
        /// <summary>
        /// Same lookup, keyed by E-UTRA bandwidth first. The fallbacks are 1.4MHZ and 5MHZ.
        /// </summary>
        private double _FindStopXENDC(Dictionary<string, Dictionary<string, double>> list, string eutrabw, string cbw)
        {
            // Upper-casing lets "1.4MHz" from the combo box find the "1.4MHZ" row.
            cbw = cbw.ToUpper();
            eutrabw = eutrabw.ToUpper();
            if (!list.ContainsKey(eutrabw))
            {
                eutrabw = "1.4MHZ";
            }
            if (!list[eutrabw].ContainsKey(cbw))
            {
                cbw = "5MHZ";
            }

            return list[eutrabw][cbw];
        }
        private double _GetSubCarrStopX(string cbw, string UlSCS)
        {
            // Rows are subcarrier spacings and columns are NR bandwidths. Each value is the X-axis
            // stop in subcarriers; for example, 30KHZ with 100MHZ gives 3275.
            var list = new Dictionary<string, Dictionary<string, double>>()
            {
                {"15KHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 299}
                        ,{"10MHZ", 623}
                        ,{"15MHZ", 947}
                        ,{"20MHZ", 1271}
                        ,{"25MHZ", 1595}
                        ,{"30MHZ", 1919}
                        ,{"40MHZ", 2591}
                        ,{"50MHZ", 3239}
                        ,{"60MHZ", 3239}
                        ,{"70MHZ", 3239}
                        ,{"80MHZ", 3239}
                        ,{"90MHZ", 3239}
                        ,{"100MHZ", 3239}
                    }
                }
                ,{"30KHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 131}
                        ,{"10MHZ", 287}
                        ,{"15MHZ", 455}
                        ,{"20MHZ", 611}
                        ,{"25MHZ", 779}
                        ,{"30MHZ", 935}
                        ,{"40MHZ", 1271}
                        ,{"50MHZ", 1595}
                        ,{"60MHZ", 1943}
                        ,{"70MHZ", 2267}
                        ,{"80MHZ", 2603}
                        ,{"90MHZ", 2939}
                        ,{"100MHZ", 3275}
                    }
                }
                ,{"60KHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 131}
                        ,{"10MHZ", 131}
                        ,{"15MHZ", 215}
                        ,{"20MHZ", 287}
                        ,{"25MHZ", 371}
                        ,{"30MHZ", 455}
                        ,{"40MHZ", 611}
                        ,{"50MHZ", 779}
                        ,{"60MHZ", 947}
                        ,{"70MHZ", 1115}
                        ,{"80MHZ", 1283}
                        ,{"90MHZ", 1451}
                        ,{"100MHZ", 1619}
                    }
                }
            };

            // The arguments go to _FindStopX in (spacing, bandwidth) order, the reverse of this
            // method's parameter order.
            return _FindStopX(list, UlSCS, cbw);
        }
        private double _GetRBStopX(string cbw, string UlSCS)
        {
            // X-axis stop in RBs for the in-band emissions graph. For example, 30KHZ with 20MHZ
            // gives 50.
            var list = new Dictionary<string, Dictionary<string, double>>()
            {
                {"15KHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 24}
                        ,{"10MHZ", 51}
                        ,{"15MHZ", 78}
                        ,{"20MHZ", 105}
                        ,{"25MHZ", 132}
                        ,{"30MHZ", 159}
                        ,{"40MHZ", 215}
                        ,{"50MHZ", 269}
                        ,{"60MHZ", 269}
                        ,{"70MHZ", 269}
                        ,{"80MHZ", 269}
                        ,{"90MHZ", 269}
                        ,{"100MHZ", 269}
                    }
                }
                ,{"30KHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 10}
                        ,{"10MHZ", 23}
                        ,{"15MHZ", 37}
                        ,{"20MHZ", 50}
                        ,{"25MHZ", 64}
                        ,{"30MHZ", 77}
                        ,{"40MHZ", 105}
                        ,{"50MHZ", 132}
                        ,{"60MHZ", 161}
                        ,{"70MHZ", 188}
                        ,{"80MHZ", 216}
                        ,{"90MHZ", 244}
                        ,{"100MHZ", 272}
                    }
                }
                ,{"60KHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 10}
                        ,{"10MHZ", 10}
                        ,{"15MHZ", 17}
                        ,{"20MHZ", 23}
                        ,{"25MHZ", 30}
                        ,{"30MHZ", 37}
                        ,{"40MHZ", 50}
                        ,{"50MHZ", 64}
                        ,{"60MHZ", 78}
                        ,{"70MHZ", 92}
                        ,{"80MHZ", 106}
                        ,{"90MHZ", 120}
                        ,{"100MHZ", 134}
                    }
                }
            };

            // Same argument order as in _GetSubCarrStopX.
            return _FindStopX(list, UlSCS, cbw);
        }
        /// <summary>
        /// Reuses _FindStopX, so an unknown spacing falls back to 30KHZ. The values sit 0.01 above
        /// whole RB counts. For example, 15KHZ with 1.4MHZ gives 5.01.
        /// </summary>
        private double _GetRBStopXEutra(string cbw, string UlSCS)
        {
            // Rows are subcarrier spacings and columns are E-UTRA bandwidths.
            // _GetIbEmmGraphInfoEutra passes 15KHZ unless the RB count is 0.
            var list = new Dictionary<string, Dictionary<string, double>>()
            {
                {"15KHZ",
                    new Dictionary<string, double>() {
                        {"1.4MHZ", 5.01}
                        ,{"3MHZ", 14.01}
                        ,{"5MHZ", 24.01}
                        ,{"10MHZ", 49.01}
                        ,{"15MHZ", 74.01}
                        ,{"20MHZ", 99.01}
                    }
                }
                ,{"30KHZ",
                    new Dictionary<string, double>() {
                        {"1.4MHZ", 2.01}
                        ,{"3MHZ", 7.01}
                        ,{"5MHZ", 13.01}
                        ,{"10MHZ", 24.01}
                        ,{"15MHZ", 37.01}
                        ,{"20MHZ", 49.01}
                    }
                }
                ,{"60KHZ",
                    new Dictionary<string, double>() {
                        {"1.4MHZ", 1.01}
                        ,{"3MHZ", 3.01}
                        ,{"5MHZ", 6.01}
                        ,{"10MHZ", 12.01}
                        ,{"15MHZ", 18.01}
                        ,{"20MHZ", 24.01}
                    }
                }
            };

            return _FindStopX(list, UlSCS, cbw);
        }
        private double _GetFreqStopXENDC(string cbw, string eutrabw)
        {
            // Rows are E-UTRA bandwidths and columns are NR bandwidths. Each value is the SEM and
            // spectrum half-width in EN-DC mode; for example, 20MHZ with 100MHZ gives 185.
            var list = new Dictionary<string, Dictionary<string, double>>()
            {
                {"1.4MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 14.6}
                        ,{"10MHZ", 22.1}
                        ,{"15MHZ", 29.6}
                        ,{"20MHZ", 37.1}
                        ,{"25MHZ", 44.6}
                        ,{"30MHZ", 52.1}
                        ,{"40MHZ", 67.1}
                        ,{"50MHZ", 82.1}
                        ,{"60MHZ", 97.1}
                        ,{"70MHZ", 112.1}
                        ,{"80MHZ", 127.1}
                        ,{"90MHZ", 142.1}
                        ,{"100MHZ", 157.1}
                    }
                }
                ,{"3MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 17}
                        ,{"10MHZ", 24.5}
                        ,{"15MHZ", 32}
                        ,{"20MHZ", 39.5}
                        ,{"25MHZ", 47}
                        ,{"30MHZ", 54.5}
                        ,{"40MHZ", 69.5}
                        ,{"50MHZ", 84.5}
                        ,{"60MHZ", 99.5}
                        ,{"70MHZ", 114.5}
                        ,{"80MHZ", 129.5}
                        ,{"90MHZ", 144.5}
                        ,{"100MHZ", 159.5}
                    }
                }
                ,{"5MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 20}
                        ,{"10MHZ", 27.5}
                        ,{"15MHZ", 35}
                        ,{"20MHZ", 42.5}
                        ,{"25MHZ", 50}
                        ,{"30MHZ", 57.5}
                        ,{"40MHZ", 72.5}
                        ,{"50MHZ", 87.5}
                        ,{"60MHZ", 102.5}
                        ,{"70MHZ", 117.5}
                        ,{"80MHZ", 132.5}
                        ,{"90MHZ", 147.5}
                        ,{"100MHZ", 162.5}
                    }
                }
               ,{"10MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 27.5}
                        ,{"10MHZ", 35}
                        ,{"15MHZ", 42.5}
                        ,{"20MHZ", 50}
                        ,{"25MHZ", 57.5}
                        ,{"30MHZ", 65}
                        ,{"40MHZ", 80}
                        ,{"50MHZ", 95}
                        ,{"60MHZ", 110}
                        ,{"70MHZ", 125}
                        ,{"80MHZ", 140}
                        ,{"90MHZ", 155}
                        ,{"100MHZ", 170}
                    }
                }
              ,{"15MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 35}
                        ,{"10MHZ", 42.5}
                        ,{"15MHZ", 50}
                        ,{"20MHZ", 57.5}
                        ,{"25MHZ", 65.5}
                        ,{"30MHZ", 72.5}
                        ,{"40MHZ", 87.5}
                        ,{"50MHZ", 102.5}
                        ,{"60MHZ", 117.5}
                        ,{"70MHZ", 132.5}
                        ,{"80MHZ", 147.5}
                        ,{"90MHZ", 162.5}
                        ,{"100MHZ", 177.5}
                    }
                }
               ,{"20MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 42.5}
                        ,{"10MHZ", 50}
                        ,{"15MHZ", 57.5}
                        ,{"20MHZ", 65}
                        ,{"25MHZ", 72.5}
                        ,{"30MHZ", 80}
                        ,{"40MHZ", 95}
                        ,{"50MHZ", 110}
                        ,{"60MHZ", 125}
                        ,{"70MHZ", 140}
                        ,{"80MHZ", 155}
                        ,{"90MHZ", 170}
                        ,{"100MHZ", 185}
                    }
                }
            };

            // _FindStopXENDC takes the E-UTRA bandwidth before the NR bandwidth.
            return _FindStopXENDC(list, eutrabw, cbw);
        }
        private double _GetObwStopXENDC(string cbw, string eutrabw)
        {
            // Same layout, for the OBW half-width. For example, a 10MHZ E-UTRA bandwidth with
            // 40MHZ NR gives 50.
            var list = new Dictionary<string, Dictionary<string, double>>()
            {
                {"1.4MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 6.4001}
                        ,{"10MHZ", 11.4}
                        ,{"15MHZ", 16.4}
                        ,{"20MHZ", 21.4}
                        ,{"25MHZ", 26.4}
                        ,{"30MHZ", 31.4}
                        ,{"40MHZ", 41.4}
                        ,{"50MHZ", 51.4}
                        ,{"60MHZ", 61.4}
                        ,{"70MHZ", 71.4}
                        ,{"80MHZ", 81.4}
                        ,{"90MHZ", 91.4}
                        ,{"100MHZ", 101.4}
                    }
                }
                ,{"3MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 8}
                        ,{"10MHZ", 13}
                        ,{"15MHZ", 18}
                        ,{"20MHZ", 23}
                        ,{"25MHZ", 28}
                        ,{"30MHZ", 33}
                        ,{"40MHZ", 43}
                        ,{"50MHZ", 53}
                        ,{"60MHZ", 63}
                        ,{"70MHZ", 73}
                        ,{"80MHZ", 83}
                        ,{"90MHZ", 93}
                        ,{"100MHZ", 103}
                    }
                }
                ,{"5MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 10}
                        ,{"10MHZ", 15}
                        ,{"15MHZ", 20}
                        ,{"20MHZ", 25}
                        ,{"25MHZ", 30}
                        ,{"30MHZ", 35}
                        ,{"40MHZ", 45}
                        ,{"50MHZ", 55}
                        ,{"60MHZ", 65}
                        ,{"70MHZ", 75}
                        ,{"80MHZ", 85}
                        ,{"90MHZ", 95}
                        ,{"100MHZ", 105}
                    }
                }
               ,{"10MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 15}
                        ,{"10MHZ", 20}
                        ,{"15MHZ", 25}
                        ,{"20MHZ", 30}
                        ,{"25MHZ", 35}
                        ,{"30MHZ", 40}
                        ,{"40MHZ", 50}
                        ,{"50MHZ", 60}
                        ,{"60MHZ", 70}
                        ,{"70MHZ", 80}
                        ,{"80MHZ", 90}
                        ,{"90MHZ", 100}
                        ,{"100MHZ", 110}
                    }
                }
              ,{"15MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 20}
                        ,{"10MHZ", 25}
                        ,{"15MHZ", 30}
                        ,{"20MHZ", 35}
                        ,{"25MHZ", 40}
                        ,{"30MHZ", 45}
                        ,{"40MHZ", 55}
                        ,{"50MHZ", 65}
                        ,{"60MHZ", 75}
                        ,{"70MHZ", 85}
                        ,{"80MHZ", 95}
                        ,{"90MHZ", 105}
                        ,{"100MHZ", 115}
                    }
                }
               ,{"20MHZ",
                    new Dictionary<string, double>() {
                        {"5MHZ", 25}
                        ,{"10MHZ", 30}
                        ,{"15MHZ", 35}
                        ,{"20MHZ", 40}
                        ,{"25MHZ", 45}
                        ,{"30MHZ", 50}
                        ,{"40MHZ", 60}
                        ,{"50MHZ", 70}
                        ,{"60MHZ", 80}
                        ,{"70MHZ", 90}
                        ,{"80MHZ", 100}
                        ,{"90MHZ", 110}
                        ,{"100MHZ", 123}
                    }
                }
            };

            return _FindStopXENDC(list, eutrabw, cbw);
        }
        private GraphInfo _GetSemGraphInfo()
        {
            // The same half-width sets both ends of the X axis.
            double graphRange = _GetSemGraphRange();
            var gInfo = new GraphInfo()
            {
                StartY = -120,
                StopY = 30,
                StartX = graphRange * -1,
                StopX = graphRange,
                LabelY = "[dBm]",
                LabelX = "Frequency[MHz]",
                LabelFormatY = "F2",
                LabelFormatX = "F3",
            };
            // (30 − (−120)) / 10 = 15 dB per tick.
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            // Ten X ticks span the full width. A half-width of 35 gives a step of 7 MHz.
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;


            return gInfo;
        }
        /// <summary>
        /// Returns the half-width of the SEM axis in MHz, so the axis spans −x to +x. For example,
        /// 20MHz in NR mode gives x = 35, an axis from −35 to +35. The string comparisons use the
        /// mixed-case names such as "5MHz", exactly as in the combo boxes. In any mode other than
        /// "NR", the value comes from the EN-DC table for the selected E-UTRA bandwidth.
        /// </summary>
        private double _GetSemGraphRange()
        {
            double x = 0;
            string ch = "";

            // The NR bandwidth comes from the cache, while the mode and the E-UTRA bandwidth below
            // are read live from the combo boxes.
            ch = _SelectedCbwName;


            // Every listed NR value equals 1.5 × bandwidth + 5: 5MHz gives 12.5 and 100MHz gives
            // 155.
            if(ExSpecificAnalysisControl.SelectedName(SegENDC.ENDCmeasmode) == "NR"){
                if (ch == "5MHz")
                {
                    x = 12.5;
                }
                else if (ch == "10MHz")
                {
                    x = 20;
                }
                else if (ch == "15MHz")
                {
                    x = 27.5;
                }
                else if (ch == "20MHz")
                {
                    x = 35;
                }
                else if (ch == "25MHz")
                {
                    x = 42.5;
                }
                else if (ch == "30MHz")
                {
                    x = 50;
                }
                else if (ch == "40MHz")
                {
                    x = 65;
                }
                else if (ch == "50MHz")
                {
                    x = 80;
                }
                else if (ch == "60MHz")
                {
                    x = 95;
                }
                else if (ch == "70MHz")
                {
                    x = 110;
                }
                else if (ch == "80MHz")
                {
                    x = 125;
                }
                else if (ch == "90MHz")
                {
                    x = 140;
                }
                else if (ch == "100MHz")
                {
                    x = 155;
                }
                else
                {
                    // Bandwidth names that are not listed, including a null cache, get a fixed
                    // half-width.
                    x = 105.38;
                }
            }else{
                // Only here does the E-UTRA bandwidth come from the live combo box instead of the
                // cache.
                x = _GetFreqStopXENDC(_SelectedCbwName, ExSpecificAnalysisControl.SelectedName(SegENDC.EutraCbw));
            }

            return x;
        }

        /// <summary>
        /// Sets the Y range from the scale box, with 50 for unknown values, and the X range from
        /// the subcarrier table for the current bandwidth and spacing. Ticks divide each axis into
        /// 10 steps.
        /// </summary>
        private GraphInfo _GetEvmGraphInfo()
        {
            double yscale = 50;

            // The scale comes from the live combo box. Unknown values use 50, the same as the
            // initial value.
            switch (ExSpecificAnalysisControl.SelectedName(SegGraphModulationAnalysis.Scale).ToString())
            {
                case "10":
                    yscale = 10;
                    break;
                case "20":
                    yscale = 20;
                    break;
                case "50":
                    yscale = 50;
                    break;
                default:
                    yscale = 50;
                    break;
            }

            // The X axis runs from 0 to the subcarrier stop for the cached bandwidth and the live
            // spacing.
            var gInfo = new GraphInfo()
            {
                StartY = 0,
                StopY = yscale,
                StartX = 0,
                StopX = _GetSubCarrStopX(_SelectedCbwName, ExSpecificAnalysisControl.SelectedName(SegCell.UlSubcarrierSpacing)),
                LabelY = "[%]",
                LabelX = "[Subcarrier]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };
            // For example, scale 20 gives 2 % per tick, and a stop of 1271 gives 127.1 subcarriers
            // per tick.
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

            return gInfo;
        }

        private GraphInfo _GetPErrGraphInfo()
        {
            double yscale = 50;

            switch (ExSpecificAnalysisControl.SelectedName(SegGraphModulationAnalysis.Scale).ToString())
            {
                case "10":
                    yscale = 10;
                    break;
                case "20":
                    yscale = 20;
                    break;
                case "50":
                    yscale = 50;
                    break;
                default:
                    yscale = 50;
                    break;
            }

            // Phase error is symmetric around zero. Scale 10 gives −10 to 10 degrees with 2-degree
            // ticks.
            var gInfo = new GraphInfo()
            {
                StartY = -1 * yscale,
                StopY = yscale,
                StartX = 0,
                StopX = _GetSubCarrStopX(_SelectedCbwName, ExSpecificAnalysisControl.SelectedName(SegCell.UlSubcarrierSpacing)),
                LabelY = "[deg.]",
                LabelX = "[Subcarrier]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };

            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

            return gInfo;
        }

        private GraphInfo _GetMErrGraphInfo()
        {
            double yscale = 50;

            switch (ExSpecificAnalysisControl.SelectedName(SegGraphModulationAnalysis.Scale).ToString())
            {
                case "10":
                    yscale = 10;
                    break;
                case "20":
                    yscale = 20;
                    break;
                case "50":
                    yscale = 50;
                    break;
                default:
                    yscale = 50;
                    break;
            }

            // Same symmetric range as the phase error graph, in percent.
            var gInfo = new GraphInfo()
            {
                StartY = -1 * yscale,
                StopY = yscale,
                StartX = 0,
                StopX = _GetSubCarrStopX(_SelectedCbwName, ExSpecificAnalysisControl.SelectedName(SegCell.UlSubcarrierSpacing)),
                LabelY = "[%]",
                LabelX = "[Subcarrier]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };

            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

            return gInfo;
        }

        /// <summary>
        /// Scale "50" gives −45 to 5 and anything else gives −90 to 10. The Y label uses the unit
        /// cached at the last apply.
        /// </summary>
        private GraphInfo _GetIbEmmGraphInfo()
        {
            double YMin = -90;
            double YMax = 10;

            // Scale "100" and unknown values both give −90 to 10.
            switch (ExSpecificAnalysisControl.SelectedName(SegGraphInBandEmissions.Scale).ToString())
            {
                case "100":
                    YMin = -90;
                    YMax = 10;
                    break;
                case "50":
                    YMin = -45;
                    YMax = 5;
                    break;
                default:
                    YMin = -90;
                    YMax = 10;
                    break;
            }


            // The X axis stops at the RB count for the cached bandwidth and the live spacing.
            var gInfo = new GraphInfo()
            {
                StartY = YMin,
                StopY = YMax,
                StartX = 0,
                StopX = _GetRBStopX(_SelectedCbwName, ExSpecificAnalysisControl.SelectedName(SegCell.UlSubcarrierSpacing)),
                LabelY = "[" + _SelectedUnit + "]",
                LabelX = "[RB]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };

            // For example, scale 50 gives (5 − (−45)) / 10 = 5 dB per tick.
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

            return gInfo;
        }

        private GraphInfo _GetIbEmmGraphInfoEutra()
        {
            double YMin = -90;
            double YMax = 10;
            string scs;

            // Same scale rules as the NR in-band emissions graph.
            switch (ExSpecificAnalysisControl.SelectedName(SegGraphInBandEmissionsEutra.Scale).ToString())
            {
                case "100":
                    YMin = -90;
                    YMax = 10;
                    break;
                case "50":
                    YMin = -45;
                    YMax = 5;
                    break;
                default:
                    YMin = -90;
                    YMax = 10;
                    break;
            }

            // When the E-UTRA RB count is 0, the NR subcarrier spacing picks the table column.
            // Otherwise the 15KHZ column is used.
            if(SegENDC.EutraNumberOfRB == 0)
            {
                // The spacing name here is mixed case, such as "30kHz". _FindStopX upper-cases it.
                scs = ExSpecificAnalysisControl.SelectedName(SegCell.UlSubcarrierSpacing);
            }
            else
            {
                scs = "15KHZ";
            }

            // Both the E-UTRA bandwidth and the unit come from the cache, which holds values only
            // with EN-DC support.
            var gInfo = new GraphInfo()
            {
                StartY = YMin,
                StopY = YMax,
                StartX = 0,
                StopX = _GetRBStopXEutra(_SelectedCbwNameEutra, scs),
                LabelY = "[" + _SelectedUnitEutra + "]",
                LabelX = "[RB]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };

            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            // Short ranges get 2 ticks instead of 10, so that fractional RB labels are not
            // crowded. For example, a StopX of 5.01 gives a step of 2.505.
            if (gInfo.StopX < 10)
            {
                gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 2;
            }
            else
            {
                // From 10 RBs up, ten ticks are used. For example, 24.01 gives a step of 2.401.
                gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;
            }

            return gInfo;
        }

        private GraphInfo _GetSpectrumFlatnessGraphInfo()
        {
            double yscale = 5;

            // Unknown scales fall back to 5, giving −5 to 5 dB.
            switch (ExSpecificAnalysisControl.SelectedName(SegGraphSpectrumFlatness.Scale).ToString())
            {
                case "5":
                    yscale = 5;
                    break;
                case "10":
                    yscale = 10;
                    break;
                default:
                    yscale = 5;
                    break;
            }

            var gInfo = new GraphInfo()
            {
                StartY = -1 * yscale,
                StopY = yscale,
                StartX = 0,
                StopX = _GetSubCarrStopX(_SelectedCbwName, ExSpecificAnalysisControl.SelectedName(SegCell.UlSubcarrierSpacing)),
                LabelY = "[dB]",
                LabelX = "[Subcarrier]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };
            // Scale 10 gives 20 / 10 = 2 dB per tick.
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

            return gInfo;
        }

        private GraphInfo _GetObwGraphInfo()
        {
            double graphRange = _GetObwGraphRange();
            // OBW uses a fixed range of −100 to 0 dB and the half-width from _GetObwGraphRange.
            var gInfo = new GraphInfo()
            {
                StartY = -100,
                StopY = 0,
                StartX = graphRange * -1,
                StopX = graphRange,
                LabelY = "[dB]",
                LabelX = "Frequency[MHz]",
                LabelFormatY = "F2",
                LabelFormatX = "F3",
            };

            // 10 dB per tick.
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

            return gInfo;
        }
        /// <summary>
        /// Half-width of the OBW axis in MHz. In NR mode it equals the channel bandwidth, with
        /// unmatched names using 100. Otherwise it comes from the EN-DC OBW table.
        /// </summary>
        private double _GetObwGraphRange()
        {
            //スパンは使用しない
            double x = 0;

            string ch = "";

            // The NR bandwidth comes from the cache. The mode test and the E-UTRA bandwidth are
            // read live.
            ch = _SelectedCbwName;

            // In NR mode the half-width equals the bandwidth in MHz, so 40MHz gives an axis from
            // −40 to 40.
            if (ExSpecificAnalysisControl.SelectedName(SegENDC.ENDCmeasmode) == "NR"){
                if (ch == "5MHz")
                {
                    x = 5;
                }
                else if (ch == "10MHz")
                {
                    x = 10;
                }
                else if (ch == "15MHz")
                {
                    x = 15;
                }
                else if (ch == "20MHz")
                {
                    x = 20;
                }
                else if (ch == "25MHz")
                {
                    x = 25;
                }
                else if (ch == "30MHz")
                {
                    x = 30;
                }
                else if (ch == "40MHz")
                {
                    x = 40;
                }
                else if (ch == "50MHz")
                {
                    x = 50;
                }
                else if (ch == "60MHz")
                {
                    x = 60;
                }
                else if (ch == "70MHz")
                {
                    x = 70;
                }
                else if (ch == "80MHz")
                {
                    x = 80;
                }
                else if (ch == "90MHz")
                {
                    x = 90;
                }
                else if (ch == "100MHz")
                {
                    x = 100;
                }
                else
                {
                    // Unlisted names use 100, the widest value in the list.
                    x = 100;
                }
            }else{
                x = _GetObwStopXENDC(_SelectedCbwName, ExSpecificAnalysisControl.SelectedName(SegENDC.EutraCbw));
            }

            return x;
        }
        private GraphInfo _GetTimeDGraphInfo()
        {
            // Fixed ranges. Nothing here depends on the selections.
            var gInfo = new GraphInfo()
            {
                StartY = -80,
                StopY = 30,
                StartX = -1,
                StopX = 10,
                LabelY = "[dBm]",
                LabelX = "Time[msec]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };
            // The time axis runs from −1 to 10 ms in 11 ticks, one step of 1 ms each.
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 11;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 11;

            return gInfo;
        }

        /// <summary>
        /// The spectrum graph uses the SEM range, so both share the same frequency span.
        /// </summary>
        private GraphInfo _GetFreqDGraphInfo()
        {
            double graphRange = _GetSemGraphRange();
            var gInfo = new GraphInfo()
            {
                StartY = -120,
                StopY = 30,
                StartX = graphRange * -1,
                StopX = graphRange,
                LabelY = "[dBm]",
                LabelX = "Frequency[MHz]",
                LabelFormatY = "F2",
                LabelFormatX = "F3",
            };

            // Same Y range and tick count as the SEM graph: 15 dB per tick.
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

            return gInfo;
        }

        #region "Load and Save"
        /// <summary>
        /// The settings file handlers receive this panel, so loading writes straight into the
        /// segments. The default file name for saving is "NR Settings.xml".
        /// </summary>
        public override void ClickLoadSettings()
        {
            // The loader receives the file name chosen through LoadSettings and this panel as its
            // target.
            LoadSettings(filename => NRSettings.Load(filename, this));
        }
        public override void ClickSaveSettings()
        {
            // Save and Save As use the same writer and the same default name. Only the base method
            // called differs.
            SaveSettings(filename => NRSettings.Save(this, filename), "NR Settings.xml");
        }
        public override void ClickSaveAsSettings()
        {
            SaveAsSettings(filename => NRSettings.Save(this, filename), "NR Settings.xml");
        }

        //Applet Linkage
        #region "VsgFrequency"
        public void SetVsgFrequency(double ChFreq)
        {
            // Forwards the channel frequency to NRSettings together with the panel.
            NRSettings.SetVsgFreq(this, ChFreq);
        }
        #endregion

        #endregion

        #region "Properties state color"
        /// <summary>
        /// Colours each segment using the same model, version and ENDC gates as _InitSegments. A
        /// segment that was never added is therefore never touched.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // Port colouring follows the same model test as _InitSegments.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A"){
                SegPort00.SetPropertyStateColor();
            } else if (MODEL_NUMBER == "MU887002A") {
                SegPort.SetPropertyStateColor();
            }
            SegBand.SetPropertyStateColor();
            SegUplinkFreqLevel.SetPropertyStateColor();
            SegDownlinkFreqLevel.SetPropertyStateColor();
            SegCell.SetPropertyStateColor();
            SegSignal.SetPropertyStateColor();
            SegUlRmc.SetPropertyStateColor();
            SegPhysical.SetPropertyStateColor();

            if (checkAplVer() >= VER_02_10_15A){
                SegTxMeasurement.SetPropertyStateColor();
            }

            if (VER_ENDC){
                SegENDC.SetPropertyStateColor();
            }
            SegTrigger.SetPropertyStateColor();
            SegArbNR.SetPropertyStateColor();
            SegMeasurement.SetPropertyStateColor();
            // Of the graph segments, only modulation analysis, spectrum, time domain and frequency
            // domain are coloured here.
            SegGraphModulationAnalysis.SetPropertyStateColor();
            SegGraphSpectrum.SetPropertyStateColor();
            SegGraphTimeDomain.SetPropertyStateColor();
            SegGraphFreqDomain.SetPropertyStateColor();
        }

        /// <summary>
        /// Resets the per-segment property state before an apply. SegBand is not reset here but is
        /// coloured in SetPropertyStateColor. Any exception is swallowed, so a failure here never
        /// blocks the apply.
        /// </summary>
        public override void InitPropertyState()
        {
            // The whole reset runs in one try block, so an exception skips every segment after the
            // one that threw.
            try
            {
                if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A"){
                    SegPort00.InitPropertyState();
                } else if (MODEL_NUMBER == "MU887002A") {
                    SegPort.InitPropertyState();
                }
                // The same version and EN-DC gates as in _InitSegments apply, so segments that
                // were never added are left alone.
                if (checkAplVer() >= VER_02_10_15A){
                    SegTxMeasurement.InitPropertyState();
                }
                SegUplinkFreqLevel.InitPropertyState();
                SegDownlinkFreqLevel.InitPropertyState();
                SegCell.InitPropertyState();
                SegSignal.InitPropertyState();
                SegUlRmc.InitPropertyState();
                SegPhysical.InitPropertyState();
                if (VER_ENDC){
                    SegENDC.InitPropertyState();
                }
                SegTrigger.InitPropertyState();
                SegArbNR.InitPropertyState();
                SegMeasurement.InitPropertyState();
                SegGraphModulationAnalysis.InitPropertyState();
                SegGraphSpectrum.InitPropertyState();
                SegGraphTimeDomain.InitPropertyState();
                SegGraphFreqDomain.InitPropertyState();
            }
            catch (Exception)
            {
            }
            
        }
        #endregion

        /// <summary>
        /// Only the VSG and ARB NR segments receive the button-disable callback.
        /// </summary>
        public override void SetDisableButtonsAction(Action action)
        {
            // SegVsg receives the callback even though it is never added to the panel.
            SegVsg.SetDisableButtonsAction(action); 
            SegArbNR.SetDisableButtonsAction(action);
        }
    }
}
