/*
 * Builds the spectrum-monitor test panel, which reads its initial settings from the connected
 * instrument, pushes edited settings back to it, and shows a measured Tx power value plus a
 * spectrum trace. The constructor's order matters: it creates the instrument application and reads
 * the model number, fills the controls, adds the segments, registers the result display, creates
 * the graph and then draws once. MODEL_NUMBER selects which port segment is added, reset, coloured
 * and loaded. The per-setting State flags are reset before each apply and then drive the property
 * colours. The graph axes come from Frequency, InputLevel and the selected Span, so every apply
 * rebuilds them.
 */
using System;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Diagnostics;
using System.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.SpectrumMonitor
{
    /// <summary>
    /// A panel whose properties are the editable settings; the Visa helper classes read and write
    /// them on the instrument.
    /// </summary>
    public class PanelSpectrumMonitor : BasePanel
    {

        /// <summary>
        /// Stays empty until InitialAppication succeeds. If it matches none of the three model
        /// strings, no port segment is added, reset, coloured or loaded.
        /// </summary>
        public string MODEL_NUMBER = "";

        /// <summary>
        /// Each State flag pairs with the property of the same name and sets that property's colour
        /// in SetPropertyStateColor. InitPropertyState sets all of them back to true before each
        /// apply.
        /// </summary>
        public bool FrequencyState = true;
        public bool InputLevelState = true;
        public bool SpanState = true;
        public bool RbwState = true;
        public bool DetectionState = true;
        public bool StorageState = true;
        public bool StorageCountState = true;
        public bool AnalysisTimeState = true;
        public bool PowerMeasurementBwState = true;
        public bool TrgSourceState = true;
        public bool TrgDelayState = true;
        public bool TrgTimeoutState = true;

        // 共通のSegment (ポートセレクト)
        public SegmentPort SegPort = new SegmentPort();//全ポート共通
        /// <summary>
        /// Only one of SegPort and SegPort00 is used, depending on MODEL_NUMBER; the other is never
        /// added to the panel.
        /// </summary>
        public SegmentPort00 SegPort00 = new SegmentPort00();//フロントパネルポート
        public SegmentVsg SegVsg = new SegmentVsg();

        /// <summary>
        /// Holds the spectrum graph, which _InitGraphs adds to it, so _InitSegmets must add this
        /// segment first.
        /// </summary>
        public BaseSegment SegSm = new BaseSegment("Graph");

        #region Fundametal
        /// <summary>
        /// Registered with the display in _InitFundamentals and refilled on every _DrawFundamentals
        /// call; values are shown with two decimals.
        /// </summary>
        private FundamentalResult
            _FdmtlPm_TxPower = new FundamentalResult("Tx Power", "{0:F2}");
        #endregion

        public override void DrawGraphAndFundametal()
        {
            // The elapsed time covers the measurement and the result query only, not the graph
            // fetch.
            Stopwatch stw = new Stopwatch();
            stw.Start();

            if (!VisaMain.IsConnect) { return; }

            this.MeasureStart(out MeasurementStatus.MeasureStatus);

            _DrawFundamentals();
            stw.Stop();

            DrawStatusBar(MeasurementStatus.GetErrorCodeString(), stw.Elapsed.TotalMilliseconds);

            // Checked again because the connection can drop during measurement. The status bar
            // still shows the error code and time, but the trace fetch is skipped.
            if (!VisaMain.IsConnect) { return; }

            _DrawGraphs();

        }

        void _DrawFundamentals(bool isStartApplet = false)
        {
             // Asks the instrument for the power value with the query string as it stands; a
             // failed query throws from here before the display is touched.
             double tx_Power = VisaMain.QueryDouble("SPMPWR?");

            _FdmtlPm_TxPower.SetResults(tx_Power);
        }

        void _DrawGraphs()
        {
            if (_GraphSpm.Enabled)
            {
                // A null result leaves the previous plot on screen instead of clearing it.
                _GraphSpm.GraphDataPoints = VisaSpectrumMonitor.GetDataOfWaveDataGraph();
                if (_GraphSpm.GraphDataPoints != null)
                    _GraphSpm.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
            }

        }

        public override bool ApplySettings()
        {
            bool isApply = true;

            try
            {
                // Resets every flag to true so that the colours painted at the end reflect only
                // this apply.
                InitPropertyState();

                isApply = VisaSpectrumMonitor.ApplySettings(this);

                if (isApply)
                {
                    // The VSG segment is applied only after the main settings succeed, and the
                    // graph is rebuilt only after both succeed.
                    isApply = SegVsg.ApplySetting();

                    if (isApply)
                    {
                        
                            // Frequency, span or level may have changed, so the axes are
                            // recomputed. The old trace is cleared and redrawn so points from the
                            // previous settings are not shown on the new axes.
                            _GraphSpm.ReSize(_GetSpmGraphInfo());
                            if (_GraphSpm.GraphDataPoints != null)
                            {
                                _GraphSpm.GraphDataPoints.Clear();
                                _GraphSpm.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                            }
                    }
                }

            }
            catch (CvVisaTimeoutException)
            {
                // A timeout still reaches SetPropertyStateColor and returns false. Any other
                // exception goes through ApplyExceptionProc and returns before colours are
                // updated.
                isApply = false;
            }
            catch (Exception ex)
            {
                ApplyExceptionProc(ex);
                return false;
            }
            SetPropertyStateColor();
            return isApply;

        }

        #region Graph
        /// <summary>
        /// Created only by _InitGraphs in the constructor; _DrawGraphs and ApplySettings use it
        /// without a null check.
        /// </summary>
        BaseCellularGraph _GraphSpm;

        void _InitGraphs()
        {
            _GraphSpm = new BaseCellularGraph(
                              _GetSpmGraphInfo(),
                              "Spectrum",
                              "Spectrum",
                              "SpectrumMonitor_Graph_SPM",
                              true
                              );

            // The marker starts at the centre frequency of the axes that exist at creation time.
            _GraphSpm.AddMarkers(new MarkerInfo(_GraphSpm.Info.GetCenterX(), "MHz", "dBm"));
            this.SegSm.Add(_GraphSpm);
            // Enabled here so that the first _DrawGraphs in the constructor fetches a trace.
            _GraphSpm.Enabled = true;//defaultでグラフを表示する
        }

        private GraphInfo _GetSpmGraphInfo()
        {
            // The span's display name must be a number, optionally followed by "MHz" in any case.
            // For example, "10MHz" becomes "10MHZ", then "10", which parses to 10. Any other text
            // makes double.Parse throw.
            var st = double.Parse(this._Span.SelectedName().ToUpper().Replace("MHZ", "")); //startFrequency
            // Example: Frequency 1950, InputLevel -10 and span 10 give X from 1945 to 1955 and Y
            // from -90 to -10, so the Y range is always 80 dB below the input level.
            var graphInfo = new GraphInfo()
            {
                StartY = this.InputLevel - 80,
                StopY = this.InputLevel,
                StartX = this.Frequency - st / 2,
                StopX = this.Frequency + st / 2,
                LabelY = "[dBm]"
            };
            try
            {
                graphInfo.LabelX = string.Format("Center={0:F2}MHz, Span={1:F2}MHz", graphInfo.GetCenterX(), st);
                graphInfo.LabelFormatY = "F2";
                graphInfo.LabelFormatX = "F2";
                // Each axis gets ten ticks. In the example above that is 8 dB per Y tick and 1 MHz
                // per X tick.
                graphInfo.TickMarkStepY = (graphInfo.StopY - graphInfo.StartY) / 10;
                graphInfo.TickMarkStepX = (graphInfo.StopX - graphInfo.StartX) / 10;
                return graphInfo;
            }
            catch
            {
                // On failure the GraphInfo is disposed before the exception propagates; on
                // success the caller receives it undisposed.
                if (graphInfo != null) 
                { ((IDisposable)graphInfo).Dispose(); }
                throw;
            }

        }
        #endregion



        /// <summary>
        /// Clickイベント ： 設定呼び出し
        /// </summary>
        public override void ClickLoadSettings()
        {
            // The base class picks the file, and the lambda hands the chosen name to
            // SpeMoniSettings to fill this panel.
            LoadSettings(
                (filename) =>  SpeMoniSettings.Load(filename, this)
            );


        }

        /// <summary>
        /// Clickイベント ： 設定書き込み
        /// </summary>
        public override void ClickSaveSettings()
        {
            // The string is the default file name offered by the base save helper.
            SaveSettings(
                (filename) => SpeMoniSettings.Save(this, filename),
                "Spectrum Monitor Settings.xml"
            );
        }

        /// <summary>
        /// Clickイベント ： 設定を名前を付けて保存
        /// </summary>
        public override void ClickSaveAsSettings()
        { 
            SaveAsSettings(
                (filename) =>  SpeMoniSettings.Save(this, filename),
                "Spectrum Monitor Settings.xml"
            );
        }

        #region PropertyColor

        /// <summary>
        /// Test画面プロパティ色付け用関数
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.Frequency, this.FrequencyState);
            this.SetPropertyStateColor(() => this.InputLevel, this.InputLevelState);
            this.SetPropertyStateColor(() => this.Span, this.SpanState);
            this.SetPropertyStateColor(() => this.Rbw, this.RbwState);
            this.SetPropertyStateColor(() => this.Detection, this.DetectionState);
            this.SetPropertyStateColor(() => this.Storage, this.StorageState);
            this.SetPropertyStateColor(() => this.StorageCount, this.StorageCountState);
            this.SetPropertyStateColor(() => this.AnalysisTime, this.AnalysisTimeState);
            this.SetPropertyStateColor(() => this.PowerMeasurementBw, this.PowerMeasurementBwState);
            this.SetPropertyStateColor(() => this.TrgSource, this.TrgSourceState);
            this.SetPropertyStateColor(() => this.TrgDelay, this.TrgDelayState);
            this.SetPropertyStateColor(() => this.TrgTimeout, this.TrgTimeoutState); ;

            // These model branches match the ones in _InitSegmets, so only the port segment that
            // was added gets coloured.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
                this.SegPort00.SetPropertyStateColor();
            else if (MODEL_NUMBER == "MU887002A")
                this.SegPort.SetPropertyStateColor();

            this.SegVsg.SetPropertyStateColor();
        }

        public override void InitPropertyState()
        {
            this.FrequencyState = true;
            this.InputLevelState = true;
            this.SpanState = true;
            this.RbwState = true;
            this.DetectionState = true;
            this.StorageState = true;
            this.StorageCountState = true;
            this.AnalysisTimeState = true;
            this.PowerMeasurementBwState =true;
            this.TrgSourceState = true;
            this.TrgDelayState = true;
            this.TrgTimeoutState = true;

            // Uses the same model branches as SetPropertyStateColor, so each port segment's states
            // are reset and painted in pairs.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
                this.SegPort00.InitPropertyState();
            else if (MODEL_NUMBER == "MU887002A")
                this.SegPort.InitPropertyState();

            this.SegVsg.InitPropertyState();
        }

        public override void SetDisableButtonsAction(Action action)
        {
            // Only the VSG segment receives the disable-buttons action.
            this.SegVsg.SetDisableButtonsAction(action);
           
        }

        #endregion

        #region Properties

        /// <summary>
        /// Center Frequency
        /// </summary>
        [NumericEntry(6, 1),ReNaming(DisplayedText = "Frequency (MHz)")]
        public double Frequency
        {
            get { return this._Frequency; }
            set
            {
                // Change notifications go out only when the value differs. With !=, NaN never
                // equals itself, so assigning NaN again raises the event each time.
                if (this._Frequency != value)
                {
                    this._Frequency = value;
                    this.OnPropertyChanged(() => this.Frequency);
                }
            }
        }
        /// <summary>
        /// Center Level
        /// </summary>
        [NumericEntry(1, 1), ReNaming(DisplayedText = "Input Level (dBm)")]
        public double InputLevel
        {
            get { return this._InputLevel; }
            set
            {
                if (this._InputLevel != value)
                {
                    this._InputLevel = value;
                    this.OnPropertyChanged(() => this.InputLevel);
                }
            }
        }

        /// <summary>
        /// Span and Rbw expose the controls built in _InitPanel and have no setters; both controls
        /// share one SpanRbwContainer.
        /// </summary>
        public SpecificAnalysisControl Span { get { return this._Span; } }

        public SpecificAnalysisControl Rbw { get { return this._Rbw; } }

        [ReNaming(DisplayedText = "Detect Mode")] 
        public SpecificAnalysisControl Detection { get; set; }

        public SpecificAnalysisControl Storage { get; set; }


        /// <summary>
        /// SPMON (spectrum monitor) の測定数
        /// </summary>
        public int StorageCount
        {
            get { return this._StorageCount; }
            set
            {
                if (this._StorageCount != value)
                {
                    this._StorageCount = value;
                    this.OnPropertyChanged(() => this.StorageCount);
                }
            }
        }

        public SpecificAnalysisControl AnalysisTime { get; set; }

        /// <summary>
        /// 測定帯域幅(MHz)
        /// </summary>
        [ReNaming(DisplayedText = "Power Measurement BandWidth (MHz)")]
        [NumericEntry(3,1)] 
        public double PowerMeasurementBw
        {
            get { return this._PowerMeasurementBw; }
            set
            {
                // Unlike the other setters, this uses double.Equals, which treats NaN as equal to
                // NaN, so assigning NaN twice raises only one notification.
                if (!this._PowerMeasurementBw.Equals(value))
                {
                    this._PowerMeasurementBw = value;
                    this.OnPropertyChanged(() => this.PowerMeasurementBw);
                }
            }
        }
        public SpecificAnalysisControl TrgSource { get; set; }
        /// <summary>
        /// Trigger遅延時間
        /// </summary>
        [ReNaming(DisplayedText = "Trigger Delay (ms)")] 
        [NumericEntry(2, 1)]
        public double TrgDelay
        {
            get { return this._TrgDelay; }
            set
            {
                if (this._TrgDelay != value)
                {
                    this._TrgDelay = value;
                    this.OnPropertyChanged(() => this.TrgDelay);
                }
            }
        }
        /// <summary>
        /// 　タイムアウト時間（秒）
        /// </summary>
        [ReNaming(DisplayedText = "Trigger Timeout (s)")]
        public int TrgTimeout
        {
            get { return this._TrgTimeout; }
            set
            {
                if (this._TrgTimeout != value)
                {
                    this._TrgTimeout = value;
                    this.OnPropertyChanged(() => this.TrgTimeout);
                }
            }
        }

        #endregion

        #region Class creation
   

        /// <summary>
        /// Backing fields for the properties above, first filled from instrument queries in
        /// _InitPanel.
        /// </summary>
        double _Frequency;
        double _InputLevel;
        SpanControl _Span;
        RbwControl _Rbw;
        SpanRbwContainer _SpanRbwContainer;
        int _StorageCount;
        double _PowerMeasurementBw;
        double _TrgDelay;
        int _TrgTimeout;


        void _InitPanel()
        {
            // Dividing by 1E6 makes the property hold MHz, as its displayed text says. For
            // example, 1950000000 becomes 1950.
            this.Frequency = VisaSpectrumMonitor.GetFrequency() / 1E6;
            this.InputLevel = VisaSpectrumMonitor.GetInputLevel();

            // Span and RBW share one container, and RBW also gets a reference back to this panel.
            _SpanRbwContainer = new SpanRbwContainer();
            this._Span = new SpanControl(_SpanRbwContainer);
            this._Rbw = new RbwControl(_SpanRbwContainer);
            _Rbw.PanelSpectrumMonitor = this;

            // Selections are made by matching the instrument's reply against each item's display
            // text.
            _Span.SelectItemByDisplayText(VisaSpectrumMonitor.GetSpan());
            _Rbw.SelectItemByDisplayText(VisaSpectrumMonitor.GetRBW());


            Detection = Ar2ComboBox.Create("Detection");
            var DetectionOption = new String[] { "PEAK", "RMS" };
            Detection.AddItems(DetectionOption);
            Detection.SelectItemByDisplayText(VisaSpectrumMonitor.GetDetection());

            Storage = Ar2ComboBox.Create("Storage Mode");
            Storage.AddItem("Off", "OFF");
            Storage.AddItem("Average", "AVG");
            Storage.AddItem("Max Hold", "MAX");
            Storage.AddItem("Min Hold", "MIN");

            // The instrument replies with a code such as "AVG", but items are selected by display
            // text, so GetStorageMode turns it into "Average" first.
            string storageVal = VisaSpectrumMonitor.GetStorageMode();
           
            Storage.SelectItemByDisplayText(GetStorageMode(storageVal));

            this.StorageCount = VisaSpectrumMonitor.GetStorageCount();

            AnalysisTime = Ar2ComboBox.Create("Analysis Time");
            // The display text is "1ms" or "10ms" and the stored value is the number of
            // milliseconds.
            AnalysisTime.AddItem("1ms", 1);
            AnalysisTime.AddItem("10ms", 10);
            AnalysisTime.SelectItemByDisplayText(VisaSpectrumMonitor.GetAnalysisTime());

            PowerMeasurementBw = VisaSpectrumMonitor.GetPowerMeasurementBandwidth();

            this.TrgSource = Ar2ComboBox.Create("Trigger Source");
            this.TrgSource.AddItems(new object[] { "FREERUN", "PWR" });
            // FREERUN is selected before the instrument's value is applied.
            this.TrgSource.SelectFirstItem();

            this.TrgSource.SelectItemByDisplayText(VisaSpectrumMonitor.GetTrgSource());
            
            this.TrgDelay = VisaSpectrumMonitor.GetTrgDelay();
            this.TrgTimeout = VisaSpectrumMonitor.GetTrgTimeout();

            // Must run after InitialAppication has set MODEL_NUMBER, which the constructor order
            // ensures.
            this.LoadPortSetting();
        }

        private void LoadPortSetting()
        {
            int setPortNum1;
            int revPortNum;
            string portDescription;

            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                VisaSpectrumMonitor.GetPort(out setPortNum1, out revPortNum, out portDescription);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                VisaSpectrumMonitor.GetPort(out setPortNum1, out revPortNum, out portDescription);

                // The description is prefixed with a comma before being passed by reference. For
                // example, "P1" is sent as ",P1".
                var portDes = "," + portDescription;

                this.SegPort.OutputPortForm.Set_OutputPort(ref portDes);
            }
        }

        private string GetStorageMode(string Storage)
        {
            string StorageMode = "";

            // Matching ignores case, so "avg" maps to "Average". Unknown codes fall back to "Off",
            // and a null reply throws here.
            switch (Storage.ToUpper())
            {
                case "OFF":
                    StorageMode = "Off";
                    break;
                case "AVG":
                    StorageMode = "Average";
                    break;
                case "MAX":
                    StorageMode = "Max Hold";
                    break;
                case "MIN":
                    StorageMode = "Min Hold";
                    break;
                default:
                    StorageMode = "Off";
                    break;
            }

            return StorageMode;
        }

        void _InitSegmets()
        {
            // The segments are added in display order: the port segment for the model, VSG, graph,
            // common control and test command.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                base.Add(SegPort00);
                SegPort00.LoadInstrumentInfo();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                SegPort.LoadInstrumentInfo();
                base.Add(SegPort);
            }

            SegVsg.LoadInstrumentInfo();

            base.Add(SegVsg);
            base.Add(SegSm);
            base.Add(new SegmentCommonControl());
            base.Add(new SegmentTestCommand());
        }

        public PanelSpectrumMonitor()
            : base("Spectrum Monitor")
        {
            // アプリケーション初期化
            this.InitialAppication();
            // _InitPanel must come before _InitGraphs, because the graph axes read _Span,
            // Frequency and InputLevel. _InitSegmets must also come before _InitGraphs, so SegSm
            // is on the panel before the graph is added to it.
            _InitPanel();
            _InitSegmets();
            _InitFundamentals();
            _InitGraphs();
            _DrawFundamentals(true);
            _DrawGraphs();
        }

        /// <summary>
        /// 測定結果表示器のセット
        /// </summary>
        public void _InitFundamentals()
        {
            #region 測定結果表示器
            // The file name given here names the stored results of the "Power Measurement" group.
            AddFundamentalResults(
                groupName: "Power Measurement",
                fileName: "SPMON_Power",
                results: new FundamentalResult[] {
                    _FdmtlPm_TxPower
                });
            #endregion
        }

        private bool InitialAppication()
        {
            bool isSuccess = true;

            // MT8870x側にアプリケーションを作る
            isSuccess = VisaSpectrumMonitor.InitialApplication(
                                                VisaSrcName,
                                                "Cellular",
                                                "COMMON"
                                              );
            // On failure MODEL_NUMBER stays empty, and the constructor ignores this result and
            // continues initialising.
            if (isSuccess == false)
                return isSuccess; //ブロック端へ脱出

            this.MODEL_NUMBER = VisaSpectrumMonitor.GetModelNumber();
            return isSuccess;
        }

        #endregion
    }
}
