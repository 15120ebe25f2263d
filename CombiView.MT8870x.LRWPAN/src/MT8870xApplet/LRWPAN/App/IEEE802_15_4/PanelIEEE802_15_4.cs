/*
 * Builds and drives the settings and results panel for an IEEE 802.15.4 O-QPSK measurement
 * application that runs on a VISA-connected instrument. The constructor first starts the
 * instrument-side application and reads its model number and version. It then fills the combo
 * boxes and numeric fields from the instrument, adds the segments, graphs and result rows, and
 * draws the first results; the change handler is attached only after all of that. After that, a UI
 * edit raises PropertyChanged and PanelIEEE802_15_4_PropertyChanged sends that one setting, reads
 * back the values the instrument derived from it with the handler detached, sends the full
 * settings and recolors every field from its State flag. A measurement polls the instrument status
 * and then fills the result rows, the three graphs and the two optional data forms, with
 * MODEL_NUMBER choosing the port segment and ApplicationVersion gating two newer commands.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.Sample;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4
{
    /// <summary>
    /// The panel of IEEE802.15.4 Application
    /// </summary>
    public class PanelIEEE802_15_4 : BasePanel
    {
        //common
        /// <summary>
        /// Check the support of models
        /// </summary>
        public string MODEL_NUMBER = "";

        /// <summary>
        /// SegmentSpecificAnalysis
        /// </summary>
        public bool StandardState = true;
        /// <summary>
        /// Each ...State flag pairs with the property of the same stem and is passed to
        /// SetPropertyStateColor for that field's color. InitPropertyState sets the flags it lists
        /// back to true, and the change handler and ReloadPanelInfo clear some of them when a
        /// read-back value equals a fixed value.
        /// </summary>
        public bool PHYState = true;
        public bool BandState = true;
        public bool ModulationState = true;
        public bool ChipRateState = true;
        public bool BitRateState = true;
        public bool FilterState = true;
        public bool FrequencyState = true;
        public bool SignalFormatState = true;
        public bool TriggerSourceState = true;
        public bool InputLevel_dBmState = true;
        public bool InputLevel_mWState = true;
        public bool TriggerLevelState = true;
        public bool SyncModeState = true;
        public bool MeasOffset_symbolState = true;
        public bool MeasOffset_chipState = true;
        public bool MeasInterval_symbolState = true;
        public bool MeasInterval_chipState = true;
        public bool BurstInterval_symbolState = true;
        public bool BurstInterval_msState = true;
        public bool CaptureTimeState = true;
        public bool StorageCountState = true;
        public bool EvmCalculationReferenceState = true;

        /// <summary>
        /// SegmentPort
        /// </summary>
        public SegmentPort SegPort = new SegmentPort();
        /// <summary>
        /// Only one of SegPort and SegPort00 is put to use: the first two model numbers take
        /// SegPort00 and the third takes SegPort. Every place that loads, adds, colors, resets or
        /// hooks a port segment makes this same choice, and any other MODEL_NUMBER gets no port
        /// segment at all.
        /// </summary>
        public SegmentPort00 SegPort00 = new SegmentPort00();

        /// <summary>
        /// SegmentMeasSettings
        /// </summary>
        public SegmentMeasSettings SegMeasSettings = new SegmentMeasSettings();

        /// <summary>
        /// SegmentVsgBs
        /// </summary>
        public SegmentVsgBs SegVsgBs = new SegmentVsgBs();

        /// <summary>
        /// Segment StartFrameTrigger
        /// </summary>
        public SegmentStartFrameTrigger SegStartFrameTrigger = new SegmentStartFrameTrigger("Start Trigger");

        /// <summary>
        /// SegmentMeasurement
        /// </summary>
        public SegmentMeasurement SegMeasurement = new SegmentMeasurement();

        /// <summary>
        /// Segment PSD Mask
        /// </summary>
        public BaseSegment SegPsdMask = new BaseSegment("PSD Mask");

        /// <summary>
        /// Segment Constellation
        /// </summary>
        public BaseSegment SegConstellation = new BaseSegment("Constellation");

        /// <summary>
        /// Segment Power Vs Time
        /// </summary>
        public BaseSegment SegPowerVsTime = new BaseSegment("Power vs Time");

        /// <summary>
        /// SegmentDetectedData
        /// </summary>
        public SegmentDetectedData SegDataTable = new SegmentDetectedData();

        /// <summary>
        /// SegmentMeasurementData
        /// </summary>
        public SegmentMeasurementData SegEachPacketResults = new SegmentMeasurementData();
        
        /// <summary>
        /// Segment Packet EVM
        /// </summary>
        public SegmentPacketEVM SegPacketEvm = new SegmentPacketEVM();

        protected override void AfterPropertyChanged(string propertyName)
        {
            base.AfterPropertyChanged(propertyName);
        }

        #region implements IEEE802_15_4

        //level1
        public SpecificAnalysisControl Standard { get; set; }
        /// <summary>
        /// Standard, PHY and Band are created in _InitPanel as Ar2ComboBox instances.
        /// AddPropertyChangedHandler and RemovePropertyChangedHandler cast every combo-box property
        /// to Ar2ComboBox, so assigning another SpecificAnalysisControl type here would make those
        /// casts throw.
        /// </summary>
        public SpecificAnalysisControl PHY { get; set; }
        public SpecificAnalysisControl Band { get; set; }

        //level2
        public SpecificAnalysisControl Modulation { get; set; }
        /// <summary>
        /// Modulation, ChipRate, BitRate and Filter are filled with their choices but disabled in
        /// _InitPanel. ReloadPanelInfo re-reads their selections from the instrument after the
        /// handler has applied a Band change.
        /// </summary>
        public SpecificAnalysisControl ChipRate { get; set; }

        //level3
        public SpecificAnalysisControl BitRate { get; set; }

        //Level4 Band + ChipRate = Filter
        public SpecificAnalysisControl Filter { get; set; }

        /// <summary>
        /// Center frequency in MHz: _InitPanel converts the instrument's value with ExDouble.ToMHz.
        /// The PSD mask X axis and the point frequencies built in GetPsdMaskGraphData are computed
        /// around this value.
        /// </summary>
        private double _Frequency = 0;
        [NumericEntryAttribute(6, 0.000001)]
        [ReNamingAttribute(DisplayedText = "Center Frequency[MHz]")]
        public double Frequency
        {
            get
            {
                return _Frequency;
            }
            set 
            {
                // The setter raises PropertyChanged only when the value differs, so assigning the
                // same value again sends nothing to the instrument; every numeric property below
                // follows the same pattern.
                if (_Frequency != value)
                {
                    _Frequency = value;
                    OnPropertyChanged(() => Frequency);
                }
            }
        }

        /// <summary>
        /// The SignalFormat selection decides which items TriggerSource and SyncMode offer, both in
        /// _InitPanel and later in RemakeTriggerSource and RemakeSyncMode.
        /// </summary>
        public SpecificAnalysisControl SignalFormat { get; set; }
        public SpecificAnalysisControl TriggerSource { get; set; }
        
        /// <summary>
        /// InputLevel_dBm and InputLevel_mW hold the same level in two units, and editing either
        /// one applies it and then reads the other back from the instrument. InputLevel_dBm also
        /// sets the Y range of the PSD mask and power-versus-time graphs, from 90 below it to 10
        /// above it.
        /// </summary>
        private double _InputLevel_dBm = 0;
        [NumericEntryAttribute(1, 0.1)]
        [ReNamingAttribute(DisplayedText = "Input Level[dBm]")]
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
                    OnPropertyChanged(() => InputLevel_dBm);
                }
            }
        }
        
        /// <summary>
        /// Changing this field applies it and refreshes InputLevel_dBm from the instrument. It does
        /// not recompute the dBm value locally.
        /// </summary>
        private double _InputLevel_mW = 0;
        [ReNamingAttribute(DisplayedText = "[mW]")]
        [NumericEntryAttribute(6, 0.000001)]
        public double InputLevel_mW
        {
            get
            {
                return _InputLevel_mW;
            }
            set 
            {
                if (_InputLevel_mW != value)
                {
                    _InputLevel_mW = value;
                    OnPropertyChanged(() => InputLevel_mW);
                }
            }
        }
        
        /// <summary>
        /// TriggerLevel has no dependent field, so the change handler sends it through the general
        /// _ApplySettings path with an empty item name.
        /// </summary>
        private double _TriggerLevel = 0;
        [ReNamingAttribute(DisplayedText = "Trigger Level[dB]")]
        [NumericEntryAttribute(1, 0.1)]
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
                    OnPropertyChanged(() => TriggerLevel);
                }
            }
        }

        [ReNamingAttribute(DisplayedText = "Sync Mode")]
        public SpecificAnalysisControl SyncMode { get; set; }

        /// <summary>
        /// Offset and interval each exist in symbols and in chips. Changing any one of the four
        /// applies it and then reads the other three back from the instrument, so all four match
        /// what the instrument accepted.
        /// </summary>
        private int _MeasOffset_symbol = 0;
        [NumericEntryAttribute(true)]
        [ReNamingAttribute(DisplayedText = "Meas Offset[symbol]")]
        public int MeasOffset_symbol
        {
            get
            {
                return _MeasOffset_symbol;
            }
            set 
            {
                if (_MeasOffset_symbol != value)
                {
                    _MeasOffset_symbol = value;
                    OnPropertyChanged(() => MeasOffset_symbol);
                }
            }
        }
        
        /// <summary>
        /// The chip counterpart of MeasOffset_symbol; an edit here re-reads the symbol offset and
        /// both interval fields.
        /// </summary>
        private int _MeasOffset_chip = 0;
        [ReNamingAttribute(DisplayedText = "[chip]")]
        [NumericEntryAttribute(0, 2 ,true)]
        public int MeasOffset_chip
        {
            get
            {
                return _MeasOffset_chip;
            }
            set 
            {
                if (_MeasOffset_chip != value)
                {
                    _MeasOffset_chip = value;
                    OnPropertyChanged(() => MeasOffset_chip);
                }
            }
        }
        
        private int _MeasInterval_symbol = 0;
        [NumericEntryAttribute(true)]
        [ReNamingAttribute(DisplayedText = "Meas Interval[symbol]")]
        public int MeasInterval_symbol
        {
            get
            {
                return _MeasInterval_symbol;
            }
            set 
            {
                if (_MeasInterval_symbol != value)
                {
                    _MeasInterval_symbol = value;
                    OnPropertyChanged(() => MeasInterval_symbol);
                }
            }
        }

        private int _MeasInterval_chip = 0;
        [ReNamingAttribute(DisplayedText = "[chip]")]
        [NumericEntryAttribute(0, 2, true)]
        public int MeasInterval_chip
        {
            get
            {
                return _MeasInterval_chip;
            }
            set 
            {
                if (_MeasInterval_chip != value)
                {
                    _MeasInterval_chip = value;
                    OnPropertyChanged(() => MeasInterval_chip);
                }
            }
        }

        /// <summary>
        /// The burst interval in symbols. Editing it reads BurstInterval_ms back, and
        /// ReloadPanelInfo re-reads both after a Band change.
        /// </summary>
        private double _BurstInterval_symbol = 0;
        [NumericEntryAttribute(4, 0.0001, true)]
        [ReNamingAttribute(DisplayedText = "Burst Interval[symbol]")]
        public double BurstInterval_symbol
        {
            get
            {
                return _BurstInterval_symbol;
            }
            set 
            {
                if (_BurstInterval_symbol != value)
                {
                    _BurstInterval_symbol = value;
                    OnPropertyChanged(() => BurstInterval_symbol);
                }
            }
        }
        
        /// <summary>
        /// The burst interval in milliseconds, although it is read from the instrument with the
        /// "[s]" unit argument. Editing it reads BurstInterval_symbol back.
        /// </summary>
        private double _BurstInterval_ms = 0;
        [ReNamingAttribute(DisplayedText = "[ms]")]
        [NumericEntryAttribute(6, 0.000001, true)]
        public double BurstInterval_ms
        {
            get
            {
                return _BurstInterval_ms;
            }
            set 
            {
                if (_BurstInterval_ms != value)
                {
                    _BurstInterval_ms = value;
                    OnPropertyChanged(() => BurstInterval_ms);
                }
            }
        }

        /// <summary>
        /// CaptureTime and StorageCount are applied through the general path only, with no
        /// read-back of other fields.
        /// </summary>
        private double _CaptureTime = 0;
        [ReNamingAttribute(DisplayedText = "Capture Interval[s]")]
        [NumericEntryAttribute(3, 0.001, false)]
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
                    OnPropertyChanged(() => CaptureTime);
                }
            }
        }

        private int _StorageCount = 0;
        [ReNamingAttribute(DisplayedText = "Storage Count")]
        [NumericEntryAttribute(true)]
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
                    OnPropertyChanged(() => StorageCount);
                }
            }
        }
        
        public SpecificAnalysisControl EvmCalculationReference { get; set; }

        /// <summary>
        /// Kept out of the display by DoNotDisplay; this flag tells the UI whether the EVM
        /// calculation reference box should be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool EvmCalculationReference_IsHidden_
        {
            get
            {
                return !CheckFunctionSupport(eSupportFuntion.SUP_FUNC_EVM_CALC_REF);
            }
        }

        #region IEEE802_15_4 API
        /// <summary>
        /// Air Interface's panel applys settings
        /// </summary>
        /// <param name="InputItem">name of the changed item</param>
        /// <returns>true: success,false: fail</returns>
        private bool _ApplySettings(string InputItem)
        {
            // InputItem is the name of the property that triggered the call, or empty for the
            // generic branch of the handler and for ApplySettings. The graphs below are touched
            // only when this write succeeds.
            bool isOK = VisaIEEE802_15_4.ApplySettings(this, InputItem);

            // After a settings change the old trace no longer fits the axes. Each graph is
            // therefore rescaled from the current Band, Frequency, InputLevel_dBm and point count,
            // and its points are cleared and the empty plot redrawn.
            if (isOK)
            {
                //調整 PsdMask Panel 的圖表內容
                if (this.CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PSDMASK_LIMIT))
                {
                    // With limit support the PSD mask uses DrawLinePlot and drops its limit line;
                    // without it, DrawLinePlot2 is used and there is no limit line to clear. These
                    // are the same two drawing paths as in _DrawGraphs.
                    this._GraphPsdMask.ReSize(this._GetPsdMaskGraphInfo());

                    // The null check skips the clear and redraw for a graph that has no point list
                    // yet.
                    if (this._GraphPsdMask.GraphDataPoints != null)
                    {
                        this._GraphPsdMask.GraphDataPoints.Clear();
                        this._GraphPsdMask.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
                    }

                    this._GraphPsdMask.ClearLimitLine();
                }
                else
                {
                    this._GraphPsdMask.ReSize(this._GetPsdMaskGraphInfo());
                    if (this._GraphPsdMask.GraphDataPoints != null)
                    {
                        this._GraphPsdMask.GraphDataPoints.Clear();
                        this._GraphPsdMask.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                    }
                }

                //調整 Constellation Panel 的圖表內容
                this._GraphConstellation.ReSize(this._GetConstellationGraphInfo());
                if (this._GraphConstellation.GraphDataPoints != null)
                {
                    this._GraphConstellation.GraphDataPoints.Clear();
                    this._GraphConstellation.DrawScatterPlot();
                }

                //調整 PowerVsTime Panel 的圖表內容
                this._GraphPowerVsTime.ReSize(this._GetPowerVsTimeGraphInfo());
                if (this._GraphPowerVsTime.GraphDataPoints != null)
                {
                    this._GraphPowerVsTime.GraphDataPoints.Clear();
                    this._GraphPowerVsTime.DrawLinePlot2("Time", "symbol", "Power", "dBm");
                }
            }

            return isOK;
        }

        private bool _ApplySettings_Band()
        {
            // Each _ApplySettings_X helper sends only its one setting through VisaIEEE802_15_4 and
            // returns the result. The change handler calls one of them before the dependent
            // read-back and the full _ApplySettings.
            bool isOK = VisaIEEE802_15_4.ApplySettings_Band(this);

            return isOK;
        }

        private bool _ApplySettings_SignalFormat()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_SignalFormat(this);

            return isOK;
        }

        private bool _ApplySettings_InputLevel_dBm()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_InputLevel_dBm(this);

            return isOK;
        }

        private bool _ApplySettings_InputLevel_mW()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_InputLevel_chip(this);

            return isOK;
        }

        private bool _ApplySettings_MeasOffset_symbol()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_MeasOffset_symbol(this);

            return isOK;
        }

        private bool _ApplySettings_MeasOffset_chip()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_MeasOffset_chip(this);

            return isOK;
        }

        private bool _ApplySettings_MeasInterval_symbol()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_MeasInterval_symbol(this);

            return isOK;
        }

        private bool _ApplySettings_MeasInterval_chip()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_MeasInterval_chip(this);

            return isOK;
        }

        private bool _ApplySettings_BurstInterval_symbol()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_BurstInterval_symbol(this);

            return isOK;
        }

        private bool _ApplySettings_BurstInterval_ms()
        {
            bool isOK = VisaIEEE802_15_4.ApplySettings_BurstInterval_ms(this);

            return isOK;
        }
        #endregion
        #endregion

        #region call by BaseApplet class

        /// <summary>
        /// to load Saved File info and sync write to SouceApp
        /// </summary>
        public override void ClickLoadSettings()
        {
            // remove the event handler, because the file was applied to SoruceApp by this change, not by Panel
            RemovePropertyChangedHandler();
            // Detaching the segment handlers before loading means the values written while loading
            // raise no per-item applies. The port segment is chosen by MODEL_NUMBER in the same
            // way as when reattaching below, so each removal has a matching addition.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                this.SegPort00.RemoveProperyChangedHandler();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                this.SegPort.RemoveProperyChangedHandler();
            }
            this.SegVsgBs.RemoveProperyChangedHandler();

            this.SegMeasurement.RemoveProperyChangedHandler();
            this.SegMeasSettings.RemoveProperyChangedHandler();

            // Panel info load.
            this.LoadSettings((filename) => IEEE802_15_4Settings.Load(filename, this));

            // set the event handler, because the file was applied to SoruceApp , and this action should be monitored
            AddPropertyChangedHandler();

            // Handlers are reattached for the same set of segments and with the same model choice,
            // so each subscription removed above is restored once.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                this.SegPort00.AddPropertyChangedHandler();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                this.SegPort.AddPropertyChangedHandler();
            }

            this.SegVsgBs.AddPropertyChangedHandler();

            this.SegMeasurement.AddPropertyChangedHandler();
            this.SegMeasSettings.AddPropertyChangedHandler();
        }

        /// <summary>
        /// to save Panel info to File
        /// </summary>
        public override void ClickSaveSettings()
        {
            // Panel info save.
            this.SaveSettings((filename) => IEEE802_15_4Settings.Save(this, filename), "IEEE802_15_4 Settings.xml");
        }

        /// <summary>
        /// to save Panel info to File
        /// </summary>
        public override void ClickSaveAsSettings()
        {
            // Panel info save.
            this.SaveAsSettings((filename) => IEEE802_15_4Settings.Save(this, filename), "IEEE802_15_4 Settings.xml");
        }

        /// <summary>
        /// Pushes each State flag to its field's color. This runs inside the change handler after
        /// most applies, as well as from ApplySettings, so the removal and re-addition of the panel
        /// handler here must stay paired, or the handler would end up subscribed twice.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // remove the event handler, because the file was applied to SoruceApp by this change, not by Panel
            RemovePropertyChangedHandler();

            SetPropertyStateColor(() => this.Standard, this.StandardState);
            SetPropertyStateColor(() => this.PHY, this.PHYState);
            SetPropertyStateColor(() => this.Band, this.BandState);

            this.SetPropertyStateColor(() => this.Modulation, ModulationState);
            this.SetPropertyStateColor(() => this.ChipRate, ChipRateState);
            this.SetPropertyStateColor(() => this.BitRate, BitRateState);
            this.SetPropertyStateColor(() => this.Filter, FilterState);

            this.SetPropertyStateColor(() => this.Frequency, FrequencyState);
            this.SetPropertyStateColor(() => this.SignalFormat, SignalFormatState);
            this.SetPropertyStateColor(() => this.TriggerSource, TriggerSourceState);

            this.SetPropertyStateColor(() => this.InputLevel_dBm, InputLevel_dBmState);
            this.SetPropertyStateColor(() => this.InputLevel_mW, InputLevel_mWState);
            this.SetPropertyStateColor(() => this.TriggerLevel, TriggerLevelState);

            this.SetPropertyStateColor(()  => this.SyncMode, SyncModeState);
            this.SetPropertyStateColor(() => this.MeasOffset_symbol, MeasOffset_symbolState);
            this.SetPropertyStateColor(() => this.MeasOffset_chip, MeasOffset_chipState);
            this.SetPropertyStateColor(() => this.MeasInterval_symbol, MeasInterval_symbolState);
            this.SetPropertyStateColor(() => this.MeasInterval_chip, MeasInterval_chipState);
            this.SetPropertyStateColor(() => this.BurstInterval_symbol, BurstInterval_symbolState);
            this.SetPropertyStateColor(() => this.BurstInterval_ms, BurstInterval_msState);
            this.SetPropertyStateColor(() => this.CaptureTime, CaptureTimeState);
            this.SetPropertyStateColor(() => this.StorageCount, StorageCountState);
            
            this.SetPropertyStateColor(() => this.EvmCalculationReference, EvmCalculationReferenceState);
            
            // set the event handler, because the file was applied to SoruceApp , and this action should be monitored
            AddPropertyChangedHandler();

            // Port segment coloring uses the same MODEL_NUMBER choice as the rest of the panel,
            // and it runs after the panel handler has been reattached.
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                this.SegPort00.SetPropertyStateColor();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                this.SegPort.SetPropertyStateColor();
            }

            this.SegVsgBs.SetPropertyStateColor();

            this.SegMeasurement.SetPropertyStateColor();
            this.SegMeasSettings.SetPropertyStateColor();
        }

        /// <summary>
        /// Only flags change here for the panel's own fields; their colors change on the next
        /// SetPropertyStateColor call. The selected port segment and the three settings segments
        /// are reset through their own InitPropertyState.
        /// </summary>
        public override void InitPropertyState()
        {
            StandardState = true;
            PHYState = true;
            BandState = true;
            ModulationState = true;
            ChipRateState = true;
            BitRateState = true;
            FilterState = true;
            FrequencyState = true;
            TriggerSourceState = true;
            InputLevel_dBmState = true;
            InputLevel_mWState = true;
            TriggerLevelState = true;
            SyncModeState = true;
            MeasOffset_symbolState = true;
            MeasOffset_chipState = true;
            MeasInterval_symbolState = true;
            MeasInterval_chipState = true;
            BurstInterval_symbolState = true;
            BurstInterval_msState = true;
            CaptureTimeState = true;
            StorageCountState = true;

            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                this.SegPort00.InitPropertyState();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                this.SegPort.InitPropertyState();
            }
            this.SegVsgBs.InitPropertyState();

            this.SegMeasurement.InitPropertyState();
            this.SegMeasSettings.InitPropertyState();
        }

        /// <summary>
        /// Only SegVsgBs receives the action.
        /// </summary>
        public override void SetDisableButtonsAction(Action action)
        {
            SegVsgBs.SetDisableButtonsAction(action);
        }

        /// <summary>
        /// Starts one measurement and keeps this worker busy until the status query reports
        /// completion. With a debug connection, no command is sent at all.
        /// </summary>
        public override void TheadPoolCallback(object obj)
        {
            try
            {
                if (!VisaMain.IsDebugConnect)
                {
                    string response;
                    bool ret = true;

                    // The combined write clears status, starts the LRWP measurement and requests
                    // operation complete. A failed write skips the polling entirely.
                    ret = VisaIEEE802_15_4.VisaAppleteWrite("*CLS;INIT:LRWP;*OPC");
                    if (ret)
                    {
                        // Polls STAT:LRWP:MEAS? until a query fails or isFinished accepts the
                        // reply, with no pause between queries.
                        do
                        {
                            ret = NIVISA.Instatnce.Query("STAT:LRWP:MEAS?", out response);
                        } while (ret && (!isFinished(response)));
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged with its stack trace and not rethrown, because an
                // exception escaping a thread-pool callback would end the process.
                CvLog.ErrorLog(string.Format("{0}\n{1}", e.Message, e.StackTrace));
            }
            finally
            {
                // Set runs on every path, including errors and the debug case, so whatever waits
                // on _threadsync is released.
                _threadsync.Set();
            }
        }

        /// <summary>
        /// Only a reply whose ExString.ToInt value is 9 keeps the loop in TheadPoolCallback
        /// polling; any other value ends it.
        /// </summary>
        protected override bool isFinished(string res)
        {
            if (ExString.ToInt(res) == 9)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region IEEE802_15_4 Panel level method

        /// <summary>
        /// Panel InitControl
        /// </summary>
        private void _InitPanel()
        {
            // Runs before any handler is attached, so each assignment below only fills the UI and
            // sends nothing back. MODEL_NUMBER and ApplicationVersion must already be set by
            // InitialAppication, because LoadPortSetting and CheckFunctionSupport read them.
            LoadPortSetting();

            //Level1 Standard
            this.Standard = Ar2ComboBox.Create("Standard");
            this.Standard.Fill("IEEE802.15.4");
            // Each combo box is filled with its fixed choices and then set to the instrument's
            // current value by display text. The reply must therefore match one of the texts
            // filled here to become the selection.
            this.Standard.SelectItemByDisplayText(VisaIEEE802_15_4.GetStandard());

            //Level1 PHY
            this.PHY = Ar2ComboBox.Create("PHY");
            this.PHY.Fill("O-QPSK");
            this.PHY.SelectItemByDisplayText(VisaIEEE802_15_4.GetPhy());

            //Level1 Band
            this.Band = Ar2ComboBox.Create("Band");
            // Band texts are plain MHz numbers. _GetPsdMaskGraphInfo and
            // SegMeasSettings.ResettingMaskPattern both compare against these exact strings.
            this.Band.Fill("780", "868", "915", "2450");
            this.Band.SelectItemByDisplayText(VisaIEEE802_15_4.GetBand());


            //Level2 Modulation
            this.Modulation = Ar2ComboBox.Create("Modulation");
            this.Modulation.Fill("O-QPSK");
            this.Modulation.SelectItemByDisplayText(VisaIEEE802_15_4.GetModulation());

            //Level2 ChipRate
            this.ChipRate = Ar2ComboBox.Create("Chip Rate");
            this.ChipRate.Fill("2MHz", "1MHz", "400kHz");
            this.ChipRate.SelectItemByDisplayText(VisaIEEE802_15_4.GetChipRate());


            //Level3 BitRate
            this.BitRate = Ar2ComboBox.Create("Bit Rate");
            this.BitRate.Fill("250kb/s", "100kb/s");
            this.BitRate.SelectItemByDisplayText(VisaIEEE802_15_4.GetBitRate());

            //Level4 Filter
            this.Filter = Ar2ComboBox.Create("Filter");
            this.Filter.Fill("half-sine", "raised cosine");
            this.Filter.SelectItemByDisplayText(VisaIEEE802_15_4.GetFilter());

            //Level5 Frequency
            this.Frequency = ExDouble.ToMHz( VisaIEEE802_15_4.GetCenterFrequency());

            //Level5 SignalFormat
            this.SignalFormat = Ar2ComboBox.Create("Signal Format");
            this.SignalFormat.Fill("Burst", "Continuous");
            this.SignalFormat.SelectItemByDisplayText(VisaIEEE802_15_4.GetSignalFormat());

            //Level5 Trigger Source
            this.TriggerSource = Ar2ComboBox.Create("Trigger Source");
            
            // TriggerSource offers FreeRun only when the signal format is not Burst;
            // RemakeTriggerSource rebuilds the same kind of list after a later format change.
            if (this.SignalFormat.SelectedValue2Text() == "Burst")
            {
                this.TriggerSource.Fill("Level", "Marker1");
            }
            else
            {
                this.TriggerSource.Fill("Level", "Marker1", "FreeRun");
            }
            this.TriggerSource.SelectItemByDisplayText(VisaIEEE802_15_4.GetTriggerSource());

            //Level4 Input Level
            this.InputLevel_dBm = VisaIEEE802_15_4.GetInputLevel("[dBm]");
            // Both units are read from the instrument rather than converted here.
            this.InputLevel_mW = VisaIEEE802_15_4.GetInputLevel("[mW]");

            //Level4 Trigger Level
            this.TriggerLevel = VisaIEEE802_15_4.GetTriggerLevel();

            //Level5 SyncMode
            this.SyncMode = Ar2ComboBox.Create("Sync Mode");
            // SFD sync is offered only for the Burst signal format; otherwise Off is the only
            // choice.
            if (this.SignalFormat.SelectedValue2Text() == "Burst")
            {
                this.SyncMode.Fill("Off", "SFD"); 
            }
            else
            {
                this.SyncMode.Fill("Off"); 
            }
            this.SyncMode.SelectItemByDisplayText(VisaIEEE802_15_4.GetSyncMode());
            
            //Level5 MeasOffset
            this.MeasOffset_symbol = VisaIEEE802_15_4.GetMeasOffset("[symbol]");
            this.MeasOffset_chip = VisaIEEE802_15_4.GetMeasOffset("[chip]");

            //Level5 GetMeasInterval
            this.MeasInterval_symbol = VisaIEEE802_15_4.GetMeasInterval("[symbol]");
            this.MeasInterval_chip = VisaIEEE802_15_4.GetMeasInterval("[chip]");

            //Level5 BurstInterval
            this.BurstInterval_symbol = VisaIEEE802_15_4.GetBurstInterval("[symbol]");
            // The millisecond field is read with the "[s]" unit argument, as are the other
            // burst-interval read-backs in this panel.
            this.BurstInterval_ms = VisaIEEE802_15_4.GetBurstInterval("[s]");

            //Level5 Capture Time 、Storage Count
            this.CaptureTime = VisaIEEE802_15_4.GetCaptureTime();
            this.StorageCount = VisaIEEE802_15_4.GetStorageCount();

            //Level5 EVM Calculation Reference
            this.EvmCalculationReference = Ar2ComboBox.Create("EVM Calculation Reference");
            this.EvmCalculationReference.Fill("Actual", "Offset");
            // Both choices are filled in any case, but the instrument is queried only when its
            // version supports the command. Otherwise the box keeps no instrument value and
            // EvmCalculationReference_IsHidden_ reports it hidden.
            if (this.CheckFunctionSupport(eSupportFuntion.SUP_FUNC_EVM_CALC_REF))
            {
                this.EvmCalculationReference.SelectItemByDisplayText(VisaIEEE802_15_4.GetEvmCalculationReference());
            }

            // Standard, PHY, Modulation, ChipRate, BitRate and Filter are shown but disabled, and
            // Band is enabled. SignalFormat, TriggerSource, SyncMode and EvmCalculationReference
            // are not given an enabled state here.
            bool setEnabled = false;
            //control setup grey items
            this.Standard.SetEnabled(setEnabled);

            this.PHY.SetEnabled(setEnabled);
            
            this.Modulation.SetEnabled(setEnabled);
            
            this.ChipRate.SetEnabled(setEnabled);
            
            this.BitRate.SetEnabled(setEnabled);

            this.Filter.SetEnabled(setEnabled);

            setEnabled = true; 
            this.Band.SetEnabled(setEnabled);
        }

        /// <summary>
        /// To renew PanelInfo after ApplySetting for SegMeasSettings
        /// </summary>
        public void ReloadPanelInfo()
        {
            // The change handler calls this after a Band apply has succeeded. Both this panel's
            // handler and SegMeasSettings' handler are detached, so writing the re-read values
            // triggers no applies.
            RemovePropertyChangedHandler();

            this.SegMeasSettings.RemoveProperyChangedHandler();

            // These four selections are re-read from the instrument after the band change rather
            // than kept from the UI.
            this.Modulation.SelectItemByDisplayText(VisaIEEE802_15_4.GetModulation());
            this.ChipRate.SelectItemByDisplayText(VisaIEEE802_15_4.GetChipRate());
            this.BitRate.SelectItemByDisplayText(VisaIEEE802_15_4.GetBitRate());
            this.Filter.SelectItemByDisplayText(VisaIEEE802_15_4.GetFilter());
            
            this.BurstInterval_symbol = VisaIEEE802_15_4.GetBurstInterval("[symbol]");
            // A burst interval read back as exactly this value clears its State flag, and any
            // other value sets it again. The flag then shows on the next SetPropertyStateColor.
            if (this.BurstInterval_symbol == 999999.9999) { this.BurstInterval_symbolState = false; }
            else { this.BurstInterval_symbolState = true; }

            this.BurstInterval_ms = VisaIEEE802_15_4.GetBurstInterval("[s]");
            if (this.BurstInterval_ms == 9999.999999) { this.BurstInterval_msState = false; }
            else { this.BurstInterval_msState = true; }

            // The mask pattern list is rebuilt for the newly selected band text, for example
            // "868".
            this.SegMeasSettings.ResettingMaskPattern(this.Band.SelectedValue2Text());

            AddPropertyChangedHandler();
            this.SegMeasSettings.AddPropertyChangedHandler();
        }

        /// <summary>
        /// To change TriggerSource Items Depending on the SignalFormat Options
        /// </summary>
        /// <param name="PropChg">true: re-writing</param>
        public void RemakeTriggerSource(bool PropChg)
        {
            // When PropChg is true, the handler is detached and reattached around the rebuild, so
            // clearing and refilling the list raises no apply. The change handler passes true.
            if (PropChg)
            {
                this.RemovePropertyChangedHandler();
            }

            // Items are Level and Marker1, plus FreeRun only for Continuous. The selection is then
            // taken from the instrument's current trigger source after the format apply.
            this.TriggerSource.Clear();

            this.TriggerSource.AddItem("Level");
            this.TriggerSource.AddItem("Marker1");
            if (this.SignalFormat.SelectedValue2Text() == "Continuous")
            {
                this.TriggerSource.AddItem("FreeRun"); 
            }
            this.TriggerSource.SelectItemByDisplayText(VisaIEEE802_15_4.GetTriggerSource());

            if(PropChg)
            {
                this.AddPropertyChangedHandler();
            }
        }

        /// <summary>
        /// To change SyncMode Items Depending on the SignalFormat Options
        /// </summary>
        /// <param name="PropChg">true: re-writing</param>
        public void RemakeSyncMode(bool PropChg)
        {
            if (PropChg)
            {
                this.RemovePropertyChangedHandler();
            }

            // Unlike RemakeTriggerSource, no value is read from the instrument here; since Off is
            // added first, SelectFirstItem leaves Off selected after every rebuild.
            this.SyncMode.Clear();

            this.SyncMode.AddItem("Off");
            if (this.SignalFormat.SelectedValue2Text() == "Burst")
            { 
                this.SyncMode.AddItem("SFD"); 
            }
            // select the first item so that SyncMode is not displayed blank
            this.SyncMode.SelectFirstItem();

            if (PropChg)
            {
                this.AddPropertyChangedHandler();
            }
        }

        /// <summary>
        /// Handling the property change event from UI
        /// </summary>
        /// <param name="sender">event originator</param>
        /// <param name="e">"object event argument"</param>
        void PanelIEEE802_15_4_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {    
            // Changes are ignored unless AppletViewer.IsApplet is true, and the constructor sets
            // it to true before attaching this handler.
            if (!AppletViewer.IsApplet)
            {
                return;
            }

            bool isOK = true;

            // Each dependent-field branch follows one order. It applies the single item and
            // recolors, and stops on failure. It then reads dependent fields back with the handler
            // detached, applies the full settings with this property name, and recolors again.
            if (e.PropertyName == "Band")
            {
                // On success, ReloadPanelInfo refreshes the fields that depend on the band before
                // the full apply runs.
                isOK = _ApplySettings_Band();
                SetPropertyStateColor();
                if (!isOK) return;

                ReloadPanelInfo();
                
                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (e.PropertyName == "Signal Format")
            {
                isOK = _ApplySettings_SignalFormat();
                SetPropertyStateColor();
                if (!isOK) return;

                // Both lists are rebuilt for the new format before the full apply, so the apply
                // sees the trigger source and sync mode that now fit it.
                RemakeTriggerSource(true);
                RemakeSyncMode(true);

                isOK = _ApplySettings(e.PropertyName); 
                SetPropertyStateColor();       
            }
            else if (e.PropertyName == "InputLevel_dBm")
            {
                isOK = _ApplySettings_InputLevel_dBm(); 
                SetPropertyStateColor();
                if (!isOK) return;

                // Detaching the handler keeps the read-back assignment from re-entering this
                // handler and applying InputLevel_mW in turn.
                RemovePropertyChangedHandler();
                this.InputLevel_mW = VisaIEEE802_15_4.GetInputLevel("[mW]");
                // An mW read-back equal to this exact value clears InputLevel_mWState; any other
                // value sets it.
                if (this.InputLevel_mW == 9999.999999) { this.InputLevel_mWState = false; }
                else { this.InputLevel_mWState = true; }
                AddPropertyChangedHandler();

                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (e.PropertyName == "InputLevel_mW")
            {
                isOK = _ApplySettings_InputLevel_mW();
                SetPropertyStateColor();
                if (!isOK) return;

                RemovePropertyChangedHandler();
                this.InputLevel_dBm = VisaIEEE802_15_4.GetInputLevel("[dBm]");
                // A dBm read-back equal to this exact value clears InputLevel_dBmState; any other
                // value sets it.
                if (this.InputLevel_dBm == 99.9) { this.InputLevel_dBmState = false; }
                else { this.InputLevel_dBmState = true; }
                AddPropertyChangedHandler();

                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (e.PropertyName == "MeasOffset_symbol")
            {
                isOK = _ApplySettings_MeasOffset_symbol();
                SetPropertyStateColor();
                if (!isOK) return;

                RemovePropertyChangedHandler();

                // A symbol-offset change reads back the chip offset and both interval fields. Only
                // the chip offset can be flagged here; the two interval flags are set back to
                // true.
                this.MeasOffset_chip = VisaIEEE802_15_4.GetMeasOffset("[chip]");
                if (this.MeasOffset_chip == 9999) { this.MeasOffset_chipState = false; }
                else { this.MeasOffset_chipState = true; }

                this.MeasInterval_symbol = VisaIEEE802_15_4.GetMeasInterval("[symbol]");
                this.MeasInterval_symbolState = true;

                this.MeasInterval_chip = VisaIEEE802_15_4.GetMeasInterval("[chip]");
                this.MeasInterval_chipState = true;

                AddPropertyChangedHandler();

                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (e.PropertyName == "MeasOffset_chip")
            {
                isOK = _ApplySettings_MeasOffset_chip();
                SetPropertyStateColor();
                if (!isOK) return;

                RemovePropertyChangedHandler();

                // A chip-offset change reads back the symbol offset, which is flagged on this
                // exact value, and refreshes both interval fields with their flags set to true.
                this.MeasOffset_symbol = VisaIEEE802_15_4.GetMeasOffset("[symbol]");
                if (this.MeasOffset_symbol == 4999) { this.MeasOffset_symbolState = false; }
                else { this.MeasOffset_symbolState = true; }

                this.MeasInterval_symbol = VisaIEEE802_15_4.GetMeasInterval("[symbol]");
                this.MeasInterval_symbolState = true;

                this.MeasInterval_chip = VisaIEEE802_15_4.GetMeasInterval("[chip]");
                this.MeasInterval_chipState = true;

                AddPropertyChangedHandler();

                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (e.PropertyName == "MeasInterval_symbol")
            {
                isOK = _ApplySettings_MeasInterval_symbol();
                SetPropertyStateColor();
                if (!isOK) return;

                RemovePropertyChangedHandler();

                // An interval change in symbols re-reads the chip interval, flagged on this exact
                // value, and both offsets with their flags set to true.
                this.MeasInterval_chip = VisaIEEE802_15_4.GetMeasInterval("[chip]");
                if (this.MeasInterval_chip == 9999) { this.MeasInterval_chipState = false; }
                else { this.MeasInterval_chipState = true; }

                this.MeasOffset_symbol = VisaIEEE802_15_4.GetMeasOffset("[symbol]");
                this.MeasOffset_symbolState = true;

                this.MeasOffset_chip = VisaIEEE802_15_4.GetMeasOffset("[chip]");
                this.MeasOffset_chipState = true;

                AddPropertyChangedHandler();

                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (e.PropertyName == "MeasInterval_chip")
            {
                isOK = _ApplySettings_MeasInterval_chip();
                SetPropertyStateColor();
                if (!isOK) return;

                RemovePropertyChangedHandler();

                // An interval change in chips re-reads the symbol interval, flagged on this exact
                // value, and both offsets with their flags set to true.
                this.MeasInterval_symbol = VisaIEEE802_15_4.GetMeasInterval("[symbol]");
                if (this.MeasInterval_symbol == 4999) { this.MeasInterval_symbolState = false; }
                else { this.MeasInterval_symbolState = true; }

                this.MeasOffset_symbol = VisaIEEE802_15_4.GetMeasOffset("[symbol]");
                this.MeasOffset_symbolState = true;

                this.MeasOffset_chip = VisaIEEE802_15_4.GetMeasOffset("[chip]");
                this.MeasOffset_chipState = true;

                AddPropertyChangedHandler();

                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (e.PropertyName == "BurstInterval_symbol")
            {
                isOK = _ApplySettings_BurstInterval_symbol();
                SetPropertyStateColor();
                if (!isOK) return;

                RemovePropertyChangedHandler();

                // Editing the symbol interval refreshes the millisecond interval, which is read
                // with "[s]" and flagged on this exact value.
                this.BurstInterval_ms = VisaIEEE802_15_4.GetBurstInterval("[s]");
                if (this.BurstInterval_ms == 9999.999999) { this.BurstInterval_msState = false; }
                else { this.BurstInterval_msState = true; }

                AddPropertyChangedHandler();

                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (e.PropertyName == "BurstInterval_ms")
            {
                isOK = _ApplySettings_BurstInterval_ms();
                SetPropertyStateColor();
                if (!isOK) return;

                RemovePropertyChangedHandler();

                // Editing the millisecond interval refreshes the symbol interval, which is flagged
                // on this exact value.
                this.BurstInterval_symbol = VisaIEEE802_15_4.GetBurstInterval("[symbol]");
                if (this.BurstInterval_symbol == 999999.9999) { this.BurstInterval_symbolState = false; }
                else { this.BurstInterval_symbolState = true; }

                AddPropertyChangedHandler();

                isOK = _ApplySettings(e.PropertyName);
                SetPropertyStateColor();
            }
            else if (  e.PropertyName == "InputPort" || e.PropertyName == "OutputPort" 
                    || e.PropertyName == "Frequency"
                    || e.PropertyName == "TriggerLevel" 
                    || e.PropertyName == "Trigger Source" || e.PropertyName == "Sync Mode"
                    || e.PropertyName == "BurstInterval"
                    || e.PropertyName == "CaptureTime" || e.PropertyName == "StorageCount" 
                    || e.PropertyName == "EVM Calculation Reference")
            {
                // The names in this branch need no read-back, so only the full apply runs, with an
                // empty item name. A property name not matched by any branch is ignored.
                isOK = _ApplySettings(""); 
                SetPropertyStateColor();
            }
        }

        private void LoadPortSetting()
        {
            // The first two model numbers read the ports but use none of them here; only the third
            // model pushes the port mapping into its output port form.
            int inputPort; int outputPort; string rxTxModePortMapping;

            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                VisaIEEE802_15_4.GetPort(out inputPort, out outputPort, out rxTxModePortMapping);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                VisaIEEE802_15_4.GetPort(out inputPort, out outputPort, out rxTxModePortMapping);

                // The output port form receives a comma followed by the instrument's port mapping
                // text, passed by reference.
                string outputStr = "," + rxTxModePortMapping;
                SegPort.OutputPortForm.Set_OutputPort(ref  outputStr);
            }
        }
        /// <summary>
        /// Panel InitSegment
        /// </summary>
        private void _InitSegments()
        {
            //port
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                // Segments load their instrument information and are added in this order: port,
                // measurement settings, signal generator, measurement, three graph segments,
                // detected data, per-packet results, packet EVM, common control and measure
                // button. SegEachPacketResults is the one segment that receives this panel.
                this.SegPort00.LoadInstrumentInfo();
                this.Add(this.SegPort00);
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                this.SegPort.LoadInstrumentInfo();
                this.Add(this.SegPort);
            }

            this.SegMeasSettings.LoadInstrumentInfo();
            this.Add(this.SegMeasSettings);

            this.SegVsgBs.LoadInstrumentInfo();
            this.Add(this.SegVsgBs);

            //measurement
            this.SegMeasurement.LoadInstrumentInfo();
            this.Add(this.SegMeasurement);

            //graph
            this.Add(this.SegPsdMask);
            this.Add(this.SegConstellation);
            this.Add(this.SegPowerVsTime);

            //data table
            this.SegDataTable.LoadInstrumentInfo();
            this.Add(this.SegDataTable);

            //measurement data
            this.SegEachPacketResults.LoadInstrumentInfo(this);
            this.Add(this.SegEachPacketResults);

            // Packet EVM
            this.SegPacketEvm.LoadInstrumentInfo();
            this.Add(this.SegPacketEvm);

            //line
            this.Add(new SegmentCommonControl());

            //measure button
            this.Add(new SegmentTestCommand());
        }

        /// <summary>
        /// Each FundamentalResult pairs a row caption with the format used for its numbers.
        /// _InitFundamentals groups them into three sections, and _DrawFundamentals fills or resets
        /// them after each measurement.
        /// </summary>
        private FundamentalResult _Frequency_Error_Hz = new FundamentalResult("Center frequency tolerance [Hz]", "{0:F2}");
        private FundamentalResult _Frequency_Error_ppm = new FundamentalResult("Center frequency tolerance [ppm]", "{0:F8}");
        private FundamentalResult _Tx_Power_dBm = new FundamentalResult("Transmit power [dBm]", "{0:F2}");
        private FundamentalResult _Tx_Power_mW = new FundamentalResult("Transmit power [mW]", "{0:F9}");
        private FundamentalResult _Offset_EVM_RMS_Per = new FundamentalResult("Offset EVM (RMS) [%]", "{0:F2}");
        private FundamentalResult _Offset_EVM_Peak_Per = new FundamentalResult("Offset EVM (Peak) [%]", "{0:F2}");
        private FundamentalResult _EVM_RMS_Per = new FundamentalResult("EVM (RMS) [%]", "{0:F2}");
        private FundamentalResult _EVM_Peak_Per = new FundamentalResult("EVM (Peak) [%]", "{0:F2}");
        private FundamentalResult _Origin_Offset_dB = new FundamentalResult("Origin Offset [dB]", "{0:F2}");
        private FundamentalResult _Symbol_Rate_Error_ppm = new FundamentalResult("Symbol Rate Error [ppm]", "{0:F2}");
        private FundamentalResult _TimeOffset_symbol = new FundamentalResult("Time Offset [symbol]", "{0:F2}");
        private FundamentalResult _TimeOffset_us = new FundamentalResult("Time Offset [us]", "{0:F2}");
        private FundamentalResult _Total_Judge = new FundamentalResult("Total – judge", "{0:F2}");
        private FundamentalResult _Reference_Level_dBm = new FundamentalResult("Reference – level[dBm]", "{0:F2}");
        private FundamentalResult _Offset1_Judge = new FundamentalResult("Offset1- judge", "{0:F2}");
        private FundamentalResult _Offset1_peak_MHz = new FundamentalResult("Offset1- peak[MHz]", "{0:F3}");
        private FundamentalResult _Offset1_level_dBm = new FundamentalResult("Offset1- level[dBm]", "{0:F2}");
        private FundamentalResult _Offset1_margin_dB = new FundamentalResult("Offset1- margin[dB]", "{0:F2}");
        private FundamentalResult _Setting_Burst_Count = new FundamentalResult("Setting Burst Count", "{0:F0}");
        private FundamentalResult _Detection_Burst_Count = new FundamentalResult("Detection Burst Count", "{0:F0}");
        private void _InitFundamentals()
        {
            // Three groups are registered: modulation analysis, PSD mask and detected signals,
            // each with a key string next to its title.
            AddFundamentalResults("Modulation Analysis Result", "LRWPAN_DL_NR", _Frequency_Error_Hz, _Frequency_Error_ppm, _Tx_Power_dBm, _Tx_Power_mW, _Offset_EVM_RMS_Per, _Offset_EVM_Peak_Per, _EVM_RMS_Per, _EVM_Peak_Per, _Origin_Offset_dB, _Symbol_Rate_Error_ppm, _TimeOffset_symbol, _TimeOffset_us);
            AddFundamentalResults("PSD Mask Result", "LRWPAN_DL_PSD_MASK",_Total_Judge, _Reference_Level_dBm, _Offset1_Judge, _Offset1_peak_MHz, _Offset1_level_dBm, _Offset1_margin_dB);
            AddFundamentalResults("Detected Signals", "LRWPAN_DL_DETECTED",_Setting_Burst_Count, _Detection_Burst_Count);
        }
        /// <summary>
        /// Returns the first FundamentalSection in Tests with exactly this name, or else creates,
        /// adds and hides a new one, so repeated calls with one name share a single section.
        /// </summary>
        private FundamentalSection _FindSection(string sectionName)
        {
            FundamentalSection section = null;
            foreach (var t in Tests)
            {
                if (t is FundamentalSection && t.Name.Equals(sectionName))
                {
                    section = t as FundamentalSection;
                    break;
                }
            }
            if (section == null)
            {
                section = new FundamentalSection(sectionName);
                Add(section);
                section.IsVisible = false;
            }
            return section;
        }
        /// <summary>
        /// Puts string results into a named container under the section, creating the section and
        /// the container on first use. Later calls with the same names append to the same
        /// container.
        /// </summary>
        private void _AddFundamentalResultsEx(string sectionName, string subSectionName, params StringDetailResult[] results)
        {
            StringDetailResultContainer container =
                _FindSubSection<StringDetailResultContainer>(sectionName, subSectionName);
            if (container == null)
            {
                FundamentalSection section = _FindSection(sectionName);
                container = new StringDetailResultContainer(subSectionName);
                section.AddContainer(container);
            }
            foreach (StringDetailResult r in results)
            {
                container.Add(r);
            }
        }
        /// <summary>
        /// The lookup goes through _FindSection, so a missing section is created and added even by
        /// a pure lookup.
        /// </summary>
        private T _FindSubSection<T>(string sectionName, string subSectionName)
        {
            return _FindSection(sectionName).FindSubSection<T>(subSectionName);
        }

        #endregion

        /// <summary>
        /// Must run after _InitPanel, because the axis helpers read Band, Frequency and
        /// InputLevel_dBm. It must also run before any _DrawGraphs or _ApplySettings call, since
        /// those use the three graph fields it sets.
        /// </summary>
        private void _InitGraphs()
        {
            //PSD Mask
            this._GraphPsdMask = new BaseCellularGraph(this._GetPsdMaskGraphInfo(), "Graph", "PSD Mask", "WP4_Graph_PsdMask", true);
            this.SegPsdMask.Add(this._GraphPsdMask);

            this._GraphConstellation = new GraphScatter(this._GetConstellationGraphInfo(), "Graph", "Constellation", "WP4_Graph_Constellation", true);
            this.SegConstellation.Add(this._GraphConstellation);

            this._GraphPowerVsTime = new BaseCellularGraph(this._GetPowerVsTimeGraphInfo(), "Graph", "Power vs Time", "WP4_Graph_PowerVsTime", true);
            this.SegPowerVsTime.Add(this._GraphPowerVsTime);
        }

        BaseCellularGraph _GraphPsdMask;
        GraphScatter _GraphConstellation;
        BaseCellularGraph _GraphPowerVsTime;
        /// <summary>
        /// Ananlysis for ManySegmentsGraphTest
        /// </summary>
        GraphInfo _GetPsdMaskGraphInfo()
        {
            // The span in MHz depends on the band: 2450 gives 16, 780 and 915 give 8, 868 gives 4,
            // and any other text keeps 16.
            double span = 16;
            string band = this.Band.SelectedValue2Text();

            if (band.Equals("2450"))
            {
                span = 16;
            }
            // else if 780, 915 → 8 
            else if (band.Equals("780") || band.Equals("915"))
            {
                span = 8;
            }
            // else if 868 → 4 
            else if (band.Equals("868"))
            {
                span = 4;
            }

            // The axis is centred on Frequency. For example, band 868 at 868.3 MHz gives 866.3 to
            // 870.3 MHz, with ticks every 0.4 MHz.
            var startFreq = this.Frequency - (span / 2);
            var stopFreq = this.Frequency + (span / 2);

            return _GetPsdMaskGraphInfo(startFreq, stopFreq);
        }

        GraphInfo _GetPsdMaskGraphInfo(double startFreq, double stopFreq)
        {
            // The Y axis runs from 90 below to 10 above the input level, with ten divisions on
            // each axis. An input level of -10 dBm gives -100 to 0 dBm in 10 dB steps.
            var gInfo = new GraphInfo()
            {
                StartY = this.InputLevel_dBm - 90,
                StopY = this.InputLevel_dBm + 10,

                StartX = startFreq,
                StopX = stopFreq,

                LabelY = "[dBm]",
                LabelX = "Frequency[MHz]",
                LabelFormatY = "F2",
                LabelFormatX = "F3"
            };
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;

            return gInfo;
        }

        GraphInfo _GetConstellationGraphInfo() 
        {
            // A fixed square I/Q plot from -2 to 2; dividing the width of 4 by 2 gives ticks at
            // -2, 0 and 2.
            var gInfo = new GraphInfo()
            {
                StartY = -2,
                StopY = 2,

                StartX = -2,
                StopX = 2,

                LabelY = "Q",
                LabelX = "I",
                LabelOrientationY = System.Windows.Controls.Orientation.Horizontal,
                LabelFormatY = "F4",
                LabelFormatX = "F4"
            };
            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 2;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 2;
            gInfo.IsSquare = true;

            return gInfo;
        }

        GraphInfo _GetPowerVsTimeGraphInfo()
        {   
            double start = 0;
            double stop = 0;

            int pCount = 0;

            // The instrument's point count sets the X axis in symbols, starting at -100 with one
            // symbol per point. For example, 201 points give -100 to 100 with 20-symbol ticks.
            pCount = VisaIEEE802_15_4.GetDataOfPowerVsTimeGraphPoint();

            // Two or fewer points fall back to a fixed 0 to 10 axis.
            if (pCount > 2)
            {
                start = -100;
                stop = (pCount - 1) * 1 + (-100);
            }
            else
            {
                start = 0;
                stop = 10;
            }

            var gInfo = new GraphInfo()
            {
                StartY = this.InputLevel_dBm - 90,
                StopY = this.InputLevel_dBm + 10,
                
                StartX = start,
                StopX = stop,

                LabelY = "[dBm]",
                LabelX = "[Symbol]",
                LabelFormatY = "F2",
                LabelFormatX = "F0"
            };

            gInfo.TickMarkStepY = (gInfo.StopY - gInfo.StartY) / 10;
            gInfo.TickMarkStepX = (gInfo.StopX - gInfo.StartX) / 10;
            
            return gInfo;
        }


        void _DrawGraphs()
        {
            // Each graph is redrawn only when Enabled. It is first rescaled and cleared, then
            // given fresh instrument data, and drawn only if that data is not null.
            if (this._GraphPsdMask.Enabled)
            {
                // With limit support, the measured trace and its limit come from three parallel
                // instrument lists rather than from GetDataOfPsdMaskGraph.
                if (this.CheckFunctionSupport(eSupportFuntion.SUP_FUNC_PSDMASK_LIMIT))
                {
                    this._GraphPsdMask.ReSize(this._GetPsdMaskGraphInfo());
                    if (this._GraphPsdMask.GraphDataPoints != null)
                    {
                        this._GraphPsdMask.GraphDataPoints.Clear();
                        this._GraphPsdMask.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
                    }
                    this._GraphPsdMask.ClearLimitLine();

                    List<Point> listSpec = new List<Point>();
                    List<Point> listLimit = new List<Point>();

                    if (GetPsdMaskGraphData(ref listSpec, ref listLimit))
                    {
                        // After a successful read, the X axis is narrowed from the band span to
                        // the first and last measured frequency.
                        this._GraphPsdMask.ReSize(_GetPsdMaskGraphInfo(listSpec[0].X, listSpec[listSpec.Count - 1].X));

                        this._GraphPsdMask.GraphDataPoints = listSpec;
                        if (this._GraphPsdMask.GraphDataPoints != null)
                        {
                            this._GraphPsdMask.DrawLinePlot("Frequency", "MHz", "Power", "dBm");
                        }

                        DrawGraphPsdMaskLimitLine(listLimit);
                    }
                }
                else
                {
                    this._GraphPsdMask.ReSize(this._GetPsdMaskGraphInfo());
                    if (this._GraphPsdMask.GraphDataPoints != null)
                    {
                        this._GraphPsdMask.GraphDataPoints.Clear();
                        this._GraphPsdMask.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                    }
                    // Without limit support, the trace comes straight from the instrument as
                    // points and no limit line is drawn.
                    this._GraphPsdMask.GraphDataPoints = VisaIEEE802_15_4.GetDataOfPsdMaskGraph();
                    if (this._GraphPsdMask.GraphDataPoints != null)
                    {
                        this._GraphPsdMask.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
                    }
                }
            }

            // The constellation is redrawn with the fixed axes from _GetConstellationGraphInfo and
            // fresh scatter points.
            if (this._GraphConstellation.Enabled)
            {
                this._GraphConstellation.ReSize(this._GetConstellationGraphInfo());
                if (this._GraphConstellation.GraphDataPoints != null)
                {
                    this._GraphConstellation.GraphDataPoints.Clear();
                    this._GraphConstellation.DrawScatterPlot();
                }
                this._GraphConstellation.GraphDataPoints = VisaIEEE802_15_4.GetDataOfConstellationGraph();
                if (this._GraphConstellation.GraphDataPoints != null)
                {
                    this._GraphConstellation.DrawScatterPlot();
                }
            }

            // The power-versus-time axis is rebuilt before the data is fetched, so the point count
            // queried for the axis and the points drawn come from separate calls.
            if (this._GraphPowerVsTime.Enabled)
            {
                this._GraphPowerVsTime.ReSize(this._GetPowerVsTimeGraphInfo());
                if (this._GraphPowerVsTime.GraphDataPoints != null)
                {
                    this._GraphPowerVsTime.GraphDataPoints.Clear();
                    this._GraphPowerVsTime.DrawLinePlot2("Time", "symbol", "Power", "dBm");
                }
                this._GraphPowerVsTime.GraphDataPoints = VisaIEEE802_15_4.GetDataOfPowerVsTimeGraph();
                if (this._GraphPowerVsTime.GraphDataPoints != null)
                {
                    this._GraphPowerVsTime.DrawLinePlot2("Time", "symbol", "Power", "dBm");
                }
            }
        }

        /// <summary>
        /// Graph BandMask
        /// </summary>
        /// <param name="listSpec">measured points</param>
        /// <param name="listLimit">limit points</param>
        public bool GetPsdMaskGraphData(ref List<Point> listSpec, ref List<Point> listLimit)
        {
            // Each frequency offset is divided by 1000 and added to the center frequency in MHz,
            // so 2405 MHz with an offset of -5000 gives a point at 2400 MHz. The spec and limit
            // points at one index share that X value. Points are appended to the lists passed in.
            bool isOK = false;
            List<double> arg1 = VisaIEEE802_15_4.GetDataOfPsdMaskGraph2Freq();
            List<double> arg2 = VisaIEEE802_15_4.GetDataOfPsdMaskGraph2Level();
            List<double> arg3 = VisaIEEE802_15_4.GetDataOfPsdMaskGraph2Limit();

            // Nothing is added and false is returned if any of the three lists is null.
            if ((arg1 != null) && (arg2 != null) && (arg3 != null))
            {
                for (var i = 0; i < arg1.Count; i++)
                {
                    listSpec.Add(new Point((this.Frequency + (arg1[i] / 1000)), arg2[i]));
                    listLimit.Add(new Point((this.Frequency  + (arg1[i] / 1000)), arg3[i]));
                }

                isOK = true;
            }
            return isOK;
        }

        /// <summary>
        /// graph limit line
        /// </summary>
        /// <param name="limitLine">limit points</param>
        private void DrawGraphPsdMaskLimitLine(List<Point> limitLine)
        {
            // A limit of exactly 999.99 marks a gap. Each run of real limit points becomes its own
            // line, closed at the graph top (input level plus 10) at the gap's edge. For limits A,
            // B, gap, gap, E, F, the lines are A, B, (B.X, top) and (E.X, top), E, F.
            bool hasPrev = false;

            List<Point> mPoints = new List<Point>();
            
            this._GraphPsdMask.ClearLimitLine();

            for (int i = 0; i < limitLine.Count; i++)
            {
                Point cPoint = limitLine[i];
                // Only the first gap point of a run ends the current line, because hasPrev stays
                // true until the next real point.
                if (cPoint.Y != 999.99)
                {
                    if (hasPrev == true)
                    {
                        mPoints.Add(new Point(limitLine[i].X, this.InputLevel_dBm + 10));
                        hasPrev = false;
                    }
                    
                    mPoints.Add(limitLine[i]);
                    
                    // The last run is flushed only when the final point is a real limit; a
                    // trailing gap has already flushed it.
                    if (i == (limitLine.Count - 1))
                    {
                        this._GraphPsdMask.AddLimitLine(mPoints);
                    }
                }
                else
                {
                    if (hasPrev == false)
                    {
                        // A gap at index 0 uses the first point's X value and flushes a
                        // single-point line.
                        mPoints.Add(new Point(limitLine[i == 0 ? 0 : i - 1].X, this.InputLevel_dBm + 10));
                        this._GraphPsdMask.AddLimitLine(mPoints);
                        mPoints.Clear();
                        
                        hasPrev = true;
                    }
                }
            }
        }

        /// <summary>
        /// Draw the data in frmDetectedData form
        /// </summary>
        void _DrawDetectedData()
        {
            // The detected-data table is filled only while its form instance exists.
            if (frmDetectedData.FormDetectedDataInstance != null)
            {
                string detectedDatas = VisaIEEE802_15_4.GetDataOfDataTable();
                frmDetectedData.DispMeasData(detectedDatas);
            }
        }

        /// <summary>
        /// Draw the measurement result in frmMeasData form
        /// </summary>
        void _DrawMeasuremetData()
        {
            //for each
            if (frmMeasData.FormMeasurementDataInstance != null)
            {
                // The form's columns 1 to 5 receive the per-packet reply strings for transmit
                // power, frequency error, EVM and the two power-monitor queries, in that order.
                frmMeasData.DispPacketNo();

                string for1 = VisaIEEE802_15_4.GetDataOfModAnaResTxPowAll();
                frmMeasData.DispMeasData(1, for1);
                
                string for2 = VisaIEEE802_15_4.GetDataOfModAnaResFreqErrAll();
                frmMeasData.DispMeasData(2, for2);

                string for3 = VisaIEEE802_15_4.GetDataOfModAnaResEvmAll();
                frmMeasData.DispMeasData(3, for3);

                string for4 = VisaIEEE802_15_4.GetDataOfPowerMonitorPer();
                frmMeasData.DispMeasData(4, for4);

                string for5 = VisaIEEE802_15_4.GetDataOfPowerMonitorSymbol();
                frmMeasData.DispMeasData(5, for5);
            }
        }

        /// <summary>
        /// Draw the MeasurementResult in SegmentXXXXResults.cs
        /// </summary>
        /// <param name="isStartApplet">true is applet ,false is no applet</param>
        void _DrawFundamentals(bool isStartApplet = true)
        {
            // When the instrument returns no result object, nothing changes even for isStartApplet
            // false, because the reset branch is reached only after this null check.
            MeasurementResult measResult = null;
            
            measResult = VisaIEEE802_15_4.GetAllMeasurementResult(this);

            if (measResult == null)
            {
              return;
            }
            
            // With isStartApplet true, rows are filled from the result; with false, every row is
            // reset.
            if (isStartApplet == true)
            {
                //MODULATION ANALYSIS RESULT
                _Frequency_Error_Hz.SetResults(double.NaN, measResult.FrequencyError_Hz_ave, measResult.FrequencyError_Hz_max);
                _Frequency_Error_ppm.SetResults(double.NaN, measResult.FrequencyError_ppm_ave, measResult.FrequencyError_ppm_max);
                _Tx_Power_dBm.SetResults(double.NaN, measResult.TxPower_dBm_ave, measResult.TxPower_dBm_max);

                // mW values below 5e-10 would round to zero at the nine decimals of the F9 format.
                // A value below that threshold is left NaN, and when both are below it, the row is
                // reset.
                if ((measResult.TxPower_mW_ave >= 5e-10) && (measResult.TxPower_mW_max >= 5e-10))
                {
                    _Tx_Power_mW.SetResults(double.NaN, measResult.TxPower_mW_ave, measResult.TxPower_mW_max);
                }
                else if ((measResult.TxPower_mW_ave < 5e-10) && (measResult.TxPower_mW_max >= 5e-10))
                {
                    _Tx_Power_mW.SetResults(double.NaN, double.NaN, measResult.TxPower_mW_max);
                }
                else if ((measResult.TxPower_mW_ave >= 5e-10) && (measResult.TxPower_mW_max < 5e-10))
                {
                    _Tx_Power_mW.SetResults(double.NaN, measResult.TxPower_mW_ave, double.NaN);
                }
                else
                {
                    _Tx_Power_mW.ResetAll();
                }

                _Offset_EVM_RMS_Per.SetResults(double.NaN, measResult.Offset_EVM_RMS_per_ave, measResult.Offset_EVM_RMS_per_max);
                _Offset_EVM_Peak_Per.SetResults(double.NaN, measResult.Offset_EVM_Peak_per_ave, measResult.Offset_EVM_Peak_per_max);
                _EVM_RMS_Per.SetResults(double.NaN, measResult.EVM_RMS_per_ave, measResult.EVM_RMS_per_max);
                _EVM_Peak_Per.SetResults(double.NaN, measResult.EVM_Peak_per_ave, measResult.EVM_Peak_per_max);
                _Origin_Offset_dB.SetResults(double.NaN, measResult.OriginOffset_dB_ave, measResult.OriginOffset_dB_max);
                _Symbol_Rate_Error_ppm.SetResults(double.NaN, measResult.SymbolRateError_ppm_ave, measResult.SymbolRateError_ppm_max);
                _TimeOffset_symbol.SetResults(double.NaN, measResult.TimeOffset_symbol_ave);
                _TimeOffset_us.SetResults(double.NaN, measResult.TimeOffset_us_ave);

                //BandMask
                if (measResult.Total_judge == "-")
                {
                    this._Total_Judge.ResetAll();
                }
                else
                {
                    // A judge of "-" resets the row; otherwise only the exact text PASS counts as
                    // passed and any other text as failed.
                    bool restultTotalJudge = ((measResult.Total_judge == "PASS") ? true : false);                
                    this._Total_Judge.SetResults(Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, restultTotalJudge);                    
                }
                
                _Reference_Level_dBm.SetResults(double.NaN, measResult.Reference_level_dBm);

                if (measResult.Offset1_judge == "-")
                {
                    this._Offset1_Judge.ResetAll();
                }
                else
                {
                    bool restultOffset1Judge = ((measResult.Offset1_judge == "PASS") ? true : false);                    
                    this._Offset1_Judge.SetResults(Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, restultOffset1Judge);
                }
                
                _Offset1_peak_MHz.SetResults(double.NaN, measResult.Offset1_peak_MHz);
                _Offset1_level_dBm.SetResults(double.NaN, measResult.Offset1_margin_dBm);
                _Offset1_margin_dB.SetResults(double.NaN, measResult.Offset1_margin_dB);

                //DETECTED SIGNALS
                _Setting_Burst_Count.SetResults(measResult.SettingBurstCount);
                _Detection_Burst_Count.SetResults(measResult.DetectionBurstCount);
            }
            else
            {
                _Frequency_Error_Hz.ResetAll();
                _Frequency_Error_ppm.ResetAll();
                _Tx_Power_dBm.ResetAll();
                _Tx_Power_mW.ResetAll();
                _Offset_EVM_RMS_Per.ResetAll();
                _Offset_EVM_Peak_Per.ResetAll();
                _EVM_RMS_Per.ResetAll();
                _EVM_Peak_Per.ResetAll();
                _Origin_Offset_dB.ResetAll();
                _Symbol_Rate_Error_ppm.ResetAll();
                _TimeOffset_symbol.ResetAll();
                _TimeOffset_us.ResetAll();

                _Total_Judge.ResetAll();
                _Reference_Level_dBm.ResetAll();
                _Offset1_Judge.ResetAll();
                _Offset1_peak_MHz.ResetAll();
                _Offset1_level_dBm.ResetAll();
                _Offset1_margin_dB.ResetAll();

                _Setting_Burst_Count.ResetAll();
                _Detection_Burst_Count.ResetAll();
            }
        }
        
        public override void DrawGraphAndFundametal()
        {   
            // Timing starts before the connection check and stops after the result rows are drawn.
            // The status bar therefore shows measurement plus result time, and the graphs and data
            // forms drawn afterwards are not included.
            Stopwatch stopw = new Stopwatch();
            stopw.Start();

            if (!VisaMain.IsConnect)
            {
                return;
            }

            // MeasureStartCommon writes the measurement status into the shared
            // MeasurementStatus.MeasureStatus field, given the status query string.
            MeasureStartCommon(out MeasurementStatus.MeasureStatus, "STAT:LRWP:MEAS?");
            
            _DrawFundamentals(true);
            
            stopw.Stop();
            //for StatusBar
            DrawStatusBar(Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.MeasurementStatus.GetErrorCodeString_IEEE802_15_4(), stopw.Elapsed.TotalMilliseconds);
            
            // The connection is checked again after the measurement; if it was lost, the graphs
            // and data forms are skipped.
            if (!VisaMain.IsConnect)
            {
                return;
            }

            _DrawGraphs();
            _DrawDetectedData();
            _DrawMeasuremetData();
        }

        /// <summary>
        /// Panel level appies settings for initialize the value
        /// </summary>
        /// <returns>true: success,false: fail</returns>
        public override bool ApplySettings()
        {
            // Applies the panel first, then SegVsgBs, SegMeasurement and SegMeasSettings in that
            // order, each only if everything before it succeeded.
            bool isOK = true;
            try
            {
                isOK = _ApplySettings("");
                if (isOK)
                {
                    isOK = SegVsgBs.ApplySettings();
                    if (isOK)
                    {
                        isOK = SegMeasurement.ApplySettings();

                        if (isOK)
                        {
                            isOK = SegMeasSettings.ApplySettings();
                        }
                    }
                }

                //For bug fixed for param error is not disable capture button.
                if (!isOK && VisaMain.IsNotParamError)
                {
                    // The capture button is disabled only when the apply failed and
                    // VisaMain.IsNotParamError is true.
                    captureSystem.DisableCaptureButton();
                }
            }
            catch (CvVisaTimeoutException)
            {
                // A VISA timeout only yields false, and colors are still refreshed. Any other
                // exception goes to ApplyExceptionProc and returns before recoloring.
                isOK = false;
            }
            catch (Exception ex)
            {
                ApplyExceptionProc(ex);
                return false;
            }

            SetPropertyStateColor();
            
            return isOK;
        }

        void AddPropertyChangedHandler()
        {
            // Subscribes the one handler to the panel and to each of the eleven combo boxes. Every
            // += adds a separate subscription, so calls must pair with
            // RemovePropertyChangedHandler, or each change would be applied more than once.
            this.PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);

            //SegmentXXXX Control
            ((Ar2ComboBox)this.Standard).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.PHY).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.Band).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);

            ((Ar2ComboBox)this.Modulation).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.ChipRate).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.BitRate).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.Filter).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);

            ((Ar2ComboBox)this.SignalFormat).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.TriggerSource).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.SyncMode).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            
            //EvmCalculationReference
            ((Ar2ComboBox)this.EvmCalculationReference).PropertyChanged += new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
        }

        void RemovePropertyChangedHandler()
        {
            // Removing a delegate that is not subscribed does nothing, so an extra removal is
            // harmless. The casts require _InitPanel to have created the boxes.
            this.PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);

            //SegmentXXXX Control
            ((Ar2ComboBox)this.Standard).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.PHY).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.Band).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);

            ((Ar2ComboBox)this.Modulation).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.ChipRate).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.BitRate).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.Filter).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);

            ((Ar2ComboBox)this.SignalFormat).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.TriggerSource).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
            ((Ar2ComboBox)this.SyncMode).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);

            //EvmCalculationReference
            ((Ar2ComboBox)this.EvmCalculationReference).PropertyChanged -= new PropertyChangedEventHandler(PanelIEEE802_15_4_PropertyChanged);
        }
        
        /// <summary>
        /// Initializing Outer Applcation
        /// </summary>
        /// <returns>true: success,false: fail</returns>
        private bool InitialAppication()
        {
            // Starts the instrument-side application with the source name and two application
            // tags. On success it stores the model number, clears the system error queue, and
            // records the name and version that CheckFunctionSupport later compares.
            bool isOK = true;
            isOK = VisaIEEE802_15_4.InitialApplication(VisaSrcName, "LRWPAN", "WP4");
            if (!isOK) { return isOK; }
            // MODEL_NUMBER is set here, before _InitPanel and _InitSegments choose the port
            // segment from it.
            MODEL_NUMBER = GetAplModel();
            VisaIEEE802_15_4.ClearSystemErrorAll();
            ApplicationName = "IEEE802.15.4";
            ApplicationVersion = GetAplVersion();
            return isOK;
        }

        private string GetAplVersion()
        {
            string lrwpanVersion = "";
            lrwpanVersion = VisaIEEE802_15_4.GetLRWPANVersion();

            return lrwpanVersion;
        }

        /// <summary>
        /// Gets the outer Application Name
        /// </summary>
        /// <returns>model number</returns>
        private string GetAplModel()
        {
            return VisaIEEE802_15_4.GetModelNumber();
        }

        /// <summary>
        /// Command support function enum
        /// </summary>
        public enum eSupportFuntion
        {
            SUP_FUNC_PSDMASK_LIMIT = 0,
            SUP_FUNC_EVM_CALC_REF = 1
        }

        /// <summary>
        /// Check whether the command is supported or not.
        /// </summary>
        /// <param name="func">Check target command</param>
        /// <returns>true:support, false:not support</returns>
        public bool CheckFunctionSupport(eSupportFuntion func)
        {
               bool ret = false;
                Version version = null;
                Version suppetedVersion = null;
                string strSupportedVersion = "";

                if (ApplicationVersion != "")
                {
                    version = new Version(ApplicationVersion);

                    switch( func)
                    {
                        case eSupportFuntion.SUP_FUNC_PSDMASK_LIMIT:
                            strSupportedVersion = "0.1.0.0";
                            break;
                        case eSupportFuntion.SUP_FUNC_EVM_CALC_REF:
                            strSupportedVersion = "0.1.1.0";
                            break;
                    }

                    if (strSupportedVersion != "")
                    {
                        suppetedVersion = new Version(strSupportedVersion);
                    }

                    if ((version != null) && (suppetedVersion != null))
                    {
                        if (version >= suppetedVersion)
                        {
                            ret = true;
                        }
                    }
                }

                return ret;
                }
        
        /// <summary>
        /// The constructor of Panel IEEE802.15.4
        /// </summary>
        public PanelIEEE802_15_4()
            : base("IEEE802.15.4")
        {
            //disable apply button
            HasApplyButton = false;
            // IsApplet is set before any handler is attached, because
            // PanelIEEE802_15_4_PropertyChanged returns early without it.
            AppletViewer.IsApplet = true;

            //initial OuterApplication
            bool isOK = InitialAppication();
            // A failed start throws, so no UI is built without the instrument application.
            if (!isOK)
            {
                throw new Exception("Panel IEEE802.15.4 InitialAppication Error.");
            }
            //initial Panel UI components
            _InitPanel();
            // The order matters: _InitPanel fills the values that _InitGraphs' axis helpers read.
            // isOK is true when _DrawFundamentals is called, because a failure has already thrown,
            // so the rows are filled rather than reset.
            _InitSegments();
            _InitGraphs();
            _InitFundamentals();

            //Draw initial fundamental result
            _DrawFundamentals(isOK);
            
            //Draw initial graphs
            _DrawGraphs();

            //Draw initial data table
            _DrawDetectedData();

            //draw initial measurement result
            _DrawMeasuremetData();
            
            //for  SegMeasSettings MaskPattern change its content
            this.SegMeasSettings.RemoveProperyChangedHandler();
            // The mask pattern is rebuilt for the initial band with SegMeasSettings' handler
            // detached, so the rebuild applies nothing.
            this.SegMeasSettings.ResettingMaskPattern(this.Band.SelectedValue2Text());
            this.SegMeasSettings.AddPropertyChangedHandler();
            
            //SegPort
            if (MODEL_NUMBER == "MU887000A" || MODEL_NUMBER == "MU887001A")
            {
                // Port segment handlers are attached for the same model choice as in
                // _InitSegments, and the panel's own handler is attached last, once all fields
                // hold instrument values.
                this.SegPort00.AddPropertyChangedHandler();
            }
            else if (MODEL_NUMBER == "MU887002A")
            {
                this.SegPort.AddPropertyChangedHandler();
            }

            //Panel PropertyChangedHandler
            AddPropertyChangedHandler();
        }

        /// <summary>
        /// Disposes Panel IEEE802.15.4
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The viewer disposes the panel on the window's thread. It closes the shared measurement
            // data form if one is open and clears the static reference to it.
            // Only a Dispose call closes it: the finalizer's Dispose(false) runs on another thread.
            if (disposing && frmMeasData.FormMeasurementDataInstance != null)
            {
                // Nulling the static reference also makes _DrawMeasuremetData skip the form on
                // later draws.
                frmMeasData.FormMeasurementDataInstance.Close();
                frmMeasData.FormMeasurementDataInstance = null;
            }
            base.Dispose(disposing);
        }
    }
}
