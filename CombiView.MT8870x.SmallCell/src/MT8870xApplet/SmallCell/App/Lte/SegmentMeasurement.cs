/*
 * Backs an LTE measurement panel with four on/off switches (modulation analysis, OBW, ACLR, OBUE)
 * and two averaging counts. LoadInstrumentInfo reads all of them through VisaLte.GetAllMeasItems,
 * copies them into the properties and then attaches the property-changed handler. ApplySettings
 * sends them back with SetAllMeasItems, but only when running as an applet. SetPropertyStateColor
 * detaches the handler while it recolours the six properties and reattaches it afterwards.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte
{
    public class SegmentMeasurement : BaseSegment
    {
        /// <summary>
        /// Per-property flags that SetPropertyStateColor turns into display state.
        /// </summary>
        public bool BMAEnableState = true;
        public bool BatchStorageCountState = true;
        public bool BOBWEnableState = true;
        public bool BAclrEnableState = true;
        public bool BObueEnableState = true;
        public bool BUweCountState = true;

        private OnOffSelector _BMAEnable;
        [UI.ReNaming(DisplayedText = "Modulation Analysis")]
        public OnOffSelector BMAEnable
        {
            get { return _BMAEnable; }
            set { if (_BMAEnable != value) { _BMAEnable = value; base.OnPropertyChanged(() => this.BMAEnable); } }
        }

        private int _BatchStorageCount;
        [UI.NumericEntry(true)]
        [UI.ReNaming(DisplayedText = "Modulation Analysis (Avg)")]
        public int BatchStorageCount
        {
            get { return _BatchStorageCount; }
            set { if (_BatchStorageCount != value) { _BatchStorageCount = value; base.OnPropertyChanged(() => this.BatchStorageCount); } }
        }

        private OnOffSelector _BOBWEnable;
        [UI.ReNaming(DisplayedText = "OBW")]
        public OnOffSelector BOBWEnable
        {
            get { return _BOBWEnable; }
            set { if (_BOBWEnable != value) { _BOBWEnable = value; base.OnPropertyChanged(() => this.BOBWEnable); } }
        }

        private OnOffSelector _BAclrEnable;
        [UI.ReNaming(DisplayedText = "ACLR")]
        public OnOffSelector BAclrEnable
        {
            get { return _BAclrEnable; }
            set { if (_BAclrEnable != value) { _BAclrEnable = value; base.OnPropertyChanged(() => this.BAclrEnable); } }
        }

        private OnOffSelector _BObueEnable;
        [UI.ReNaming(DisplayedText = "OBUE")]
        public OnOffSelector BObueEnable
        {
            get { return _BObueEnable; }
            set { if (_BObueEnable != value) { _BObueEnable = value; base.OnPropertyChanged(() => this.BObueEnable); } }
        }

        private int _BUweCount;
        [UI.NumericEntry(true)]
        [UI.ReNaming(DisplayedText = "Unwanted Emissions (Avg)")]
        public int BUweCount
        {
            get { return _BUweCount; }
            set { if (_BUweCount != value) { _BUweCount = value; base.OnPropertyChanged(() => this.BUweCount); } }
        }

        public SegmentMeasurement()
            : base("Measurement")
        {
            // Set through the setters, so each count raises a change notification here, since it
            // moves from 0 to 1.
            BatchStorageCount = 1;
            BUweCount = 1;
        }

        public override bool ApplySettings()
        {
            bool isOk = true;
            // Outside applet mode nothing is sent and success is reported.
            if (AppletViewer.IsApplet)
            {
                // Arguments are positional. The two zeros sit where GetAllMeasItems returns the
                // ACLR carrier and UTRA counts, and each switch is passed as its ToString text.
                isOk = VisaLte.SetAllMeasItems(this, BMAEnable.ToString(), BatchStorageCount, BOBWEnable.ToString(), 0, BAclrEnable.ToString(), 0, BObueEnable.ToString(), BUweCount);
            }

            return isOk;
        }

        public void LoadInstrumentInfo()
        {
            // The locals are passed by ref and whatever they hold afterwards is copied into the
            // properties. The two ACLR counts are read but not kept.
            var bmaEnable = OnOffSelector.On;
            var BOBWEnable = OnOffSelector.On;
            var BAclrEnable = OnOffSelector.On;
            var BObueEnable = OnOffSelector.On;
            var nBatchStorageCount = 1;
            var nAclrCarrierCount = 1;
            var nAclrUtraCount = 1;
            var nBUweCount = 1;
            VisaLte.GetAllMeasItems(ref bmaEnable, ref nBatchStorageCount, ref BOBWEnable, ref nAclrCarrierCount, ref BAclrEnable,
                ref nAclrUtraCount, ref BObueEnable, ref nBUweCount);
            BatchStorageCount = nBatchStorageCount;
            BUweCount = nBUweCount;
            BMAEnable = bmaEnable;
            // The locals share the property names, so this. is needed to reach the properties.
            this.BOBWEnable = BOBWEnable;
            this.BAclrEnable = BAclrEnable;
            this.BObueEnable = BObueEnable;
            // The handler is attached only after all six values have been copied.
            AddPropertyChangedHandler();
        }

        public override void SetPropertyStateColor()
        {
            // The handler stays detached for the whole recolouring and is attached again at the
            // end.
            RemoveProperyChangedHandler();

            base.SetPropertyStateColor(() => this.BMAEnable, this.BMAEnableState);
            base.SetPropertyStateColor(() => this.BatchStorageCount, this.BatchStorageCountState);
            base.SetPropertyStateColor(() => this.BOBWEnable, this.BOBWEnableState);
            base.SetPropertyStateColor(() => this.BAclrEnable, this.BAclrEnableState);
            base.SetPropertyStateColor(() => this.BObueEnable, this.BObueEnableState);
            base.SetPropertyStateColor(() => this.BUweCount, this.BUweCountState);

            AddPropertyChangedHandler();
        }

        /// <summary>
        /// Only four flags are reset here. BatchStorageCountState and BUweCountState keep whatever
        /// value they hold.
        /// </summary>
        public override void InitPropertyState()
        {
            this.BMAEnableState = true;
            this.BOBWEnableState = true;
            this.BAclrEnableState = true;
            this.BObueEnableState = true;
        }
    }
}
