/*
 * Holds the LTE measurement segment's settings: an on/off selector and an average count for each
 * of five measurement items, each with a success flag. LoadInstrumentInfo fills the properties
 * from instrument queries, and ApplySetting writes them back one command at a time. ApplySetting
 * records each write result in that item's two flags, and SetPropertyStateColor then passes every
 * property with its flag to the base segment. InitPropertyState sets the flags back to true, so
 * calling it before ApplySetting clears flags left false by an earlier failed apply.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public class SegmentFundamental : BaseSegment
    {
        /// <summary>
        /// Each item has a pair of flags, one for its selector and one for its count; ApplySetting
        /// always sets both of a pair to the same write result.
        /// </summary>
        public bool PwrEnableState = true;
        public bool PwrAvgCountState = true;

        public bool ModEnableState = true;
        public bool ModAvgCountState = true;

        public bool AclrEnableState = true;
        public bool AclrAvgCountState = true;

        public bool ObwEnableState = true;
        public bool ObwAvgCountState = true;

        public bool SemEnableState = true;
        public bool SemAvgCountState = true;

        /// <summary>
        /// The backing fields carry Pm/Ma prefixes while the properties use Pwr/Mod. Every setter
        /// raises OnPropertyChanged only when the new value differs from the old one.
        /// </summary>
        private OnOffSelector _PmEnable;
        [ReNaming(DisplayedText = "Power Measurement")]
        public OnOffSelector PwrEnable
        {
            get { return _PmEnable; }
            set { if (_PmEnable != value) { _PmEnable = value; OnPropertyChanged(() => PwrEnable); } }
        }

        private int _PmAvgCount;
        [ReNaming(DisplayedText = "Power Measurement (Avg)")]
        public int PwrAvgCount
        {
            get { return _PmAvgCount; }
            set { if (_PmAvgCount != value) { _PmAvgCount = value; OnPropertyChanged(() => PwrAvgCount); } }
        }

        private OnOffSelector _MaEnable;
        [ReNaming(DisplayedText = "Modulation Analysis")]
        public OnOffSelector ModEnable
        {
            get { return _MaEnable; }
            set { if (_MaEnable != value) { _MaEnable = value; OnPropertyChanged(() => ModEnable); } }
        }

        private int _MaAvgCount;
        [ReNaming(DisplayedText = "Modulation Analysis (Avg)")]
        public int ModAvgCount
        {
            get { return _MaAvgCount; }
            set { if (_MaAvgCount != value) { _MaAvgCount = value; OnPropertyChanged(() => ModAvgCount); } }
        }

        private OnOffSelector _AclrEnable;
        [ReNaming(DisplayedText = "ACLR")]
        public OnOffSelector AclrEnable
        {
            get { return _AclrEnable; }
            set { if (_AclrEnable != value) { _AclrEnable = value; OnPropertyChanged(() => AclrEnable); } }
        }

        private int _AclrAvgCount;
        [ReNaming(DisplayedText = "ACLR (Avg)")]
        public int AclrAvgCount
        {
            get { return _AclrAvgCount; }
            set { if (_AclrAvgCount != value) { _AclrAvgCount = value; OnPropertyChanged(() => AclrAvgCount); } }
        }

        private OnOffSelector _ObwEnable;
        [ReNaming(DisplayedText = "OBW")]
        public OnOffSelector ObwEnable
        {
            get { return _ObwEnable; }
            set { if (_ObwEnable != value) { _ObwEnable = value; OnPropertyChanged(() => ObwEnable); } }
        }

        private int _ObwAvgCount;
        [ReNaming(DisplayedText = "OBW (Avg)")]
        public int ObwAvgCount
        {
            get { return _ObwAvgCount; }
            set { if (_ObwAvgCount != value) { _ObwAvgCount = value; OnPropertyChanged(() => ObwAvgCount); } }
        }

        private OnOffSelector _SemEnable;
        [ReNaming(DisplayedText = "Spectrum Emission Mask")]
        public OnOffSelector SemEnable
        {
            get { return _SemEnable; }
            set { if (_SemEnable != value) { _SemEnable = value; OnPropertyChanged(() => SemEnable); } }
        }

        private int _SemAvgCount;
        [ReNaming(DisplayedText = "Spectrum Emission Mask (Avg)")]
        public int SemAvgCount
        {
            get { return _SemAvgCount; }
            set { if (_SemAvgCount != value) { _SemAvgCount = value; OnPropertyChanged(() => SemAvgCount); } }
        }

        public SegmentFundamental()
            : base("Measurement")
        {
            // The int fields start at 0, so each assignment of 1 changes the value and raises a
            // notification. The five selectors keep their default value.
            this.ObwAvgCount = 1;
            this.PwrAvgCount = 1;
            this.SemAvgCount = 1;
            this.AclrAvgCount = 1;
            this.ModAvgCount = 1;
        }

        /// <summary>
        /// Writes the items in the order OBW, PWR, SEM, ACLR, MOD and stops at the first failed
        /// write, returning false. Example: if PWR_SET fails, the OBW flags become true and the PWR
        /// flags become false. The SEM, ACLR and MOD flags are not touched and keep whatever they
        /// held before. Returns true only when all five writes succeed.
        /// </summary>
        public bool ApplySetting()
        {
            bool isSuccess = true;
            // The command text is the keyword, a space, the selector's string form, a comma and a
            // space, then the count. For example, a count of 4 ends the command with ", 4".
            isSuccess = VisaMain.Write("OBW_SET " + ObwEnable + ", " + ObwAvgCount);
            this.ObwEnableState = isSuccess; this.ObwAvgCountState = isSuccess;
            if (isSuccess)
            {
                isSuccess = VisaMain.Write("PWR_SET " + PwrEnable + ", " + PwrAvgCount);
                this.PwrEnableState = isSuccess; this.PwrAvgCountState = isSuccess;
                if (isSuccess)
                {
                    isSuccess = VisaMain.Write("SEM_SET " + SemEnable + ", " + SemAvgCount);
                    this.SemEnableState = isSuccess; this.SemAvgCountState = isSuccess;
                    if (isSuccess)
                    {
                        isSuccess = VisaMain.Write("ACLR_SET " + AclrEnable + ", " + AclrAvgCount);
                        this.AclrEnableState = isSuccess; this.AclrAvgCountState = isSuccess;
                        if (isSuccess)
                        {
                            isSuccess = VisaMain.Write("MOD_SET " + ModEnable + ", " + ModAvgCount);
                            this.ModEnableState = isSuccess; this.ModAvgCountState = isSuccess;
                        }
                    }
                }
            }
            return isSuccess;
        }
        /// <summary>
        /// Queries OBW, PWR, SEM, ACLR and MOD in that order and copies each reply's OnOff and
        /// Count into the matching properties. The success flags are left unchanged. Properties
        /// whose values already match the reply raise no notification.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            MeasureSettings temp;
            temp = VisaMain.ReadMeasuretSettings("OBW_SET?");
            ObwEnable = temp.OnOff;
            ObwAvgCount = temp.Count;
            temp = VisaMain.ReadMeasuretSettings("PWR_SET?");
            PwrEnable = temp.OnOff;
            PwrAvgCount = temp.Count;
            temp = VisaMain.ReadMeasuretSettings("SEM_SET?");
            SemEnable = temp.OnOff;
            SemAvgCount = temp.Count;
            temp = VisaMain.ReadMeasuretSettings("ACLR_SET?");
            AclrEnable = temp.OnOff;
            AclrAvgCount = temp.Count;
            temp = VisaMain.ReadMeasuretSettings("MOD_SET?");
            ModEnable = temp.OnOff;
            ModAvgCount = temp.Count;
        }

        /// <summary>
        /// Pairs each of the ten properties with its own success flag, given as a lambda so the
        /// base receives the property itself rather than its value.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            base.SetPropertyStateColor(() => this.ObwEnable, ObwEnableState);
            base.SetPropertyStateColor(() => this.ObwAvgCount, ObwAvgCountState);

            base.SetPropertyStateColor(() => this.PwrEnable, PwrEnableState);
            base.SetPropertyStateColor(() => this.PwrAvgCount, PwrAvgCountState);

            base.SetPropertyStateColor(() => this.SemEnable, SemEnableState);
            base.SetPropertyStateColor(() => this.SemAvgCount, SemAvgCountState);

            base.SetPropertyStateColor(() => this.AclrEnable, AclrEnableState);
            base.SetPropertyStateColor(() => this.AclrAvgCount, AclrAvgCountState);

            base.SetPropertyStateColor(() => this.ModEnable, ModEnableState);
            base.SetPropertyStateColor(() => this.ModAvgCount, ModAvgCountState);
        }

        /// <summary>
        /// Sets all ten flags back to true, the same value the field initializers give them.
        /// </summary>
        public override void InitPropertyState()
        {
            this.ObwEnableState = true;
            this.ObwAvgCountState = true;

            this.PwrEnableState = true;
            this.PwrAvgCountState = true;

            this.SemEnableState = true;
            this.SemAvgCountState = true;

            this.AclrEnableState = true;
            this.AclrAvgCountState = true;

            this.ModEnableState = true;
            this.ModAvgCountState = true;
        }
    }

}
