/*
 * Holds the WCDMA base-station measurement switches: on/off plus an average count for each of
 * modulation analysis, OBW, SEM and ACLR. ApplySettings sends all eight values to the instrument
 * in one VisaWcdmaBs call, but only when running as the applet. LoadInstrumentInfo reads them back
 * from the instrument and then attaches the property-changed handler. Each property has a bool
 * state flag that SetPropertyStateColor turns into a field color, and InitPropertyState resets all
 * the flags to true.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.WcdmaBs
{
    public class SegmentMeasurement : BaseSegment
    {
        /// <summary>
        /// The enable fields keep the default OnOffSelector value until they are set, for example
        /// by LoadInstrumentInfo. The count fields are set to 1 in the constructor.
        /// </summary>
        private OnOffSelector _MAEnable;
        private int _MAAvgCount;
        private OnOffSelector _OBWEnable;
        private int _OBWAvgCount;
        private OnOffSelector _SEMEnable;
        private int _SEMAvgCount;
        private OnOffSelector _ACLREnable;
        private int _ACLRAvgCount;

        /// <summary>
        /// One flag per property is passed as the color state by SetPropertyStateColor. In this
        /// class only InitPropertyState writes them, setting each back to true.
        /// </summary>
        public bool MAEnableState = true;
        public bool MAAvgCountState = true;
        public bool OBWEnableState = true;
        public bool OBWAvgCountState = true;
        public bool SEMEnableState = true;
        public bool SEMAvgCountState = true;
        public bool ACLREnableState = true;
        public bool ACLRAvgCountState = true;

        public SegmentMeasurement()
            : base("Measurement")
        {
            // These assignments go through the setters. The backing fields start at 0, so each
            // change to 1 raises PropertyChanged.
            OBWAvgCount = 1;
            SEMAvgCount = 1;
            MAAvgCount = 1;
            ACLRAvgCount = 1;
        }

        [ReNamingAttribute(DisplayedText = "Modulation Analysis")]
        public OnOffSelector MAEnable
        {
            get
            {
                return _MAEnable;
            }
            set
            {
                // All eight setters follow this pattern: assigning the value already held raises
                // no notification.
                if (_MAEnable != value)
                {
                    _MAEnable = value;
                    OnPropertyChanged(() => MAEnable);
                }
            }
        }

        [ReNamingAttribute(DisplayedText = "Modulation Analysis (Avg)")]
        [NumericEntryAttribute(true)]
        public int MAAvgCount
        {
            get
            {
                return _MAAvgCount;
            }
            set
            {
                if (_MAAvgCount != value)
                {
                    _MAAvgCount = value;
                    OnPropertyChanged(() => MAAvgCount);
                }
            }
        }

        [ReNamingAttribute(DisplayedText = "OBW")]
        public OnOffSelector OBWEnable
        {
            get
            {
                return _OBWEnable;
            }
            set
            {
                if (_OBWEnable != value)
                {
                    _OBWEnable = value;
                    OnPropertyChanged(() => OBWEnable);
                }
            }
        }

        [ReNamingAttribute(DisplayedText = "OBW (Avg)")]
        [NumericEntryAttribute(true)]
        public int OBWAvgCount
        {
            get
            {
                return _OBWAvgCount;
            }
            set
            {
                if (_OBWAvgCount != value)
                {
                    _OBWAvgCount = value;
                    OnPropertyChanged(() => OBWAvgCount);
                }
            }
        }

        [ReNamingAttribute(DisplayedText = "Spectrum Emission Mask")]
        public OnOffSelector SEMEnable
        {
            get
            {
                return _SEMEnable;
            }
            set
            {
                if (_SEMEnable != value)
                {
                    _SEMEnable = value;
                    OnPropertyChanged(() => SEMEnable);
                }
            }
        }

        [ReNamingAttribute(DisplayedText = "Spectrum Emission Mask (Avg)")]
        [NumericEntryAttribute(true)]
        public int SEMAvgCount
        {
            get
            {
                return _SEMAvgCount;
            }
            set
            {
                if (_SEMAvgCount != value)
                {
                    _SEMAvgCount = value;
                    OnPropertyChanged(() => SEMAvgCount);
                }
            }
        }

        [ReNamingAttribute(DisplayedText = "ACLR")]
        public OnOffSelector ACLREnable
        {
            get
            {
                return _ACLREnable;
            }
            set
            {
                if (_ACLREnable != value)
                {
                    _ACLREnable = value;
                    OnPropertyChanged(() => ACLREnable);
                }
            }
        }

        [ReNamingAttribute(DisplayedText = "ACLR (Avg)")]
        [NumericEntryAttribute(true)]
        public int ACLRAvgCount
        {
            get
            {
                return _ACLRAvgCount;
            }
            set
            {
                if (_ACLRAvgCount != value)
                {
                    _ACLRAvgCount = value;
                    OnPropertyChanged(() => ACLRAvgCount);
                }
            }
        }

        public override bool ApplySettings()
        {
            bool ret = true;
            // Outside the applet nothing is sent and true is returned. Inside it, the result of
            // SetAllMeasItems is passed through. Enables are sent as their enum member names via
            // ToString, in the order MA, OBW, SEM, ACLR.
            if (AppletViewer.IsApplet)
            {
                ret = VisaWcdmaBs.SetAllMeasItems(MAEnable.ToString(), MAAvgCount, OBWEnable.ToString(), OBWAvgCount, SEMEnable.ToString(), SEMAvgCount, ACLREnable.ToString(), ACLRAvgCount);
            }
            return ret;
        }

        public void LoadInstrumentInfo()
        {
            // The locals are seeded with On and 1, so any value that GetAllMeasItems leaves
            // unchanged ends up in the segment as these defaults.
            OnOffSelector maEnable = OnOffSelector.On;
            OnOffSelector obwEnable = OnOffSelector.On;
            OnOffSelector semEnable = OnOffSelector.On;
            OnOffSelector aclrEnable = OnOffSelector.On;
            int maAvgCount = 1;
            int obwAvgCount = 1;
            int semAvgCount = 1;
            int aclrAvgCount = 1;

            VisaWcdmaBs.GetAllMeasItems(ref maEnable, ref maAvgCount, ref obwEnable, ref obwAvgCount, ref semEnable, ref semAvgCount, ref aclrEnable, ref aclrAvgCount);

            // Values are assigned through the setters, so only those that differ from the current
            // ones raise PropertyChanged. All of this happens before AddPropertyChangedHandler
            // runs at the end.
            MAEnable = maEnable;
            MAAvgCount = maAvgCount;
            OBWEnable = obwEnable;
            OBWAvgCount = obwAvgCount;
            SEMEnable = semEnable;
            SEMAvgCount = semAvgCount;
            ACLREnable = aclrEnable;
            ACLRAvgCount = aclrAvgCount;

            AddPropertyChangedHandler();
        }

        public override void SetPropertyStateColor()
        {
            // The handler is detached while the eight colors are applied and re-attached
            // afterwards, so the coloring calls run without it in place.
            RemoveProperyChangedHandler();
            this.SetPropertyStateColor(() => OBWEnable, OBWEnableState);
            this.SetPropertyStateColor(() => OBWAvgCount, OBWAvgCountState);
            this.SetPropertyStateColor(() => SEMEnable, SEMEnableState);
            this.SetPropertyStateColor(() => SEMAvgCount, SEMAvgCountState);
            this.SetPropertyStateColor(() => MAEnable, MAEnableState);
            this.SetPropertyStateColor(() => MAAvgCount, MAAvgCountState);
            this.SetPropertyStateColor(() => ACLREnable, ACLREnableState);
            this.SetPropertyStateColor(() => ACLRAvgCount, ACLRAvgCountState);
            AddPropertyChangedHandler();
        }

        public override void InitPropertyState()
        {
            // Only the flags are reset here; colors do not change until SetPropertyStateColor is
            // called again.
            OBWEnableState = true;
            OBWAvgCountState = true;
            SEMEnableState = true;
            SEMAvgCountState = true;
            MAEnableState = true;
            MAAvgCountState = true;
            ACLREnableState = true;
            ACLRAvgCountState = true;
        }
    }
}
