/*
 * Lets the user switch five measurement items of the instrument on or off through selector
 * properties, and reads their real state back. LoadInstrumentInfo stores the panel in _p, queries
 * each item and sets the selectors with change handlers detached. It must run before the
 * _IsHidden_ properties, ApplySettings or the buttons are used, because each of them reads _p.
 * ApplySettings sends each selector's own value, while ApplyAllMeasuremetItems sends one value to
 * every item; both skip items the panel reports as unsupported and stop at the first failed send.
 * The State flags feed SetPropertyStateColor, which sets each item's colour.
 */
using System.Windows.Input;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.App.ZWave
{
    /// <summary>
    /// Turns measurement items on or off; items the panel reports as unsupported are hidden and
    /// never sent or read.
    /// </summary>
    public class SegmentMeasurement : BaseSegment
    {
        public SegmentMeasurement()
            : base("Measurement Items")
        {
        }

        #region -  Button Command
        [ReNaming(DisplayedText = "Measurement Items All Off")]
        public ICommand btnMeasItemAllOff
        {
            get
            {
                return new GeneralButtonCommand(
                    () =>
                    {
                        // After the instrument is set, it is read back so the selectors show the
                        // real state and not the requested one.
                        ApplyAllMeasuremetItems("Off");
                        LoadInstrumentInfo(_p);
                        return;
                    });
            }
        }
        [ReNaming(DisplayedText = "Measurement Items All On")]
        public ICommand btnMeasItemAllOn
        {
            get
            {
                // Same sequence as the All Off button, with "On". The result of
                // ApplyAllMeasuremetItems is not checked, so the read-back runs even after a
                // failed send and shows whatever state the instrument is in.
                return new GeneralButtonCommand(
                    () =>
                    {
                        ApplyAllMeasuremetItems("On");
                        LoadInstrumentInfo(_p);
                        return;
                    });
            }
        }
        #endregion

        private OnOffSelector _ModAnaEnable;
        private OnOffSelector _PowerVsTimeEnable;
        private OnOffSelector _FreqVsTimeEnable;
        private OnOffSelector _DataTableEnable;
        private OnOffSelector _PowerMonEnable;

        /// <summary>
        /// Modulation Analysis has no _IsHidden_ companion, which matches it being sent and read
        /// without a support check.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Analysis")]
        public OnOffSelector ModAnaEnable
        {
            get { return _ModAnaEnable; }
            set
            {
                // A change is raised only when the new value differs, so assigning the current
                // state again sends no notification.
                if (_ModAnaEnable != value)
                {
                    _ModAnaEnable = value;
                    OnPropertyChanged(() => ModAnaEnable);
                }
            }
        }
        [ReNaming(DisplayedText = "Power vs Time")]
        public OnOffSelector PowerVsTimeEnable
        {
            get { return _PowerVsTimeEnable; }
            set
            {
                if (_PowerVsTimeEnable != value)
                {
                    _PowerVsTimeEnable = value;
                    OnPropertyChanged(() => PowerVsTimeEnable);
                }
            }
        }
        /// <summary>
        /// The panel is asked on every read, so visibility follows the panel's current support
        /// answer. This needs _p, which LoadInstrumentInfo sets; before that call the getter
        /// dereferences null.
        /// </summary>
        [DoNotDisplay]
        public bool PowerVsTimeEnable_IsHidden_
        {
            get{
                return !_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_VS_TIME);
            } 
        }
        [ReNaming(DisplayedText = "Frequency vs Time")]
        public OnOffSelector FreqVsTimeEnable
        {
            get { return _FreqVsTimeEnable; }
            set
            {
                if (_FreqVsTimeEnable != value)
                {
                    _FreqVsTimeEnable = value;
                    OnPropertyChanged(() => FreqVsTimeEnable);
                }
            }
        }
        /// <summary>
        /// Same inverted support check as the Power vs Time item: true means the panel lacks the
        /// function and the selector is hidden.
        /// </summary>
        [DoNotDisplay]
        public bool FreqVsTimeEnable_IsHidden_
        {
            get
            {
                return !_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_FRQ_VS_TIME);
            }
        }
        [ReNaming(DisplayedText = "Data Table")]
        public OnOffSelector DataTableEnable
        {
            get { return _DataTableEnable; }
            set
            {
                if (_DataTableEnable != value)
                {
                    _DataTableEnable = value;
                    OnPropertyChanged(() => DataTableEnable);
                }
            }
        }
        [DoNotDisplay]
        public bool DataTableEnable_IsHidden_
        {
            get
            {
                return !_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_DATA_TABLE);
            }
        }
        [ReNaming(DisplayedText = "Power Monitor")]
        public OnOffSelector PowerMonEnable
        {
            get { return _PowerMonEnable; }
            set
            {
                if (_PowerMonEnable != value)
                {
                    _PowerMonEnable = value;
                    OnPropertyChanged(() => PowerMonEnable);
                }
            }
        }
        [DoNotDisplay]
        public bool PowerMonEnable_IsHidden_
        {
            get
            {
                return !_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_MONITOR);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool ApplySettings()
        {
            bool ret = true;
            // Outside the applet nothing is sent and true is returned.
            if (AppletViewer.IsApplet)
            {
                // Modulation Analysis is always sent; the other items only if supported. The first
                // failure stops the sequence and later items are skipped.
                ret = VisaZWave.ApplySettings_ModulationAnalysis(this, ModAnaEnable.ToString());
                if (ret == false) { return ret; }
                // Each support check here matches the one in LoadInstrumentInfo, so an item that
                // is never read is never sent either.
                if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_VS_TIME))
                {
                    ret = VisaZWave.ApplySettings_PowerVsTime(this, PowerVsTimeEnable.ToString());
                    if (ret == false) { return ret; }
                }
                if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_FRQ_VS_TIME))
                {
                    ret = VisaZWave.ApplySettings_FreqVsTime(this, FreqVsTimeEnable.ToString());
                    if (ret == false) { return ret; }
                }
                if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_DATA_TABLE))
                {
                    ret = VisaZWave.ApplySettings_DataTable(this, DataTableEnable.ToString());
                    if (ret == false) { return ret; }
                }
                if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_MONITOR))
                {
                    // The last item's result goes straight to ret without an early return, since
                    // nothing follows it.
                    ret = VisaZWave.ApplySettings_PowerMonitor(this, PowerMonEnable.ToString());
                }
            }
            return ret;
        }

        /// <summary>
        /// AllOnOff is passed on as given to every item; the buttons pass "On" and "Off".
        /// </summary>
        public bool ApplyAllMeasuremetItems(string AllOnOff)
        {
            // Same order and skip rules as ApplySettings, with one string for all items. Example:
            // with "Off" and only Data Table supported, Modulation Analysis gets "Off" first. If
            // that succeeds, Data Table gets "Off", and its result is returned.
            bool ret = true;
            if (AppletViewer.IsApplet)
            {
                ret = VisaZWave.ApplySettings_ModulationAnalysis(this, AllOnOff);
                if (ret == false) { return ret; }
                if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_VS_TIME))
                {
                    ret = VisaZWave.ApplySettings_PowerVsTime(this, AllOnOff);
                    if (ret == false) { return ret; }
                }
                if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_FRQ_VS_TIME))
                {
                    ret = VisaZWave.ApplySettings_FreqVsTime(this, AllOnOff);
                    if (ret == false) { return ret; }
                }
                if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_DATA_TABLE))
                {
                    ret = VisaZWave.ApplySettings_DataTable(this, AllOnOff);
                    if (ret == false) { return ret; }
                }
                if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_MONITOR))
                {
                    ret = VisaZWave.ApplySettings_PowerMonitor(this, AllOnOff);
                }
            }
            return ret;
        }
        private PanelZWave _p;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="p"></param>
        public void LoadInstrumentInfo(PanelZWave p)
        {
            // Stored before any support check below; the buttons later pass this same panel back
            // in to refresh.
            _p = p;
            // Unsupported items are not queried and keep On as a placeholder.
            OnOffSelector modana = OnOffSelector.On;
            OnOffSelector powvstime = OnOffSelector.On;
            OnOffSelector freqvstime = OnOffSelector.On;
            OnOffSelector datatable = OnOffSelector.On;
            OnOffSelector powmon = OnOffSelector.On;

            // Read without a support check, so the On placeholder for Modulation Analysis is
            // always replaced by the instrument's value.
            modana = VisaZWave.GetModulationAnalysis();
            if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_VS_TIME))
            {
                powvstime = VisaZWave.GetPowerVsTime();
            }
            if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_FRQ_VS_TIME))
            {
                freqvstime = VisaZWave.GetFreqVsTime();
            }
            if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_DATA_TABLE))
            {
                datatable = VisaZWave.GetDataTable();
            }
            if (_p.CheckFunctionSupport(PanelZWave.eSupportFuntion.SUP_FUNC_PWR_MONITOR))
            {
                powmon = VisaZWave.GetPowerMonitor();
            }

            // Handlers are detached so that setting values read from the instrument does not count
            // as a user edit; reattaching them afterwards is required.
            RemoveProperyChangedHandler();
            ModAnaEnable = modana;
            PowerVsTimeEnable = powvstime;
            FreqVsTimeEnable = freqvstime;
            DataTableEnable = datatable;
            PowerMonEnable = powmon;
            AddPropertyChangedHandler();
        }
        /// <summary>
        /// Flags used by SetPropertyStateColor for each item's colour; InitPropertyState sets them
        /// all back to true.
        /// </summary>
        public bool ModAnaEnableState = true;
        public bool PowerVsTimeEnableState = true;
        public bool FreqVsTimeEnableState = true;
        public bool DataTableEnableState = true;
        public bool PowerMonEnableState = true;
        public override void SetPropertyStateColor()
        {
            // As in LoadInstrumentInfo, handlers are detached while the base SetPropertyStateColor
            // runs for each item with its flag, and attached again at the end.
            RemoveProperyChangedHandler();
            SetPropertyStateColor(() => ModAnaEnable, ModAnaEnableState);
            SetPropertyStateColor(() => PowerVsTimeEnable, PowerVsTimeEnableState);
            SetPropertyStateColor(() => FreqVsTimeEnable, FreqVsTimeEnableState);
            SetPropertyStateColor(() => DataTableEnable, DataTableEnableState);
            SetPropertyStateColor(() => PowerMonEnable, PowerMonEnableState);
            AddPropertyChangedHandler();
        }
        public override void InitPropertyState()
        {
            // Only the flags are reset here; nothing is recoloured until SetPropertyStateColor
            // runs again.
            ModAnaEnableState = true;
            PowerVsTimeEnableState = true;
            FreqVsTimeEnableState = true;
            DataTableEnableState = true;
            PowerMonEnableState = true;
        }
    }
}
