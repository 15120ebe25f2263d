/*
 * Builds the TD-SCDMA panel and links its UI to the instrument through VisaTdScdma. The
 * constructor runs in a fixed order. It reads the model number first, then builds the controls,
 * port handling, segments, graphs and fundamental-result rows, and then draws the first results.
 * The model number decides which port segment is used, and every later method that touches ports
 * branches on the same value. Per-parameter state flags are reset before settings are sent and
 * read back afterwards to colour the controls. Settings files are saved and loaded through
 * TdScdmaSettings.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma
{
    public class PanelTdScdma : BasePanel
    {
        #region Fields

        /// <summary>
        /// These flags are per-parameter state markers. All start true, InitPropertyState sets them
        /// back to true before settings are sent, and SetPropertyStateColor reads them afterwards
        /// to colour the matching control.
        /// </summary>
        public bool ChannelState = true;
        public bool ULFrequencyState = true;
        public bool InputLevelState = true;
        public bool ULConfigurationState = true;
        public bool ScramblingCodeState = true;
        public bool TriggerLevelState = true;
        public bool TriggerTimeoutState = true;
        public bool MidambleConfigurationState = true;
        public bool UplinkDPCHChannelisationCodeState = true;
        public bool UplinkDPCHChannelisationCode1State = true;
        public bool UplinkDPCHChannelisationCode2State = true;
        public bool MTriggerState = true;
        public bool EPuchMSlotState = true;


        //Public Class reference
        internal FundamentalResult FdmtlPmTxPowerDbm = new FundamentalResult("Tx Power[dBm]", "{0:F2}");
        /// <summary>
        /// Each result pairs a display label with a composite format string for its value. "{0:F2}"
        /// shows two decimals, so 23.456 appears as "23.46". "{0:F3}" shows three decimals for MHz
        /// values, and "{0:F0}" shows whole hertz.
        /// </summary>
        internal FundamentalResult FdmtlPmFilteredPowerDbm = new FundamentalResult("Filtered Power[dBm]", "{0:F2}");

        /// <summary>
        /// Power Template rows. The judgement row also uses a numeric two-decimal format string.
        /// </summary>
        internal FundamentalResult FdmtlPtOffpowerTSsM1Dbm = new FundamentalResult("Off power (TS s-1)[dBm]", "{0:F2}");
        internal FundamentalResult FdmtlPtOffPowerTSsP1Dbm = new FundamentalResult("Off Power(TS s+1)[dBm]", "{0:F2}");
        internal FundamentalResult FdmtlPtM50dBm = new FundamentalResult("-50dBm[dBm]", "{0:F2}");
        internal FundamentalResult FdmtlPtTemplateJudgement = new FundamentalResult("Template Judgment", "{0:F2}");

        /// <summary>
        /// Occupied Bandwidth rows, given three decimals because they are in MHz.
        /// </summary>
        internal FundamentalResult FdmtlObwMhz = new FundamentalResult("OBW[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlObwUpperFreqMhz = new FundamentalResult("Upper Frequency[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlObwLowerFreqMhz = new FundamentalResult("Lower Frequency[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlObwCenterFreqMhz = new FundamentalResult("Center Frequency[MHz]", "{0:F3}");

        /// <summary>
        /// Spectrum Emission Mask rows. There is a lower and an upper side, each with offset points
        /// F1 to F4, and each point has an offset frequency, a peak level, a template frequency and
        /// a template margin.
        /// </summary>
        internal FundamentalResult FdmtlSemTemplateJudgment = new FundamentalResult("Judgment", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemOffsetFreqLower_F1 = new FundamentalResult("Offset Frequency F1 (Lower)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemOffsetFreqLower_F2 = new FundamentalResult("Offset Frequency F2 (Lower)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemOffsetFreqLower_F3 = new FundamentalResult("Offset Frequency F3 (Lower)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemOffsetFreqLower_F4 = new FundamentalResult("Offset Frequency F4 (Lower)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemPeakValueLower_F1 = new FundamentalResult("Peak Level F1 (Lower)[dBc]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemPeakValueLower_F2 = new FundamentalResult("Peak Level F2 (Lower)[dBc]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemPeakValueLower_F3 = new FundamentalResult("Peak Level F3 (Lower)[dBc]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemPeakValueLower_F4 = new FundamentalResult("Peak Level F4 (Lower)[dBc]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemOffsetFreqUpper_F1 = new FundamentalResult("Offset Frequency F1 (Upper)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemOffsetFreqUpper_F2 = new FundamentalResult("Offset Frequency F2 (Upper)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemOffsetFreqUpper_F3 = new FundamentalResult("Offset Frequency F3 (Upper)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemOffsetFreqUpper_F4 = new FundamentalResult("Offset Frequency F4 (Upper)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemPeakValuLUpper_F1 = new FundamentalResult("Peak Level F1 (Upper)[dBc]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemPeakValuLUpper_F2 = new FundamentalResult("Peak Level F2 (Upper)[dBc]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemPeakValuLUpper_F3 = new FundamentalResult("Peak Level F3 (Upper)[dBc]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemPeakValuLUpper_F4 = new FundamentalResult("Peak Level F4 (Upper)[dBc]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemTemplateFreqLower_F1 = new FundamentalResult("Template Frequency F1 (Lower)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemTemplateFreqLower_F2 = new FundamentalResult("Template Frequency F2 (Lower)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemTemplateFreqLower_F3 = new FundamentalResult("Template Frequency F3 (Lower)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemTemplateFreqLower_F4 = new FundamentalResult("Template Frequency F4 (Lower)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemTemplateMarginLower_F1 = new FundamentalResult("Template Margin F1 (Lower)[dB]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemTemplateMarginLower_F2 = new FundamentalResult("Template Margin F2 (Lower)[dB]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemTemplateMarginLower_F3 = new FundamentalResult("Template Margin F3 (Lower)[dB]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemTemplateMarginLower_F4 = new FundamentalResult("Template Margin F4 (Lower)[dB]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemTemplateFreqUpper_F1 = new FundamentalResult("Template Frequency F1 (Upper)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemTemplateFreqUpper_F2 = new FundamentalResult("Template Frequency F2 (Upper)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemTemplateFreqUpper_F3 = new FundamentalResult("Template Frequency F3 (Upper)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemTemplateFreqUpper_F4 = new FundamentalResult("Template Frequency F4 (Upper)[MHz]", "{0:F3}");
        internal FundamentalResult FdmtlSem_SemTemplateMarginUpper_F1 = new FundamentalResult("Template Margin F1 (Upper)[dB]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemTemplateMarginUpper_F2 = new FundamentalResult("Template Margin F2 (Upper)[dB]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemTemplateMarginUpper_F3 = new FundamentalResult("Template Margin F3 (Upper)[dB]", "{0:F2}");
        internal FundamentalResult FdmtlSem_SemTemplateMarginUpper_F4 = new FundamentalResult("Template Margin F4 (Upper)[dB]", "{0:F2}");

        /// <summary>
        /// Adjacent channel leakage rows, labelled by offset from the carrier and registered in the
        /// order -f2, -f1, +f1, +f2.
        /// </summary>
        internal FundamentalResult FdmtlAclrMf2 = new FundamentalResult("-f2", "{0:F2}");
        internal FundamentalResult FdmtlAclrMf1 = new FundamentalResult("-f1", "{0:F2}");
        internal FundamentalResult FdmtlAclrPf1 = new FundamentalResult("+f1", "{0:F2}");
        internal FundamentalResult FdmtlAclrPf2 = new FundamentalResult("+f2", "{0:F2}");

        /// <summary>
        /// Modulation Analysis rows. Carrier frequency is shown in whole hertz, Rho with five
        /// decimals, and the rest with one or two.
        /// </summary>
        internal FundamentalResult FdmtlMaCarrierFrequencyHz = new FundamentalResult("Carrier Frequency[Hz]", "{0:F0}");
        internal FundamentalResult FdmtlMaFrequencyerrorWorstPpm = new FundamentalResult("Frequency error(Worst)[ppm]", "{0:F2}");
        internal FundamentalResult FdmtlMaFrequencyerrorWorstHz = new FundamentalResult("Frequency error(Worst)[Hz]", "{0:F1}");
        internal FundamentalResult FdmtlMaFrequencyerrorPpm = new FundamentalResult("Frequency error[ppm]", "{0:F2}");
        internal FundamentalResult FdmtlMaFrequencyerrorHz = new FundamentalResult("Frequency error[Hz]", "{0:F1}");
        internal FundamentalResult FdmtlMaEvmPct = new FundamentalResult("EVM(%)", "{0:F2}");
        internal FundamentalResult FdmtlMaPeakEVMPct = new FundamentalResult("Peak EVM(%)", "{0:F2}");
        internal FundamentalResult FdmtlMaPhaseErrorDegree = new FundamentalResult("Phase Error[degree]", "{0:F2}");
        internal FundamentalResult FdmtlMaMagnitudeErrorPct = new FundamentalResult("Magnitude Error[%]", "{0:F2}");
        internal FundamentalResult FdmtlMaOriginOffsetDb = new FundamentalResult("Origin Offset[dB]", "{0:F2}");
        internal FundamentalResult FdmtlMaIQimbalancePct = new FundamentalResult("IQ imbalance[%]", "{0:F2}");
        internal FundamentalResult FdmtlMaRho = new FundamentalResult("Rho", "{0:F5}");

        internal FundamentalResult FdmtlPcdePeakCDEDb = new FundamentalResult("Peak CDE[dB]", "{0:F2}");

        /// <summary>
        /// Backing fields for the notifying properties below. Each is changed only through a setter
        /// or Set method that first compares it with the new value.
        /// </summary>
        private int _Channel;
        private double _UlFrequency;
        private double _InputLevel;
        private int _ScramblingCode;
        private int _MidambleConfiguration;
        private int _UplinkDPCHChannelisationCode;
        private int _UplinkDPCHChannelisationCode1;
        private int _UplinkDPCHChannelisationCode2;

        //Segment   
        internal SegmentPort SegPort = new SegmentPort();
        /// <summary>
        /// Segments are created at field initialisation, so they exist before the constructor's
        /// init methods add them to the panel or attach graphs to them. Only one of SegPort00 and
        /// SegPort is added, depending on MODEL_NUMBER.
        /// </summary>
        internal SegmentPort00 SegPort00 = new SegmentPort00();
        internal SegmentVsg SegVsg = new SegmentVsg();
        internal SegmentSem SegSem = new SegmentSem();
        internal SegmentMeasurement SegMeasurement = new SegmentMeasurement();
        internal SegmentMod SegmentMod = new SegmentMod();
        internal BaseSegment SegObw = new BaseSegment("Occupied Bandwidth");
        internal BaseSegment SegPt = new BaseSegment("Power Template");

        //Graph
        internal GraphScatter GraphModConstellation;
        /// <summary>
        /// Graph fields stay null until _InitGraphs runs. The constellation uses a scatter graph
        /// and the others use the cellular graph type.
        /// </summary>
        internal BaseCellularGraph GraphModVectorError;
        internal BaseCellularGraph GraphModPhaseError;
        internal BaseCellularGraph GraphModMagnitudeError;
        internal BaseCellularGraph GraphObw;
        internal BaseCellularGraph GraphSem;
        internal BaseCellularGraph GraphPowerTemplate;

        /// <summary>
        /// Model number string, empty until _InitialAppication fills it. The port methods only act
        /// when it equals one of three specific values; any other value leaves the panel with no
        /// port segment.
        /// </summary>
        public string MODEL_NUMBER = "";

        #endregion

        #region Constructor

        /// <summary>
        /// The call order matters. _InitialAppication must run first because it sets MODEL_NUMBER,
        /// which _InitPanel and _InitSegments branch on.
        /// </summary>
        public PanelTdScdma()
            : base("TD-SCDMA")
        {
            _InitialAppication();
            _InitPanel();
            _InitSegments();
            _InitGraphs();
            _InitFundamentals();
            // The true argument is passed on as isStartApplet when the first results are drawn.
            // Later redraws from DrawGraphAndFundametal use the default false.
            _DrawFundamentals(true);
            _DrawGraphs();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The ReNaming attribute supplies the label shown for this property. OnPropertyChanged is
        /// raised only when the value actually changes, so assigning the current value notifies
        /// nothing.
        /// </summary>
        [ReNaming(DisplayedText = "Channel (CH)")]
        public int Channel
        {
            get { return _Channel; }
            set
            {
                if (_Channel != value)
                {
                    _Channel = value;
                    OnPropertyChanged(() => Channel);
                }
            }
        }

        /// <summary>
        /// The double is compared with an exact !=, so any difference, however small, counts as a
        /// change and raises the notification.
        /// </summary>
        [NumericEntry(6, 1)]
        [ReNaming(DisplayedText = "UL Frequency (MHz)")]
        public double ULFrequency
        {
            get { return _UlFrequency; }
            set
            {
                if (_UlFrequency != value)
                {
                    _UlFrequency = value;
                    OnPropertyChanged(() => ULFrequency);
                }
            }
        }

        [ReNaming(DisplayedText = "Input Level (dBm)")]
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

        /// <summary>
        /// These SpecificAnalysisControl properties hold controls rather than values. They are
        /// assigned once in _InitPanel and are null before that.
        /// </summary>
        public SpecificAnalysisControl ULConfiguration { get; set; }

        [ReNaming(DisplayedText = "Scrambling Code")]
        public int ScramblingCode
        {
            get { return _ScramblingCode; }
            set
            {
                if (_ScramblingCode != value)
                {
                    _ScramblingCode = value;
                    OnPropertyChanged(() => ScramblingCode);
                }
            }
        }

        public SpecificAnalysisControl TriggerLevel { get; set; }
        public SpecificAnalysisControl TriggerTimeout { get; set; }

        [ReNaming(DisplayedText = "Midamble Configuration")]
        public int MidambleConfiguration
        {
            get { return _MidambleConfiguration; }
            set
            {
                if (_MidambleConfiguration != value)
                {
                    _MidambleConfiguration = value;
                    OnPropertyChanged(() => MidambleConfiguration);
                }
            }
        }

        /// <summary>
        /// This property is read-only. The value can only be changed through
        /// SetUplinkDPCHChannelisationCode, which raises the change notification only when the
        /// value differs.
        /// </summary>
        [ReNaming(DisplayedText = "Uplink DPCH Channelisation Code (Single Code)")]
        public int UplinkDPCHChannelisationCode
        {
            get { return _UplinkDPCHChannelisationCode; }
        }
        /// <summary>
        /// Same compare-then-notify pattern as the property setters. Calling it with the current
        /// value does nothing.
        /// </summary>
        public void SetUplinkDPCHChannelisationCode(int value)
        {
            if (_UplinkDPCHChannelisationCode != value)
            {
                _UplinkDPCHChannelisationCode = value;
                OnPropertyChanged(() => UplinkDPCHChannelisationCode);
            }
        }

        [ReNaming(DisplayedText = "Uplink DPCH Channelisation Code (Multi Code Code1)")]
        public int UplinkDPCHChannelisationCode1
        {
            get { return _UplinkDPCHChannelisationCode1; }
        }

        public void SetUplinkDPCHChannelisationCode1(int value)
        {
            if (_UplinkDPCHChannelisationCode1 != value)
            {
                _UplinkDPCHChannelisationCode1 = value;
                OnPropertyChanged(() => UplinkDPCHChannelisationCode1);
            }
        }

        [ReNaming(DisplayedText = "Uplink DPCH Channelisation Code (Multi Code Code2)")]
        public int UplinkDPCHChannelisationCode2
        {
            get { return _UplinkDPCHChannelisationCode2; }
        }

        public void SetUplinkDPCHChannelisationCode2(int value)
        {
            if (_UplinkDPCHChannelisationCode2 != value)
            {
                _UplinkDPCHChannelisationCode2 = value;
                OnPropertyChanged(() => UplinkDPCHChannelisationCode2);
            }
        }

        /// <summary>
        /// Measurement trigger selector and E-PUCH slot selector, both created in _InitPanel with
        /// their first item already selected.
        /// </summary>
        public SpecificAnalysisControl MTrigger { get; set; }
        public SpecificAnalysisControl EPuchMSlot { get; set; }

        #endregion

        #region Flow Methods

        /// <summary>
        /// Builds the controls before the port settings and common parameters are loaded.
        /// LoadCommonParameters runs last, once every control it may fill already exists.
        /// </summary>
        private void _InitPanel()
        {
            #region Measurement Condition

            #region UL Configuration

            // Each row pairs the text shown in the combo box with a second string kept alongside
            // it for that choice. No item is selected here.
            ULConfiguration = Ar2ComboBox.Create("UL Configuration", new string[,]
			{
				{"RMC 12.2 kbps (Single Code)", "RMC_SINGLE"},
				{"RMC 12.2 kbps (Multi Code)", "RMC_MULTI"},
				{"HSDPA RMC", "HSDPA_RMC"},
				{"HSUPA RMC", "HSUPA_RMC"},
			});

            #endregion

            #region Trigger

            // The trigger level and timeout selectors come from shared helpers rather than from
            // lists written in this file.
            TriggerLevel = TriggerUtil.CreateLevelSelector();
            TriggerTimeout = TriggerUtil.CreateTimeoutSelector();

            MTrigger = Ar2ComboBox.Create("Measurement Trigger", new string[,]
			{
				{"Midamble", "MIDAMBLE"},
				{"Video", "VIDEO"}
			});

            // Selecting the first item makes "Midamble" the starting trigger.
            ExSpecificAnalysisControl.SelectFirstItem(this.MTrigger);

            #endregion

            //E-PUCH Measurement 
            EPuchMSlot = Ar2ComboBox.CreateIntSelector("E-PUCH Measurement Slot", 2, 5);
            // Like the trigger selector, the E-PUCH slot selector starts on its first item.
            ExSpecificAnalysisControl.SelectFirstItem(this.EPuchMSlot);
            #endregion

            //port information.
            LoadPortSetting();

            //読み込み
            VisaTdScdma.LoadCommonParameters(this);
        }

        /// <summary>
        /// Reads the port information from the instrument. It only applies it to a control when the
        /// model is the third of the recognised numbers, and does nothing for any other model
        /// string.
        /// </summary>
        private void LoadPortSetting()
        {
            // The first two model numbers share one branch and use the SegPort00 layout elsewhere
            // in the class.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                int inputPort;
                int outputPortNum;
                string values;
                // The three values are read from the instrument here but are not applied to any
                // control in this branch.
                VisaTdScdma.GetPort(out inputPort, out outputPortNum, out values);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                int inputPort;
                int outputPortNum;
                string values;
                VisaTdScdma.GetPort(out inputPort, out outputPortNum, out values);
                // A comma is put in front of the returned values before they are handed to the
                // output port form, so "1,2" becomes ",1,2". The string is passed by ref, so the
                // form may replace it.
                string str = ',' + values;
                SegPort.OutputPortForm.Set_OutputPort(ref str);
            }
        }

        /// <summary>
        /// Adds segments to the panel and loads instrument data into the ones that have settings.
        /// The port segment added depends on MODEL_NUMBER, and the remaining segments are always
        /// added in the same fixed order.
        /// </summary>
        private void _InitSegments()
        {
            // Here the segment is added before it loads instrument information, whereas the other
            // branch loads first and adds afterwards.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                this.Add(SegPort00);
                SegPort00.LoadInstrumentInfo();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.LoadInstrumentInfo();
                this.Add(SegPort);
            }
            // These six segments are added for every model. The common control and test command
            // segments follow, each as a fresh instance.
            this.Add(SegVsg);
            this.Add(SegSem);
            this.Add(SegMeasurement);
            this.Add(this.SegmentMod);
            this.Add(SegObw);
            this.Add(SegPt);

            //以下は固定のモノ
            this.Add(new SegmentCommonControl());
            this.Add(new SegmentTestCommand());

            // Instrument information for the VSG, SEM and measurement segments is loaded only
            // after all segments are added. The OBW and power template segments have no such load
            // step.
            SegVsg.LoadInstrumentInfo();
            SegSem.LoadInstrumentInfo();
            SegMeasurement.LoadInstrumentInfo();
        }

        /// <summary>
        /// Creates each graph from a GraphInfo describing its axis ranges, labels and tick spacing,
        /// then attaches it to its segment. The tick step divides each axis span by a fixed count,
        /// such as 2 or 10.
        /// </summary>
        private void _InitGraphs()
        {
            //constellation 
            using (var info = new GraphInfo()
            {
                StartY = -2,
                StopY = 2,
                StartX = -2,
                StopX = 2,
                LabelY = "Q",
                LabelX = "I",
                LabelFormatY = "F3",
                LabelFormatX = "F3",
                LabelOrientationY = System.Windows.Controls.Orientation.Horizontal,
                IsSquare = true
            })
            {
                // With the range -2 to 2, the span of 4 divided by 2 gives a step of 2, so ticks
                // fall at -2, 0 and 2 on both axes.
                info.TickMarkStepY = (info.StopY - info.StartY) / 2.0;
                info.TickMarkStepX = (info.StopX - info.StartX) / 2.0;
                this.GraphModConstellation = new GraphScatter(info, "Constellation", "");
                this.SegmentMod.Add(this.GraphModConstellation);
            }

            //Vector Error
            using (var info = new GraphInfo()
            {
                StartY = 0,
                StopY = 10,
                StartX = 0,
                StopX = 847,
                LabelY = "[%]",
                LabelX = "chip",
                LabelFormatY = "F2",
                LabelFormatX = "F0",
            })
            {
                // The X label shows half of StopX. For 847 that gives "chip=423.5".
                info.LabelX = string.Format("chip={0}", info.StopX / 2f);
                info.TickMarkStepY = (info.StopY - info.StartY) / 2.0;
                // The chip axis spans 847, so the step is 84.7, and the Y step is (10 - 0) / 2 =
                // 5.
                info.TickMarkStepX = (info.StopX - info.StartX) / 10.0;
                this.GraphModVectorError = new BaseCellularGraph(info, "Vector Error", "");
                this.SegmentMod.Add(this.GraphModVectorError);
            }

            //Phase Error
            using (var info = new GraphInfo()
            {
                StartY = -10,
                StopY = 10,
                StartX = 0,
                StopX = 847,
                LabelY = "[%]",
                LabelX = "chip",
                LabelFormatY = "F2",
                LabelFormatX = "F0",
            })
            {
                info.LabelX = string.Format("chip={0}", info.StopX / 2f);
                info.TickMarkStepY = (info.StopY - info.StartY) / 2.0;
                info.TickMarkStepX = (info.StopX - info.StartX) / 10.0;
                this.GraphModPhaseError = new BaseCellularGraph(info, "Phase Error", "");
                this.SegmentMod.Add(this.GraphModPhaseError);
            }
            //Magnitude Error
            this.GraphModMagnitudeError = new BaseCellularGraph(this.GraphModPhaseError.Info,
                "Magnitude Error", "");
            // The Magnitude Error graph is built from the Phase Error graph's Info rather than its
            // own GraphInfo, so it starts with the same axis settings and chip label.
            this.SegmentMod.Add(this.GraphModMagnitudeError);

            //OBW
            using (var info = new GraphInfo()
            {
                StartY = -100,
                StopY = 0,
                StartX = -2.4,
                StopX = 2.4,
                LabelY = "[dB]",
                LabelX = "Frequency[MHz]",
                LabelFormatY = "F2",
                LabelFormatX = "F3",
            })
            {
                // The span of 100 dB over 10 gives a 10 dB step. The 4.8 MHz span gives a step of
                // 0.48 MHz.
                info.TickMarkStepY = (info.StopY - info.StartY) / 10.0;
                info.TickMarkStepX = (info.StopX - info.StartX) / 10.0;
                this.GraphObw = new BaseCellularGraph(info, "Occupied Bandwidth", "");
                this.SegObw.Add(this.GraphObw);
            }

            //SEM
            using (var info = new GraphInfo()
            {
                StartY = -100,
                StopY = 0,
                StartX = -4,
                StopX = 4,
                LabelY = "[dBm]",
                LabelX = "Frequency[MHz]",
                LabelFormatY = "F2",
                LabelFormatX = "F3",
            })
            {
                // The 8 MHz span from -4 to 4 gives a step of 0.8 MHz, and the Y step is 10 dB.
                info.TickMarkStepY = (info.StopY - info.StartY) / 10.0;
                info.TickMarkStepX = (info.StopX - info.StartX) / 10.0;
                this.GraphSem = new BaseCellularGraph(info, "Spectrum Emission Mask", "");
                this.SegSem.Add(this.GraphSem);
            }

            //Power Template
            using (var info = new GraphInfo()
            {
                StartY = -100,
                StopY = 30,
                StartX = -864,
                StopX = 1727,
                LabelY = "[dBm]", // PowerDensity
                LabelX = "chip",
                LabelFormatY = "F2",
                LabelFormatX = "F0",
            })
            {
                // Half of 1727 is 863.5, so the label reads "chip=863.5". The X span is 1727 -
                // (-864) = 2591, which gives a tick step of 259.1.
                info.LabelX = string.Format("chip={0}", info.StopX / 2f);
                // The Y span is 30 - (-100) = 130, so the step is 65 and ticks fall at -100, -35
                // and 30.
                info.TickMarkStepY = (info.StopY - info.StartY) / 2.0;
                info.TickMarkStepX = (info.StopX - info.StartX) / 10.0;
                this.GraphPowerTemplate = new BaseCellularGraph(info, "Power Template", "");
                this.SegPt.Add(this.GraphPowerTemplate);
            }

        }

        /// <summary>
        /// Registers the result rows in titled groups. The order of arguments sets the order of the
        /// rows. For the emission mask, each offset point lists its offset frequency, peak level
        /// and template margin, first F1 to F4 on the lower side and then on the upper side.
        /// </summary>
        private void _InitFundamentals()
        {
            //Power Measurement
            AddFundamentalResults("Power Measurement", FdmtlPmTxPowerDbm, FdmtlPmFilteredPowerDbm);
            //Power template
            AddFundamentalResults("Power template", FdmtlPtOffpowerTSsM1Dbm,
                FdmtlPtOffPowerTSsP1Dbm, FdmtlPtM50dBm, FdmtlPtTemplateJudgement);

            //Occupied Bandwidth
            AddFundamentalResults("Occupied Bandwidth", FdmtlObwMhz, FdmtlObwUpperFreqMhz,
                FdmtlObwLowerFreqMhz, FdmtlObwCenterFreqMhz);

            //Spectrum Emission Mask
            AddFundamentalResults("Spectrum Emission Mask",
                FdmtlSemTemplateJudgment,
                FdmtlSem_SemOffsetFreqLower_F1,
                FdmtlSem_SemPeakValueLower_F1,
                FdmtlSem_SemTemplateMarginLower_F1,
                FdmtlSem_SemOffsetFreqLower_F2,
                FdmtlSem_SemPeakValueLower_F2,
                FdmtlSem_SemTemplateMarginLower_F2,
                FdmtlSem_SemOffsetFreqLower_F3,
                FdmtlSem_SemPeakValueLower_F3,
                FdmtlSem_SemTemplateMarginLower_F3,
                FdmtlSem_SemOffsetFreqLower_F4,
                FdmtlSem_SemPeakValueLower_F4,
                FdmtlSem_SemTemplateMarginLower_F4,
                FdmtlSem_SemOffsetFreqUpper_F1,
                FdmtlSem_SemPeakValuLUpper_F1,
                FdmtlSem_SemTemplateMarginUpper_F1,
                FdmtlSem_SemOffsetFreqUpper_F2,
                FdmtlSem_SemPeakValuLUpper_F2,
                FdmtlSem_SemTemplateMarginUpper_F2,
                FdmtlSem_SemOffsetFreqUpper_F3,
                FdmtlSem_SemPeakValuLUpper_F3,
                FdmtlSem_SemTemplateMarginUpper_F3,
                FdmtlSem_SemOffsetFreqUpper_F4,
                FdmtlSem_SemPeakValuLUpper_F4,
                FdmtlSem_SemTemplateMarginUpper_F4);

            //Adjacent channel Leakage power ratio
            AddFundamentalResults("Adjacent channel leakage power ratio",
                FdmtlAclrMf2,
                FdmtlAclrMf1,
                FdmtlAclrPf1,
                FdmtlAclrPf2);

            //Modulation Analysis
            AddFundamentalResults("Modulation Analysis",
                FdmtlMaCarrierFrequencyHz,
                FdmtlMaFrequencyerrorWorstPpm,
                FdmtlMaFrequencyerrorWorstHz,
                FdmtlMaFrequencyerrorPpm,
                FdmtlMaFrequencyerrorHz,
                FdmtlMaEvmPct,
                FdmtlMaPeakEVMPct,
                FdmtlMaPhaseErrorDegree,
                FdmtlMaMagnitudeErrorPct,
                FdmtlMaOriginOffsetDb,
                FdmtlMaIQimbalancePct,
                FdmtlMaRho);

            //Peak code domain error
            AddFundamentalResults("Peak code domain error", FdmtlPcdePeakCDEDb);

        }

        /// <summary>
        /// Draw Fundamental Results
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = false)
        {
            // VisaTdScdma fills the registered fundamental-result rows for this panel, and the
            // flag tells it whether this is the start-up draw.
            VisaTdScdma.SetFundamentlResults(this, isStartApplet);
        }

        /// <summary>
        /// Draw Graphs
        /// </summary>
        private void _DrawGraphs()
        {
            // VisaTdScdma fills the graphs created in _InitGraphs.
            VisaTdScdma.SetGraphResults(this);
        }

        /// <summary>
        /// Runs a measurement, redraws the fundamentals, reports status and elapsed time, and then
        /// redraws the graphs. It returns early with no status update when there is no connection.
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            // The stopwatch covers the measurement and the fundamentals draw only. It is stopped
            // before the graphs are drawn, so graph time is not included in the displayed
            // duration.
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            if (!VisaMain.IsConnect) return;
            // The measurement writes its status into MeasurementStatus.MeasureStatus. That status
            // is later turned into the error-code string for the status bar.
            MeasureStart(out MeasurementStatus.MeasureStatus);
            _DrawFundamentals();

            sw.Stop();
            //ステータスを表示
            DrawStatusBar(MeasurementStatus.GetErrorCodeString(), sw.Elapsed.TotalMilliseconds);

            // Connection is checked again after the status is shown, so the graphs are skipped if
            // the link dropped during the measurement.
            if (!VisaMain.IsConnect) return;
            _DrawGraphs();
        }

        /// <summary>
        /// Initial processing of the application
        /// </summary>
        private void _InitialAppication()
        {
            // Starts the application on the VISA source, then reads the model number that the rest
            // of construction branches on.
            VisaTdScdma.InitialApplication(VisaSrcName);

            //型番
            MODEL_NUMBER = VisaTdScdma.GetModelNumber();
        }

        /// <summary>
        /// Sends the panel's parameters and then colours the controls by their state flags. Returns
        /// VisaTdScdma.SendParameters's result, or false when an exception occurs.
        /// </summary>
        public override bool ApplySettings()
        {
            var result = false;
            try
            {
                // The flags must be reset to true before sending, so the colouring afterwards
                // reflects only this attempt and not an earlier one.
                this.InitPropertyState();
                // On a VISA timeout the exception is swallowed. result stays false, and execution
                // still reaches the colouring step.
                result = VisaTdScdma.SendParameters(this);
            }
            catch (Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException.CvVisaTimeoutException)
            {
                //Do nothing
            }
            catch (Exception ex)
            {
                // Any other exception is handed to ApplyExceptionProc, and the method returns
                // false without recolouring the controls.
                ApplyExceptionProc(ex);
                return false;
            }
            this.SetPropertyStateColor();
            return result;
        }

        public override void ClickLoadSettings()
        {
            // The base LoadSettings supplies the file name, and TdScdmaSettings.Load applies that
            // file's contents to this panel.
            LoadSettings(filename =>
            {
                TdScdmaSettings.Load(filename, this);
            });
        }

        public override void ClickSaveSettings()
        {
            // Save and Save As both offer "TD-SCDMA Settings.xml" as the default file name and
            // write through TdScdmaSettings.Save.
            SaveSettings(filename =>
                 { TdScdmaSettings.Save(this, filename); }, "TD-SCDMA Settings.xml");
        }

        public override void ClickSaveAsSettings()
        {
            SaveAsSettings(filename =>
                { TdScdmaSettings.Save(this, filename); }, "TD-SCDMA Settings.xml");
        }

        /// <summary>
        /// Passes each tracked control and its state flag to the base colouring method, then asks
        /// the port segment for the current model and the VSG, SEM and measurement segments to
        /// colour their own controls.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => Channel, ChannelState);
            SetPropertyStateColor(() => ULFrequency, ULFrequencyState);
            SetPropertyStateColor(() => InputLevel, InputLevelState);
            SetPropertyStateColor(() => ULConfiguration, ULConfigurationState);
            SetPropertyStateColor(() => ScramblingCode, ScramblingCodeState);
            SetPropertyStateColor(() => TriggerLevel, TriggerLevelState);
            SetPropertyStateColor(() => TriggerTimeout, TriggerTimeoutState);
            SetPropertyStateColor(() => MTrigger, MTriggerState);
            SetPropertyStateColor(() => EPuchMSlot, EPuchMSlotState);

            SetPropertyStateColor(() => MidambleConfiguration, MidambleConfigurationState);

            // Only the port segment that _InitSegments added for this model is coloured. When the
            // model matches neither branch, no port segment is coloured.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.SetPropertyStateColor();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.SetPropertyStateColor();
            }
            SegVsg.SetPropertyStateColor();
            SegSem.SetPropertyStateColor();
            SegMeasurement.SetPropertyStateColor();
        }

        /// <summary>
        /// Sets every flag that SetPropertyStateColor reads back to true, then resets the same
        /// segments that SetPropertyStateColor colours, branching on the model in the same way.
        /// </summary>
        public override void InitPropertyState()
        {
            ChannelState = true;
            ULFrequencyState = true;
            InputLevelState = true;
            ULConfigurationState = true;
            ScramblingCodeState = true;
            TriggerLevelState = true;
            TriggerTimeoutState = true;
            MTriggerState = true;
            EPuchMSlotState = true;
            MidambleConfigurationState = true;

            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                SegPort00.InitPropertyState();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.InitPropertyState();
            }
            SegVsg.InitPropertyState();
            SegSem.InitPropertyState();
            SegMeasurement.InitPropertyState();
        }

        #endregion

        #region Methods

        /// <summary>
        /// タブが切り替わったときにアクションを設定
        /// </summary>
        /// <param name="action"></param>
        public override void SetDisableButtonsAction(Action action)
        {
            // The action is passed only to the VSG segment. No other segment on this panel
            // receives it.
            SegVsg.SetDisableButtonsAction(action);
        }

        #endregion

    }
}
