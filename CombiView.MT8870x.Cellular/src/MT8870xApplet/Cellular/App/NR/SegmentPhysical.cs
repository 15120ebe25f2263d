/*
 * Holds the NR Physical-layer settings (DMRS, mapping type, antenna port, hopping, start symbol
 * and symbol length) as bindable segment properties, each paired with a public state flag used for
 * background coloring. LoadInstrumentInfo reads values from VisaNR into the properties, and
 * InitPropertyState resets the flags; both are gated by the application version from the PanelNR
 * passed at construction. The change handler, hooked up by AddPropertyChangedHandler, keeps Group
 * and Sequence Hopping from both being ON and resets Start Symbol and Symbol Length when Mapping
 * Type changes, while the panel's FlgRendo is set. It uses flags on the shared PanelNR to block
 * re-entry.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    // PHYSICAL セグメント
    public class SegmentPhysical : BaseSegment
    {
        // Segmentごとにフラグを作る
        public bool DmrsDurationState    = true;
        /// <summary>
        /// Each State flag starts true and is passed with its property to SetPropertyStateColor.
        /// InitPropertyState sets it back to true, though some flags are reset only above a given
        /// version.
        /// </summary>
        public bool MappingTypeState     = true;
        public bool AntennaPortState     = true;
        public bool DrmsAddPosState      = true;
        public bool DrmsTypeAPosState    = true;
        public bool UlDrmsConfigTypeState = true;
        public bool GroupHoppingState    = true;
        public bool SequenceHoppingState = true;
        public bool StartSymbolState     = true;
        public bool SymbolLengthState    = true;

        /// <summary>
        /// Panel passed in at construction; it supplies the version checks, RESTRICT, FlgRendo and
        /// the re-entry flags, and it reaches this segment back through SegPhysical.
        /// </summary>
        private PanelNR _P;

        /// <summary>
        /// 初期化
        /// </summary>
        public SegmentPhysical(PanelNR p)
            : base("Physical")
        {
            _P = p;
        }

        /// <summary>
        /// イベントで変更通知が行われたらハンドラーで受け取る
        /// </summary>
        public override void AddPropertyChangedHandler()
        {
            // Subscribes to this segment's own notifications and to three of its combo controls.
            // The cast goes through object so it compiles for any control type, and it throws at
            // runtime if the control is not an Ar2ComboBox. Each control must already be assigned,
            // or the cast yields null and the += throws.
            PropertyChanged += PanelVisaNR_PropertyChanged;
            ((Ar2ComboBox)(object)GroupHopping).PropertyChanged    += PanelVisaNR_PropertyChanged;
            ((Ar2ComboBox)(object)SequenceHopping).PropertyChanged += PanelVisaNR_PropertyChanged;
            ((Ar2ComboBox)(object)MappingType).PropertyChanged     += PanelVisaNR_PropertyChanged;
        }

        /// <summary>
        /// Segment内に変更を受けたら、PropertyChangedイベントが飛んでくる
        /// </summary>
        void PanelVisaNR_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // When AppletViewer.IsApplet is false, no linking is done.
            if (!AppletViewer.IsApplet) { return; }

            if (e.PropertyName == "Group Hopping" || e.PropertyName == "Sequence Hopping")
            {
                // isHopping blocks re-entry: if selecting the other control's item raises another
                // Group/Sequence Hopping notification, that nested call returns here instead of
                // looping.
                if (_P.isHopping) { return; }
                _P.isHopping = true;

                // The flag is cleared again on this early exit so that later changes are still
                // handled.
                if (!_P.FlgRendo) { _P.isHopping = false; return; }

                string none = "OFF";

                // Example: setting Group Hopping to ON forces Sequence Hopping to OFF, and vice
                // versa; choosing OFF on either changes nothing, so at most one ends up ON.
                if (e.PropertyName == "Group Hopping")
                {
                    string comGH = ExSpecificAnalysisControl.SelectedName(GroupHopping).ToString();
                    if (comGH == "ON")
                        ExSpecificAnalysisControl.SelectItemByValue(_P.SegPhysical.SequenceHopping, none);
                }
                else
                {
                    string comSH = ExSpecificAnalysisControl.SelectedName(SequenceHopping).ToString();
                    if (comSH == "ON")
                        ExSpecificAnalysisControl.SelectItemByValue(_P.SegPhysical.GroupHopping, none);
                }

                _P.isHopping = false;
            }
            else if (e.PropertyName == "Mapping Type")// MAPPING TYPE選択時、StartSymbol,SymbolLengthも変更
            {
                // Same re-entry guard as for hopping, using its own isMapping flag.
                if (_P.isMapping) { return; }
                _P.isMapping = true;

                if (!_P.FlgRendo) { _P.isMapping = false; return; }

                // From VER_04_01_02B on, any Mapping Type change resets StartSymbol to 0 and
                // SymbolLength to 14. Their setters notify under other property names, which this
                // handler ignores.
                if (_P.checkAplVer() >= _P.VER_04_01_02B)
                {
                    _P.SegPhysical.StartSymbol = 0;
                    _P.SegPhysical.SymbolLength = 14;
                }

                _P.isMapping = false;
            }
        }

        /// <summary>
        /// DMRS Duration
        /// </summary>
        public SpecificAnalysisControl DmrsDuration { get; set; }

        /// <summary>
        /// Mapping Type
        /// </summary>
        public SpecificAnalysisControl MappingType { get; set; }

        /// <summary>
        /// Antenna Port
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Antenna port")]
        public int AntennaPort
        {
            get { return _AntennaPort; }
            set
            {
                // Notifies only on a real change, so reloading an equal value raises no
                // PropertyChanged; the other int properties follow the same pattern.
                if (_AntennaPort != value)
                {
                    _AntennaPort = value;
                    OnPropertyChanged(() => AntennaPort);
                }
            }
        }
        private int _AntennaPort;

        /// <summary>
        /// DMRS add pos
        /// </summary>
        [ReNamingAttribute(DisplayedText = "DMRS add pos")]
        public int DrmsAddPos
        {
            get { return _DrmsAddPos; }
            set
            {
                if (_DrmsAddPos != value)
                {
                    _DrmsAddPos = value;
                    OnPropertyChanged(() => DrmsAddPos);
                }
            }
        }
        private int _DrmsAddPos;

        /// <summary>
        /// DMRS typeA pos
        /// </summary>
        [ReNamingAttribute(DisplayedText = "DMRS typeA pos")]
        public int DrmsTypeAPos
        {
            get { return _DrmsTypeAPos; }
            set
            {
                if (_DrmsTypeAPos != value)
                {
                    _DrmsTypeAPos = value;
                    OnPropertyChanged(() => DrmsTypeAPos);
                }
            }
        }
        private int _DrmsTypeAPos;

        /// <summary>
        /// DMRS config type
        /// </summary>
        public SpecificAnalysisControl UlDrmsConfigType { get; set; }

        private bool ChkVer()
        {
            bool flg = false;

            // Group and Sequence Hopping are shown only when the application version is at least
            // VER_02_10_10A.
            if (_P.checkAplVer() >= _P.VER_02_10_10A)
            {
                flg = true;
            }

            return flg;
        }
        /// <summary>
        /// Group Hopping
        /// </summary>
        public SpecificAnalysisControl GroupHopping { get; set; }
        [DoNotDisplay]
        public bool GroupHopping_IsHidden_ { get { return !ChkVer(); } }

        /// <summary>
        /// Sequence Hopping
        /// </summary>
        public SpecificAnalysisControl SequenceHopping { get; set; }
        [DoNotDisplay]
        public bool SequenceHopping_IsHidden_ { get { return !ChkVer(); } }

        private bool ChkVer2()
        {
            bool flg = false;

            // Start Symbol and Symbol Length are shown only when RESTRICT is set and the ENDC
            // segment's RANOpe selection is named NONE.
            if (_P.RESTRICT && ExSpecificAnalysisControl.SelectedName(_P.SegENDC.RANOpe).ToString() == "NONE")
            {
                flg = true;
            }

            return flg;
        }
        /// <summary>
        /// Start Symbol
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Start Symbol")]
        public int StartSymbol
        {
            get { return _StartSymbol; }
            set
            {
                if (_StartSymbol != value)
                {
                    _StartSymbol = value;
                    OnPropertyChanged(() => StartSymbol);
                }
            }
        }
        private int _StartSymbol;
        /// <summary>
        /// The getter always recomputes from ChkVer2; the setter ignores its value and only raises
        /// a change notification, letting callers prompt a refresh of the hidden state.
        /// </summary>
        [DoNotDisplay]
        public bool StartSymbol_IsHidden_ { get { return !ChkVer2(); } set { OnPropertyChanged(() => StartSymbol_IsHidden_); } }

        /// <summary>
        /// Symbol Length
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Symbol Length")]
        public int SymbolLength
        {
            get { return _SymbolLength; }
            set
            {
                if (_SymbolLength != value)
                {
                    _SymbolLength = value;
                    OnPropertyChanged(() => SymbolLength);
                }
            }
        }
        private int _SymbolLength;
        [DoNotDisplay]
        public bool SymbolLength_IsHidden_ { get { return !ChkVer2(); } set { OnPropertyChanged(() => SymbolLength_IsHidden_); } }

        /// <summary>
        /// プロパティが変更されたときに背景色を変更する
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // セット関数を複数呼び出す
            SetPropertyStateColor(() => DmrsDuration, DmrsDurationState);
            SetPropertyStateColor(() => MappingTypeState, MappingTypeState);
            SetPropertyStateColor(() => AntennaPort, AntennaPortState);
            SetPropertyStateColor(() => DrmsAddPos, DrmsAddPosState);
            SetPropertyStateColor(() => DrmsTypeAPos, DrmsTypeAPosState);
            SetPropertyStateColor(() => UlDrmsConfigType, UlDrmsConfigTypeState);
            SetPropertyStateColor(() => GroupHopping, GroupHoppingState);
            SetPropertyStateColor(() => SequenceHopping, SequenceHoppingState);
            SetPropertyStateColor(() => StartSymbol, StartSymbolState);
            SetPropertyStateColor(() => SymbolLength, SymbolLengthState);
        }

        /// <summary>
        /// 状態フラグをtrueに戻す
        /// </summary>
        public override void InitPropertyState()
        {
            // PHY
            DmrsDurationState    = true;
            // Version-gated flags are reset only when the version supports their field; below that
            // version they keep whatever value they had.
            if (_P.checkAplVer() >= _P.VER_02_10_45B) { MappingTypeState = true; }
            AntennaPortState     = true;
            DrmsAddPosState      = true;
            DrmsTypeAPosState    = true;
            UlDrmsConfigTypeState = true;
            if (_P.checkAplVer() >= _P.VER_02_10_10A)
            {
                GroupHoppingState  = true;
                SequenceHoppingState = true;
            }

            if (_P.checkAplVer() >= _P.VER_04_01_02B)
            {
                StartSymbolState     = true;
                SymbolLengthState    = true;
            }
        }

        public void LoadSettings()
        {
        }

        /// <summary>
        /// 機器から設定を読み込み描画する
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // Combo-type settings are applied by selecting the matching item; int settings go
            // through ExString.ToInt and the change-checking setters.
            ExSpecificAnalysisControl.SelectItemByValue(DmrsDuration, VisaNR.GetDmrsDuration());

            // Mapping Type is read only from VER_02_10_45B on, the same gate that
            // InitPropertyState uses for its flag.
            if (_P.checkAplVer() >= _P.VER_02_10_45B)
            {
                ExSpecificAnalysisControl.SelectItemByValue(MappingType, VisaNR.GetMappingType());
            }
            AntennaPort       = ExString.ToInt(VisaNR.GetAntennaPort());
            DrmsAddPos        = ExString.ToInt(VisaNR.GetDrmsAddPos());
            DrmsTypeAPos      = ExString.ToInt(VisaNR.GetDrmsTypeAPos());
            ExSpecificAnalysisControl.SelectItemByValue(UlDrmsConfigType, VisaNR.GetUlDrmsConfigType());
            // ここからVersion
            if (_P.checkAplVer() >= _P.VER_02_10_10A)
            {
                ExSpecificAnalysisControl.SelectItemByValue(GroupHopping, VisaNR.GetGroupHopping());
                ExSpecificAnalysisControl.SelectItemByValue(SequenceHopping, VisaNR.GetSequenceHopping());
            }
            // Start Symbol and Symbol Length are read when RESTRICT is set, which is a different
            // gate from the VER_04_01_02B check that InitPropertyState uses for their flags.
            if (_P.RESTRICT)
            {
                StartSymbol       = ExString.ToInt(VisaNR.GetStartSymbol());
                SymbolLength      = ExString.ToInt(VisaNR.GetSymbolLength());
            }
        }
    }
}
