/*
 * Runs the W-CDMA measurement panel against the instrument. On construction it opens the
 * application on the instrument and reads the model number. It then loads the current setup into
 * its properties, builds the segments the model calls for, attaches graphs to those segments and
 * registers every result table. The model number read first decides which port segment exists, and
 * later which port segment has its state reset and coloured. ApplySettings resets the per-property
 * state flags, writes the panel and then the segments, and colours each property by its flag. Each
 * measurement cycle fills the result tables, times that work for the status bar, and then redraws
 * the enabled graphs.
 */
using System;
using System.Diagnostics;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using CellularSegmentSem = Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI.SegmentSem;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Wcdma
{
    /// <summary>
    /// W-CDMA control panel. The constructor reads the current setup from the instrument, builds the
    /// segments and graphs, and fills every result table once. Apply writes the setup back.
    /// </summary>
    public class PanelWcdma : BasePanel
    {
        /// <summary>
        /// Per-property state flags, one per editable property. InitPropertyState sets them all
        /// back to true before each apply. SetPropertyStateColor hands each flag to the colouring
        /// of its property.
        /// </summary>
        public bool UplinkChannelState = true;
        public bool DownlinkChannelState = true;
        public bool BandState = true;
        public bool FrequencyState = true;
        public bool InputLevelState = true;
        public bool ULConfigurationState = true;
        public bool ScramblingCodeState = true;
        public bool LongSpanCodeSearchState = true;

        /// <summary>
        /// Backing fields for the notifying properties below. Each setter writes its field and
        /// raises a change only when the new value differs.
        /// </summary>
        private int _UplinkChannel;
        private int _DownlinkChannel;
        private double _Frequency;
        private double _InputLevel;
        private string _ScramblingCode;
        private OnOffSelector _LongSpanCodeSearch;

        #region Segment

        /// <summary>
        /// The port, VSG, fundamental, OBW and SEM segments are created here, but they join the
        /// panel only in _InitSegments. Only one of the two port segments is ever added, chosen by
        /// MODEL_NUMBER.
        /// </summary>
        public Gsm.SegmentPort SegPort = new Gsm.SegmentPort();
        public SegmentPort00 SegPort00 = new SegmentPort00();
        public SegmentVsgAWGN SegVsg = new SegmentVsgAWGN();
        public SegmentFundamental SegFundamental = new SegmentFundamental();
        public SegmentObw SegObw = new SegmentObw();
        public CellularSegmentSem SegSem = new CellularSegmentSem();
        /// <summary>
        /// SegMod has no settings of its own here. It only hosts the constellation and the three
        /// error-versus-chip graphs built in _InitGraphs.
        /// </summary>
        public BaseSegment SegMod = new BaseSegment("Modulation Analysis");

        #endregion

        #region Graphs
        /// <summary>
        /// These stay null until _InitGraphs runs, so _DrawGraphs must not be called before it.
        /// </summary>
        private BaseCellularGraph _GraphSem;
        private BaseCellularGraph _GraphObw;
        private GraphScatter _GraphIq;
        private BaseCellularGraph _GraphEvm;
        private BaseCellularGraph _GraphPhaseError;
        private BaseCellularGraph _GraphMagnitudeError;
        #endregion

        #region FundamentalResults

        /// <summary>
        /// Each result carries a display name and a composite format string for its value. "{0:F2}"
        /// shows two decimals, so 23.456 becomes "23.46".
        /// </summary>
        private FundamentalResult _FdmtlPm_TxPower = new FundamentalResult("Tx Power[dBm]", "{0:F2}");
        private FundamentalResult _FdmtlPm_FilteredPower = new FundamentalResult("Filtered Power[dBm]", "{0:F2}");

        private FundamentalResult _FdmtlFe_CarrierFrequency = new FundamentalResult("Carrier Frequency[Hz]", "{0:F0}");
        private FundamentalResult _FdmtlFe_FrequencyError_ppm = new FundamentalResult("Frequency Error[ppm]", "{0:F2}");
        private FundamentalResult _FdmtlFe_FrequencyError_Hz = new FundamentalResult("Frequency Error[Hz]", "{0:F1}");

        private FundamentalResult _FdmtlObw_OccupiedBandwidth = new FundamentalResult("OBW[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlObw_UpperFrequency = new FundamentalResult("Upper Frequency[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlObw_LowerFrequency = new FundamentalResult("Lower Frequency[MHz]", "{0:F3}");
        private FundamentalResult _FdmtlObw_Center = new FundamentalResult("Center Frequency[MHz]", "{0:F3}");

        /// <summary>
        /// The SEM families are built as four-element arrays by _CreateResults, one element per
        /// offset F1 to F4. Their elements are passed one by one to GetFDM_SEM and to the table.
        /// </summary>
        private FundamentalResult _FdmtlSem_Judgement = new FundamentalResult("Judgment", "{0:F2}");
        private FundamentalResult[] _FdmtlSem_PeakLower = _CreateResults("Peak Level F{0} (Lower)[dBm]", "{0:F2}");
        private FundamentalResult[] _FdmtlSem_PeakFreqLower = _CreateResults("Peak Frequency F{0} (Lower)[MHz]", "{0:F3}");
        private FundamentalResult[] _FdmtlSem_PeakUpper = _CreateResults("Peak Level F{0} (Upper)[dBm]", "{0:F2}");
        private FundamentalResult[] _FdmtlSem_PeakFreqUpper = _CreateResults("Peak Frequency F{0} (Upper)[MHz]", "{0:F3}");
        private FundamentalResult[] _FdmtlSem_MarginLower = _CreateResults("Template Margin F{0} (Lower)[dB]", "{0:F2}");
        private FundamentalResult[] _FdmtlSem_MarginFreqLower = _CreateResults("Template Margin Frequency F{0} (Lower)[MHz]", "{0:F3}");
        private FundamentalResult[] _FdmtlSem_MarginUpper = _CreateResults("Template Margin F{0} (Upper)[dB]", "{0:F2}");
        private FundamentalResult[] _FdmtlSem_MarginFreqUpper = _CreateResults("Template Margin Frequency F{0} (Upper)[MHz]", "{0:F3}");

        private FundamentalResult _FdmtlAclr_M2 = new FundamentalResult("-10MHz[dB]", "{0:F2}");
        private FundamentalResult _FdmtlAclr_M1 = new FundamentalResult("-5MHz[dB]", "{0:F2}");
        private FundamentalResult _FdmtlAclr_P1 = new FundamentalResult("+5MHz[dB]", "{0:F2}");
        private FundamentalResult _FdmtlAclr_P2 = new FundamentalResult("+10MHz[dB]", "{0:F2}");

        private FundamentalResult _FdmtlMa_EVM = new FundamentalResult("EVM[%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_PeakVectorError = new FundamentalResult("Peak Vector Error[%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_PhaseError = new FundamentalResult("Phase Error[degree]", "{0:F2}");
        private FundamentalResult _FdmtlMa_MagnitudeError = new FundamentalResult("Magnitude Error[%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_OriginOffset = new FundamentalResult("Origin Offset[dB]", "{0:F2}");
        private FundamentalResult _FdmtlMa_IQImbalance = new FundamentalResult("IQ Imbalance[%]", "{0:F2}");
        private FundamentalResult _FdmtlMa_TimingError = new FundamentalResult("Timing Error[chip]", "{0:F3}");
        private FundamentalResult _FdmtlMa_PowerRatio = new FundamentalResult("Power Ratio[dB]", "{0:F2}");

        private FundamentalResult _FdmtlPcde_PeakCodeDomainError = new FundamentalResult("Peak Code Domain Error[dB]", "{0:F2}");

        private FundamentalResult _FdmtlPd_PhaseDiscontinuity = new FundamentalResult("Phase Discontinuity[degree]", "{0:F2}");
        private FundamentalResult _FdmtlPd_FrequencyError_ppm = new FundamentalResult("Frequency Error[ppm]", "{0:F2}");
        private FundamentalResult _FdmtlPd_FrequencyError_Hz = new FundamentalResult("Frequency Error[Hz]", "{0:F1}");
        private FundamentalResult _FdmtlPd_EVM = new FundamentalResult("EVM[%]", "{0:F2}");

        /// <summary>
        /// One row per channel, in the order DPCCH, DPDCH, HS-DPCCH, E-DPCCH, E-DPDCH1 to 4; each row
        /// holds the relative code domain error, the CDP ratio and the ECDP.
        /// </summary>
        private static readonly string[] RcdeChannels = { "DPCCH", "DPDCH", "HS-DPCCH", "E-DPCCH", "E-DPDCH1", "E-DPDCH2", "E-DPDCH3", "E-DPDCH4" };
        /// <summary>
        /// Rows follow RcdeChannels and columns are RCDE, CDP ratio and ECDP. Every element is null
        /// until _InitFundamentals fills it, so that method must run before any read or reset.
        /// </summary>
        private FundamentalResult[,] _FdmtlRcde = new FundamentalResult[8, 3];

        #endregion

        #region Properties

        [ReNaming(DisplayedText = "Uplink Channel(CH)")]
        public int UplinkChannel
        {
            get { return _UplinkChannel; }
            set
            {
                // The change check means writing the value already held raises no notification.
                if (_UplinkChannel != value)
                {
                    _UplinkChannel = value;
                    OnPropertyChanged(() => UplinkChannel);
                }
            }
        }

        [ReNaming(DisplayedText = "Downlink Channel(CH)")]
        public int DownlinkChannel
        {
            get { return _DownlinkChannel; }
            set
            {
                if (_DownlinkChannel != value)
                {
                    _DownlinkChannel = value;
                    OnPropertyChanged(() => DownlinkChannel);
                }
            }
        }

        public SpecificAnalysisControl Band { get; set; }

        [ReNaming(DisplayedText = "Frequency(MHz)")]
        [NumericEntry(6, 1)]
        public double Frequency
        {
            get { return _Frequency; }
            set
            {
                // Exact double comparison: any difference, however small, counts as a change and
                // is notified.
                if (_Frequency != value)
                {
                    _Frequency = value;
                    OnPropertyChanged(() => Frequency);
                }
            }
        }

        [ReNaming(DisplayedText = "Input Level(dBm)")]
        [NumericEntry(1, 1)]
        public double InputLevel
        {
            get { return _InputLevel; }
            set
            {
                if (_InputLevel != value)
                {
                    _InputLevel = value;
                    OnPropertyChanged(() => InputLevel);
                }
            }
        }

        public SpecificAnalysisControl ULConfiguration { get; set; }

        [ReNaming(DisplayedText = "Scrambling Code")]
        public string ScramblingCode
        {
            get { return _ScramblingCode; }
            set
            {
                // String inequality here is ordinal and null-aware, so changing from null to a
                // value notifies.
                if (_ScramblingCode != value)
                {
                    _ScramblingCode = value;
                    OnPropertyChanged(() => ScramblingCode);
                }
            }
        }

        [ReNaming(DisplayedText = "Long Span Code Search")]
        public OnOffSelector LongSpanCodeSearch
        {
            get { return _LongSpanCodeSearch; }
            set
            {
                if (_LongSpanCodeSearch != value)
                {
                    _LongSpanCodeSearch = value;
                    OnPropertyChanged(() => LongSpanCodeSearch);
                }
            }
        }

        #endregion

        /// <summary>
        /// Empty until InitialAppication reads it from the instrument. If the reply matches none of
        /// the model strings checked below, no port segment is added, reset or coloured.
        /// </summary>
        public string MODEL_NUMBER = string.Empty;

        public PanelWcdma()
            : base("WCDMA")
        {
            // The order matters. MODEL_NUMBER must be known before _InitPanel and _InitSegments
            // branch on it. Graphs and result tables must exist before the two draw calls read
            // from the instrument into them. Passing true makes the first fill read every family
            // regardless of its enable switch.
            InitialAppication();
            _InitPanel();
            _InitSegments();
            _InitGraphs();
            _InitFundamentals();
            _DrawFundamentals(true);
            _DrawGraphs();
        }

        /// <summary>
        /// Static because it is called from instance field initializers, which cannot call instance
        /// methods. It always returns four results, with the name numbered from 1. For example,
        /// "Peak Level F{0} (Lower)[dBm]" yields "Peak Level F1 (Lower)[dBm]" through "Peak Level
        /// F4 (Lower)[dBm]".
        /// </summary>
        private static FundamentalResult[] _CreateResults(string nameFormat, string format)
        {
            var results = new FundamentalResult[4];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = new FundamentalResult(string.Format(nameFormat, i + 1), format);
            }
            return results;
        }

        public void InitialAppication()
        {
            // The application must be opened on the instrument before any query. The model number
            // read next drives every model-dependent branch in this class.
            VisaWcdma.InitialApplication(VisaSrcName, "Cellular", "WCDMA");
            MODEL_NUMBER = VisaWcdma.GetModelNumber();
        }

        public void _InitPanel()
        {
            // The display names are the instrument's own tokens: ApplySettings sends SelectedName.
            ULConfiguration = Ar2ComboBox.Create("UL Configuration", new string[] { "RMC", "HSDPA", "HSUPA" });
            Band = Ar2ComboBox.Create("Band", new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "19", "20", "21", "22", "25", "26" });

            // Values go through the property setters. A reading equal to the field's default, such
            // as channel 0, therefore raises no change notification.
            UplinkChannel = VisaWcdma.GetULChannel();
            DownlinkChannel = VisaWcdma.GetDLChannel();
            // The instrument reports the frequency in Hz and the panel shows MHz. For example,
            // 1950000000 becomes 1950.0.
            Frequency = VisaWcdma.GetFrequency() / 1000000.0;
            InputLevel = VisaWcdma.GetInputLevel();
            ULConfiguration.SelectItemByValue(VisaWcdma.GetULConfiglation());
            Band.SelectItemByValue(VisaWcdma.GetBand());
            ScramblingCode = VisaWcdma.GetScramblingCode();
            // Only an exact "ON" reply selects On. Any other reply, including a differently cased
            // one, selects Off.
            LongSpanCodeSearch = (VisaWcdma.GetLongSpanCodeSearch() == "ON") ? OnOffSelector.On : OnOffSelector.Off;

            LoadPortSetting();
        }

        private void LoadPortSetting()
        {
            // Only this model has its output port list read back into the port segment. The other
            // models skip this step.
            if (MODEL_NUMBER == "MU887002A")
            {
                int input;
                int output;
                string outputList;
                VisaWcdma.GetPort(out input, out output, out outputList);
                // A comma is prepended before the list is handed over. For example, a reply of
                // "1,2" becomes ",1,2". The list is passed by ref, so Set_OutputPort may change
                // it.
                outputList = ',' + outputList;
                SegPort.OutputPortForm.Set_OutputPort(ref outputList);
            }
        }

        public void _InitSegments()
        {
            // The model check picks one port segment. SetPropertyStateColor and InitPropertyState
            // repeat the same check so that they touch only the segment that was added.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                Add(SegPort00);
                SegPort00.LoadInstrumentInfo();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.LoadInstrumentInfo();
                Add(SegPort);
            }

            // Segments are added in this order, which sets their order on the panel. Each one
            // loads its settings from the instrument first.
            SegVsg.LoadInstrumentInfo();
            Add(SegVsg);

            SegFundamental.LoadInstrumentInfo();
            Add(SegFundamental);

            SegObw.LoadInstrumentInfo();
            Add(SegObw);

            SegSem.LoadInstrumentInfo();
            Add(SegSem);

            // SegMod loads nothing from the instrument. It is added only to carry the modulation
            // graphs.
            Add(SegMod);

            Add(new SegmentCommonControl());
            Add(new SegmentTestCommand());
        }

        public void _InitFundamentals()
        {
            // The names combine the channel with the quantity. Row 0 gives "DPCCH RCDE[dB]",
            // "DPCCH CDP Ratio[dB]" and "DPCCH ECDP[dB]".
            for (int i = 0; i < RcdeChannels.Length; i++)
            {
                _FdmtlRcde[i, 0] = new FundamentalResult(RcdeChannels[i] + " RCDE[dB]", "{0:F2}");
                _FdmtlRcde[i, 1] = new FundamentalResult(RcdeChannels[i] + " CDP Ratio[dB]", "{0:F2}");
                _FdmtlRcde[i, 2] = new FundamentalResult(RcdeChannels[i] + " ECDP[dB]", "{0:F2}");
            }

            AddFundamentalResults("Power Measurement", "WCDMA_FM_PM", _FdmtlPm_TxPower, _FdmtlPm_FilteredPower);

            AddFundamentalResults("Frequency Error", "WCDMA_FM_FE",
                _FdmtlFe_CarrierFrequency, _FdmtlFe_FrequencyError_ppm, _FdmtlFe_FrequencyError_Hz);

            AddFundamentalResults("Occupied Bandwidth", "WCDMA_FM_OBW",
                _FdmtlObw_OccupiedBandwidth, _FdmtlObw_UpperFrequency, _FdmtlObw_LowerFrequency, _FdmtlObw_Center);

            // The table lists the judgement first, then each lower offset F1 to F4 with peak
            // frequency, peak level, margin frequency and margin, then the upper offsets the same
            // way. That makes 1 + 16 + 16 = 33 rows. This order differs from the argument order of
            // GetFDM_SEM, but both use the same objects.
            var sem = new System.Collections.Generic.List<FundamentalResult> { _FdmtlSem_Judgement };
            for (int i = 0; i < 4; i++)
            {
                sem.AddRange(new[] { _FdmtlSem_PeakFreqLower[i], _FdmtlSem_PeakLower[i], _FdmtlSem_MarginFreqLower[i], _FdmtlSem_MarginLower[i] });
            }
            for (int i = 0; i < 4; i++)
            {
                sem.AddRange(new[] { _FdmtlSem_PeakFreqUpper[i], _FdmtlSem_PeakUpper[i], _FdmtlSem_MarginFreqUpper[i], _FdmtlSem_MarginUpper[i] });
            }
            AddFundamentalResults("Spectrum Emission Mask", "WCDMA_FM_SEM", sem.ToArray());

            AddFundamentalResults("ACLR", "WCDMA_FM_ACLR", _FdmtlAclr_M2, _FdmtlAclr_M1, _FdmtlAclr_P1, _FdmtlAclr_P2);

            AddFundamentalResults("Modulation Analysis", "WCDMA_FM_MA",
                _FdmtlMa_EVM, _FdmtlMa_PeakVectorError, _FdmtlMa_PhaseError, _FdmtlMa_MagnitudeError,
                _FdmtlMa_OriginOffset, _FdmtlMa_IQImbalance, _FdmtlMa_TimingError, _FdmtlMa_PowerRatio);

            AddFundamentalResults("Peak Code Domain Error", "WCDMA_FM_PCDE", _FdmtlPcde_PeakCodeDomainError);

            AddFundamentalResults("Phase Discontinuity", "WCDMA_FM_PD",
                _FdmtlPd_PhaseDiscontinuity, _FdmtlPd_FrequencyError_ppm, _FdmtlPd_FrequencyError_Hz, _FdmtlPd_EVM);

            var rcde = new System.Collections.Generic.List<FundamentalResult>();
            // foreach walks a two-dimensional array row by row. The 24 rows therefore appear as
            // all three values of DPCCH, then of DPDCH, and so on through E-DPDCH4.
            foreach (var r in _FdmtlRcde)
            {
                rcde.Add(r);
            }
            AddFundamentalResults("Relative Code Domain Error", "WCDMA_FM_RCDE", rcde.ToArray());
        }

        public void _InitGraphs()
        {
            // SEM spans -12.5 to 12.5 MHz and -100 to 0 dBm. With ten divisions per axis, the
            // ticks fall every 2.5 MHz and every 10 dB.
            _GraphSem = new BaseCellularGraph(_GetGraphInfo(-12.5, 12.5, -100, 0, "[dBm]"), "Spectrum Emission Mask", "Spectrum Emission Mask", "WCDMA_Graph_SEM");
            SegSem.Add(_GraphSem);

            // OBW spans -5 to 5 MHz with a tick every 1 MHz.
            _GraphObw = new BaseCellularGraph(_GetGraphInfo(-5, 5, -100, 0, "[dB]"), "OBW", "OBW", "WCDMA_Graph_OBW");
            SegObw.Add(_GraphObw);

            // The constellation needs a square plot and three ticks per axis: a step of (2 - (-2))
            // / 2 = 2 puts them at -2, 0 and 2. It therefore builds its own GraphInfo rather than
            // using _GetGraphInfo. The info object is disposed when the block ends, after the
            // graph is built and added.
            using (var info = new GraphInfo()
            {
                StartY = -2, StopY = 2, StartX = -2, StopX = 2,
                LabelY = "Q", LabelX = "I", LabelFormatY = "F3", LabelFormatX = "F3",
                LabelOrientationY = System.Windows.Controls.Orientation.Horizontal,
                IsSquare = true
            })
            {
                info.TickMarkStepY = (info.StopY - info.StartY) / 2.0;
                info.TickMarkStepX = (info.StopX - info.StartX) / 2.0;
                _GraphIq = new GraphScatter(info, "Constellation", "");
                SegMod.Add(_GraphIq);
            }

            // The x range is 0 to 2559 chips, so ten divisions give a tick every 255.9 chips. Each
            // graph passes "chip" in place of the default frequency label.
            _GraphEvm = new BaseCellularGraph(_GetGraphInfo(0, 2559, 0, 10, "[%]", "chip"), "Vector Error", "Vector Error", "WCDMA_Graph_EVM");
            _GraphPhaseError = new BaseCellularGraph(_GetGraphInfo(0, 2559, -10, 10, "[degree]", "chip"), "Phase Error", "Phase Error", "WCDMA_Graph_PhaseError");
            _GraphMagnitudeError = new BaseCellularGraph(_GetGraphInfo(0, 2559, -10, 10, "[%]", "chip"), "Magnitude Error", "Magnitude Error", "WCDMA_Graph_MagnitudeError");
            SegMod.Add(_GraphEvm);
            SegMod.Add(_GraphPhaseError);
            SegMod.Add(_GraphMagnitudeError);
        }

        /// <summary>
        /// Every axis gets ten divisions with two-decimal labels. For example, a y range of -100 to
        /// 0 gives a tick step of 10. The x label defaults to frequency in MHz unless a caller
        /// passes another.
        /// </summary>
        private GraphInfo _GetGraphInfo(double startX, double stopX, double startY, double stopY, string labelY, string labelX = "Frequency[MHz]")
        {
            var gi = new GraphInfo()
            {
                StartY = startY, StopY = stopY,
                StartX = startX, StopX = stopX,
                LabelY = labelY, LabelX = labelX,
                LabelFormatY = "F2", LabelFormatX = "F2"
            };
            gi.TickMarkStepY = (gi.StopY - gi.StartY) / 10.0;
            gi.TickMarkStepX = (gi.StopX - gi.StartX) / 10.0;
            return gi;
        }

        public override bool ApplySettings()
        {
            bool result = true;

            try
            {
                // Flags left over from a previous apply are cleared before this one starts. Only
                // what this apply marks therefore shows in the colours.
                InitPropertyState();

                // The panel itself is written first. Each later step runs only if every earlier
                // one returned true, so the first failure stops the chain. Only the VSG,
                // fundamental and OBW segments are written here.
                result = VisaWcdma.ApplySettings(this);

                if (result)
                {
                    result = SegVsg.ApplySetting();
                }

                if (result)
                {
                    result = SegFundamental.ApplySetting();
                }

                if (result)
                {
                    result = SegObw.ApplySetting();
                }
            }
            catch (CvVisaTimeoutException)
            {
                // A timeout yields false but still falls through to the colouring below.
                result = false;
            }
            catch (Exception ex)
            {
                // Any other exception is handled by ApplyExceptionProc and returns at once, so the
                // properties are not coloured on this path.
                ApplyExceptionProc(ex);
                return false;
            }
            SetPropertyStateColor();

            return result;
        }

        #region ApplyDraw

        /// <summary>
        /// Each graph is queried and redrawn only while enabled. A disabled graph is left untouched
        /// and keeps whatever it last showed. The line plots pass axis names and units. The
        /// constellation uses the scatter plot.
        /// </summary>
        private void _DrawGraphs()
        {
            if (_GraphSem.Enabled)
            {
                _GraphSem.GraphDataPoints = VisaWcdma.GetDataOfSemGraph();
                _GraphSem.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }

            if (_GraphObw.Enabled)
            {
                _GraphObw.GraphDataPoints = VisaWcdma.GetDataOfObwGraph();
                _GraphObw.DrawLinePlot2("Frequency", "MHz", "Power", "dB");
            }

            if (_GraphIq.Enabled)
            {
                _GraphIq.GraphDataPoints = VisaWcdma.GetDataOfIQGraph();
                _GraphIq.DrawScatterPlot();
            }

            if (_GraphEvm.Enabled)
            {
                _GraphEvm.GraphDataPoints = VisaWcdma.GetDataOfGraphEvm();
                _GraphEvm.DrawLinePlot2("Time", "chip", "EVM", "%");
            }

            if (_GraphPhaseError.Enabled)
            {
                _GraphPhaseError.GraphDataPoints = VisaWcdma.GetDataOfPhaseErrorGraph();
                _GraphPhaseError.DrawLinePlot2("Time", "chip", "Phase Error", "degree");
            }

            if (_GraphMagnitudeError.Enabled)
            {
                _GraphMagnitudeError.GraphDataPoints = VisaWcdma.GetDataOfMagnitudeErrorGraph();
                _GraphMagnitudeError.DrawLinePlot2("Time", "chip", "Magnitude Error", "%");
            }
        }

        /// <summary>
        /// At start every family is read; afterwards only those whose measurement is on, and the
        /// others are cleared.
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = false)
        {
            // One enable switch governs each family. The modulation switch covers both the
            // frequency error and the modulation analysis results. Clearing the results of a
            // switched-off family keeps stale values from a past run off the screen.
            if (isStartApplet || SegFundamental.PMEnable == OnOffSelector.On)
            {
                VisaWcdma.GetFDM_PowerMeasurement(_FdmtlPm_TxPower, _FdmtlPm_FilteredPower);
            }
            else
            {
                _FdmtlPm_TxPower.ResetAll();
                _FdmtlPm_FilteredPower.ResetAll();
            }

            if (isStartApplet || SegFundamental.MAEnable == OnOffSelector.On)
            {
                VisaWcdma.GetFDM_FrequencyError(_FdmtlFe_CarrierFrequency, _FdmtlFe_FrequencyError_ppm, _FdmtlFe_FrequencyError_Hz);
                VisaWcdma.GetFDM_ModulationAnalysis(_FdmtlMa_EVM, _FdmtlMa_PeakVectorError, _FdmtlMa_PhaseError, _FdmtlMa_MagnitudeError,
                    _FdmtlMa_OriginOffset, _FdmtlMa_IQImbalance, _FdmtlMa_TimingError, _FdmtlMa_PowerRatio);
            }
            else
            {
                _ResetAll(_FdmtlFe_CarrierFrequency, _FdmtlFe_FrequencyError_ppm, _FdmtlFe_FrequencyError_Hz,
                    _FdmtlMa_EVM, _FdmtlMa_PeakVectorError, _FdmtlMa_PhaseError, _FdmtlMa_MagnitudeError,
                    _FdmtlMa_OriginOffset, _FdmtlMa_IQImbalance, _FdmtlMa_TimingError, _FdmtlMa_PowerRatio);
            }

            if (isStartApplet || SegFundamental.OBWEnable == OnOffSelector.On)
            {
                VisaWcdma.GetFDM_OBW(_FdmtlObw_OccupiedBandwidth, _FdmtlObw_UpperFrequency, _FdmtlObw_LowerFrequency, _FdmtlObw_Center);
            }
            else
            {
                _ResetAll(_FdmtlObw_OccupiedBandwidth, _FdmtlObw_UpperFrequency, _FdmtlObw_LowerFrequency, _FdmtlObw_Center);
            }

            if (isStartApplet || SegFundamental.SEMEnable == OnOffSelector.On)
            {
                // Argument order matters: all peak levels, then peak frequencies, then both lower
                // and upper, then margins in the same pattern. Each group runs F1 to F4.
                VisaWcdma.GetFDM_SEM(_FdmtlSem_Judgement,
                    _FdmtlSem_PeakLower[0], _FdmtlSem_PeakLower[1], _FdmtlSem_PeakLower[2], _FdmtlSem_PeakLower[3],
                    _FdmtlSem_PeakFreqLower[0], _FdmtlSem_PeakFreqLower[1], _FdmtlSem_PeakFreqLower[2], _FdmtlSem_PeakFreqLower[3],
                    _FdmtlSem_PeakUpper[0], _FdmtlSem_PeakUpper[1], _FdmtlSem_PeakUpper[2], _FdmtlSem_PeakUpper[3],
                    _FdmtlSem_PeakFreqUpper[0], _FdmtlSem_PeakFreqUpper[1], _FdmtlSem_PeakFreqUpper[2], _FdmtlSem_PeakFreqUpper[3],
                    _FdmtlSem_MarginLower[0], _FdmtlSem_MarginLower[1], _FdmtlSem_MarginLower[2], _FdmtlSem_MarginLower[3],
                    _FdmtlSem_MarginFreqLower[0], _FdmtlSem_MarginFreqLower[1], _FdmtlSem_MarginFreqLower[2], _FdmtlSem_MarginFreqLower[3],
                    _FdmtlSem_MarginUpper[0], _FdmtlSem_MarginUpper[1], _FdmtlSem_MarginUpper[2], _FdmtlSem_MarginUpper[3],
                    _FdmtlSem_MarginFreqUpper[0], _FdmtlSem_MarginFreqUpper[1], _FdmtlSem_MarginFreqUpper[2], _FdmtlSem_MarginFreqUpper[3]);
            }
            else
            {
                _FdmtlSem_Judgement.ResetAll();
                _ResetAll(_FdmtlSem_PeakLower);
                _ResetAll(_FdmtlSem_PeakFreqLower);
                _ResetAll(_FdmtlSem_PeakUpper);
                _ResetAll(_FdmtlSem_PeakFreqUpper);
                _ResetAll(_FdmtlSem_MarginLower);
                _ResetAll(_FdmtlSem_MarginFreqLower);
                _ResetAll(_FdmtlSem_MarginUpper);
                _ResetAll(_FdmtlSem_MarginFreqUpper);
            }

            if (isStartApplet || SegFundamental.ACLREnable == OnOffSelector.On)
            {
                VisaWcdma.GetFDM_ACLR(_FdmtlAclr_M2, _FdmtlAclr_M1, _FdmtlAclr_P1, _FdmtlAclr_P2);
            }
            else
            {
                _ResetAll(_FdmtlAclr_M2, _FdmtlAclr_M1, _FdmtlAclr_P1, _FdmtlAclr_P2);
            }

            if (isStartApplet || SegFundamental.PCDEEnable == OnOffSelector.On)
            {
                VisaWcdma.GetFDM_PeakDomainError(_FdmtlPcde_PeakCodeDomainError);
            }
            else
            {
                _FdmtlPcde_PeakCodeDomainError.ResetAll();
            }

            if (isStartApplet || SegFundamental.PDEnable == OnOffSelector.On)
            {
                VisaWcdma.GetFDM_Pd_Phasediscontinuity(_FdmtlPd_PhaseDiscontinuity);
                VisaWcdma.GetFDM_Pd_FrequencyError(_FdmtlPd_FrequencyError_ppm, _FdmtlPd_FrequencyError_Hz);
                VisaWcdma.GetFDM_Pd_EVM(_FdmtlPd_EVM);
            }
            else
            {
                _ResetAll(_FdmtlPd_PhaseDiscontinuity, _FdmtlPd_FrequencyError_ppm, _FdmtlPd_FrequencyError_Hz, _FdmtlPd_EVM);
            }

            if (isStartApplet || SegFundamental.RCDEEnable == OnOffSelector.On)
            {
                // Each call fills one row of _FdmtlRcde. The row index must match the channel's
                // position in RcdeChannels, or values would appear under the wrong channel name.
                VisaWcdma.GetFDM_RCDE_DPCCH(_FdmtlRcde[0, 0], _FdmtlRcde[0, 1], _FdmtlRcde[0, 2]);
                VisaWcdma.GetFDM_RCDE_DPDCH(_FdmtlRcde[1, 0], _FdmtlRcde[1, 1], _FdmtlRcde[1, 2]);
                VisaWcdma.GetFDM_RCDE_HSDPCCH(_FdmtlRcde[2, 0], _FdmtlRcde[2, 1], _FdmtlRcde[2, 2]);
                VisaWcdma.GetFDM_RCDE_EDPCCH(_FdmtlRcde[3, 0], _FdmtlRcde[3, 1], _FdmtlRcde[3, 2]);
                VisaWcdma.GetFDM_RCDE_EDPDCH1(_FdmtlRcde[4, 0], _FdmtlRcde[4, 1], _FdmtlRcde[4, 2]);
                VisaWcdma.GetFDM_RCDE_EDPDCH2(_FdmtlRcde[5, 0], _FdmtlRcde[5, 1], _FdmtlRcde[5, 2]);
                VisaWcdma.GetFDM_RCDE_EDPDCH3(_FdmtlRcde[6, 0], _FdmtlRcde[6, 1], _FdmtlRcde[6, 2]);
                VisaWcdma.GetFDM_RCDE_EDPDCH4(_FdmtlRcde[7, 0], _FdmtlRcde[7, 1], _FdmtlRcde[7, 2]);
            }
            else
            {
                foreach (var r in _FdmtlRcde)
                {
                    r.ResetAll();
                }
            }
        }

        /// <summary>
        /// Resets any number of results. When given one of the four-element arrays, params uses
        /// that array directly.
        /// </summary>
        private static void _ResetAll(params FundamentalResult[] results)
        {
            foreach (var r in results)
            {
                r.ResetAll();
            }
        }

        public override void DrawGraphAndFundametal()
        {
            // The timer starts before the connection check. The elapsed time shown covers the
            // measurement and the result reads, but not the graph drawing, because the timer stops
            // first.
            var st = new Stopwatch();
            st.Start();

            // With no connection, the cycle does nothing: no measurement, no status bar update and
            // no redraw.
            if (VisaMain.IsConnect == false)
            {
                return;
            }

            // The measurement is started and its status stored before any result is read. The
            // status bar below reports that status as an error code string.
            MeasureStart(out MeasurementStatus.MeasureStatus);

            // Called without the start flag, so only families whose measurement is switched on are
            // read.
            _DrawFundamentals();

            st.Stop();

            DrawStatusBar(MeasurementStatus.GetErrorCodeString(), st.Elapsed.TotalMilliseconds);

            // The connection is checked again because it can drop during the measurement. Graphs
            // are then skipped, although the results and status bar were already updated.
            if (VisaMain.IsConnect == false)
            {
                return;
            }

            _DrawGraphs();
        }

        #endregion

        #region Load Save Settings

        public override void ClickLoadSettings()
        {
            // The base class supplies the file name. This callback only maps the file onto this
            // panel through WcdmaSettings.
            LoadSettings((filename) =>
            {
                WcdmaSettings.Load(filename, this);
            });
        }

        public override void ClickSaveSettings()
        {
            // Save and Save As share the same callback and both pass WcdmaSettings.Filename to the
            // base handler.
            SaveSettings((filename) =>
            {
                WcdmaSettings.Save(this, filename);
            }
            , WcdmaSettings.Filename);
        }

        public override void ClickSaveAsSettings()
        {
            SaveAsSettings((filename) =>
            {
                WcdmaSettings.Save(this, filename);
            }
            , WcdmaSettings.Filename);
        }

        #endregion

        public override void SetPropertyStateColor()
        {
            // Each property is coloured from its own state flag. The flags must already reflect
            // the last apply, so this runs after VisaWcdma.ApplySettings.
            SetPropertyStateColor(() => UplinkChannel, UplinkChannelState);
            SetPropertyStateColor(() => DownlinkChannel, DownlinkChannelState);
            SetPropertyStateColor(() => Band, BandState);
            SetPropertyStateColor(() => Frequency, FrequencyState);
            SetPropertyStateColor(() => InputLevel, InputLevelState);
            SetPropertyStateColor(() => ULConfiguration, ULConfigurationState);
            SetPropertyStateColor(() => ScramblingCode, ScramblingCodeState);
            SetPropertyStateColor(() => LongSpanCodeSearch, LongSpanCodeSearchState);

            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.SetPropertyStateColor();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.SetPropertyStateColor();
            }

            // Besides the panel's own properties, the colouring covers the VSG, fundamental, OBW
            // and SEM segments and the model's port segment.
            SegVsg.SetPropertyStateColor();
            SegFundamental.SetPropertyStateColor();
            SegObw.SetPropertyStateColor();
            SegSem.SetPropertyStateColor();
        }

        public override void InitPropertyState()
        {
            // Every flag returns to true, the state before any apply has run. The same segments as
            // in SetPropertyStateColor are reset next.
            UplinkChannelState = true;
            DownlinkChannelState = true;
            BandState = true;
            FrequencyState = true;
            InputLevelState = true;
            ULConfigurationState = true;
            ScramblingCodeState = true;
            LongSpanCodeSearchState = true;

            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.InitPropertyState();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.InitPropertyState();
            }

            SegVsg.InitPropertyState();
            SegFundamental.InitPropertyState();
            SegObw.InitPropertyState();
            SegSem.InitPropertyState();
        }

        public override void SetDisableButtonsAction(Action action)
        {
            // Only the VSG segment receives the disable-buttons action. No other segment is given
            // it here.
            SegVsg.SetDisableButtonsAction(action);
        }
    }
}
