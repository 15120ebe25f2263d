/*
 * Drives a Z-Wave measurement panel by exchanging settings and results with the instrument through
 * the VisaZWave calls. The constructor first reads the application version and model number, then
 * fills every setting from the instrument, builds segments, graphs and result rows, and only then
 * attaches PanelZWave_PropertyChanged. After that, each user edit applies the one changed setting,
 * rereads dependent values with the handler detached, applies everything again and recolours the
 * fields. A measurement starts in TheadPoolCallback, which polls status until done.
 * DrawGraphAndFundametal then reads results into the result rows, graphs and open data forms.
 * MODEL_NUMBER picks which port segment is used, and ApplicationVersion gates the optional
 * features through CheckFunctionSupport.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.ComponentModel.Composition;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.App.ZWave
{
    /// <summary>
    /// Z-Wave applet panel built on BasePanel. Every instrument exchange goes through VisaZWave,
    /// and the property handler is attached and detached in pairs around any code that writes
    /// property values itself.
    /// </summary>
    public class PanelZWave : BasePanel
    {
        /// <summary>
        /// Set once by InitialAppication from the instrument. The branches throughout the class
        /// compare it against three model strings. The first two select SegPort00 and the third
        /// selects SegPort. Any other value, including the initial empty string, selects neither
        /// port segment.
        /// </summary>
        public string MODEL_NUMBER = "";


        /// <summary>
        /// Validation flags, one per panel setting. SetPropertyStateColor passes each one to the
        /// matching property. The property callback sets some of them back to true after rereading
        /// that value from the instrument.
        /// </summary>
        public bool FrequencyState = true;
        public bool SignalFormatState = true;
        public bool TriggerSourceState = true;
        public bool InputLevel_dBmState = true;
        public bool TriggerLevelState = true;
        public bool SyncModeState = true;
        public bool DataRateState = true;
        public bool PreambleLengthModeState = true;
        public bool PreambleLengthState = true;
        public bool MeasOffset_bitState = true;
        public bool MeasInterval_bitState = true;
        public bool CaptureTimeState = true;
        public bool StorageCountState = true;

        /// <summary>
        /// Both port segments are always constructed, but only the one matching MODEL_NUMBER is
        /// added, loaded and wired to handlers.
        /// </summary>
        public SegmentPort SegPort = new SegmentPort();
        public SegmentPort00 SegPort00 = new SegmentPort00();
        public SegmentVsgBs SegVsgBs = new SegmentVsgBs(); // Added on 2020.09.26
        public SegmentMeasurement SegMeasurement = new SegmentMeasurement();
        /// <summary>
        /// Plain segments that only host the graphs created in _InitGraphs. Each is added to the
        /// panel only if its graph feature is supported.
        /// </summary>
        public BaseSegment SegPowerVsTime = new BaseSegment("Power vs Time");
        public BaseSegment SegFreqVsTime = new BaseSegment("Frequency vs Time");

        // Added on 2020.09.26
        public SegmentDetectedData SegDataTable = new SegmentDetectedData();

        // Added on 2021.04.12
        public SegmentMeasurementData SegEachPacketResults = new SegmentMeasurementData();

        // Added on 2021.08.06
        public SegmentPacketEVM SegPacketEvm = new SegmentPacketEVM();

        /// <summary>
        /// Result rows shown in the result sections. The format string sets the decimals: with
        /// "{0:F2}", 1.5 displays as "1.50", while the ppm row uses eight decimals.
        /// </summary>
        private FundamentalResult _Frequency_Error_Hz
            = new FundamentalResult("Transmit frequency error [Hz]", "{0:F2}");
        private FundamentalResult _Frequency_Error_ppm
            = new FundamentalResult("Transmit frequency error [ppm]", "{0:F8}");
        private FundamentalResult _Tx_Power_dBm
            = new FundamentalResult("Transmit power [dBm]", "{0:F2}");
        // Added on 2020.01.17
        private FundamentalResult _DeviationAverage_kHz
            = new FundamentalResult("Deviation Average [kHz]", "{0:F3}");
        private FundamentalResult _DeviationPeak_p1_kHz
            = new FundamentalResult("Deviation Peak (+1) [kHz]", "{0:F3}");
        private FundamentalResult _DeviationPeak_m1_kHz
            = new FundamentalResult("Deviation Peak (-1) [kHz]", "{0:F3}");
        private FundamentalResult _DeviationPeakToPeak_kHz
            = new FundamentalResult("Deviation (Peak-Peak) / 2 [kHz]", "{0:F3}");
        // Added on 2020.09.26
        private FundamentalResult _Setting_Burst_Count
            = new FundamentalResult("Setting Burst Count", "{0:F0}");
        /// <summary>
        /// The burst counts use "{0:F0}", so they display as whole numbers.
        /// </summary>
        private FundamentalResult _Detection_Burst_Count
            = new FundamentalResult("Detection Burst Count", "{0:F0}");


        #region Constructor / Destructor

        /// <summary>
        /// Order matters here. InitialAppication must run first because _InitPanel, _InitSegments
        /// and _InitFundamentals all branch on MODEL_NUMBER or ApplicationVersion, which it sets.
        /// </summary>
        public PanelZWave()
            : base("Z-Wave")
        {
            // The panel applies on each change through the property callback, so it has no Apply
            // button.
            this.HasApplyButton = false;
            // PanelZWave_PropertyChanged returns at once unless this flag is true.
            AppletViewer.IsApplet = true;

            // ここに最初に起動するときの処理を追加
            bool result = this.InitialAppication();
            // A failed instrument start aborts construction with an exception, so no half-built
            // panel is returned.
            if (false == result)
            {
                throw new System.Exception("Panel Z-Wave InitialAppication Error.");
            }

            // Tap-Panelの初期化
            this._InitPanel();

            // セグメントの初期化
            this._InitSegments();

            // グラフの初期化
            this._InitGraphs();

            // 測定結果の初期化
            this._InitFundamentals();

            // 測定結果の反映
            this._DrawFundamentals(true);

            // グラフスペクトルの反映
            this._DrawGraphs();

            // Detected Dataの反映
            this._DrawDetectedData();

            // Measurement Dataの反映
            this._DrawMeasuremetData();

            // Port設定の登録
            if( ( MODEL_NUMBER == "MU887000A" ) || ( MODEL_NUMBER == "MU887001A" ) )
            {
                // Handlers are attached last. AddPropertyChangedHandler casts the combo boxes
                // created in _InitPanel, and attaching earlier would make the initial property
                // writes trigger applies.
                this.SegPort00.AddPropertyChangedHandler();
            }
            else if( MODEL_NUMBER == "MU887002A" )
            {
                this.SegPort.AddPropertyChangedHandler();
            }

            // Attaches the panel and combo-box handler exactly once; ClickLoadSettings and the
            // callback keep later remove/add calls balanced.
            this.AddPropertyChangedHandler();
        }

        /// <summary>
        /// Runs when the viewer is disposed, on the window's thread. It closes the measurement data
        /// form and clears its static instance so the form does not outlive the panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detected Dataが開いている場合、Detected Dataを強制的に閉じる
            // Only a Dispose call closes it: the finalizer's Dispose(false) runs on another thread.
            if (disposing && frmMeasData.FormMeasurementDataInstance != null)
            {
                frmMeasData.FormMeasurementDataInstance.Close();
                frmMeasData.FormMeasurementDataInstance = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Graphs

        /// <summary>
        /// Created in _InitGraphs. The graph-info methods dereference these when called with
        /// defaultInfo false, so those calls must come after _InitGraphs.
        /// </summary>
        private BaseCellularGraph _GraphPowerVsTime;
        private BaseCellularGraph _GraphFreqVsTime;

        /// <summary>
        /// Only forwards to the base class; the panel does not react here.
        /// </summary>
        protected override void AfterPropertyChanged(string propertyName)
        {
            base.AfterPropertyChanged(propertyName);
        }

        /// <summary>
        /// Passes true to the graph-info methods because the graph fields are still null at this
        /// point.
        /// </summary>
        private void _InitGraphs()
        {
            // Power vs Time
            _GraphPowerVsTime = new BaseCellularGraph(_GetPowerVsTimeGraphInfo(true), "Graph",
                                                "Power vs Time", "WP4_Graph_PowerVsTime", true);
            SegPowerVsTime.Add(_GraphPowerVsTime);

            // Freq vs Time
            _GraphFreqVsTime = new BaseCellularGraph(_GetFreqVsTimeGraphInfo(true), "Graph",
                                                "Frequency vs Time", "WP4_Graph_FreqVsTime", true);
            SegFreqVsTime.Add(_GraphFreqVsTime);
        }

        /// <summary>
        /// Builds the axis setup for the power graph. The Y range follows the input level: at
        /// InputLevel_dBm = -10 it runs from -100 to 0 dBm with a tick every 10 dB. The X range is
        /// 0 to 10 unless real data exists.
        /// </summary>
        private GraphInfo _GetPowerVsTimeGraphInfo(bool defaultInfo = false)
        {
            int length = 0;
            double minX = 0.0F;
            double maxX = 10.0F;
            GraphInfo info;

            double minY = InputLevel_dBm - 90;
            double maxY = InputLevel_dBm + 10;

            // With defaultInfo true, or when there are no points, the default X range of 0 to 10
            // is kept.
            if (!defaultInfo && _GraphPowerVsTime.GraphDataPoints != null)
            {
                length = _GraphPowerVsTime.GraphDataPoints.Count;

                // The X range is taken from the first and last points only when more than two
                // points exist. Two or fewer points keep 0 to 10.
                if (length > 2)
                {
                    minX = _GraphPowerVsTime.GraphDataPoints[(0)].X;
                    maxX = _GraphPowerVsTime.GraphDataPoints[(length-1)].X;
                }
            }

            info = new GraphInfo
            {
                StartY = minY,
                StopY = maxY,
                StartX = minX,
                StopX = maxX,
                LabelY = "[dBm]",
                LabelX = "[us]",
                LabelFormatY = "F2",
                LabelFormatX = "F1",
            };

            // Ten divisions on each axis; for example, an X range of 0 to 250 gives a tick every
            // 25.
            info.TickMarkStepY = (info.StopY - info.StartY) / 10;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;

            return info;
        }

        /// <summary>
        /// Builds the axis setup for the frequency graph, with the X axis in symbols. The Y range
        /// depends on the selected data rate, and the X range follows the data like the power
        /// graph.
        /// </summary>
        private GraphInfo _GetFreqVsTimeGraphInfo(bool defaultInfo = false)
        {
            int length = 0;
            double minX = 0.0F;
            double maxX = 10.0F;
            GraphInfo info;

            double minY = -40.0F;
            double maxY = 40.0F;

            if (!defaultInfo && _GraphFreqVsTime.GraphDataPoints != null)
            {
                length = _GraphFreqVsTime.GraphDataPoints.Count;

                if (length > 2)
                {
                    minX = _GraphFreqVsTime.GraphDataPoints[(0)].X;
                    maxX = _GraphFreqVsTime.GraphDataPoints[(length - 1)].X;
                }
            }

            // R1 and R2 keep ±40 kHz. R3 widens it to ±58 kHz, which with 20 divisions gives 116 /
            // 20 = 5.8 kHz per tick. Any other selection keeps ±40.
            if ((ExSpecificAnalysisControl.SelectedName(DataRate)).Equals("R1")
                || (ExSpecificAnalysisControl.SelectedName(DataRate)).Equals("R2"))
            {
                minY = -40;
                maxY = 40;
            }
            else if ((ExSpecificAnalysisControl.SelectedName(DataRate)).Equals("R3"))
            {
                minY = -58;
                maxY = 58;
            }

            info = new GraphInfo
            {
                StartY = minY,
                StopY = maxY,
                StartX = minX,
                StopX = maxX,
                LabelY = "[kHz]",
                LabelX = "[Symbol]",
                LabelFormatY = "F3",
                LabelFormatX = "F3",
            };

            info.TickMarkStepY = (info.StopY - info.StartY) / 20;
            info.TickMarkStepX = (info.StopX - info.StartX) / 10;

            return info;
        }

        /// <summary>
        /// Each graph is refreshed only if its feature is supported, matching the version check
        /// that added its segment in _InitSegments.
        /// </summary>
        private void _DrawGraphs()
        {
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PWR_VS_TIME))
            {
                _DrawPowerVsTimeGraph();
            }
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_FRQ_VS_TIME))
            {
                _DrawFreqVsTimeGraph();
            }
        }

        /// <summary>
        /// Refreshes the power graph from the instrument. It clears the existing points, asks for
        /// the point count, fetches new data only when there are at least two points, then resizes
        /// the axes and redraws.
        /// </summary>
        private void _DrawPowerVsTimeGraph()
        {
            int graphPointNo = 0;
            List<Point> listGraphPoint;

            // 計測データ未取得のチェック
            if (_GraphPowerVsTime.Enabled == false)
            {
                return;
            }

            if (_GraphPowerVsTime.GraphDataPoints != null)
            {
                // The list is cleared in place. If no new data arrives, the graph redraws an empty
                // list rather than the previous measurement.
                _GraphPowerVsTime.GraphDataPoints.Clear();
            }

            // グラフデータのポイント数取得
            graphPointNo = VisaZWave.GetDataOfPowerVsTimeGraphPoint();

            // A count of 0 or 1 skips the fetch, so the cleared list stays and the axes fall back
            // to 0 to 10.
            if (graphPointNo > 1)
            {
                listGraphPoint = new List<Point>();

                // グラフデータの取得
                if (GetPowerVsTimeGraphData(ref listGraphPoint))
                {
                    // The new list replaces the old one only when both time and power arrays were
                    // read.
                    _GraphPowerVsTime.GraphDataPoints = listGraphPoint;
                }
            }

            // Resizing after the data swap lets the X range come from the new first and last
            // points.
            _GraphPowerVsTime.ReSize(_GetPowerVsTimeGraphInfo());
            if (_GraphPowerVsTime.GraphDataPoints != null)
            {
                _GraphPowerVsTime.DrawLinePlot("Time",
                                               "us",
                                               "Power",
                                               "dBm");
            }
        }

        /// <summary>
        /// Same flow as _DrawPowerVsTimeGraph, for the frequency-versus-time data and axes.
        /// </summary>
        private void _DrawFreqVsTimeGraph()
        {
            int graphPointNo = 0;
            List<Point> listGraphPoint;

            // 計測データ未取得のチェック
            if (_GraphFreqVsTime.Enabled == false)
            {
                return;
            }

            if (_GraphFreqVsTime.GraphDataPoints != null)
            {
                _GraphFreqVsTime.GraphDataPoints.Clear();
            }

            // グラフデータのポイント数取得
            graphPointNo = VisaZWave.GetDataOfFrequencyVsTimeGraphPoint();

            // Fewer than two points leaves the cleared list in place, so stale traces are not
            // shown.
            if (graphPointNo > 1)
            {
                listGraphPoint = new List<Point>();

                // グラフデータの取得
                if (GetFreqVsTimeGraphData(ref listGraphPoint))
                {
                    _GraphFreqVsTime.GraphDataPoints = listGraphPoint;
                }
            }

            _GraphFreqVsTime.ReSize(_GetFreqVsTimeGraphInfo());
            if (_GraphFreqVsTime.GraphDataPoints != null)
            {
                _GraphFreqVsTime.DrawLinePlot("Time",
                                              "symbol",
                                              "Frequency",
                                              "kHz");
            }
        }

        /// <summary>
        /// Empties the power graph and resets its axes to the defaults. _ApplySettings calls it
        /// after each successful apply, so no trace from before the change remains.
        /// </summary>
        private void _ClearPowerVsTimeGraph()
        {
            if (_GraphPowerVsTime.GraphDataPoints != null)
            {
                _GraphPowerVsTime.GraphDataPoints.Clear();
            }

            // Passes true so the X axis goes back to 0 to 10 no matter what the list held.
            _GraphPowerVsTime.ReSize(_GetPowerVsTimeGraphInfo(true));
            if (_GraphPowerVsTime.GraphDataPoints != null)
            {
                _GraphPowerVsTime.DrawLinePlot("Time",
                                               "us",
                                               "Power",
                                               "dBm");
            }
        }

        /// <summary>
        /// Frequency counterpart of _ClearPowerVsTimeGraph, also reset to the default axes.
        /// </summary>
        private void _ClearFreqVsTimeGraph()
        {
            if (_GraphFreqVsTime.GraphDataPoints != null)
            {
                _GraphFreqVsTime.GraphDataPoints.Clear();
            }

            _GraphFreqVsTime.ReSize(_GetFreqVsTimeGraphInfo(true));
            if (_GraphFreqVsTime.GraphDataPoints != null)
            {
                _GraphFreqVsTime.DrawLinePlot("Time",
                                              "symbol",
                                              "Frequency",
                                              "kHz");
            }
        }

        #endregion

        #region VISAメソッド
        /// <summary>
        /// Pairs the i-th time value with the i-th power value and appends the points to the
        /// caller's list; the count comes from the time list. It returns false, leaving the list
        /// untouched, when either array could not be read.
        /// </summary>
        public bool GetPowerVsTimeGraphData(ref List<Point> listPoint)
        {
            bool retFlg = false;

            List<double> listTimeData = VisaZWave.GetDataOfPowerVsTimeGraphTime();
            List<double> listPowData = VisaZWave.GetDataOfPowerVsTimeGraphPow();

            if(listTimeData != null && listPowData != null )
            {
                for (int i = 0; i < listTimeData.Count; i++)
                {

                    listPoint.Add(new Point(listTimeData[i], listPowData[i]));
                }
                retFlg = true;
            }

            return retFlg;
        }

        /// <summary>
        /// Same pairing as GetPowerVsTimeGraphData, using the frequency array for Y.
        /// </summary>
        public bool GetFreqVsTimeGraphData(ref List<Point> listPoint)
        {
            bool retFlg = false;

            List<double> listTimeData = VisaZWave.GetDataOfFrequencyVsTimeGraphTime();
            List<double> listFreqData = VisaZWave.GetDataOfFrequencyVsTimeGraphFreq();

            if(listTimeData != null && listFreqData != null )
            {
                for (int i = 0; i < listTimeData.Count; i++)
                {
                    listPoint.Add(new Point(listTimeData[i], listFreqData[i]));
                }
                retFlg = true;
            }

            return retFlg;
        }
        #endregion

        #region Fundamentals

        /// <summary>
        /// The detected-data form refreshes itself only while its static instance exists, which
        /// means only while it is open.
        /// </summary>
        private void _DrawDetectedData()
        {
            if( frmDetectedData.FormDetectedDataInstance != null )
            {
                frmDetectedData.FormDetectedDataInstance.UpdateDisplayMeasData();
            }
        }

        /// <summary>
        /// Fills the open measurement-data form row by row. Rows 1 and 2 are always written, and
        /// rows 3 to 5 only when the power-monitor feature is supported.
        /// </summary>
        private void _DrawMeasuremetData()
        {
            if( frmMeasData.FormMeasurementDataInstance != null )
            {
                frmMeasData.DispPacketNo();
                frmMeasData.DispMeasData(1, VisaZWave.GetDataOfModAnaResTxPowAll());
                frmMeasData.DispMeasData(2, VisaZWave.GetDataOfModAnaResFreqErrAll());

                // Mod to support Monitor Form Added on 2020.01.17
                if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PWR_MONITOR))
                {
                    frmMeasData.DispMeasData(3, VisaZWave.GetDataOfPowerMonitorPer());
                    frmMeasData.DispMeasData(4, VisaZWave.GetDataOfPowerMonitorBit());
                    frmMeasData.DispMeasData(5, VisaZWave.GetDataOfPowerMonitorMsec());
                }
            }
        }

        /// <summary>
        /// Reads all results in one VisaZWave call and loads them into the rows. Both callers pass
        /// true. False, or a value of false from any future caller, clears every row instead.
        /// </summary>
        private void _DrawFundamentals(bool isStartApplet = true)
        {
            MeasurementResult measurementResult = null;

            measurementResult = VisaZWave.GetAllMeasurementResult(this);
            // With no result object, the rows keep their previous values rather than being
            // cleared.
            if (measurementResult == null)
            {
                return;
            }

            // The analysis rows receive average and maximum in the second and third arguments. The
            // burst-count rows use only the first argument, with NaN elsewhere.
            if (isStartApplet)
            {
                _Frequency_Error_Hz.SetResults(double.NaN, measurementResult.FrequencyError_Hz_ave, measurementResult.FrequencyError_Hz_max,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
                _Frequency_Error_ppm.SetResults(double.NaN, measurementResult.FrequencyError_ppm_ave, measurementResult.FrequencyError_ppm_max,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
                _Tx_Power_dBm.SetResults(double.NaN, measurementResult.TxPower_dBm_ave, measurementResult.TxPower_dBm_max,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
                // Added on 2020.01.17
                _DeviationAverage_kHz.SetResults(double.NaN, measurementResult.DeviationAverage_kHz_ave, measurementResult.DeviationAverage_kHz_max,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
                _DeviationPeak_p1_kHz.SetResults(double.NaN, measurementResult.DeviationPeak_p1_kHz_ave, measurementResult.DeviationPeak_p1_kHz_max,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
                _DeviationPeak_m1_kHz.SetResults(double.NaN, measurementResult.DeviationPeak_m1_kHz_ave, measurementResult.DeviationPeak_m1_kHz_max,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
                _DeviationPeakToPeak_kHz.SetResults(double.NaN, measurementResult.DeviationPeakToPeak_kHz_ave, measurementResult.DeviationPeakToPeak_kHz_max,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
                // Added on 2020.09.26
                _Setting_Burst_Count.SetResults(measurementResult.SettingBurstCount, double.NaN, double.NaN,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
                _Detection_Burst_Count.SetResults(measurementResult.DetectionBurstCount, double.NaN, double.NaN,
                                    double.NaN, double.NaN, double.NaN, null,
                                    "", "");
            }
            else
            {
                // Clears all nine rows, including those whose section was never added because the
                // feature is unsupported.
                _Frequency_Error_Hz.ResetAll();
                _Frequency_Error_ppm.ResetAll();
                _Tx_Power_dBm.ResetAll();
                // Added on 2020.01.17
                _DeviationAverage_kHz.ResetAll();
                _DeviationPeak_p1_kHz.ResetAll();
                _DeviationPeak_m1_kHz.ResetAll();
                _DeviationPeakToPeak_kHz.ResetAll();
                _Setting_Burst_Count.ResetAll();
                _Detection_Burst_Count.ResetAll();
            }
        }

        /// <summary>
        /// Reads the finished measurement and updates the display. The stopwatch covers the status
        /// query and the result read, but not the graph and form updates.
        /// </summary>
        public override void DrawGraphAndFundametal()
        {
            Stopwatch swProecessing = new Stopwatch();

            swProecessing.Start();

            // VISA接続チェック
            if (VisaMain.IsConnect == false)
            {
                return;
            }

            // 測定結果受信
            bool ret = MeasureStartCommon(out MeasurementStatus.MeasureStatus, "STAT:ZWAV:MEAS?");

            // 計測結果のセット
            this._DrawFundamentals();

            // The elapsed time shown in the status bar stops here, before the slower graph
            // transfer.
            swProecessing.Stop();

            // ステータス表示
            DrawStatusBar(MeasurementStatus.GetErrorCodeString_ZWave(),
                          swProecessing.Elapsed.TotalMilliseconds);

            // VISA接続チェック
            if (VisaMain.IsConnect == false)
            {
                return;
            }

            // グラフの反映
            this._DrawGraphs();

            // Detectedの反映
            this._DrawDetectedData();

            // Measurement Dataの反映
            this._DrawMeasuremetData();
        }

        #endregion

        #region Apply/Cancel

        /// <summary>
        /// Applies the panel, signal generator/burst and measurement settings in that order. Each
        /// stage runs only if the previous one succeeded. A timeout returns false and the state
        /// colours are still refreshed. Any other exception is handled by ApplyExceptionProc and
        /// returns false without refreshing the colours.
        /// </summary>
        public override bool ApplySettings()
        {
            // Stays true only while each stage succeeds; the first false skips the remaining
            // stages.
            bool result = true;

            try
            {
                // The empty item name asks VisaZWave.ApplySettings for the full panel apply, as
                // the property callback does for plain fields.
                result = this._ApplySettings("");
                if (result)
                {
                    // Signal Generator & Burst Settings
                    result = SegVsgBs.ApplySettings();

                    // Measurement Settings
                    if (result)
                    {
                        result = SegMeasurement.ApplySettings();
                    }
                }

                // フリーラン設定時Stop
                if ((result == false) && (VisaMain.IsNotParamError))
                {
                    captureSystem.DisableCaptureButton();
                }
            }
            catch (CvVisaTimeoutException)
            {
                // A timeout is swallowed so that the colour refresh below still runs.
                result = false;
            }
            catch (Exception ex)
            {
                this.ApplyExceptionProc(ex);
                // Leaves before SetPropertyStateColor, so the colours stay as they were before the
                // apply.
                return false;
            }

            // Recolours after the apply so the state flags updated during it are shown.
            this.SetPropertyStateColor();

            return result;
        }

        /// <summary>
        /// Sends the panel settings, passing InputItem on to VisaZWave.ApplySettings. On success it
        /// empties both graphs because their traces no longer match the new settings.
        /// </summary>
        private bool _ApplySettings(string InputItem)
        {
            bool result = true;

            try
            {
                result = VisaZWave.ApplySettings(this, InputItem);
                if (result)
                {
                    // グラフのクリア
                    this._ClearPowerVsTimeGraph();
                    this._ClearFreqVsTimeGraph();
                }
            }
            catch (CvVisaTimeoutException)
            {
                throw;
            }

            return result;
        }
        #endregion

        #region _ApplySettings_XXX

        /// <summary>
        /// Sends only the signal format, before the full apply in the property callback. The five
        /// wrappers below do the same for one setting each.
        /// </summary>
        private bool _ApplySettings_SignalFormat()
        {
            bool result = true;

            result = VisaZWave.ApplySettings_SignalFormat(this);

            return result;
        }

        /// <summary>
        /// Single-setting apply for the input level.
        /// </summary>
        private bool _ApplySettings_InputLevel_dBm()
        {
            bool result = true;

            result = VisaZWave.ApplySettings_InputLevel_dBm(this);

            return result;
        }

        /// <summary>
        /// Sends only the data rate. The callback then rereads the preamble length, offset,
        /// interval and rates that depend on it.
        /// </summary>
        private bool _ApplySettings_DataRate()
        {
            bool result = true;

            result = VisaZWave.ApplySettings_DataRate(this);

            return result;
        }

        /// <summary>
        /// Single-setting apply for the preamble length mode, after which the callback rereads the
        /// preamble length.
        /// </summary>
        private bool _ApplySettings_PreambleLengthMode()
        {
            bool result = true;

            result = VisaZWave.ApplySettings_PreambleLengthMode(this);

            return result;
        }

        /// <summary>
        /// Sends only the measurement offset. The callback then rereads the interval, which may
        /// have been adjusted.
        /// </summary>
        private bool _ApplySettings_MeasOffset_bit()
        {
            bool result = true;

            result = VisaZWave.ApplySettings_MeasOffset_bit(this);

            return result;
        }

        /// <summary>
        /// Sends only the measurement interval. The callback then rereads the offset.
        /// </summary>
        private bool _ApplySettings_MeasInterval_bit()
        {
            bool result = true;

            result = VisaZWave.ApplySettings_MeasInterval_bit(this);

            return result;
        }

        #endregion

        #region ClickSettings

        /// <summary>
        /// Detaches every handler on the panel and its segments before loading, so that writing
        /// each loaded value raises no per-property apply. Each handler is attached again
        /// afterwards, in matching pairs.
        /// </summary>
        public override void ClickLoadSettings()
        {
            this.RemovePropertyChangedHandler();
            if( ( MODEL_NUMBER == "MU887000A" ) || ( MODEL_NUMBER == "MU887001A" ) )
            {
                this.SegPort00.RemoveProperyChangedHandler();
            }
            else if( MODEL_NUMBER == "MU887002A" )
            {
                this.SegPort.RemoveProperyChangedHandler();
            }
            SegVsgBs.RemoveProperyChangedHandler();
            SegMeasurement.RemoveProperyChangedHandler();

            // The base class supplies the file name; ZWaveSettings writes the loaded values into
            // this panel.
            base.LoadSettings((filename) =>
            {
                ZWaveSettings.Load(filename, this);
            });

            // Must mirror the removals above one for one. An extra add would make the callback run
            // twice per change.
            this.AddPropertyChangedHandler();
            if( ( MODEL_NUMBER == "MU887000A" ) || ( MODEL_NUMBER == "MU887001A" ) )
            {
                this.SegPort00.AddPropertyChangedHandler();
            }
            else if( MODEL_NUMBER == "MU887002A" )
            {
                this.SegPort.AddPropertyChangedHandler();
            }
            SegVsgBs.AddPropertyChangedHandler();
            SegMeasurement.AddPropertyChangedHandler();
        }

        /// <summary>
        /// Saves to the default name "ZWave Settings.xml" through ZWaveSettings.
        /// </summary>
        public override void ClickSaveSettings()
        {
            base.SaveSettings(
                (filename) =>
                {
                    ZWaveSettings.Save(this, filename);
                },
                "ZWave Settings.xml");
        }

        /// <summary>
        /// Same serializer as ClickSaveSettings, but the base class lets the user choose the file,
        /// with "ZWave Settings.xml" as the default.
        /// </summary>
        public override void ClickSaveAsSettings()
        {
            base.SaveAsSettings(
                (filename) =>
                {
                    ZWaveSettings.Save(this, filename);
                },
                "ZWave Settings.xml");
        }
        #endregion

        #region ChangesVaridationColor

        /// <summary>
        /// Applies the validation flags to the fields' colours. The handler is detached meanwhile,
        /// so any change notifications raised while colouring do not reach
        /// PanelZWave_PropertyChanged. The segments are coloured after it is attached again.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.RemovePropertyChangedHandler();

            // Each pair links a property, given as an expression, with the flag that decides its
            // colour.
            this.SetPropertyStateColor(() => Frequency, FrequencyState);
            this.SetPropertyStateColor(() => SignalFormat, SignalFormatState);
            this.SetPropertyStateColor(() => TriggerSource, TriggerSourceState);
            this.SetPropertyStateColor(() => InputLevel_dBm, InputLevel_dBmState);
            this.SetPropertyStateColor(() => TriggerLevel, TriggerLevelState);
            this.SetPropertyStateColor(() => SyncMode, SyncModeState);
            this.SetPropertyStateColor(() => DataRate, DataRateState);
            this.SetPropertyStateColor(() => PreambleLengthMode, PreambleLengthModeState);
            this.SetPropertyStateColor(() => PreambleLength, PreambleLengthState);
            this.SetPropertyStateColor(() => MeasOffset_bit, MeasOffset_bitState);
            this.SetPropertyStateColor(() => MeasInterval_bit, MeasInterval_bitState);
            this.SetPropertyStateColor(() => CaptureTime, CaptureTimeState);
            this.SetPropertyStateColor(() => StorageCount, StorageCountState);

            this.AddPropertyChangedHandler();

            // Only the port segment in use for this model is recoloured.
            if( ( MODEL_NUMBER == "MU887000A" ) || ( MODEL_NUMBER == "MU887001A" ) )
            {
                this.SegPort00.SetPropertyStateColor();
            }
            else if( MODEL_NUMBER == "MU887002A" )
            {
                this.SegPort.SetPropertyStateColor();
            }
            SegVsgBs.SetPropertyStateColor(); // Added on 2020.09.26
            SegMeasurement.SetPropertyStateColor();
        }

        /// <summary>
        /// Sets the listed flags back to true and asks the active port segment and the other
        /// segments to do the same. Flags not named here keep their current value.
        /// </summary>
        public override void InitPropertyState()
        {
            FrequencyState = true;
            TriggerSourceState = true;
            InputLevel_dBmState = true;
            TriggerLevelState = true;
            SyncModeState = true;
            MeasOffset_bitState = true;
            MeasInterval_bitState = true;
            CaptureTimeState = true;
            StorageCountState = true;

            if( ( MODEL_NUMBER == "MU887000A" ) || ( MODEL_NUMBER == "MU887001A" ) )
            {
                this.SegPort00.InitPropertyState();
            }
            else if( MODEL_NUMBER == "MU887002A" )
            {
                this.SegPort.InitPropertyState();
            }
            SegVsgBs.InitPropertyState(); // Added on 2020.09.26
            SegMeasurement.InitPropertyState();
        }
        #endregion

        #region Button

        /// <summary>
        /// Only the signal generator and burst segment receives the disable-buttons action.
        /// </summary>
        public override void SetDisableButtonsAction(Action action)
        {
            SegVsgBs.SetDisableButtonsAction(action);
        }
        #endregion

        #region MEAS=1
        /// <summary>
        /// Runs on a pool thread to run one measurement. It clears status, starts the measurement,
        /// then queries status in a tight loop until isFinished reports done or a query fails. In
        /// debug-connect mode it sends nothing.
        /// </summary>
        public override void TheadPoolCallback(Object obj)
        {
            try
            {
                if (VisaMain.IsDebugConnect == false)
                {
                    string resp;
                    bool ret = true;

                    // MEAS要求
                    ret = VisaZWave.VisaAppleteWrite("*CLS;INIT:ZWAV;*OPC");
                    // Polling starts only if the start command was written. The loop has no delay
                    // between queries.
                    if (ret)
                    {
                        do
                        {
                            ret = NIVISA.Instatnce.Query("STAT:ZWAV:MEAS?", out resp);

                        } while (ret && (isFinished(resp) == false));
                    }
                }
            }
            catch (Exception e)
            {
                CvLog.ErrorLog(string.Format("{0}\n{1}", e.Message, e.StackTrace));
            }
            finally
            {
                // 測定完了したので、イベント通知
                this._threadsync.Set();
            }

            return;
        }

        /// <summary>
        /// Only a status of 9 means still measuring. Any other parsed value, such as 6 or 0, ends
        /// the polling loop.
        /// </summary>
        protected override bool isFinished(string res)
        {
            // "6"=測定完了 / "9"=測定中
            if (ExString.ToInt(res) == 9)
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Panel Properties

        /// <summary>
        /// Center frequency in MHz. The setter raises a change only when the value differs, so
        /// assigning the same value sends nothing to the instrument.
        /// </summary>
        [ReNaming(DisplayedText = "Center Frequency[MHz]")]
        [NumericEntry(6, 0.000001)]
        public double Frequency
        {
            get
            {
                return _Frequency;
            }
            set
            {
                if (_Frequency != value)
                {
                    _Frequency = value;

                    // Raises the name "Frequency", which the callback matches to run a full apply.
                    this.OnPropertyChanged(() => Frequency);
                }
            }
        }
        /// <summary>
        /// Backing field, in MHz; _InitPanel converts the instrument's value with ExDouble.ToMHz.
        /// </summary>
        private double _Frequency = 0;

        /// <summary>
        /// The combo-box properties are created in _InitPanel. Their change names are the labels
        /// given to Ar2ComboBox.Create, such as "Signal Format", which is what the callback
        /// compares against.
        /// </summary>
        public SpecificAnalysisControl SignalFormat { get; set; }

        public SpecificAnalysisControl TriggerSource { get; set; }

        /// <summary>
        /// Input level in dBm. It also sets the Y axis of the power graph, from level - 90 to level
        /// + 10.
        /// </summary>
        [NumericEntry(1, 0.1)]
        [ReNaming(DisplayedText = "Input Level[dBm]")]
        public double InputLevel_dBm
        {
            get
            {
                return _InputLevel_dBm;
            }
            set
            {
                if (_InputLevel_dBm != value)
                {
                    _InputLevel_dBm = value;

                    // Raises "InputLevel_dBm", which triggers a full apply in the callback.
                    this.OnPropertyChanged(() => InputLevel_dBm);
                }
            }
        }
        private double _InputLevel_dBm = 0;

        /// <summary>
        /// Trigger level in dB, applied through the full apply when it changes.
        /// </summary>
        [NumericEntry(1, 0.1)]
        [ReNaming(DisplayedText = "Trigger Level[dB]")]
        public double TriggerLevel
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

                    this.OnPropertyChanged(() => TriggerLevel);
                }
            }
        }
        private double _TriggerLevel = 0.0;

        /// <summary>
        /// Its items depend on the signal format: Off alone, or Off and SFD for Burst.
        /// </summary>
        public SpecificAnalysisControl SyncMode { get; set; }

        /// <summary>
        /// Its selection, R1 to R3, also sets the Y range of the frequency graph.
        /// </summary>
        public SpecificAnalysisControl DataRate { get; set; }

        public SpecificAnalysisControl PreambleLengthMode { get; set; }   // Added on 2020.09.26

        /// <summary>
        /// Preamble length in bytes. It is reread from the instrument after a data-rate or
        /// preamble-mode change.
        /// </summary>
        [NumericEntry(0, 1d, true)]
        [ReNaming(DisplayedText = "Preamble Length[bytes]")]
        public int PreambleLength
        {
            get
            {
                return _PreambleLength;
            }
            set
            {
                if (_PreambleLength != value)
                {
                    _PreambleLength = value;

                    this.OnPropertyChanged(() => PreambleLength);
                }
            }
        }
        private int _PreambleLength = 0;

        /// <summary>
        /// True only when the mode is Manual and the format is Burst; every other combination
        /// disables the preamble length entry. SwitchPreambleLengthEnable raises the change that
        /// makes it be reevaluated.
        /// </summary>
        [DoNotDisplay]
        public bool PreambleLength_IsEnabled_
        {
            get
            {
                if( ( ExSpecificAnalysisControl.SelectedName( PreambleLengthMode ) ).Equals( "Manual" ) &&
                    ( ExSpecificAnalysisControl.SelectedName( SignalFormat ) ).Equals( "Burst" ) )
                {
                    return  true;
                }
                else
                {
                    return  false;
                }
            }
        }

        /// <summary>
        /// Displayed for information only: _InitPanel disables it, and it is updated after a
        /// data-rate change.
        /// </summary>
        public SpecificAnalysisControl BitRate { get; set; }

        /// <summary>
        /// Hidden when the application version is below the one required for the bit-rate feature,
        /// or when the version is empty.
        /// </summary>
        [DoNotDisplay]
        public bool BitRate_IsHidden_
        {
            get
            {
                return !CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PARAM_BIT_RATE);
            }
        }

        /// <summary>
        /// Read-only like BitRate and refreshed the same way after a data-rate change.
        /// </summary>
        public SpecificAnalysisControl SymbolRate { get; set; }

        [DoNotDisplay]
        public bool SymbolRate_IsHidden_
        {
            get
            {
                return !CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PARAM_SYMBOL_RATE);
            }
        }

        /// <summary>
        /// Measurement offset in bits. Changing it makes the callback reread MeasInterval_bit.
        /// </summary>
        [NumericEntry(true)]
        [ReNaming(DisplayedText = "Meas Offset[bit]")]
        public int MeasOffset_bit
        {
            get
            {
                return _MeasOffset_bit;
            }
            set
            {
                if (_MeasOffset_bit != value)
                {
                    _MeasOffset_bit = value;

                    // The raised name "MeasOffset_bit" selects the offset branch of the callback.
                    this.OnPropertyChanged(() => MeasOffset_bit);
                }
            }
        }
        private int _MeasOffset_bit = 0;

        /// <summary>
        /// Measurement interval in bits. Changing it makes the callback reread MeasOffset_bit.
        /// </summary>
        [NumericEntry(true)]
        [ReNaming(DisplayedText = "Meas Interval[bit]")]
        public int MeasInterval_bit
        {
            get
            {
                return _MeasInterval_bit;
            }
            set
            {
                if (_MeasInterval_bit != value)
                {
                    _MeasInterval_bit = value;

                    this.OnPropertyChanged(() => MeasInterval_bit);
                }
            }
        }
        private int _MeasInterval_bit = 0;

        /// <summary>
        /// Capture interval in seconds, shown with three decimals.
        /// </summary>
        [ReNaming(DisplayedText = "Capture Interval[s]")]
        [NumericEntry(3, 0.001, false)]
        public double CaptureTime
        {
            get
            {
                return _CaptureTime;
            }
            set
            {
                if (_CaptureTime != value)
                {
                    _CaptureTime = value;

                    this.OnPropertyChanged(() => CaptureTime);
                }
            }
        }
        private double _CaptureTime = 0.0;

        /// <summary>
        /// Storage count. Starts at 1 before the instrument value is read in _InitPanel.
        /// </summary>
        [ReNaming(DisplayedText = "Storage Count")]
        [NumericEntry(true)]
        public int StorageCount
        {
            get
            {
                return _StorageCount;
            }
            set
            {
                if (_StorageCount != value)
                {
                    _StorageCount = value;
                    this.OnPropertyChanged(() => StorageCount);
                }
            }
        }
        private int _StorageCount = 1;

        /// <summary>
        /// Reads every panel setting from the instrument. It runs before the handler is attached,
        /// so the property writes here trigger no applies. SignalFormat must be selected first
        /// because the trigger-source and sync-mode lists depend on it.
        /// </summary>
        private void _InitPanel()
        {
            // Reads the port settings first, before any segment is added.
            this.LoadPortSetting();

            // Center Frequency(MHz)
            Frequency = ExDouble.ToMHz(VisaZWave.GetCenterFrequency());

            // Signal Format
            SignalFormat = Ar2ComboBox.Create("Signal Format");
            // Selection is by display text. The instrument's answer must match "Burst" or
            // "Continuous" exactly to be selected.
            ExSpecificAnalysisControl.Fill(SignalFormat, "Burst", "Continuous");
            ExSpecificAnalysisControl.SelectItemByDisplayText(SignalFormat, VisaZWave.GetSignalFormat());

            // Trigger Source
            TriggerSource = Ar2ComboBox.Create("Trigger Source");
            // FreeRun is offered only for formats other than Burst; RemakeTriggerSource keeps the
            // same rule after format changes.
            if( ExSpecificAnalysisControl.SelectedValue2Text( SignalFormat ) == "Burst" )
            {
                ExSpecificAnalysisControl.Fill(TriggerSource, "Level", "Marker1");
            }
            else
            {
                ExSpecificAnalysisControl.Fill(TriggerSource, "Level", "Marker1", "FreeRun");
            }
            ExSpecificAnalysisControl.SelectItemByDisplayText(TriggerSource, VisaZWave.GetTriggerSource());

            // Input Level[dBm]
            InputLevel_dBm = VisaZWave.GetInputLevel("[dBm]");

            // Trigger Level
            TriggerLevel = VisaZWave.GetTriggerLevel();

            // Sync Mode
            SyncMode = Ar2ComboBox.Create("Sync Mode");
            // SFD sync is offered only for Burst.
            if( ExSpecificAnalysisControl.SelectedValue2Text( SignalFormat ) == "Burst" )
            {
                ExSpecificAnalysisControl.Fill(SyncMode, "Off", "SFD");
            }
            else
            {
                ExSpecificAnalysisControl.Fill(SyncMode, "Off");
            }
            ExSpecificAnalysisControl.SelectItemByDisplayText(SyncMode, VisaZWave.GetSyncMode());

            // Data Rate
            DataRate = Ar2ComboBox.Create("Data Rate");
            ExSpecificAnalysisControl.Fill(DataRate, "R1", "R2", "R3");
            ExSpecificAnalysisControl.SelectItemByDisplayText(DataRate, VisaZWave.GetDataRate());

            // Preambele Length
            // Preambele Length Mode
            PreambleLengthMode = Ar2ComboBox.Create("Preamble Length Mode");
            // Manual is the only item in the list, so the instrument's mode is selected only if it
            // reads back as Manual.
            ExSpecificAnalysisControl.Fill(PreambleLengthMode, "Manual");
            ExSpecificAnalysisControl.SelectItemByDisplayText(PreambleLengthMode, VisaZWave.GetPreambleLengthMode());
            // Edit on 2020.10.05
            PreambleLength = VisaZWave.GetPreambleLength();

            // Bit Rate
            BitRate = Ar2ComboBox.Create("Bit Rate");
            ExSpecificAnalysisControl.Fill(BitRate, "9.6kbit/s", "40kbit/s", "100kbit/s");
            // The combo is filled either way, but the instrument is asked for the bit rate only on
            // versions that support it.
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PARAM_BIT_RATE))
            {
                ExSpecificAnalysisControl.SelectItemByDisplayText(BitRate, VisaZWave.GetBitRate());
            }

            // Symbol Rate
            SymbolRate = Ar2ComboBox.Create("Symbol Rate");
            ExSpecificAnalysisControl.Fill(SymbolRate, "19.2kBaud/s", "40kBaud/s", "100kBaud/s");
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PARAM_SYMBOL_RATE))
            {
                ExSpecificAnalysisControl.SelectItemByDisplayText(SymbolRate, VisaZWave.GetSymbolRate());
            }

            // Measure Offset
            MeasOffset_bit = VisaZWave.GetMeasOffset( "[bit]" );
            MeasInterval_bit = VisaZWave.GetMeasInterval( "[bit]" );

            CaptureTime = VisaZWave.GetCaptureTime();
            StorageCount = VisaZWave.GetStorageCount();
            // Enables the preamble mode only when the format is Burst.
            SwitchPreambleLengthModeEnable();

            // Both rate combos stay read-only; only the data-rate change path updates their
            // selection.
            ExSpecificAnalysisControl.SetEnabled(BitRate, false);
            ExSpecificAnalysisControl.SetEnabled(SymbolRate, false);
        }

        /// <summary>
        /// Rebuilds the trigger-source items after a format change, with FreeRun only for
        /// Continuous. With PropChg true, the handler is detached, the instrument's current value
        /// is reselected, and the handler is attached again. With false, no item is selected after
        /// the clear.
        /// </summary>
        public void RemakeTriggerSource( bool PropChg )
        {
            if( PropChg )
            {
                this.RemovePropertyChangedHandler();
            }

            ExSpecificAnalysisControl.Clear( TriggerSource );
            ExSpecificAnalysisControl.AddItem(TriggerSource, "Level");
            ExSpecificAnalysisControl.AddItem(TriggerSource, "Marker1");
            if( ExSpecificAnalysisControl.SelectedValue2Text( SignalFormat ) == "Continuous" )
            {
                ExSpecificAnalysisControl.AddItem(TriggerSource, "FreeRun");
            }
            if( PropChg )
            {
                // The instrument may have changed its trigger source when the format changed, so
                // the value is read back rather than kept.
                ExSpecificAnalysisControl.SelectItemByDisplayText(TriggerSource, VisaZWave.GetTriggerSource());
            }
            if( PropChg )
            {
                this.AddPropertyChangedHandler();
            }
        }

        /// <summary>
        /// Rebuilds the sync-mode items for the current format and always selects the first item,
        /// Off, instead of reading the instrument's value.
        /// </summary>
        public void RemakeSyncMode( bool PropChg )
        {
            if( PropChg )
            {
                this.RemovePropertyChangedHandler();
            }
            ExSpecificAnalysisControl.Clear(SyncMode);
            ExSpecificAnalysisControl.AddItem(SyncMode, "Off");
            if( ExSpecificAnalysisControl.SelectedValue2Text( SignalFormat ) == "Burst" )
            {
                ExSpecificAnalysisControl.AddItem(SyncMode, "SFD");
            }
            ExSpecificAnalysisControl.SelectFirstItem(SyncMode);
            if( PropChg )
            {
                this.AddPropertyChangedHandler();
            }
        }

        /// <summary>
        /// Enables the preamble mode combo only when the format name is "Burst".
        /// </summary>
        public void SwitchPreambleLengthModeEnable()
        {
            ExSpecificAnalysisControl.SetEnabled(PreambleLengthMode, (ExSpecificAnalysisControl.SelectedName(SignalFormat)).Equals("Burst"));
        }

        /// <summary>
        /// Only raises the change notification, so the UI reevaluates PreambleLength_IsEnabled_.
        /// </summary>
        public void SwitchPreambleLengthEnable()
        {
            this.OnPropertyChanged(() => PreambleLength_IsEnabled_);
        }

        #endregion

        #region Property changing callback

        /// <summary>
        /// Central handler for panel and combo-box changes, ignored unless the viewer is an applet.
        /// Dependent settings follow a fixed order: apply the single setting, recolour, stop on
        /// failure, reread dependent values with the handler detached, reset their flags, attach it
        /// again, then run a full apply named after the property and recolour.
        /// </summary>
        private void PanelZWave_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AppletViewer.IsApplet == false)
            {
                return;
            }

            bool result = true;

            if (e.PropertyName == "Signal Format")
            {
                // The single-setting apply goes first, so the instrument accepts the new format
                // before the dependent lists are rebuilt.
                result = this._ApplySettings_SignalFormat();
                this.SetPropertyStateColor();
                // On failure the lists and the full apply are skipped, but the colours already
                // show the error.
                if (result == false)
                {
                    return;
                }

                // Trigger and sync lists must change with the format. Passing true keeps the
                // rebuild from re-entering this handler.
                RemakeTriggerSource(true);

                RemakeSyncMode(true);

                result = this._ApplySettings(e.PropertyName);
                this.SetPropertyStateColor();

                // Both enable states depend on the format, so they are refreshed after the full
                // apply.
                SwitchPreambleLengthModeEnable();
                SwitchPreambleLengthEnable();
            }
            else if (e.PropertyName == "Data Rate")
            {
                result = this._ApplySettings_DataRate();
                this.SetPropertyStateColor();

                if( result == false )
                {
                    return;
                }

                // Detached while the dependent values are written back, otherwise each write would
                // start its own apply.
                this.RemovePropertyChangedHandler();

                PreambleLength = VisaZWave.GetPreambleLength();
                // A value just read from the instrument is valid by definition, so its flag is
                // cleared to true before recolouring.
                PreambleLengthState = true;
                if( CheckFunctionSupport( eSupportFuntion.SUP_FUNC_PARAM_BIT_RATE ) )
                {
                    ExSpecificAnalysisControl.SelectItemByDisplayText(BitRate, VisaZWave.GetBitRate() );
                }
                if( CheckFunctionSupport( eSupportFuntion.SUP_FUNC_PARAM_SYMBOL_RATE ) )
                {
                    ExSpecificAnalysisControl.SelectItemByDisplayText(SymbolRate, VisaZWave.GetSymbolRate() );
                }
                MeasOffset_bit = VisaZWave.GetMeasOffset( "[bit]" );
                MeasOffset_bitState = true;
                MeasInterval_bit = VisaZWave.GetMeasInterval( "[bit]" );
                MeasInterval_bitState = true;

                this.AddPropertyChangedHandler();

                // The property name is passed on so VisaZWave.ApplySettings knows which item
                // changed.
                result = this._ApplySettings(e.PropertyName);
                this.SetPropertyStateColor();
            }
            else if (e.PropertyName == "Preamble Length Mode")
            {
                result = this._ApplySettings_PreambleLengthMode();
                this.SetPropertyStateColor();

                if( result == false )
                {
                    return;
                }

                // Only the preamble length depends on this mode, so it alone is reread.
                this.RemovePropertyChangedHandler();
                PreambleLength = VisaZWave.GetPreambleLength();
                PreambleLengthState = true;
                this.AddPropertyChangedHandler();

                result = this._ApplySettings( e.PropertyName );
                this.SetPropertyStateColor();

                // The mode decides PreambleLength_IsEnabled_, so the UI is told to reevaluate it.
                SwitchPreambleLengthEnable();
            }
            else if (e.PropertyName == "MeasOffset_bit")
            {
                result = this._ApplySettings_MeasOffset_bit();
                this.SetPropertyStateColor();

                if( result == false )
                {
                    return;
                }

                // The instrument may adjust the interval to fit the new offset, so the interval is
                // read back.
                this.RemovePropertyChangedHandler();
                MeasInterval_bit = VisaZWave.GetMeasInterval( "[bit]" );
                MeasInterval_bitState = true;
                this.AddPropertyChangedHandler();

                result = this._ApplySettings( e.PropertyName );
                this.SetPropertyStateColor();
            }
            else if (e.PropertyName == "MeasInterval_bit")
            {
                result = this._ApplySettings_MeasInterval_bit();
                this.SetPropertyStateColor();

                if( result == false )
                {
                    return;
                }

                // Mirror of the offset branch: the offset is read back after an interval change.
                this.RemovePropertyChangedHandler();
                MeasOffset_bit = VisaZWave.GetMeasOffset( "[bit]" );
                MeasOffset_bitState = true;
                this.AddPropertyChangedHandler();

                result = this._ApplySettings( e.PropertyName );
                this.SetPropertyStateColor();
            }
            else if ((e.PropertyName == "InputPort") || (e.PropertyName == "OutputPort")
                    || (e.PropertyName == "Frequency") || (e.PropertyName == "InputLevel_dBm")
                    || (e.PropertyName == "TriggerLevel")
                    || (e.PropertyName == "Trigger Source") || (e.PropertyName == "Sync Mode")
                    || (e.PropertyName == "PreambleLength") || (e.PropertyName == "CaptureTime")
                    || (e.PropertyName == "StorageCount"))
            {
                // Independent settings need no reread and go straight to a full apply.
                result = this._ApplySettings("");
                this.SetPropertyStateColor();
            }
        }

        #endregion

        #region Initialize controls

        /// <summary>
        /// Reads the port settings from the instrument. For the third model, the returned
        /// output-port string, prefixed with a comma, is passed to the output port form. For the
        /// first two models the values are read but not stored here. For any other model nothing is
        /// read.
        /// </summary>
        private void LoadPortSetting()
        {
            int inP, outP;
            string bs;

            if( ( MODEL_NUMBER == "MU887000A" ) || ( MODEL_NUMBER == "MU887001A" ) )
            {
                VisaZWave.GetPort(out inP, out outP, out bs);
            }
            else if( MODEL_NUMBER == "MU887002A" )
            {
                VisaZWave.GetPort(out inP, out outP, out bs);
                // The comma is prepended before Set_OutputPort; a returned "X" becomes ",X".
                string cs = "," + bs;
                this.SegPort.OutputPortForm.Set_OutputPort( ref cs );
            }
        }

        #endregion

        #region Segments and property holder

        /// <summary>
        /// Adds segments in a fixed order: one port segment for the model, the generator and burst
        /// settings, the measurement settings, the version-gated graphs and data table, the packet
        /// results and EVM, then the two command segments last.
        /// </summary>
        private void _InitSegments()
        {

            // PORT
            if( ( MODEL_NUMBER == "MU887000A" ) || ( MODEL_NUMBER == "MU887001A" ) )
            {
                // Each segment loads its instrument data before it is added to the panel.
                SegPort00.LoadInstrumentInfo();
                this.Add(SegPort00);
            }
            else if( MODEL_NUMBER == "MU887002A" )
            {
                SegPort.LoadInstrumentInfo();
                this.Add(SegPort);
            }

            // Signal Generator & Burst Setting
            SegVsgBs.LoadInstrumentInfo();
            this.Add(SegVsgBs);

            // MEASUREMENT
            SegMeasurement.LoadInstrumentInfo(this);
            this.Add(SegMeasurement);

            // Power vs Time
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PWR_VS_TIME))
            {
                this.Add(SegPowerVsTime);
            }
            // Freq vs Time
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_FRQ_VS_TIME))
            {
                this.Add(SegFreqVsTime);
            }
            // The data table is both loaded and added only when the version supports it.
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_DATA_TABLE))
            {
                // Data Table
                SegDataTable.LoadInstrumentInfo();
                this.Add(SegDataTable);
            }
            // Measurement Data
            SegEachPacketResults.LoadInstrumentInfo(this);
            this.Add(SegEachPacketResults);

            // Packet EVM(Added on 2021.08.06)
            SegPacketEvm.LoadInstrumentInfo();
            this.Add(SegPacketEvm);

            // Command processing setting
            this.Add(new SegmentCommonControl());
            this.Add(new SegmentTestCommand());
        }

        #endregion

        #region Fundamentals sections and containers

        /// <summary>
        /// Groups the result rows into sections. The first three analysis rows are always listed,
        /// the four deviation rows only when supported, and the burst counts form their own section
        /// when detected-signal reporting is supported.
        /// </summary>
        private void _InitFundamentals()
        {
            List<FundamentalResult> listOfFundamentals = new List<FundamentalResult>();

            listOfFundamentals.Add(_Frequency_Error_Hz);
            listOfFundamentals.Add(_Frequency_Error_ppm);
            listOfFundamentals.Add(_Tx_Power_dBm);
            // Mod to support deviation parameter 2020.01.17
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_RESULT_DEVIATION))
            {
                listOfFundamentals.Add(_DeviationAverage_kHz);
                listOfFundamentals.Add(_DeviationPeak_p1_kHz);
                listOfFundamentals.Add(_DeviationPeak_m1_kHz);
                listOfFundamentals.Add(_DeviationPeakToPeak_kHz);
            }
            
            // All analysis rows go in one call, so they share the section "Modulation Analysis
            // Result".
            AddFundamentalResults("Modulation Analysis Result", "ZWAVE_DL_NR",
                listOfFundamentals.ToArray());

            // Mod to support Det. Sig. Report 2020.09.26
            if (CheckFunctionSupport(eSupportFuntion.SUP_FUNC_RESULT_DETECT_SIG))
            {
                AddFundamentalResults("Detected Signals", "ZWAVE_DL_DETECTED",
                    _Setting_Burst_Count, _Detection_Burst_Count);
            }
        }

        /// <summary>
        /// Find a section that has a specified section name
        /// </summary>
        /// <param name="sectionName"></param>
        /// <returns></returns>
        private FundamentalSection _FindSection(string sectionName)
        {
            // Returns the first fundamental section with this exact name. If none exists, it
            // creates and adds a hidden one, so the result is never null.
            FundamentalSection result = null;

            foreach (var segment in this.Tests)
            {
                if (segment is FundamentalSection
                    && segment.Name.Equals(sectionName))
                {
                    result = segment as FundamentalSection;
                    break;
                }
            }

            if (result == null)
            {
                result = new FundamentalSection(sectionName);
                this.Add(result);
                // Hidden on creation, so a section only appears once something makes it visible.
                result.IsVisible = false;
            }

            return result;
        }

        /// <summary>
        /// Add more fundamental results (String Detail Results) as specified section name.
        /// </summary>
        /// <param name="sectionName"></param>
        /// <param name="subSectionName"></param>
        /// <param name="results"></param>
        private void _AddFundamentalResultsEx(string sectionName, string subSectionName,
            params StringDetailResult[] results)
        {
            // Looks up the named container, creating it and attaching it to the section when
            // absent. Repeated calls with the same names append to one container.
            StringDetailResultContainer container =
                this._FindSubSection<StringDetailResultContainer>(sectionName, subSectionName);
            if (container == null)
            {
                FundamentalSection section = this._FindSection(sectionName);

                container = new StringDetailResultContainer(subSectionName);
                section.AddContainer(container);
            }

            foreach (var result in results)
            {
                container.Add(result);
            }
        }

        /// <summary>
        /// Find a container of inside section.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sectionName"></param>
        /// <param name="subSectionName"></param>
        /// <returns></returns>
        private T _FindSubSection<T>(string sectionName, string subSectionName)
        {
            // Finding the section may itself create and add a hidden section, so this lookup can
            // change the panel's tests.
            return _FindSection(sectionName).FindSubSection<T>(subSectionName);
        }

        #endregion

        #region Implementation

        #region Property changed event

        /// <summary>
        /// Subscribes the callback to the panel and all five combo boxes. The casts require the
        /// combos to exist as Ar2ComboBox, so this must follow _InitPanel. Each call adds another
        /// subscription, so it must be paired with RemovePropertyChangedHandler.
        /// </summary>
        private void AddPropertyChangedHandler()
        {
            base.PropertyChanged += this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.SignalFormat).PropertyChanged += this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.TriggerSource).PropertyChanged += this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.SyncMode).PropertyChanged += this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.DataRate).PropertyChanged += this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.PreambleLengthMode).PropertyChanged += this.PanelZWave_PropertyChanged;
        }

        /// <summary>
        /// Removes one subscription from each source. Removing when none exists has no effect under
        /// C# event rules.
        /// </summary>
        private void RemovePropertyChangedHandler()
        {
            base.PropertyChanged -= this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.SignalFormat).PropertyChanged -= this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.TriggerSource).PropertyChanged -= this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.SyncMode).PropertyChanged -= this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.DataRate).PropertyChanged -= this.PanelZWave_PropertyChanged;
            ((Ar2ComboBox)this.PreambleLengthMode).PropertyChanged -= this.PanelZWave_PropertyChanged;
        }
        #endregion

        #region VISA

        /// <summary>
        /// Starts the Z-Wave application on the instrument, then stores its version and model
        /// number. On failure it returns before either is set, and the constructor throws.
        /// </summary>
        private bool InitialAppication()
        {
            bool result = true;

            // 測定器とのセッション、共通コマンドの送信、オプションの取得と確認
            // WP4ではコール元で、上記4つの処理をしているので、ここでは行わない
            result = VisaZWave.InitialApplication(VisaSrcName, "ZWAVE", "ZWAVE");
            if (result == false)
            {
                return result;
            }
            // Set before MODEL_NUMBER; from here on CheckFunctionSupport can return true.
            this.ApplicationVersion = GetAplVersion();

            MODEL_NUMBER = VisaZWave.GetModelNumber();

            return result;
        }

        private string GetAplVersion()
        {
            return VisaZWave.GetZWaveVersion();
        }

        /// <summary>
        /// Optional features checked against the application version; values run from 0 in
        /// declaration order.
        /// </summary>
        public enum eSupportFuntion
        {
            SUP_FUNC_PARAM_BIT_RATE = 0,
            SUP_FUNC_PARAM_SYMBOL_RATE,
            SUP_FUNC_PWR_VS_TIME,
            SUP_FUNC_FRQ_VS_TIME,
            SUP_FUNC_DATA_TABLE,
            SUP_FUNC_PWR_MONITOR,
            SUP_FUNC_RESULT_DEVIATION,
            SUP_FUNC_RESULT_DETECT_SIG,
        };

        public bool CheckFunctionSupport(eSupportFuntion func)
        {
            bool result = false;
            Version systemVer = null;
            Version checkVer = null;
            string str = "";

            if (this.ApplicationVersion != "")
            {
                // System.Version throws on a malformed string, so a non-empty version that fails
                // to parse raises an exception here.
                systemVer = new Version(this.ApplicationVersion);

                switch (func)
                {
                    case eSupportFuntion.SUP_FUNC_PARAM_BIT_RATE:
                        str = "0.1.0.0";
                        break;
                    case eSupportFuntion.SUP_FUNC_PARAM_SYMBOL_RATE:
                        str = "0.1.0.0";
                        break;
                    case eSupportFuntion.SUP_FUNC_PWR_VS_TIME:
                        str = "0.1.0.0";
                        break;
                    case eSupportFuntion.SUP_FUNC_FRQ_VS_TIME:
                        str = "0.1.0.0";
                        break;
                    case eSupportFuntion.SUP_FUNC_DATA_TABLE:
                        str = "0.1.0.0";
                        break;
                    case eSupportFuntion.SUP_FUNC_PWR_MONITOR:
                        str = "0.1.0.0";
                        break;
                    case eSupportFuntion.SUP_FUNC_RESULT_DEVIATION:
                        str = "0.1.0.0";
                        break;
                    case eSupportFuntion.SUP_FUNC_RESULT_DETECT_SIG:
                        str = "0.1.0.0";
                        break;
                }

                // A feature with no case leaves str empty, so checkVer stays null and the result
                // is false.
                if (str != "")
                {
                    checkVer = new Version(str);
                }

                if (systemVer != null && checkVer != null)
                {
                    if (systemVer >= checkVer)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }
        #endregion

        #endregion
    }
}
