/*
 * Holds an on/off selector and an averaging count for each of five C2k measurements (spurious
 * emission, power, OBW, modulation analysis, code domain power) and moves them to and from the
 * instrument through VisaMain. ApplySetting sends each pair as one "_SET" command, stopping at the
 * first write that fails, and stores each write's result in that pair's two State flags.
 * SetPropertyStateColor hands those flags to the base class property by property, and
 * InitPropertyState sets them all back to true. LoadInstrumentInfo sends the matching "_SET?"
 * queries and parses "enable,count" replies back into the same properties.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.C2k
{
    /// <summary>
    /// A settings segment whose ten properties are bindable: every setter raises OnPropertyChanged,
    /// but only when the new value differs from the stored one.
    /// </summary>
    public class SegmentAverage  :  BaseSegment
    {
        #region Constructors
        /// <summary>
        /// Passes "Measurement" to the base segment and starts every averaging count at 1; the
        /// enable selectors are not assigned here.
        /// </summary>
        public SegmentAverage()
            :base("Measurement")
        {
             SeAvgCount = 1;
             PmAvgCount = 1;
             ObwAvgCount = 1;
             MaAvgCount =1;
             CdpAvgCount =1;
        
        }
        #endregion

        #region Measurements

       #region Power Measurement
        private OnOffSelector _PmEnable;
        [ReNaming(DisplayedText = "Power Measurement")]
        public OnOffSelector PmEnable
        {
            get
            {
            return _PmEnable;
            }
            set
            {
                // Assigning an equal value changes nothing and raises no notification, so
                // LoadInstrumentInfo reading back an unchanged value causes no property-changed
                // event.
                if (_PmEnable != value)
                {
                    _PmEnable = value;
                    this.OnPropertyChanged(() => this.PmEnable);
                }
            }
        }
        /// <summary>
        /// Result of the last write that carried this property; it starts true so that no property
        /// is reported as failed before any write.
        /// </summary>
        public bool PmEnableState = true;

        private int _PmAvgCount;
        [ReNaming(DisplayedText = "Power Measurement (Avg)")]
        public int PmAvgCount
        {
            get
            {
                return _PmAvgCount;
            }
            set
            {
                if (_PmAvgCount != value)
                {
                    _PmAvgCount = value;
                    this.OnPropertyChanged(() => this.PmAvgCount);
                }
            }
        }
        public bool PmAvgCountState = true;
        #endregion

        #region Modulation Analysis
        private OnOffSelector _MaEnable;
        [ReNaming(DisplayedText = "Modulation Analysis")]
        public OnOffSelector MaEnable
        {
            get
            {
                return _MaEnable;
            }
            set
            {
                if (_MaEnable != value)
                {
                    _MaEnable = value;
                    this.OnPropertyChanged(() => this.MaEnable);
                }
            }
        }
        public bool MaEnableState = true;

        private int _MaAvgCount;
        [ReNaming(DisplayedText = "Modulation Analysis (Avg)")]
        public int MaAvgCount
        {
            get
            {
                return _MaAvgCount;
            }
            set
            {
                if (_MaAvgCount != value)
                {
                    _MaAvgCount = value;
                    this.OnPropertyChanged(() => this.MaAvgCount);
                }
            }
        }
        public bool MaAvgCountState =true;
        #endregion

        #region OBW
        private OnOffSelector _ObwEnable;
        [ReNaming(DisplayedText = "OBW")]
        public OnOffSelector ObwEnable
        {
            get
            {
                return _ObwEnable;
            }
            set
            {
                if (_ObwEnable != value)
                {
                    _ObwEnable = value;
                    this.OnPropertyChanged(() => this.ObwEnable);
                }
            }
        }
        public bool ObwEnableState = true;

        private int _ObwAvgCount;
        [ReNaming(DisplayedText = "OBW (Avg)")]
        public int ObwAvgCount
        {
            get
            {
                return _ObwAvgCount;
            }
            set
            {
                if (_ObwAvgCount != value)
                {
                    _ObwAvgCount = value;
                    this.OnPropertyChanged(() => this.ObwAvgCount);
                }
            }
        }

        public bool ObwAvgCountState = true;
        #endregion

        #region Spurious emission
        private OnOffSelector _SeEnable;
        [ReNaming(DisplayedText = "Spurious emission")]
        public OnOffSelector SeEnable
        {
            get
            {
                return _SeEnable;
            }
            set
            {
                if (_SeEnable != value)
                {
                    _SeEnable = value;
                    this.OnPropertyChanged(() => this.SeEnable);
                }
            }
        }
        public bool SeEnableState = true;

        private int _SeAvgCount;
        [ReNaming(DisplayedText = "Spurious emission (Avg)")]
        public int SeAvgCount
        {
            get
            {
                return _SeAvgCount;
            }
            set
            {
                if (_SeAvgCount != value)
                {
                    _SeAvgCount = value;
                    this.OnPropertyChanged(() => this.SeAvgCount);
                }
            }
        }
        public bool SeAvgCountState = true;
        #endregion

        #region Code Domain Power
        private OnOffSelector _CdpEnable;
        [ReNaming(DisplayedText = "Code Domain Power")]
        public OnOffSelector CdpEnable
        {
            get
            {
                return _CdpEnable;
            }
            set
            {
                if (_CdpEnable != value)
                {
                    _CdpEnable = value;
                    this.OnPropertyChanged(() => this.CdpEnable);
                }
            }
        }
        public bool CdpEnableState = true;

        private int _CdpAvgCount;
        [ReNaming(DisplayedText = "Code Domain Power (Avg)")]
        public int CdpAvgCount
        {
            get
            {
                return _CdpAvgCount;
            }
            set
            {
                if (_CdpAvgCount != value)
                {
                    _CdpAvgCount = value;
                    this.OnPropertyChanged(() => this.CdpAvgCount);
                }
            }
        }
        public bool CdpAvgCountState = true;
        #endregion

        #endregion

        public bool ApplySetting()
        {
            // The initial true is overwritten by the first write, so the result always comes from
            // VisaMain.Write.
            bool rtn = true;
            // The command is built by concatenation: the selector appears in its ToString() form
            // and the count in decimal, so a count of 4 ends the command with ", 4".
            rtn = VisaMain.Write("SPR_SET " + SeEnable + ", " + SeAvgCount);
            // One command carries both values, so the enable flag and the count flag of a pair
            // always get the same result.
            SeEnableState = rtn;
            SeAvgCountState = rtn;

            // Each later write runs only if every earlier one succeeded; after a failure the
            // remaining pairs are not sent and their State flags keep whatever they held before
            // this call.
            if (rtn == true)
            {
                rtn = VisaMain.Write("PWR_SET " + PmEnable + ", " + PmAvgCount);
                PmEnableState = rtn;
                PmAvgCountState = rtn;

                if (rtn == true)
                {
                    rtn = VisaMain.Write("OBW_SET " + ObwEnable + ", " + ObwAvgCount);
                    ObwEnableState = rtn;
                    ObwAvgCountState = rtn;

                    if (rtn == true)
                    {
                        rtn = VisaMain.Write("MOD_SET " + MaEnable + ", " + MaAvgCount);
                        MaEnableState = rtn;
                        MaAvgCountState = rtn;

                        if (rtn == true)
                        {
                            rtn = VisaMain.Write("CDP_SET " + CdpEnable + ", " + CdpAvgCount);
                            CdpEnableState = rtn;
                            CdpAvgCountState = rtn;
                            
                        }
                    }
                }
            }
            
            // True only when all five writes succeeded; false means the write that failed is the
            // last pair whose flags were set to false.
            return rtn;
        }

        /// <summary>
        /// Query's own return value is not checked; only the reply text in retstr is parsed, in the
        /// same segment order that ApplySetting uses.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            string retstr = "";
            string[] sArray = new string[2]{"","",};

            #region Spurious emission
            VisaMain.Query("SPR_SET?", out retstr);
            // A reply needs at least two comma-separated fields; with fewer, such as an empty
            // reply, the pair is left unchanged, and fields after the second are ignored.
            sArray = retstr.Split(',');
            if (sArray.Count() > 1)
            {
                // Only the exact text "OFF" selects Off; any other first field, such as "ON", "1"
                // or " OFF" with a leading space, selects On. A reply of "OFF,2" gives Off with a
                // count of 2.
                SeEnable = (sArray[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                // Int32.Parse accepts surrounding whitespace, so "OFF, 4" yields 4, but a
                // non-numeric field throws, and then the segments after this one are not queried.
                SeAvgCount = Int32.Parse(sArray[1]);
            }
            #endregion

            #region Power Measurement
            VisaMain.Query("PWR_SET?", out retstr);
            sArray = retstr.Split(',');
            if (sArray.Count() > 1)
            {
                PmEnable = (sArray[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                PmAvgCount = Int32.Parse(sArray[1]);
            }
            #endregion

            #region OBW
            VisaMain.Query("OBW_SET?", out retstr);
            sArray = retstr.Split(',');
            if (sArray.Count() > 1)
            {
                ObwEnable = (sArray[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                ObwAvgCount = Int32.Parse(sArray[1]);
            }
            #endregion

            #region Modulation Analysis
            VisaMain.Query("MOD_SET?", out retstr);
            sArray = retstr.Split(',');
            if (sArray.Count() > 1)
            {
                MaEnable = (sArray[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                MaAvgCount = Int32.Parse(sArray[1]);
            }
            #endregion

            #region Code Domain Power
            VisaMain.Query("CDP_SET?", out retstr);
            sArray = retstr.Split(',');
            if (sArray.Count() > 1)
            {
                CdpEnable = (sArray[0] == "OFF" ? OnOffSelector.Off : OnOffSelector.On);
                CdpAvgCount = Int32.Parse(sArray[1]);
            }
            #endregion

        }

        #region StatusChk

        /// <summary>
        /// Pairs each of the ten properties with its own State flag and passes them to the base
        /// overload; it reads the flags only, so calling it before ApplySetting reports every
        /// property with true.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.PmEnable, PmEnableState);
            this.SetPropertyStateColor(() => this.PmAvgCount, PmAvgCountState);
            this.SetPropertyStateColor(() => this.MaEnable, MaEnableState);
            this.SetPropertyStateColor(() => this.MaAvgCount, MaAvgCountState);
            this.SetPropertyStateColor(() => this.ObwEnable, ObwEnableState);
            this.SetPropertyStateColor(() => this.ObwAvgCount, ObwAvgCountState);
            this.SetPropertyStateColor(() => this.SeEnable, SeEnableState);
            this.SetPropertyStateColor(() => this.SeAvgCount, SeAvgCountState);
            this.SetPropertyStateColor(() => this.CdpEnable, CdpEnableState);
            this.SetPropertyStateColor(() => this.CdpAvgCount, CdpAvgCountState);
        }

        /// <summary>
        /// Sets all ten flags back to true, so the failures recorded by an earlier ApplySetting are
        /// no longer reported until the next write sets them again.
        /// </summary>
        public override void InitPropertyState()
        {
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
