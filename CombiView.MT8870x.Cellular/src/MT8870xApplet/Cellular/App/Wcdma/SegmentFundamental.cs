/*
 * Holds eight measurement switches, each an on/off selector with an averaging count, and exchanges
 * them with the instrument as text commands through VisaMain. LoadInstrumentInfo queries each pair
 * with a command such as OBW_SET? and splits the comma-separated reply into the selector and the
 * count. ApplySetting sends the pairs back in a fixed order (OBW, PWR, SEM, ACLR, MOD, PCDE,
 * PDISC, RCDE), stops at the first failed write and marks both flags of the failed pair false. The
 * public flags are shared by ApplySetting, by InitPropertyState, which resets them, and by
 * SetPropertyStateColor, which hands them to the base segment with their properties.
 */
using System;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Wcdma
{
    /// <summary>
    /// The title text goes to the base constructor; every setting has a paired public bool flag
    /// that starts true and later takes the result of the write covering it.
    /// </summary>
    public class SegmentFundamental : BaseSegment
    {
        private OnOffSelector _PMEnable;
        public bool PMEnableState = true;

        private int _PMAvgCount;
        public bool PMAvgCountState = true;

        private OnOffSelector _MAEnable;
        public bool MAEnableState = true;

        private int _MAAvgCount;
        public bool MAAvgCountState = true;

        private OnOffSelector _ACLREnable;
        public bool ACLREnableState = true;

        private int _ACLRAvgCount;
        public bool ACLRAvgCountState = true;

        private OnOffSelector _OBWEnable;
        public bool OBWEnableState = true;

        private int _OBWAvgCount;
        public bool OBWAvgCountState = true;

        private OnOffSelector _SEMEnable;
        public bool SEMEnableState = true;

        private int _SEMAvgCount;
        public bool SEMAvgCountState = true;

        private OnOffSelector _PCDEEnable;
        public bool PCDEEnableState = true;

        private int _PCDEAvgCount;
        public bool PCDEAvgCountState = true;

        private OnOffSelector _PDEnable;
        public bool PDEnableState = true;

        /// <summary>
        /// This is the averaging count paired with PDEnable; both travel in the same PDISC_SET
        /// command and come back in the same reply.
        /// </summary>
        private int _PhaseDiscontinuityAvgCount;
        public bool PhaseDiscontinuityAvgCountState = true;

        private OnOffSelector _RCDEEnable;
        public bool RCDEEnableState = true;

        private int _RCDEAvgCount;
        public bool RCDEAvgCountState = true;

        public SegmentFundamental()
            : base("Measurement")
        {
            // Every averaging count starts at 1 instead of the int default 0; the selectors are
            // not assigned here.
            OBWAvgCount = 1;
            PMAvgCount = 1;
            SEMAvgCount = 1;
            ACLRAvgCount = 1;
            MAAvgCount = 1;
            PhaseDiscontinuityAvgCount = 1;
            PCDEAvgCount = 1;
            RCDEAvgCount = 1;
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Power Measurement")]
        public OnOffSelector PMEnable
        {
            get { return _PMEnable; }
            set
            {
                // As in every setter here, the field is stored and the notification raised only
                // when the value differs, so reloading identical values from the instrument raises
                // nothing.
                if (_PMEnable != value)
                {
                    _PMEnable = value;
                    this.OnPropertyChanged(() => this.PMEnable);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Power Measurement (Avg)")]
        public int PMAvgCount
        {
            get { return _PMAvgCount; }
            set
            {
                if (_PMAvgCount != value)
                {
                    _PMAvgCount = value;
                    this.OnPropertyChanged(() => this.PMAvgCount);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Modulation Analysis")]
        public OnOffSelector MAEnable
        {
            get { return _MAEnable; }
            set
            {
                if (_MAEnable != value)
                {
                    _MAEnable = value;
                    this.OnPropertyChanged(() => this.MAEnable);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Modulation Analysis (Avg)")]
        public int MAAvgCount
        {
            get { return _MAAvgCount; }
            set
            {
                if (_MAAvgCount != value)
                {
                    _MAAvgCount = value;
                    this.OnPropertyChanged(() => this.MAAvgCount);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "ACLR")]
        public OnOffSelector ACLREnable
        {
            get { return _ACLREnable; }
            set
            {
                if (_ACLREnable != value)
                {
                    _ACLREnable = value;
                    this.OnPropertyChanged(() => this.ACLREnable);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "ACLR (Avg)")]
        public int ACLRAvgCount
        {
            get { return _ACLRAvgCount; }
            set
            {
                if (_ACLRAvgCount != value)
                {
                    _ACLRAvgCount = value;
                    this.OnPropertyChanged(() => this.ACLRAvgCount);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "OBW")]
        public OnOffSelector OBWEnable
        {
            get { return _OBWEnable; }
            set
            {
                if (_OBWEnable != value)
                {
                    _OBWEnable = value;
                    this.OnPropertyChanged(() => this.OBWEnable);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "OBW (Avg)")]
        public int OBWAvgCount
        {
            get { return _OBWAvgCount; }
            set
            {
                if (_OBWAvgCount != value)
                {
                    _OBWAvgCount = value;
                    this.OnPropertyChanged(() => this.OBWAvgCount);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Spectrum Emission Mask")]
        public OnOffSelector SEMEnable
        {
            get { return _SEMEnable; }
            set
            {
                if (_SEMEnable != value)
                {
                    _SEMEnable = value;
                    this.OnPropertyChanged(() => this.SEMEnable);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Spectrum Emission Mask (Avg)")]
        public int SEMAvgCount
        {
            get { return _SEMAvgCount; }
            set
            {
                if (_SEMAvgCount != value)
                {
                    _SEMAvgCount = value;
                    this.OnPropertyChanged(() => this.SEMAvgCount);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Peak Code Domain Error")]
        public OnOffSelector PCDEEnable
        {
            get { return _PCDEEnable; }
            set
            {
                if (_PCDEEnable != value)
                {
                    _PCDEEnable = value;
                    this.OnPropertyChanged(() => this.PCDEEnable);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Peak Code Domain Error (Avg)")]
        public int PCDEAvgCount
        {
            get { return _PCDEAvgCount; }
            set
            {
                if (_PCDEAvgCount != value)
                {
                    _PCDEAvgCount = value;
                    this.OnPropertyChanged(() => this.PCDEAvgCount);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Phase discontinuity")]
        public OnOffSelector PDEnable
        {
            get { return _PDEnable; }
            set
            {
                if (_PDEnable != value)
                {
                    _PDEnable = value;
                    this.OnPropertyChanged(() => this.PDEnable);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Phase discontinuity (Avg)")]
        public int PhaseDiscontinuityAvgCount
        {
            get { return _PhaseDiscontinuityAvgCount; }
            set
            {
                if (_PhaseDiscontinuityAvgCount != value)
                {
                    _PhaseDiscontinuityAvgCount = value;
                    this.OnPropertyChanged(() => this.PhaseDiscontinuityAvgCount);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Relative Code Domain Error")]
        public OnOffSelector RCDEEnable
        {
            get { return _RCDEEnable; }
            set
            {
                if (_RCDEEnable != value)
                {
                    _RCDEEnable = value;
                    this.OnPropertyChanged(() => this.RCDEEnable);
                }
            }
        }

        [global::Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Relative Code Domain Error (Avg)")]
        public int RCDEAvgCount
        {
            get { return _RCDEAvgCount; }
            set
            {
                if (_RCDEAvgCount != value)
                {
                    _RCDEAvgCount = value;
                    this.OnPropertyChanged(() => this.RCDEAvgCount);
                }
            }
        }

        /// <summary>
        /// Writes each pair as the command name followed by "{selector}, {count}". The selector is
        /// formatted through its ToString by string.Format, and an OBW count of 10 ends the command
        /// with ", 10". Returns true only if all eight writes succeed.
        /// </summary>
        public bool ApplySetting()
        {
            bool pass = true;

            pass = VisaMain.Write(string.Format("OBW_SET {0}, {1}", OBWEnable, OBWAvgCount));
            // One write carries both settings of the pair, so both flags take its result.
            OBWEnableState = pass;
            OBWAvgCountState = pass;

            // Each following write runs only after all previous writes succeeded; pairs after a
            // failure are never sent and keep their earlier flags, so only the failed pair shows
            // false.
            if (pass)
            {
                pass = VisaMain.Write(string.Format("PWR_SET {0}, {1}", PMEnable, PMAvgCount));
                PMEnableState = pass;
                PMAvgCountState = pass;

                if (pass)
                {
                    pass = VisaMain.Write(string.Format("SEM_SET {0}, {1}", SEMEnable, SEMAvgCount));
                    SEMEnableState = pass;
                    SEMAvgCountState = pass;

                    if (pass)
                    {
                        pass = VisaMain.Write(string.Format("ACLR_SET {0}, {1}", ACLREnable, ACLRAvgCount));
                        ACLREnableState = pass;
                        ACLRAvgCountState = pass;

                        if (pass)
                        {
                            pass = VisaMain.Write(string.Format("MOD_SET {0}, {1}", MAEnable, MAAvgCount));
                            MAEnableState = pass;
                            MAAvgCountState = pass;

                            if (pass)
                            {
                                pass = VisaMain.Write(string.Format("PCDE_SET {0}, {1}", PCDEEnable, PCDEAvgCount));
                                PCDEEnableState = pass;
                                PCDEAvgCountState = pass;

                                if (pass)
                                {
                                    // The phase discontinuity command pairs PDEnable with
                                    // PhaseDiscontinuityAvgCount.
                                    pass = VisaMain.Write(string.Format("PDISC_SET {0}, {1}", PDEnable, PhaseDiscontinuityAvgCount));
                                    PDEnableState = pass;
                                    PhaseDiscontinuityAvgCountState = pass;

                                    if (pass)
                                    {
                                        pass = VisaMain.Write(string.Format("RCDE_SET {0}, {1}", RCDEEnable, RCDEAvgCount));
                                        RCDEEnableState = pass;
                                        RCDEAvgCountState = pass;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // When false, the failed write is the pair whose two flags were just set to false.
            return pass;
        }

        /// <summary>
        /// The comparison ignores case, so "ON", "on" and "On" give On, and any other text,
        /// including "OFF" or "ON " with trailing space, gives Off. A null argument throws at
        /// ToUpper.
        /// </summary>
        private OnOffSelector _ToOnOff(string onOffText)
        {
            if (onOffText.ToUpper().Equals("ON"))
            {
                return OnOffSelector.On;
            }
            else
            {
                return OnOffSelector.Off;
            }
        }

        /// <summary>
        /// Queries the eight pairs in the same order as ApplySetting writes them, and expects each
        /// reply in the form selector,count.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            string retVal = "";
            string[] tempStr = new string[2];
            // The return value of Query is not used; whatever text retVal holds afterwards is
            // split.
            VisaMain.Query("OBW_SET?", out retVal);
            tempStr = retVal.Split(',');
            // A reply without a comma leaves both properties unchanged. With more than two fields,
            // only the first two are read. int.Parse accepts surrounding spaces, so "ON, 10" gives
            // 10, but it throws on a non-integer such as "ON,abc".
            if (tempStr.Count() > 1)
            {
                // Only the exact text OFF selects Off, and any other first field, such as "off" or
                // " OFF", selects On; "OFF,5" gives Off with a count of 5.
                this.OBWEnable = tempStr[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                this.OBWAvgCount = int.Parse(tempStr[1]);
            }

            VisaMain.Query("PWR_SET?", out retVal);
            tempStr = retVal.Split(',');
            if (tempStr.Count() > 1)
            {
                this.PMEnable = tempStr[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                this.PMAvgCount = int.Parse(tempStr[1]);
            }

            VisaMain.Query("SEM_SET?", out retVal);
            tempStr = retVal.Split(',');
            if (tempStr.Count() > 1)
            {
                this.SEMEnable = tempStr[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                this.SEMAvgCount = int.Parse(tempStr[1]);
            }

            VisaMain.Query("ACLR_SET?", out retVal);
            tempStr = retVal.Split(',');
            if (tempStr.Count() > 1)
            {
                this.ACLREnable = tempStr[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                this.ACLRAvgCount = int.Parse(tempStr[1]);
            }

            VisaMain.Query("MOD_SET?", out retVal);
            tempStr = retVal.Split(',');
            if (tempStr.Count() > 1)
            {
                this.MAEnable = tempStr[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On;
                this.MAAvgCount = int.Parse(tempStr[1]);
            }

            VisaMain.Query("PCDE_SET?", out retVal);
            tempStr = retVal.Split(',');
            if (tempStr.Count() > 1)
            {
                // The last three pairs use _ToOnOff instead, so the test is reversed: only ON, in
                // any case, selects On and any other text selects Off.
                this.PCDEEnable = _ToOnOff(tempStr[0]);
                this.PCDEAvgCount = int.Parse(tempStr[1]);
            }

            VisaMain.Query("PDISC_SET?", out retVal);
            tempStr = retVal.Split(',');
            if (tempStr.Count() > 1)
            {
                this.PDEnable = _ToOnOff(tempStr[0]);
                this.PhaseDiscontinuityAvgCount = int.Parse(tempStr[1]);
            }

            // This is the last query; an earlier reply that made int.Parse throw ends the method
            // before this query is sent.
            VisaMain.Query("RCDE_SET?", out retVal);
            tempStr = retVal.Split(',');
            if (tempStr.Count() > 1)
            {
                this.RCDEEnable = _ToOnOff(tempStr[0]);
                this.RCDEAvgCount = int.Parse(tempStr[1]);
            }
        }

        /// <summary>
        /// Each property, named by a lambda, goes to the base overload together with its flag, one
        /// call per property, in the write order of ApplySetting.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.OBWEnable, OBWEnableState);
            this.SetPropertyStateColor(() => this.OBWAvgCount, OBWAvgCountState);
            this.SetPropertyStateColor(() => this.PMEnable, PMEnableState);
            this.SetPropertyStateColor(() => this.PMAvgCount, PMAvgCountState);
            this.SetPropertyStateColor(() => this.SEMEnable, SEMEnableState);
            this.SetPropertyStateColor(() => this.SEMAvgCount, SEMAvgCountState);
            this.SetPropertyStateColor(() => this.ACLREnable, ACLREnableState);
            this.SetPropertyStateColor(() => this.ACLRAvgCount, ACLRAvgCountState);
            this.SetPropertyStateColor(() => this.MAEnable, MAEnableState);
            this.SetPropertyStateColor(() => this.MAAvgCount, MAAvgCountState);
            this.SetPropertyStateColor(() => this.PCDEEnable, PCDEEnableState);
            this.SetPropertyStateColor(() => this.PCDEAvgCount, PCDEAvgCountState);
            this.SetPropertyStateColor(() => this.PDEnable, PDEnableState);
            this.SetPropertyStateColor(() => this.PhaseDiscontinuityAvgCount, PhaseDiscontinuityAvgCountState);
            this.SetPropertyStateColor(() => this.RCDEEnable, RCDEEnableState);
            this.SetPropertyStateColor(() => this.RCDEAvgCount, RCDEAvgCountState);
        }

        /// <summary>
        /// Sets all sixteen flags back to true. Running this before ApplySetting keeps pairs that a
        /// failed apply never reaches from showing a stale false.
        /// </summary>
        public override void InitPropertyState()
        {
            OBWEnableState = true;
            OBWAvgCountState = true;
            PMEnableState = true;
            PMAvgCountState = true;
            SEMEnableState = true;
            SEMAvgCountState = true;
            ACLREnableState = true;
            ACLRAvgCountState = true;
            MAEnableState = true;
            MAAvgCountState = true;
            PCDEEnableState = true;
            PCDEAvgCountState = true;
            PDEnableState = true;
            PhaseDiscontinuityAvgCountState = true;
            RCDEEnableState = true;
            RCDEAvgCountState = true;
        }
    }
}
