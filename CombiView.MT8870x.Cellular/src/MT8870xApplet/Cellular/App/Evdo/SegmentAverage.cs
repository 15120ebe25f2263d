/*
 * Holds the enable switch and averaging count for five measurements (power, modulation analysis,
 * occupied bandwidth, spurious emission and code domain power) and moves them to and from the
 * instrument through VisaMain. ApplySetting writes one SET command per measurement and records the
 * outcome in that measurement's pair of state flags, which SetPropertyStateColor hands to the base
 * class. LoadInstrumentInfo reads the same five commands back in the same order. InitPropertyState
 * resets every flag to true, so calling it before ApplySetting clears flags left false by an
 * earlier failure.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Evdo
{
    public class SegmentAverage : BaseSegment
    {
        #region " Property "

        #region "Power Measurement(Pm)"
        /// <summary>
        /// Every measurement has this shape: an OnOffSelector and an int average count, each
        /// raising change notification only when the value differs, plus a public state flag per
        /// property.
        /// </summary>
        private OnOffSelector _PmEnable;
        [ReNaming(DisplayedText = "Power Measurement")]
        public OnOffSelector PmEnable
        {
            get { return _PmEnable; }
            set
            {
                if (this._PmEnable != value)
                {
                    this._PmEnable = value;
                    this.OnPropertyChanged(() => this.PmEnable);
                }
            }
        }
        /// <summary>
        /// State flags start true, are written by ApplySetting and are read by
        /// SetPropertyStateColor.
        /// </summary>
        public bool PmEnableState = true;

        private int _PmAvgCount;
        [ReNaming(DisplayedText = "Power Measurement (Avg)")]
        public int PmAvgCount
        {
            get { return _PmAvgCount; }
            set
            {
                if (this._PmAvgCount != value)
                {
                    this._PmAvgCount = value;
                    this.OnPropertyChanged(() => this.PmAvgCount);
                }
            }
        }
        public bool PmAvgCountState = true;
        #endregion

        #region "Modulation Analysis(Ma)"
        private OnOffSelector _MaEnable;
        [ReNaming(DisplayedText = "Modulation Analysis")]
        public OnOffSelector MaEnable
        {
            get { return _MaEnable; }
            set
            {
                if (this._MaEnable != value)
                {
                    this._MaEnable = value;
                    this.OnPropertyChanged(() => this.MaEnable);
                }
            }
        }
        public bool MaEnableState = true;

        private int _MaAvgCount;
        [ReNaming(DisplayedText = "Modulation Analysis (Avg)")]
        public int MaAvgCount
        {
            get { return _MaAvgCount; }
            set
            {
                if (this._MaAvgCount != value)
                {
                    this._MaAvgCount = value;
                    this.OnPropertyChanged(() => this.MaAvgCount);
                }
            }
        }
        public bool MaAvgCountState = true;
        #endregion

        #region "Occupied Bandwidth(Obw)"
        private OnOffSelector _ObwEnable;
        [ReNaming(DisplayedText = "OBW")]
        public OnOffSelector ObwEnable
        {
            get { return _ObwEnable; }
            set
            {
                if (this._ObwEnable != value)
                {
                    this._ObwEnable = value;
                    this.OnPropertyChanged(() => this.ObwEnable);
                }
            }
        }
        public bool ObwEnableState = true;

        private int _ObwAvgCount;
        [ReNaming(DisplayedText = "OBW (Avg)")]
        public int ObwAvgCount
        {
            get { return _ObwAvgCount; }
            set
            {
                if (this._ObwAvgCount != value)
                {
                    this._ObwAvgCount = value;
                    this.OnPropertyChanged(() => this.ObwAvgCount);
                }
            }
        }
        public bool ObwAvgCountState = true;
        #endregion

        #region "Spurious Emission(Se)"
        private OnOffSelector _SeEnable;
        [ReNaming(DisplayedText = "Spurious emission")]
        public OnOffSelector SeEnable
        {
            get { return _SeEnable; }
            set
            {
                if (this._SeEnable != value)
                {
                    this._SeEnable = value;
                    this.OnPropertyChanged(() => this.SeEnable);
                }
            }
        }
        public bool SeEnableState = true;

        private int _SeAvgCount;
        [ReNaming(DisplayedText = "Spurious emission (Avg)")]
        public int SeAvgCount
        {
            get { return _SeAvgCount; }
            set
            {
                if (this._SeAvgCount != value)
                {
                    this._SeAvgCount = value;
                    this.OnPropertyChanged(() => this.SeAvgCount);
                }
            }
        }
        public bool SeAvgCountState = true;
        #endregion

        #region "Code Domain Power(Cdp)"
        private OnOffSelector _CdpEnable;
        [ReNaming(DisplayedText = "Code Domain Power")]
        public OnOffSelector CdpEnable
        {
            get { return _CdpEnable; }
            set
            {
                if (this._CdpEnable != value)
                {
                    this._CdpEnable = value;
                    this.OnPropertyChanged(() => this.CdpEnable);
                }
            }
        }
        public bool CdpEnableState = true;

        private int _CdpAvgCount;
        [ReNaming(DisplayedText = "Code Domain Power (Avg)")]
        public int CdpAvgCount
        {
            get { return _CdpAvgCount; }
            set
            {
                if (this._CdpAvgCount != value)
                {
                    this._CdpAvgCount = value;
                    this.OnPropertyChanged(() => this.CdpAvgCount);
                }
            }
        }
        public bool CdpAvgCountState = true;
        #endregion

        #endregion

        #region " Interface "

        /// <summary>
        /// Every average count starts at 1; the enable selectors are not set here and keep their
        /// field defaults until assigned or loaded.
        /// </summary>
        public SegmentAverage() : base("Measurement")
        {
            SeAvgCount = 1;
            PmAvgCount = 1;
            ObwAvgCount = 1;
            MaAvgCount = 1;
            CdpAvgCount = 1;
        }
        //name:ApplySetting
        //descript:Send command to VISA feature.
        //state:original state = true
        //      if send command fail, state = false
        public bool ApplySetting()
        {
            // Writes run in the order spurious emission, power, OBW, modulation, code domain
            // power, each one nested under the previous success. The first failed write sets its
            // own two flags false and stops, and later measurements are neither sent nor have
            // their flags touched. For example, if OBW_SET fails, the SPR and PWR flags become
            // true, the OBW flags false, and the MOD and CDP flags keep what they held; the method
            // returns false.
            bool success = true;

            // The command is the keyword, a space, the enable value's string form, a comma and a
            // space, then the count; a count of 4 ends the text with ", 4".
            success = VisaMain.Write("SPR_SET " + SeEnable + ", " + SeAvgCount);
            SeEnableState = success; SeAvgCountState = success;
            if (success)
            {
                success = VisaMain.Write("PWR_SET " + PmEnable + ", " + PmAvgCount);
                PmEnableState = success; PmAvgCountState = success;
                if (success)
                {
                    success = VisaMain.Write("OBW_SET " + ObwEnable + ", " + ObwAvgCount);
                    ObwEnableState = success; ObwAvgCountState = success;
                    if (success)
                    {
                        success = VisaMain.Write("MOD_SET " + MaEnable + ", " + MaAvgCount);
                        MaEnableState = success; MaAvgCountState = success;
                        if (success)
                        {
                            success = VisaMain.Write("CDP_SET " + CdpEnable + ", " + CdpAvgCount);
                            CdpEnableState = success; CdpAvgCountState = success;
                        }
                    }
                }
            }
            // The result is the success of the last write attempted, so it is true only when all
            // five writes were accepted.
            return success;
        }
        public void LoadInstrumentInfo()
        {
            string result = "";
            string[] s = new string[2];

            // The bool from each query is ignored and only the reply text is checked. A reply is
            // applied only when splitting on commas gives at least two fields; otherwise both
            // properties keep their current values. Fields after the second are ignored, and
            // loading never changes the state flags.
            VisaMain.Query("SPR_SET?", out result);
            s = result.Split(',');
            if(s.Count() > 1)
            {
                // The comparison is exact and case-sensitive, so only a first field of exactly OFF
                // gives Off, while " OFF" or "Off" gives On. int.Parse accepts surrounding spaces,
                // so "ON, 10" yields On and 10. A non-numeric count throws, and the remaining
                // queries are skipped.
                SeEnable = (s[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                SeAvgCount = int.Parse(s[1]);
            }

            VisaMain.Query("PWR_SET?", out result);
            s = result.Split(',');
            if (s.Count() > 1)
            {
                PmEnable = (s[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                PmAvgCount = int.Parse(s[1]);
            }

            VisaMain.Query("OBW_SET?", out result);
            s = result.Split(',');
            if (s.Count() > 1)
            {
                ObwEnable = (s[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                ObwAvgCount = int.Parse(s[1]);
            }

            VisaMain.Query("MOD_SET?", out result);
            s = result.Split(',');
            if (s.Count() > 1)
            {
                MaEnable = (s[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                MaAvgCount = int.Parse(s[1]);
            }

            VisaMain.Query("CDP_SET?", out result);
            s = result.Split(',');
            if (s.Count() > 1)
            {
                CdpEnable = (s[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                CdpAvgCount = int.Parse(s[1]);
            }
        }
        /// <summary>
        /// Pairs each property with its own flag; a property added to the class needs a line here
        /// and in InitPropertyState to be coloured.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.PmEnable, this.PmEnableState);
            this.SetPropertyStateColor(() => this.PmAvgCount, this.PmAvgCountState);
            this.SetPropertyStateColor(() => this.MaEnable, this.MaEnableState);
            this.SetPropertyStateColor(() => this.MaAvgCount, this.MaAvgCountState);
            this.SetPropertyStateColor(() => this.ObwEnable, this.ObwEnableState);
            this.SetPropertyStateColor(() => this.ObwAvgCount, this.ObwAvgCountState);
            this.SetPropertyStateColor(() => this.SeEnable, this.SeEnableState);
            this.SetPropertyStateColor(() => this.SeAvgCount, this.SeAvgCountState);
            this.SetPropertyStateColor(() => this.CdpEnable, this.CdpEnableState);
            this.SetPropertyStateColor(() => this.CdpAvgCount, this.CdpAvgCountState);
        }

        public override void InitPropertyState()
        {
            //Different Applet May need to override
            PmEnableState = true;
            PmAvgCountState = true;
            MaEnableState = true;
            MaAvgCountState = true;
            ObwEnableState = true;
            ObwAvgCountState = true;
            SeEnableState = true;
            SeAvgCountState = true;
            CdpEnableState = true;
            CdpAvgCountState = true;
        }
        #endregion

    }

}
