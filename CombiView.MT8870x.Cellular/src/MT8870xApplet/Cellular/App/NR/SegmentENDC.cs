/*
 * Holds the EN-DC settings of the NR panel: RAN operation, measurement mode and the E-UTRA uplink
 * parameters. LoadInstrumentInfo fills them from the instrument through VisaNR. Each plain
 * property raises a change notification only when its value really changes. SetPropertyStateColor
 * pairs every property with a boolean flag for its background colour, and InitPropertyState resets
 * those flags. Once AddPropertyChangedHandler has run, a change of the RAN Operation combo box
 * sets the Physical segment's StartSymbol and SymbolLength hidden flags on the shared PanelNR.
 */
using System.ComponentModel;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    // EN-DC セグメント（RAN動作モードとLTE側アップリンク設定）
    public class SegmentENDC : BaseSegment
    {
        // Segmentごとにフラグを作る
        public bool RANOpeState               = true;
        /// <summary>
        /// Each flag belongs to the property of the same name without the "State" suffix. All flags
        /// start true, SetPropertyStateColor reads them and InitPropertyState sets them back to
        /// true.
        /// </summary>
        public bool ENDCmeasmodeState         = true;
        public bool EutraUpLinkChannelState   = true;
        public bool EutraFrequencyState       = true;
        public bool EutraFrameStructureState  = true;
        public bool EutraCbwState             = true;
        public bool EutraNumberOfRBState      = true;
        public bool EutraStartingRBState      = true;
        public bool EutraCellIdState          = true;
        public bool EutraGroupHoppingState    = true;
        public bool EutraCyclicShiftState     = true;
        public bool EutraDeltaSSState         = true;

        /// <summary>
        /// This is the owning NR panel. Through it the handler reaches the shared isENDC guard and
        /// the Physical segment.
        /// </summary>
        private PanelNR _P;

        /// <summary>
        /// 初期化
        /// </summary>
        public SegmentENDC(PanelNR p)
            : base("EN-DC")
        {
            // The base segment gets the fixed caption "EN-DC", and the panel reference is kept for
            // PanelVisaNR_PropertyChanged.
            _P = p;
        }

        /// <summary>
        /// イベントで変更通知が行われたらハンドラーで受け取る
        /// </summary>
        public override void AddPropertyChangedHandler()
        {
            ((Ar2ComboBox)(object)RANOpe).PropertyChanged += PanelVisaNR_PropertyChanged;
        }

        /// <summary>
        /// The Physical segment shows Start Symbol and Symbol Length only while RAN Operation is
        /// "NONE", so a change here makes it ask again.
        /// </summary>
        void PanelVisaNR_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Outside applet mode the notification is ignored completely, so the Physical segment
            // flags are not touched.
            if (!AppletViewer.IsApplet) { return; }

            // Only the "RAN Operation" notification is handled. Any other property name raised by
            // the combo box falls through with no effect.
            if (e.PropertyName == "RAN Operation")
            {
                // isENDC works as a re-entry guard. While the two assignments below run it is
                // true, so a nested "RAN Operation" notification raised during them returns here
                // at once.
                if (_P.isENDC) { return; }
                _P.isENDC = true;

                // Both flags are always set to true, whatever the new RAN Operation value is.
                _P.SegPhysical.StartSymbol_IsHidden_ = true;
                _P.SegPhysical.SymbolLength_IsHidden_ = true;

                // The guard is cleared only after both assignments, so the next real change of RAN
                // Operation is handled again.
                _P.isENDC = false;
            }
        }

        /// <summary>
        /// RAN Operation
        /// </summary>
        public SpecificAnalysisControl RANOpe { get; set; }

        /// <summary>
        /// EN-DC Measurement Mode
        /// </summary>
        public SpecificAnalysisControl ENDCmeasmode { get; set; }

        /// <summary>
        /// E-UTRA UL Channel
        /// </summary>
        [ReNamingAttribute(DisplayedText = "E-UTRA UL Channel")]
        public int EutraUpLinkChannel
        {
            get { return _EutraUpLinkChannel; }
            set
            {
                // Equal values are skipped, so writing the same channel again, for example during
                // LoadInstrumentInfo, raises no notification.
                if (_EutraUpLinkChannel != value)
                {
                    _EutraUpLinkChannel = value;
                    OnPropertyChanged(() => EutraUpLinkChannel);
                }
            }
        }
        private int _EutraUpLinkChannel;

        /// <summary>
        /// E-UTRA UL Frequency (MHz)
        /// </summary>
        [ReNamingAttribute(DisplayedText = "E-UTRA UL Frequency(MHz)")]
        public double EutraFrequency
        {
            get { return _EutraFrequency; }
            set
            {
                // The doubles are compared exactly. A value that differs only in the last bit
                // still counts as a change and raises a notification.
                if (_EutraFrequency != value)
                {
                    _EutraFrequency = value;
                    OnPropertyChanged(() => EutraFrequency);
                }
            }
        }
        private double _EutraFrequency;

        /// <summary>
        /// E-UTRA Frame Structure
        /// </summary>
        public SpecificAnalysisControl EutraFrameStructure { get; set; }

        /// <summary>
        /// E-UTRA UL Channel Bandwidth
        /// </summary>
        public SpecificAnalysisControl EutraCbw { get; set; }

        /// <summary>
        /// E-UTRA Number of RB
        /// </summary>
        [ReNamingAttribute(DisplayedText = "E-UTRA Number of RB")]
        public int EutraNumberOfRB
        {
            get { return _EutraNumberOfRB; }
            set
            {
                // Same change check as the other setters. Only a different resource block count
                // raises OnPropertyChanged.
                if (_EutraNumberOfRB != value)
                {
                    _EutraNumberOfRB = value;
                    OnPropertyChanged(() => EutraNumberOfRB);
                }
            }
        }
        private int _EutraNumberOfRB;

        /// <summary>
        /// E-UTRA Starting RB
        /// </summary>
        [ReNamingAttribute(DisplayedText = "E-UTRA Starting RB")]
        public int EutraStartingRB
        {
            get { return _EutraStartingRB; }
            set
            {
                // A notification is raised only for a new starting resource block.
                if (_EutraStartingRB != value)
                {
                    _EutraStartingRB = value;
                    OnPropertyChanged(() => EutraStartingRB);
                }
            }
        }
        private int _EutraStartingRB;

        /// <summary>
        /// E-UTRA Cell ID
        /// </summary>
        [ReNamingAttribute(DisplayedText = "E-UTRA Cell ID")]
        public int EutraCellId
        {
            get { return _EutraCellId; }
            set
            {
                // A notification is raised only when the cell ID actually differs.
                if (_EutraCellId != value)
                {
                    _EutraCellId = value;
                    OnPropertyChanged(() => EutraCellId);
                }
            }
        }
        private int _EutraCellId;

        /// <summary>
        /// E-UTRA Group Hopping
        /// </summary>
        public SpecificAnalysisControl EutraGroupHopping { get; set; }

        /// <summary>
        /// E-UTRA Cyclic shift
        /// </summary>
        public SpecificAnalysisControl EutraCyclicShift { get; set; }

        /// <summary>
        /// E-UTRA Delta SS
        /// </summary>
        [ReNamingAttribute(DisplayedText = "E-UTRA Delta SS")]
        public int EutraDeltaSS
        {
            get { return _EutraDeltaSS; }
            set
            {
                // Repeated writes of the same Delta SS value are silent.
                if (_EutraDeltaSS != value)
                {
                    _EutraDeltaSS = value;
                    OnPropertyChanged(() => EutraDeltaSS);
                }
            }
        }
        private int _EutraDeltaSS;

        /// <summary>
        /// プロパティが変更されたときに背景色を変更する
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // Each call passes the property selector together with its flag to the base overload.
            // Adding a new property here needs a matching State field, and InitPropertyState must
            // reset that field too.
            SetPropertyStateColor(() => RANOpe, RANOpeState);
            SetPropertyStateColor(() => ENDCmeasmode, ENDCmeasmodeState);
            SetPropertyStateColor(() => EutraUpLinkChannel, EutraUpLinkChannelState);
            SetPropertyStateColor(() => EutraFrequency, EutraFrequencyState);
            SetPropertyStateColor(() => EutraFrameStructure, EutraFrameStructureState);
            SetPropertyStateColor(() => EutraCbw, EutraCbwState);
            SetPropertyStateColor(() => EutraNumberOfRB, EutraNumberOfRBState);
            SetPropertyStateColor(() => EutraStartingRB, EutraStartingRBState);
            SetPropertyStateColor(() => EutraCellId, EutraCellIdState);
            SetPropertyStateColor(() => EutraGroupHopping, EutraGroupHoppingState);
            SetPropertyStateColor(() => EutraCyclicShift, EutraCyclicShiftState);
            SetPropertyStateColor(() => EutraDeltaSS, EutraDeltaSSState);
        }

        /// <summary>
        /// 状態フラグをtrueに戻す
        /// </summary>
        public override void InitPropertyState()
        {
            // Every flag added above must also be reset here, or its colour state carries over to
            // the next cycle.
            RANOpeState              = true;
            ENDCmeasmodeState        = true;
            EutraUpLinkChannelState  = true;
            EutraFrequencyState      = true;
            EutraFrameStructureState = true;
            EutraCbwState            = true;
            EutraNumberOfRBState     = true;
            EutraStartingRBState     = true;
            EutraCellIdState         = true;
            EutraGroupHoppingState   = true;
            EutraCyclicShiftState    = true;
            EutraDeltaSSState        = true;
        }

        /// <summary>
        /// 機器から設定を読み込み描画する
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // The combo-type controls are set by matching the instrument's returned value against
            // their items, while the numeric properties below are parsed from strings. The order
            // follows the order of the properties in the class.
            ExSpecificAnalysisControl.SelectItemByValue(RANOpe, VisaNR.GetRANOpe());
            ExSpecificAnalysisControl.SelectItemByValue(ENDCmeasmode, VisaNR.GetENDCmeasmode());
            // The value goes through the property setter, so a channel that differs from the
            // current one raises a change notification.
            EutraUpLinkChannel = ExString.ToInt(VisaNR.GetEutraUpLinkChannel());
            // The instrument works in Hz; ApplySettings writes the MHz value times 1e6.
            EutraFrequency     = ExString.ToDouble(VisaNR.GetEutraFrequency()) / 1e6;
            // The frame structure, channel bandwidth, group hopping and cyclic shift controls are
            // all matched by value, just like RAN Operation above.
            ExSpecificAnalysisControl.SelectItemByValue(EutraFrameStructure, VisaNR.GetEutraFrameStructure());
            ExSpecificAnalysisControl.SelectItemByValue(EutraCbw, VisaNR.GetEutraCbw());
            // The numeric resource block, cell ID and Delta SS values are parsed with
            // ExString.ToInt and assigned through their setters.
            EutraNumberOfRB    = ExString.ToInt(VisaNR.GetEutraNumberOfRB());
            EutraStartingRB    = ExString.ToInt(VisaNR.GetEutraStartingRB());
            EutraCellId        = ExString.ToInt(VisaNR.GetEutraCellId());
            ExSpecificAnalysisControl.SelectItemByValue(EutraGroupHopping, VisaNR.GetEutraGroupHopping());
            ExSpecificAnalysisControl.SelectItemByValue(EutraCyclicShift, VisaNR.GetEutraCyclicShift());
            // This is the last value read. Every numeric property here ends up raising a
            // notification only if its parsed value differs from the one already held.
            EutraDeltaSS       = ExString.ToInt(VisaNR.GetEutraDeltaSS());
        }
    }
}
