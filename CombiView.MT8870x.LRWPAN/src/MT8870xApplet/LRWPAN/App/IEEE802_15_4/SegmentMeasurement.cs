/*
 * Backs the "Measurement Items" settings group for IEEE 802.15.4 analysis: seven on/off selectors,
 * each a bindable property that raises a change notification only when its value actually changes.
 * ApplySettings sends all seven selectors to the instrument in one
 * VisaIEEE802_15_4.SetAllMeasItems call, but only when AppletViewer.IsApplet is true. The All On
 * and All Off buttons send one shared value for every item, then call LoadInstrumentInfo, which
 * reads the seven states back and stores them with the property-changed handler detached. A
 * parallel set of public bool flags, reset to true by InitPropertyState, tells
 * SetPropertyStateColor how to mark each selector.
 */
using System.Windows;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4
{
    /// <summary>
    /// SegmentMeasurement
    /// </summary>
    public class SegmentMeasurement : BaseSegment
    {
        #region Public valiables

        /// <summary>
        /// Each flag is handed to SetPropertyStateColor for one selector. The pairing is by name,
        /// except that BNumericEnableState governs BModAnaEnable. All flags start true, and
        /// InitPropertyState sets them back to true.
        /// </summary>
        public bool BNumericEnableState = true;
        public bool BSymbolRateEnableState    = true;
        public bool BPsdMaskEnableState       = true;
        public bool BConstellationEnableState = true;
        public bool BPowerVsTimeEnableState   = true;
        public bool BDetectedDataEnableState  = true;
        public bool BPowerMonitorEnableState  = true;

        #endregion Public valiables

        #region Private variables
        /// <summary>
        /// Modulation Analysis
        /// </summary>
        private OnOffSelector _BModAnaEnable;
        /// <summary>
        /// Symbol Rate Error Analysis
        /// </summary>
        private OnOffSelector _BSymbolRateEnable;
        /// <summary>
        /// PSD Mask
        /// </summary>
        private OnOffSelector _BPsdMaskEnable;
        /// <summary>
        /// Constellation
        /// </summary>
        private OnOffSelector _BConstellationEnable;
        /// <summary>
        /// Power vs Time
        /// </summary>
        private OnOffSelector _BPowerVsTimeEnable;
        /// <summary>
        /// Data Table
        /// </summary>
        private OnOffSelector _BDetectedDataEnable;
        /// <summary>
        /// Power Monitor
        /// </summary>
        private OnOffSelector _BPowerMonitorEnable;

        #endregion Private variables

        #region @ Functionality Setting
        /// <summary>
        /// Constructor
        /// </summary>
        public SegmentMeasurement()
            : base("Measurement Items")
        {

        }
        #endregion @ Functionality Setting

        #region @ Command Property

        /// <summary>
        /// All Off Command
        /// </summary>
        [ReNaming(DisplayedText = "Measurement Items All Off")]
        public ICommand btnMeasItemAllOff
        {
            // Each read of this property builds a new GeneralButtonCommand, so no state is kept
            // between clicks.
            get
            {
                return new GeneralButtonCommand(() =>
                    {
                        // Every item gets the same text, "Off" here. The resulting states are then
                        // read back, so the seven selectors show what GetAllMeasItems reports
                        // rather than what was sent.
                        ApplyAllMeasuremetItems("Off");
                        LoadInstrumentInfo();
                    }
                );
            }
        }

        /// <summary>
        /// All On Command
        /// </summary>
        [ReNaming(DisplayedText = "Measurement Items All On")]
        public ICommand btnMeasItemAllOn
        {
            get
            {
                return new GeneralButtonCommand(() =>
                    {
                        // Same sequence as All Off, with "On". LoadInstrumentInfo runs after the
                        // write and is not gated by AppletViewer.IsApplet the way
                        // ApplyAllMeasuremetItems is.
                        ApplyAllMeasuremetItems("On");
                        LoadInstrumentInfo();
                    }
                );
            }
        }

        #endregion @ Command Property

        #region @ Combo Setting

        /// <summary>
        /// Property for "Modulation Analysis"
        /// </summary>
        [ReNaming(DisplayedText = "Modulation Analysis")]
        public OnOffSelector BModAnaEnable
        {
            get { return _BModAnaEnable; }
            set
            {
                // Assigning the current value does nothing and raises no notification, so
                // LoadInstrumentInfo storing an unchanged state stays silent for that item. The
                // other six setters follow the same pattern.
                if (_BModAnaEnable != value)
                {
                     _BModAnaEnable = value;
                     OnPropertyChanged(() => BModAnaEnable);
                }
            }
        }

        /// <summary>
        /// Property for "Symbol Rate Error"
        /// </summary>
        [ReNaming(DisplayedText = "Symbol Rate Error")]
        public OnOffSelector BSymbolRateEnable
        {
            get { return _BSymbolRateEnable; }
            set
            {
                if (_BSymbolRateEnable != value)
                {
                    _BSymbolRateEnable = value;
                    OnPropertyChanged(() => BSymbolRateEnable);
                }
            }
        }

        /// <summary>
        /// Property for "PSD Mask"
        /// </summary>
        [ReNaming(DisplayedText = "PSD Mask")]
        public OnOffSelector BPsdMaskEnable
        {
            get { return _BPsdMaskEnable; }
            set
            {
                if (_BPsdMaskEnable != value)
                {
                    _BPsdMaskEnable = value;
                    OnPropertyChanged(() => BPsdMaskEnable);
                }
            }
        }

        /// <summary>
        /// Property for "Constellation"
        /// </summary>
        [ReNaming(DisplayedText = "Constellation")]
        public OnOffSelector BConstellationEnable
        {
            get { return _BConstellationEnable; }
            set
            {
                if (_BConstellationEnable != value)
                {
                    _BConstellationEnable = value;
                    OnPropertyChanged(() => BConstellationEnable);
                }
            }
        }

        /// <summary>
        /// Property for "Power vs Time"
        /// </summary>
        [ReNaming(DisplayedText = "Power vs Time")]
        public OnOffSelector BPowerVsTimeEnable
        {
            get { return _BPowerVsTimeEnable; }
            set
            {
                if (_BPowerVsTimeEnable != value)
                {
                    _BPowerVsTimeEnable = value;
                    OnPropertyChanged(() => BPowerVsTimeEnable);
                }
            }
        }

        /// <summary>
        /// Property for "Data Table"
        /// </summary>
        [ReNaming(DisplayedText = "Data Table")]
        public OnOffSelector BDetectedDataEnable
        {
            get { return _BDetectedDataEnable; }
            set
            {
                if (_BDetectedDataEnable != value)
                {
                    _BDetectedDataEnable = value;
                    OnPropertyChanged(() => BDetectedDataEnable);
                }
            }
        }

        /// <summary>
        /// Property for "Power Monitor"
        /// </summary>
        [ReNaming(DisplayedText = "Power Monitor")]
        public OnOffSelector BPowerMonitorEnable
        {
            get { return _BPowerMonitorEnable; }
            set
            {
                if (_BPowerMonitorEnable != value)
                {
                    _BPowerMonitorEnable = value;
                    OnPropertyChanged(() => BPowerMonitorEnable);
                }
            }
        }
        #endregion @ Combo Setting



        #region @ Required Function Definition

        /// <summary>
        /// Send instrument setting.
        /// </summary>
        public override bool ApplySettings()
        {
            // Stays true when not running as an applet, so the call reports success without
            // sending anything.
            bool bRet = true;

            if (AppletViewer.IsApplet)
            {
                // The item order in this call is ModAna, PsdMask, Constellation, DetectedData,
                // PowerVsTime, PowerMonitor, SymbolRate. This is not the order GetAllMeasItems
                // takes in LoadInstrumentInfo, so each call must be checked against its own
                // parameter list. Each selector is sent as its enum member name, "On" or "Off".
                bRet = VisaIEEE802_15_4.SetAllMeasItems(
                    this,
                    BModAnaEnable.ToString(),
                    BPsdMaskEnable.ToString(),
                    BConstellationEnable.ToString(),
                    BDetectedDataEnable.ToString(),
                    BPowerVsTimeEnable.ToString(),
                    BPowerMonitorEnable.ToString(),
                    BSymbolRateEnable.ToString());
            }

            return bRet;
        }

        /// <summary>
        /// Send instrument All On Off setting.
        /// </summary>
        public bool ApplyAllMeasuremetItems(string AllOnOff)
        {
            // As in ApplySettings, true is returned unchanged when not an applet.
            bool bRet = true;

            if (AppletViewer.IsApplet)
            {
                // The single AllOnOff string fills all seven item positions, so order does not
                // matter here. The buttons pass "On" or "Off", the same text ApplySettings
                // produces from the selectors.
                bRet = VisaIEEE802_15_4.SetAllMeasItems(
                    this,        AllOnOff,
                             AllOnOff,
                             AllOnOff,
                             AllOnOff,
                             AllOnOff,
                             AllOnOff,
                             AllOnOff);
            }

            return bRet;
        }
        /// <summary>
        /// Get measurement status from MS and set it to UI.
        /// </summary>
        public void LoadInstrumentInfo()
        {

            // Any state that GetAllMeasItems does not overwrite through its ref argument is left
            // as On.
            OnOffSelector bModAnaEnable       = OnOffSelector.On;
            OnOffSelector bSymbolRateEnable   = OnOffSelector.On;
            OnOffSelector bPsdMaskEnable      = OnOffSelector.On;
            OnOffSelector bConstellationEnable= OnOffSelector.On;
            OnOffSelector bPowerVsTimeEnable  = OnOffSelector.On;
            OnOffSelector bdetectedDataEnable = OnOffSelector.On;
            OnOffSelector bPowerMonitorEnable = OnOffSelector.On;

            // The order here is ModAna, SymbolRate, PsdMask, Constellation, PowerVsTime,
            // DetectedData, PowerMonitor. It differs from SetAllMeasItems, so when editing, match
            // each local to this parameter list.
            VisaIEEE802_15_4.GetAllMeasItems(
                ref bModAnaEnable,
                ref bSymbolRateEnable,
                ref bPsdMaskEnable,
                ref bConstellationEnable,
                ref bPowerVsTimeEnable,
                ref bdetectedDataEnable,
                ref bPowerMonitorEnable);
            // The seven assignments below run with the handler detached, and it is reattached only
            // after the last one. Keep any new assignment between these two calls, and add no
            // early exit between them.
            RemoveProperyChangedHandler();
            this.BModAnaEnable       = bModAnaEnable;
            this.BSymbolRateEnable   = bSymbolRateEnable;
            this.BPsdMaskEnable      = bPsdMaskEnable;
            this.BConstellationEnable= bConstellationEnable;
            this.BPowerVsTimeEnable  = bPowerVsTimeEnable;
            this.BDetectedDataEnable = bdetectedDataEnable;
            this.BPowerMonitorEnable = bPowerMonitorEnable;

            AddPropertyChangedHandler();
        }
        /// <summary>
        /// Recover form of enable/disable of the item.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // Same detach-and-reattach bracket as in LoadInstrumentInfo, placed around the seven
            // state updates.
            RemoveProperyChangedHandler();

#pragma warning disable 612	// based on developer decision, obsolete referneces are accepted here.
            // BModAnaEnable is driven by BNumericEnableState, not by a flag named after it; every
            // other selector uses its own same-named flag.
            this.SetPropertyStateColor(() => BModAnaEnable, BNumericEnableState);
            this.SetPropertyStateColor(() => BSymbolRateEnable, BSymbolRateEnableState);
            this.SetPropertyStateColor(() => BPsdMaskEnable, BPsdMaskEnableState);
            this.SetPropertyStateColor(() => BConstellationEnable, BConstellationEnableState);
            this.SetPropertyStateColor(() => BDetectedDataEnable, BDetectedDataEnableState);
            this.SetPropertyStateColor(() => BPowerVsTimeEnable, BPowerVsTimeEnableState);
            this.SetPropertyStateColor(() => BPowerMonitorEnable, BPowerMonitorEnableState);
#pragma warning restore 612

            AddPropertyChangedHandler();
        }
        /// <summary>
        /// Init about enable/disable of a item.
        /// </summary>
        public override void InitPropertyState()
        {
            // Only the flags change here; the selector values are untouched. The selectors'
            // marking follows when SetPropertyStateColor next passes these flags.
            this.BNumericEnableState = true;
            this.BSymbolRateEnableState = true;
            this.BPsdMaskEnableState = true;
            this.BConstellationEnableState = true;
            this.BDetectedDataEnableState = true;
            this.BPowerVsTimeEnableState = true;
            this.BPowerMonitorEnableState = true;
        }

        #endregion @ Required Function Definition
    }
}
