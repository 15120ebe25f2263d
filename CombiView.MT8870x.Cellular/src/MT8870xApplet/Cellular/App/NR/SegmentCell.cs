/*
 * Backs the Cell segment of an NR panel: it holds the cell settings and keeps the UL channel
 * bandwidth, UL subcarrier spacing and DL/UL periodicity combo boxes consistent with one another.
 * LoadInstrumentInfo reads the current values from VisaNR and rebuilds each dependent list in
 * turn. Once AddPropertyChangedHandler has wired the combo boxes, PanelVisaNR_PropertyChanged
 * reacts to a change in one box by refilling the others and moving selections that are no longer
 * offered. It also lowers the panel's UL duration to the table limit when needed and pushes a
 * resource-block count to the UL RMC segment. The owning PanelNR supplies the version checks, the
 * in-progress flags shared by the handler branches, and the setters that receive the derived
 * values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Ar2UIEx = Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.ExSpecificAnalysisControl;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentCell : BaseSegment
    {
        /// <summary>
        /// Owning panel; every cross-segment read and write (UL duration, RMC resource blocks,
        /// version checks, in-progress flags) goes through it, so it must not be null.
        /// </summary>
        private PanelNR _P;

        private int _CellId;
        private int _ULDuration;

        /// <summary>
        /// Per-property flags that SetPropertyStateColor passes on to the base class; all start
        /// true, InitPropertyState sets them back to true, and nothing in this class sets them
        /// false.
        /// </summary>
        public bool FrameStructureState         = true;
        public bool FrequencyRangeState         = true;
        public bool UlChannelBandwidthState     = true;
        public bool UlSubcarrierSpacingState    = true;
        public bool CellIdState                 = true;
        public bool DLULPeriodicityState        = true;
        public bool ULDurationState             = true;

        public SegmentCell(PanelNR p) : base("Cell")
        {
            this._P = p;
        }

        /// <summary>
        /// Sends the segment's own change events and those of three combo boxes into one handler,
        /// which filters by property name. The controls must be assigned before this call, and the
        /// casts through object throw InvalidCastException if they are not Ar2ComboBox at run time.
        /// Calling it twice subscribes the handler twice.
        /// </summary>
        public override void AddPropertyChangedHandler()
        {
            base.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
            ((Ar2ComboBox)(object)this.UlSubcarrierSpacing).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
            ((Ar2ComboBox)(object)this.UlChannelBandwidth).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
            ((Ar2ComboBox)(object)this.DLULPeriodicity).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PanelVisaNR_PropertyChanged);
        }

        /// <summary>
        /// Both keys are upper-cased first, so "30kHz" and "30KHZ" match. An unknown spacing falls
        /// back to the 30KHZ row and an unknown bandwidth to 100MHZ. For example, ("120kHz",
        /// "100MHz") resolves to 30KHZ/100MHZ. A null argument throws on ToUpper.
        /// </summary>
        private int _FindReadLen(Dictionary<string,Dictionary<string,int>> list, string scs, string cbw){
            cbw = cbw.ToUpper();
            scs = scs.ToUpper();
            if(!list.ContainsKey(scs)){
                scs = "30KHZ";
            }
            if(!list[scs].ContainsKey(cbw)){
                cbw = "100MHZ";
            }
            return list[scs][cbw];
        }

        // Resource Blocks
        // PUSCH->Number of Resource Blocks
        public int _GetReadLen(string cbw, string UlSCS){
            // The table is rebuilt on every call. Worked lookup: cbw "40MHz" with UlSCS "30kHz"
            // returns 106, and an unknown "35MHz" at 30 kHz falls back to 100MHZ and returns 273.
            var tableLenCyclPrefixNorm = new Dictionary<string, Dictionary<string,int>>()
            {
    			{ "15KHZ", 
                    new Dictionary<string, int>()
                    {
                        {"5MHZ",    25},
                        {"10MHZ",   52},
                        {"15MHZ",   79},
                        {"20MHZ",   106},
                        {"25MHZ",   133},
                        {"30MHZ",   160},
                        {"40MHZ",   216},
                        {"50MHZ",   270},
                        {"60MHZ",   270},
                        {"70MHZ",   270},
                        {"80MHZ",   270},
                        {"90MHZ",   270},
                        {"100MHZ",  270}
                    }
                }, 
                { "30KHZ",
                    new Dictionary<string, int>()
                    {
                        {"5MHZ",    11}, 
                        {"10MHZ",   24}, 
                        {"15MHZ",   38}, 
                        {"20MHZ",   51},
                        {"25MHZ",   65},
                        {"30MHZ",   78},
                        {"40MHZ",   106},
                        {"50MHZ",   133},
                        {"60MHZ",   162},
                        {"70MHZ",   189},
                        {"80MHZ",   217},
                        {"90MHZ",   245},
                        {"100MHZ",  273}
                    }
                }, 
                { "60KHZ", 
                    new Dictionary<string, int>()
                    {
                        {"5MHZ",    11},
                        {"10MHZ",   11},
                        {"15MHZ",   18}, 
                        {"20MHZ",   24}, 
                        {"25MHZ",   31}, 
                        {"30MHZ",   38}, 
                        {"40MHZ",   51}, 
                        {"50MHZ",   65}, 
                        {"60MHZ",   79}, 
                        {"70MHZ",   93}, 
                        {"80MHZ",   107},
                        {"90MHZ",   121},
                        {"100MHZ",  135}
                    }
                }
            };

            // The arguments are passed in the helper's order (spacing, then bandwidth), which is
            // the reverse of this method's parameters.
            return _FindReadLen(tableLenCyclPrefixNorm, UlSCS, cbw);
        }

        /// <summary>
        /// Same lookup shape as _GetReadLen with a second table, used when the RMC waveform is
        /// "DFTOFDM". At 30 kHz and 40 MHz it returns 100 where _GetReadLen returns 106.
        /// </summary>
        public int _GetReadLenDFT(string cbw, string UlSCS)
        {
            var tableLenCyclPrefixNorm = new Dictionary<string, Dictionary<string, int>>()
            {
    			{ "15KHZ", 
                    new Dictionary<string, int>()
                    {
                        {"5MHZ",    25},
                        {"10MHZ",   50},
                        {"15MHZ",   75},
                        {"20MHZ",   100},
                        {"25MHZ",   128},
                        {"30MHZ",   160},
                        {"40MHZ",   216},
                        {"50MHZ",   270},
                        {"60MHZ",   270},
                        {"70MHZ",   270},
                        {"80MHZ",   270},
                        {"90MHZ",   270},
                        {"100MHZ",  270}
                    }
                }, 
                { "30KHZ",
                    new Dictionary<string, int>()
                    {
                        {"5MHZ",    10}, 
                        {"10MHZ",   24}, 
                        {"15MHZ",   36}, 
                        {"20MHZ",   50},
                        {"25MHZ",   64},
                        {"30MHZ",   75},
                        {"40MHZ",   100},
                        {"50MHZ",   128},
                        {"60MHZ",   162},
                        {"70MHZ",   180},
                        {"80MHZ",   216},
                        {"90MHZ",   243},
                        {"100MHZ",  270}
                    }
                }, 
                { "60KHZ", 
                    new Dictionary<string, int>()
                    {
                        {"5MHZ",    10},
                        {"10MHZ",   10},
                        {"15MHZ",   18}, 
                        {"20MHZ",   24}, 
                        {"25MHZ",   30}, 
                        {"30MHZ",   36}, 
                        {"40MHZ",   50}, 
                        {"50MHZ",   64}, 
                        {"60MHZ",   75}, 
                        {"70MHZ",   90}, 
                        {"80MHZ",   100}, 
                        {"90MHZ",   120},
                        {"100MHZ",  135}
                    }
                }
            };

            return _FindReadLen(tableLenCyclPrefixNorm, UlSCS, cbw);
        }

        /// <summary>
        /// Same normalising and fallback scheme as _FindReadLen, except that an unknown periodicity
        /// falls back to 10MS. For example, "2ms" at 60 kHz upper-cases to 2MS and returns 7.
        /// </summary>
        private int _FindReadDuration(Dictionary<string, Dictionary<string,int>> list, string scs, string peri){
            peri = peri.ToUpper();
            scs = scs.ToUpper();
            if(!list.ContainsKey(scs)){
                scs = "30KHZ";
            }
            if(!list[scs].ContainsKey(peri)){
                peri = "10MS";
            }
            return list[scs][peri];
        }

        /// <summary>
        /// Gives the UL duration limit for a periodicity and spacing. The 15 kHz entries for 1, 2
        /// and 2.5 ms are 0, which the callers treat as no limit because they skip a result of 0.
        /// </summary>
        private int _GetReadDuration(string peri, string UlSCS){
            var tableLenCyclPrefixNorm = new Dictionary<string, Dictionary<string,int>>()
            {
    			{ "15KHZ", 
                    new Dictionary<string, int>()
                    {
                        {"1MS",     0},
                        {"2MS",     0},
                        {"2.5MS",     0},
                        {"5MS",     4},
                        {"10MS",    9}
                    }
                }, 
                { "30KHZ",
                    new Dictionary<string, int>()
                    {
                        {"1MS",     1},
                        {"2MS",     3},
                        {"2.5MS",     4},
                        {"5MS",     9},
                        {"10MS",    19}
                    }
                }, 
                { "60KHZ", 
                    new Dictionary<string, int>()
                    {
                        {"1MS",     3},
                        {"2MS",     7},
                        {"2.5MS",      9},
                        {"5MS",     19},
                        {"10MS",    39}
                    }
                }
            };

            return _FindReadDuration(tableLenCyclPrefixNorm, UlSCS, peri);
        }
        
        /// <summary>
        /// Combo-style controls whose selected names drive the handler and LoadInstrumentInfo; they
        /// must be assigned before AddPropertyChangedHandler runs.
        /// </summary>
        public SpecificAnalysisControl FrameStructure       { get; set; }

        public SpecificAnalysisControl FrequencyRange       { get; set; }

        public SpecificAnalysisControl UlChannelBandwidth   { get; set; }

        public SpecificAnalysisControl UlSubcarrierSpacing { get; set; }

        [ReNaming(DisplayedText = "Cell ID")]
        public int CellId
        {
            get { return _CellId; }
            set
            {
                // Notification is raised only on a real change, so setting the same value again
                // does not fire PropertyChanged.
                if (_CellId != value)
                {
                    _CellId = value;
                    OnPropertyChanged(() => CellId);
                }
            }
        }

        public SpecificAnalysisControl DLULPeriodicity { get; set; }

        [ReNaming(DisplayedText = "UL Duration")]
        public int ULDuration
        {
            get { return _ULDuration; }
            set
            {
                // Same change-only notification as CellId; the handler below ignores this
                // property's events because it filters by name.
                if (_ULDuration != value)
                {
                    _ULDuration = value;
                    OnPropertyChanged(() => ULDuration);
                }
            }
        }

        /// <summary>
        /// Pushes each State flag to the base class for the matching property, so all seven
        /// properties must stay listed here when one is added or renamed.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            base.SetPropertyStateColor(() => FrameStructure, FrameStructureState);
            base.SetPropertyStateColor(() => FrequencyRange, FrequencyRangeState);
            base.SetPropertyStateColor(() => UlChannelBandwidth, UlChannelBandwidthState);
            base.SetPropertyStateColor(() => UlSubcarrierSpacing, UlSubcarrierSpacingState);
            base.SetPropertyStateColor(() => CellId, CellIdState);
            base.SetPropertyStateColor(() => DLULPeriodicity, DLULPeriodicityState);
            base.SetPropertyStateColor(() => ULDuration, ULDurationState);
        }

        public override void InitPropertyState()
        {
            FrameStructureState = true;
            FrequencyRangeState = true;
            UlChannelBandwidthState = true;
            UlSubcarrierSpacingState = true;
            CellIdState = true;
            DLULPeriodicityState = true;
            ULDurationState = true;
        }

        /// <summary>
        /// Single handler for the segment and its three combo boxes. It runs one branch per changed
        /// property and uses flags on the panel to stop the control rewrites it performs from
        /// triggering further rewrites.
        /// </summary>
        private void PanelVisaNR_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Outside applet mode none of the coupling below runs.
            if (AppletViewer.IsApplet == false) return;

            // Only these three display names are handled; any other property name falls through
            // and nothing happens.
            if (e.PropertyName == "UL Subcarrier Spacing" || e.PropertyName == "UL Channel Bandwidth" || e.PropertyName == "DL/UL Periodicity")
            {
                // A false FlgRendo on the panel disables all three branches.
                if (_P.FlgRendo == false) return;

                // While a spacing or bandwidth update is in progress, events arriving from the
                // boxes being refilled return here instead of re-entering. No try/finally is used,
                // so an exception inside a branch leaves its flag set.
                if (_P.isULscshanged == true || _P.isBandwidthChanged == true || _P.isBandwidthChanged == true) return;

                int ULDurationMax;
                int ULDurationSet;

                // Spacing changed: rebuild the periodicity and bandwidth lists for the new
                // spacing, keep the old selections where they are still offered, then update the
                // UL duration and the resource-block count.
                if (e.PropertyName == "UL Subcarrier Spacing")
                {
                    _P.isULscshanged = true;

                    // The current UL duration is read before any change so it can be compared with
                    // the new limit below.
                    _P.GetSegGenULDuration(out ULDurationMax);

                    // All three selections are captured before the lists are cleared, because
                    // Clear removes the selection they would be read from.
                    string bandhz = Ar2UIEx.SelectedName(this.UlChannelBandwidth).ToString();

                    string ulscs = Ar2UIEx.SelectedName(this.UlSubcarrierSpacing).ToString();
                    string peri = Ar2UIEx.SelectedName(this.DLULPeriodicity).ToString();
                    // An empty spacing, as during a refill, releases the flag and leaves
                    // everything unchanged.
                    if (ulscs == "")
                    {
                        _P.isULscshanged = false;
                        return;
                    }

                    Ar2UIEx.Clear(_P.SegCell.DLULPeriodicity);

                    // Row 0 applies to 30 and 60 kHz, row 1 to 15 kHz; from VER_02_10_15A onward
                    // row 0 also offers 2.5MS.
                    string[][] arrPeri = new string[][] {
                        new string[]{"1MS", "5MS", "10MS"},
                        new string[]{"5MS", "10MS"}
                    };
                    if(_P.checkAplVer() >= _P.VER_02_10_15A)
                    {
                        arrPeri = new string[][] {
                            new string[]{"1MS", "2.5MS", "5MS", "10MS"},
                            new string[]{"5MS", "10MS"}
                        };
                    }

                    int arr_num = ulscs.ToUpper() == "15KHZ" ? 1 : 0;
                    Ar2UIEx.Fill(_P.SegCell.DLULPeriodicity, arrPeri[arr_num]);
                    Ar2UIEx.SelectItemByValue(_P.SegCell.DLULPeriodicity, peri.ToUpper());

                    Ar2UIEx.Clear(_P.SegCell.UlChannelBandwidth);

                    string[][] arrBandWidth = new string[][] {
                        new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "40MHz", "50MHz" },
                        new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "40MHz", "50MHz", "60MHz", "80MHz", "100MHz" },
                        new string[]{ "10MHz", "15MHz", "20MHz", "25MHz", "40MHz", "50MHz", "60MHz", "80MHz", "100MHz" }
                    };
                    if (_P.checkAplVer() >= _P.VER_02_10_45F)
                    {
                        arrBandWidth = new string[][] {
                            new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz" },
                            new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "80MHz", "90MHz", "100MHz" },
                            new string[]{ "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "80MHz", "90MHz", "100MHz" }
                        };
                    }
                    arrBandWidth = new string[][] {
                        new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz" },
                        new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "70MHz", "80MHz", "90MHz", "100MHz" },
                        new string[]{ "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "70MHz", "80MHz", "90MHz", "100MHz" }
                    };
                    // Index 0 is used for 15KHZ, 1 for 30KHZ and 2 for any other spacing, all
                    // taken from the table assigned just above. For example, 30 kHz fills thirteen
                    // entries from 5MHz to 100MHz.
                    arr_num = ulscs.ToUpper() == "15KHZ" ? 0 : (ulscs.ToUpper() == "30KHZ" ? 1 : 2);
                    Ar2UIEx.Fill(_P.SegCell.UlChannelBandwidth, arrBandWidth[arr_num]);

                    // The previous bandwidth is re-selected first; the branches below replace it
                    // when the new spacing does not offer it.
                    Ar2UIEx.SelectItemByValue(_P.SegCell.UlChannelBandwidth, bandhz.ToUpper());

                    if (ulscs.ToUpper() == "15KHZ" )
                    {
                        // 1 ms and 2.5 ms are not offered for 15 kHz, so the selection moves to 10 ms
                        // and the duration cap for 10 ms is applied right away.
                        if (peri.ToUpper() == "1MS" || peri.ToUpper() == "2.5MS")
                        {
                            peri = "10MS";
                            Ar2UIEx.SelectItemByValue(_P.SegCell.DLULPeriodicity, peri);

                            //上限を超える場合は更新する。
                            ULDurationSet = _GetReadDuration(peri.ToUpper(), ulscs.ToUpper());
                            if (ULDurationSet < ULDurationMax && ULDurationSet != 0)
                            {
                                _P.SetSegGenULDuration(ULDurationSet);
                            }
                        }

                        // The 15 kHz list ends at 50MHz, so any wider bandwidth is moved down to
                        // 50MHz and the resource-block count below uses 50MHz.
                        if (bandhz.ToUpper() == "60MHZ" ||
                            bandhz.ToUpper() == "70MHZ" ||
                            bandhz.ToUpper() == "80MHZ" ||
                            bandhz.ToUpper() == "90MHZ" ||
                            bandhz.ToUpper() == "100MHZ")
                        {
                            bandhz = "50MHz";
                        }
                        Ar2UIEx.SelectItemByValue(_P.SegCell.UlChannelBandwidth, bandhz);
                    }
                    else if (ulscs.ToUpper() == "60KHZ")
                    {
                        // The 60 kHz list starts at 10MHz, so 5MHz is moved up to 10MHz.
                        if (bandhz.ToUpper() == "5MHZ")
                        {
                            bandhz = "10MHz";
                        }
                        Ar2UIEx.SelectItemByValue(_P.SegCell.UlChannelBandwidth, bandhz);
                    }
                    else
                    {
                        Ar2UIEx.SelectItemByValue(_P.SegCell.UlChannelBandwidth, bandhz);
                    }

                    //上限を超える場合は更新する。
                    ULDurationSet = _GetReadDuration(peri.ToUpper(), ulscs.ToUpper());
                    // A limit is written only when it is nonzero and below the current duration,
                    // so the duration is lowered and never raised. For example, 60 kHz with 5MS
                    // gives 19, and a current duration of 30 becomes 19. For 15 kHz after the 10
                    // ms switch this repeats the same check with the same value.
                    if (ULDurationSet < ULDurationMax && ULDurationSet != 0)
                    {
                        _P.SetSegGenULDuration(ULDurationSet);
                    }

                    // From VER_02_10_10A the count depends on the RMC waveform; older versions
                    // always use the plain table. bandhz is the clamped value, so the count
                    // matches the new selection: 60 kHz with 5MHz moved to 10MHz gives 11 RBs.
                    if (_P.checkAplVer() >= _P.VER_02_10_10A)
                    {
                        if (Ar2UIEx.SelectedName(_P.SegUlRmc.RMCWaveform) == "DFTOFDM")
                        {
                            _P.SetSegUlRmcNumberOfRB(_GetReadLenDFT(bandhz.ToUpper(), ulscs.ToUpper()));
                        }
                        else
                        {
                            _P.SetSegUlRmcNumberOfRB(_GetReadLen(bandhz.ToUpper(), ulscs.ToUpper()));
                        }
                    }
                    else
                    {
                        _P.SetSegUlRmcNumberOfRB(_GetReadLen(bandhz.ToUpper(), ulscs.ToUpper()));
                    }

                    _P.isULscshanged = false;
                }

                // Periodicity changed: only the UL duration limit needs rechecking, because no
                // other list depends on the periodicity.
                if (e.PropertyName == "DL/UL Periodicity")
                {
                    //処理中フラグを立てる
                    _P.isDLULperiodhanged = true;

                    // In this branch bandhz holds the selected subcarrier spacing, not the
                    // bandwidth, and it is passed to the lookup as the spacing.
                    string bandhz = Ar2UIEx.SelectedName(this.UlSubcarrierSpacing).ToString();
                    string peri = Ar2UIEx.SelectedName(this.DLULPeriodicity).ToString();
                    // An empty periodicity, as during a refill, skips the recheck.
                    if (peri == "")
                    {
                        return;
                    }

                    _P.GetSegGenULDuration(out ULDurationMax);

                    //上限を超える場合は更新する。
                    ULDurationSet = _GetReadDuration(peri.ToUpper(), bandhz.ToUpper());
                    // Same lower-only rule as the spacing branch. For example, 15 kHz with 5MS
                    // gives a limit of 4, and a current duration of 9 becomes 4.
                    if (ULDurationSet < ULDurationMax && ULDurationSet != 0)
                    {
                        _P.SetSegGenULDuration(ULDurationSet);
                    }

                    _P.isDLULperiodhanged = false;
                }

                // Bandwidth changed: rebuild the spacing list for the new bandwidth, move an
                // unsupported spacing, then recompute the resource-block count.
                if (e.PropertyName == "UL Channel Bandwidth")
                {
                    _P.isBandwidthChanged = true;

                    string bandhz = Ar2UIEx.SelectedName(this.UlChannelBandwidth).ToString();
                    if (bandhz == "")
                    {
                        _P.isBandwidthChanged = false;
                        return;
                    }

                    // The spacing is read before Clear so it can be re-selected or adjusted after
                    // the refill.
                    string ulscs = Ar2UIEx.SelectedName(_P.SegCell.UlSubcarrierSpacing).ToString();
                    Ar2UIEx.Clear(_P.SegCell.UlSubcarrierSpacing);

                    // Row 0 (30 and 60 kHz) applies to 60, 70, 80 and 100MHz, row 2 (15 and 30
                    // kHz) applies to 5MHz, and every other bandwidth, including 90MHz, gets row 1
                    // with all three spacings.
                    string[][] arrScs = new string[][] {
                        new string[]{ "30kHz", "60kHz" },
                        new string[]{ "15kHz", "30kHz", "60kHz" },
                        new string[]{ "15kHz", "30kHz" }
                    };

                    int arr_num;
                    if(bandhz.ToUpper() == "5MHZ")
                    {
                        arr_num = 2;
                    }else if( bandhz.ToUpper() == "60MHZ" ||
                            bandhz.ToUpper() == "70MHZ" ||
                            bandhz.ToUpper() == "80MHZ" ||
                            bandhz.ToUpper() == "100MHZ"
                    ){
                        arr_num = 0;
                    }else{
                        arr_num = 1;
                    }
                    Ar2UIEx.Fill(_P.SegCell.UlSubcarrierSpacing, arrScs[arr_num]);
                    Ar2UIEx.SelectItemByValue(_P.SegCell.UlSubcarrierSpacing, ulscs);

                    // 60 kHz is not offered at 5MHz, so it is moved to 30 kHz; the other spacings
                    // are re-selected unchanged.
                    if (bandhz.ToUpper() == "5MHZ")
                    {
                        if (ulscs.ToUpper() == "60KHZ")
                        {
                            ulscs = "30KHZ";
                        }
                        Ar2UIEx.SelectItemByValue(_P.SegCell.UlSubcarrierSpacing, ulscs);
                    }
                    else if (bandhz.ToUpper() == "60MHZ" ||
                            bandhz.ToUpper() == "70MHZ" ||
                            bandhz.ToUpper() == "80MHZ" ||
                            bandhz.ToUpper() == "100MHZ")
                    {
                        // 15 kHz is not offered at 60, 70, 80 or 100MHz, so it is moved to 30 kHz.
                        if (ulscs.ToUpper() == "15KHZ")
                        {
                            ulscs = "30KHZ";
                        }
                        Ar2UIEx.SelectItemByValue(_P.SegCell.UlSubcarrierSpacing, ulscs);
                    }
                    else
                    {
                        Ar2UIEx.SelectItemByValue(_P.SegCell.UlSubcarrierSpacing, ulscs);
                    }
                    // The adjusted ulscs feeds the lookup. For example, 5MHz with 60 kHz becomes
                    // 30 kHz and yields 11 RBs, or 10 RBs with DFTOFDM.
                    if(_P.checkAplVer() >= _P.VER_02_10_10A){
                        if (Ar2UIEx.SelectedName(_P.SegUlRmc.RMCWaveform) == "DFTOFDM"){
                            _P.SetSegUlRmcNumberOfRB(_GetReadLenDFT(bandhz.ToUpper(), ulscs.ToUpper()));
                        }else{
                            _P.SetSegUlRmcNumberOfRB(_GetReadLen(bandhz.ToUpper(), ulscs.ToUpper()));
                        }
                    }else{
                        _P.SetSegUlRmcNumberOfRB(_GetReadLen(bandhz.ToUpper(), ulscs.ToUpper()));
                    }
                    _P.isBandwidthChanged = false;
                }
            }
        }

        public void LoadSettings()
        {
        }

        /// <summary>
        /// Reads the instrument state and rebuilds the dependent lists in order: the spacing is
        /// selected first because the periodicity and bandwidth lists are built from it, and the
        /// spacing list is rebuilt last from the selected bandwidth. Each selection is re-applied
        /// after its list is refilled, because Clear removes it.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            Ar2UIEx.SelectItemByValue(this.FrameStructure, VisaNR.GetFrameType());
            Ar2UIEx.SelectItemByValue(this.FrequencyRange, VisaNR.GetFreqRange());
            Ar2UIEx.SelectItemByValue(this.UlChannelBandwidth, VisaNR.GetUlChannelBandwidth());
            Ar2UIEx.SelectItemByValue(this.UlSubcarrierSpacing, VisaNR.GetUlSubcarrierSpacing());
            // ExString.ToInt converts the instrument's text reply to the integer the property
            // stores.
            this.CellId = ExString.ToInt(VisaNR.GetCellId());

            Ar2UIEx.Clear(_P.SegCell.DLULPeriodicity);

            string[][] arrPeri = new string[][] {
                new string[]{"1MS", "5MS", "10MS"},
                new string[]{"5MS", "10MS"}
            };
            if(_P.checkAplVer() >= _P.VER_02_10_15A)
            {
                arrPeri = new string[][] {
                    new string[]{"1MS", "2.5MS", "5MS", "10MS"},
                    new string[]{"5MS", "10MS"}
                };
            }
            // Same row choice as the handler: row 1 for 15 kHz, row 0 otherwise.
            int arr_num = Ar2UIEx.SelectedName(this.UlSubcarrierSpacing).ToUpper() == "15KHZ" ? 1 : 0;
            Ar2UIEx.Fill(_P.SegCell.DLULPeriodicity, arrPeri[arr_num]);
            
            // The instrument's periodicity is selected only after the list is filled, so it must
            // be one of the entries just offered for the current spacing.
            Ar2UIEx.SelectItemByValue(this.DLULPeriodicity, VisaNR.GetDlUlPeriod());
            this.ULDuration = ExString.ToInt(VisaNR.GetULDuration());

            Ar2UIEx.Clear(_P.SegCell.UlChannelBandwidth);

            string[][] arrBandwidth = new string[][] {
                new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "40MHz", "50MHz" },
                new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "40MHz", "50MHz", "60MHz", "80MHz", "100MHz" },
                new string[]{ "10MHz", "15MHz", "20MHz", "25MHz", "40MHz", "50MHz", "60MHz", "80MHz", "100MHz" }
            };
            if (_P.checkAplVer() >= _P.VER_02_10_45F)
            {
                arrBandwidth = new string[][] {
                    new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz" },
                    new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "80MHz", "90MHz", "100MHz" },
                    new string[]{ "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "80MHz", "90MHz", "100MHz" }
                };
            }
            arrBandwidth = new string[][] {
                new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz" },
                new string[]{ "5MHz", "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "70MHz", "80MHz", "90MHz", "100MHz" },
                new string[]{ "10MHz", "15MHz", "20MHz", "25MHz", "30MHz", "40MHz", "50MHz", "60MHz", "70MHz", "80MHz", "90MHz", "100MHz" }
            };
            // Same indexing as the handler, reading the spacing selected earlier from the
            // instrument: 15 kHz gives 0, 30 kHz gives 1 and anything else gives 2.
            arr_num = Ar2UIEx.SelectedName(this.UlSubcarrierSpacing).ToUpper() == "15KHZ" ? 0 : (Ar2UIEx.SelectedName(this.UlSubcarrierSpacing).ToUpper() == "30KHZ" ? 1 : 2);
            Ar2UIEx.Fill(_P.SegCell.UlChannelBandwidth, arrBandwidth[arr_num]);
            
            // The bandwidth is selected a second time because the Clear above removed the first
            // selection.
            Ar2UIEx.SelectItemByValue(this.UlChannelBandwidth, VisaNR.GetUlChannelBandwidth());

            Ar2UIEx.Clear(_P.SegCell.UlSubcarrierSpacing);

            string[][] arrScs = new string[][] {
                new string[]{ "30kHz", "60kHz" },
                new string[]{ "15kHz", "30kHz", "60kHz" },
                new string[]{ "15kHz", "30kHz" }
            };
            // Row choice mirrors the bandwidth branch of the handler: 5MHz gives row 2, 60, 70, 80
            // and 100MHz give row 0, and any other bandwidth gives row 1.
            if (Ar2UIEx.SelectedName(this.UlChannelBandwidth).ToUpper() == "5MHZ"){
                arr_num = 2;
            }else if(Ar2UIEx.SelectedName(this.UlChannelBandwidth).ToUpper() == "60MHZ" ||
                    Ar2UIEx.SelectedName(this.UlChannelBandwidth).ToUpper() == "70MHZ" ||
                    Ar2UIEx.SelectedName(this.UlChannelBandwidth).ToUpper() == "80MHZ" ||
                    Ar2UIEx.SelectedName(this.UlChannelBandwidth).ToUpper() == "100MHZ"
            ){
                arr_num = 0;
            }else{
                arr_num = 1;
            }
            Ar2UIEx.Fill(_P.SegCell.UlSubcarrierSpacing, arrScs[arr_num]);
            // The instrument's spacing is re-applied last, against the list that matches the final
            // bandwidth.
            Ar2UIEx.SelectItemByValue(this.UlSubcarrierSpacing, VisaNR.GetUlSubcarrierSpacing());
        }
    }
}
