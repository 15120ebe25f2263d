/*
 * Holds the settings of the LTE band tab: frequency, span and input level as numbers, and an OBUE
 * standard choice filled from a fixed token list. LoadInstrumentInfo builds that choice, selects
 * the entry that matches the instrument's reply and only then subscribes the property handler.
 * ApplySettings sends nothing and reports success, so a property change causes no instrument write
 * from this class.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using System;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Linq.Expressions;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte
{
    /// <summary>
    /// バンド編集タブ関連
    /// </summary>
    [Serializable]
    public class SegmentBand : BaseSegment
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SegmentBand()
            : base("Band")
        {
            // The backing fields start at 0, so each assignment counts as a change and goes
            // through OnPropertyChanged.
            BandFrequency = 1;
            BandFreqSpan = 1;
            BandInputLevel = 1;
        }

        double _BandFrequency;
        /// <summary>
        /// 周波数
        /// </summary>
        [ReNaming(DisplayedText = "Band Frequency [MHz]")]
        [NumericEntry(6, 1d, false)]
        public double BandFrequency
        {
            get { return _BandFrequency; }
            set
            {
                // Equal values are skipped. NaN never equals itself, so assigning NaN notifies on
                // every set.
                if (_BandFrequency != value)
                {
                    _BandFrequency = value;
                    OnPropertyChanged(() => BandFrequency);
                }
            }
        }

        double _BandFreqSpan;
        /// <summary>
        /// 周波数の長さ
        /// </summary>
        [ReNaming(DisplayedText = "Band Frequency Span [MHz]")]
        [NumericEntry(6, 1d, false)]
        public double BandFreqSpan
        {
            get { return _BandFreqSpan; }
            set
            {
                if (_BandFreqSpan != value)
                {
                    _BandFreqSpan = value;
                    OnPropertyChanged(() => BandFreqSpan);
                }
            }
        }

        double _BandInputLevel;
        /// <summary>
        /// 入力レベル
        /// </summary>
        [ReNaming(DisplayedText = "Band Input Level [dBm]")]
        [NumericEntry(6, 1d, false)]
        public double BandInputLevel
        {
            get { return _BandInputLevel; }
            set
            {
                if (_BandInputLevel != value)
                {
                    _BandInputLevel = value;
                    OnPropertyChanged(() => BandInputLevel);
                }
            }
        }

        /// <summary>
        /// Default to true. This class's SetPropertyStateColor does not consult these flags.
        /// </summary>
        public bool BandFrequencyState = true;
        public bool BandFreqSpanState = true;
        public bool BandInputLevelState = true;

        /// <summary>
        /// OBUEスタンダードプロパティ
        /// </summary>
        public bool BandObueStandardState = true;

        /// <summary>
        /// OBUEスタンダードプロパティ
        /// </summary>
        public SpecificAnalysisControl BandObueStandard
        {
            get;
            set;
        }

        /// <summary>
        /// プロパティの値を機器に設定する
        /// </summary>
        public override bool ApplySettings()
        {
            // Always true, and nothing is sent to the instrument.
            bool isProcessed = true;
            return isProcessed;
        }

        /// <summary>
        /// 機器からプロパティを取得してコンボボックスに設定する
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // ドロップダウンリスト
            BandObueStandard = Ar2ComboBox.Create("OBUE Standard", null);
            // Fifteen tokens in a fixed order; the list itself is not read from the instrument.
            // Each call of this method builds a new control and subscribes the handler again, so
            // after two calls BaseSegment_PropertyChanged runs twice per change.
            ExSpecificAnalysisControl.Fill(BandObueStandard,
                new[]
                {  
                    "WIDE_A_U1G" , "WIDE_A_O1G_U3G" , "WIDE_A_O3G"  ,
                    "WIDE_B1_U1G", "WIDE_B1_O1G_U3G", "WIDE_B1_O3G" ,
                    "WIDE_B2"    ,                                   
                    "LOCAL_U3G"  , "LOCAL_O3G"      ,                
                    "HOME_U3G"   , "HOME_O3G"       ,                
                    "MEDIUM1_U3G", "MEDIUM1_O3G"    ,                
                    "MEDIUM2_U3G", "MEDIUM2_O3G"                                                                          
                });
            // Selection happens after Fill so the item can exist; the items are the reply's own
            // tokens, so the raw reply selects one. The handlers are attached last,
            // so creating and filling the box does not fire them.
            ExSpecificAnalysisControl.SelectItemByDisplayText(BandObueStandard, VisaMain.Query("BATC:BAND:OBUE:STAN? 0"));

            // イベントハンドラを追加する
            AddPropertyChangedHandler();
        }

        public override void SetPropertyStateColor()
        {
            // Removing before adding keeps this call from stacking another subscription of the
            // same handler. When this runs inside BaseSegment_PropertyChanged, the invocation
            // already in progress uses the handler list captured at its start, so the
            // re-subscription does not re-enter it.
            RemoveProperyChangedHandler();
            AddPropertyChangedHandler();
        }

        public override void InitPropertyState()
        {
        }
    } // public class SegmentBand : BaseSegment
} // namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.Lte
