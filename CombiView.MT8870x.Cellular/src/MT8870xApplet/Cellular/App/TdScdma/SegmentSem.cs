/*
 * Keeps five emission mask limit values that the user edits and that are exchanged with the
 * instrument as text commands through VisaMain. LoadInstrumentInfo fills the properties from
 * SEM_TEMPLATE? 1 to 4 and then SEM_LLIMIT?, and each assignment raises a change notification when
 * the value differs. ApplySetting writes the values back in the same order and stops at the first
 * failed write, recording in a public flag per value whether its write succeeded.
 * InitPropertyState sets all flags back to true, and SetPropertyStateColor hands each flag with
 * its property to the base segment.
 */
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma
{
    /// <summary>
    /// The title text goes to the base constructor; every limit is paired with a public bool flag
    /// that starts true and takes the result of that limit's write.
    /// </summary>
    class SegmentSem : BaseSegment
    {
        /// <summary>
        /// Backing value for template index 1: it is read with SEM_TEMPLATE? 1 and written with
        /// SEM_TEMPLATE 1.
        /// </summary>
        private double _Rbw30k0d8MHz;
        [global::Rendalor.SELNOVAN.CombiView.UI.NumericEntryAttribute(1, 1, false)]
        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "0.8MHz RBW30k Offset Limit(dBc)")]
        public double Rbw30k0d8MHz
        {
            get { return _Rbw30k0d8MHz; }
            set
            {
                // As in the other setters here, the value is stored and the notification raised
                // only on a real change, so reloading an identical value from the instrument
                // raises nothing.
                if (_Rbw30k0d8MHz != value)
                {
                    _Rbw30k0d8MHz = value;
                    this.OnPropertyChanged(() => this.Rbw30k0d8MHz);
                }
            }
        }
        /// <summary>
        /// False only after ApplySetting failed on the index 1 write; it returns to true when
        /// InitPropertyState runs.
        /// </summary>
        public bool Rbw30k0d8MHzState = true;

        private double _Rbw30k1d8MHz;
        [global::Rendalor.SELNOVAN.CombiView.UI.NumericEntryAttribute(1, 1, false)]
        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "1.8MHz RBW30k Offset Limit(dBc)")]
        public double Rbw30k1d8MHz
        {
            get { return _Rbw30k1d8MHz; }
            set
            {
                if (_Rbw30k1d8MHz != value)
                {
                    _Rbw30k1d8MHz = value;
                    this.OnPropertyChanged(() => this.Rbw30k1d8MHz);
                }
            }
        }
        public bool Rbw30k1d8MHzState = true;

        private double _Rbw1M2d4MHz;
        [global::Rendalor.SELNOVAN.CombiView.UI.NumericEntryAttribute(1, 1, false)]
        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "2.4MHz RBW1M Offset Limit(dBc)")]
        public double Rbw1M2d4MHz
        {
            get { return _Rbw1M2d4MHz; }
            set
            {
                if (_Rbw1M2d4MHz != value)
                {
                    _Rbw1M2d4MHz = value;
                    this.OnPropertyChanged(() => this.Rbw1M2d4MHz);
                }
            }
        }
        public bool Rbw1M2d4MHzState = true;

        private double _Rbw1m2d4to4MHz;
        [global::Rendalor.SELNOVAN.CombiView.UI.NumericEntryAttribute(1, 1, false)]
        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "2.4 to 4.0MHz RBW1M Offset Limit(dBc)")]
        public double Rbw1m2d4to4MHz
        {
            get { return _Rbw1m2d4to4MHz; }
            set
            {
                if (_Rbw1m2d4to4MHz != value)
                {
                    _Rbw1m2d4to4MHz = value;
                    this.OnPropertyChanged(() => this.Rbw1m2d4to4MHz);
                }
            }
        }
        public bool Rbw1m2d4to4MHzState = true;

        private double _MaskTemplateLowerLimit;
        [global::Rendalor.SELNOVAN.CombiView.UI.NumericEntryAttribute(1, 1, false)]
        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Mask Template Lower Limit(dBm)")]
        public double MaskTemplateLowerLimit
        {
            get { return _MaskTemplateLowerLimit; }
            set
            {
                if (_MaskTemplateLowerLimit != value)
                {
                    _MaskTemplateLowerLimit = value;
                    this.OnPropertyChanged(() => this.MaskTemplateLowerLimit);
                }
            }
        }
        public bool MaskTemplateLowerLimitState = true;

        public SegmentSem()
            : base("Spectrum Emission Mask")
        {

        }

        /// <summary>
        /// Reads template indexes 1 to 4 and then the lower limit, in that order, assigning through
        /// the properties so that each changed value raises its notification.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            this.Rbw30k0d8MHz = global::Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa.VisaMain.QueryDouble("SEM_TEMPLATE? 1");
            this.Rbw30k1d8MHz = global::Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa.VisaMain.QueryDouble("SEM_TEMPLATE? 2");
            this.Rbw1M2d4MHz = global::Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa.VisaMain.QueryDouble("SEM_TEMPLATE? 3");
            this.Rbw1m2d4to4MHz = global::Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa.VisaMain.QueryDouble("SEM_TEMPLATE? 4");
            this.MaskTemplateLowerLimit = global::Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa.VisaMain.QueryDouble("SEM_LLIMIT?");
        }

        public bool ApplySetting()
        {
            bool isWriteOk = true;

            // The double is turned into text with the invariant culture, so the decimal mark is
            // always a point and the command keeps its field count.
            isWriteOk = VisaMain.Write("SEM_TEMPLATE 1," + Rbw30k0d8MHz.ToString(CultureInfo.InvariantCulture));
            // This flag takes the outcome of this single write.
            Rbw30k0d8MHzState = isWriteOk;

            // Each later write runs only if all earlier writes succeeded; the flags of values not
            // reached keep their previous state, so only the failed value is marked false.
            if (isWriteOk)
            {
                isWriteOk = VisaMain.Write("SEM_TEMPLATE 2," + Rbw30k1d8MHz.ToString(CultureInfo.InvariantCulture));
                Rbw30k1d8MHzState = isWriteOk;

                if (isWriteOk)
                {
                    isWriteOk = VisaMain.Write("SEM_TEMPLATE 3," + Rbw1M2d4MHz.ToString(CultureInfo.InvariantCulture));
                    Rbw1M2d4MHzState = isWriteOk;

                    if (isWriteOk)
                    {
                        isWriteOk = VisaMain.Write("SEM_TEMPLATE 4," + Rbw1m2d4to4MHz.ToString(CultureInfo.InvariantCulture));
                        Rbw1m2d4to4MHzState = isWriteOk;

                        if (isWriteOk)
                        {
                            // The lower limit uses its own command with a space and no index; a
                            // value of -30 gives "SEM_LLIMIT -30".
                            isWriteOk = VisaMain.Write("SEM_LLIMIT " + MaskTemplateLowerLimit.ToString(CultureInfo.InvariantCulture));
                            MaskTemplateLowerLimitState = isWriteOk;
                        }
                    }
                }
            }
            // True only when all five writes succeeded; false as soon as one write failed.
            return isWriteOk;
        }

        /// <summary>
        /// Each property, named by a lambda, goes to the base overload with its write flag, in the
        /// same order as the writes.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.Rbw30k0d8MHz, Rbw30k0d8MHzState);
            this.SetPropertyStateColor(() => this.Rbw30k1d8MHz, Rbw30k1d8MHzState);
            this.SetPropertyStateColor(() => this.Rbw1M2d4MHz, Rbw1M2d4MHzState);
            this.SetPropertyStateColor(() => this.Rbw1m2d4to4MHz, Rbw1m2d4to4MHzState);
            this.SetPropertyStateColor(() => this.MaskTemplateLowerLimit, MaskTemplateLowerLimitState);
        }

        /// <summary>
        /// Resetting every flag stops a false from an earlier failed apply from staying on values
        /// that a later apply never reaches.
        /// </summary>
        public override void InitPropertyState()
        {
            Rbw30k0d8MHzState = true;
            Rbw30k1d8MHzState = true;
            Rbw1M2d4MHzState = true;
            Rbw1m2d4to4MHzState = true;
            MaskTemplateLowerLimitState = true;
        }
    }
}
