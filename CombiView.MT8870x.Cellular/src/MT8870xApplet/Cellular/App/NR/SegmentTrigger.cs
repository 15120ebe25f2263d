/*
 * Holds the NR trigger settings for one segment. The source is a selection control; level, delay,
 * timeout and minimum gap are typed properties that raise a change notification only when the
 * value actually differs. LoadInstrumentInfo reads each value from the instrument as text and
 * converts it to the property's type. Each state flag is paired with its property in
 * SetPropertyStateColor, and InitPropertyState resets every flag to true.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    /// <summary> ブロック(SegmentTrigger)を表現するクラス </summary>
    public class SegmentTrigger : BaseSegment
    {
        /// <summary>
        /// There is one flag per property, in the same order as the calls in SetPropertyStateColor;
        /// all five start true.
        /// </summary>
        public bool TriggerSourceState = true;
        public bool TriggerLevelState = true;
        public bool TriggerDelayState = true;
        public bool TriggerTimeoutState = true;
        public bool TriggerMGapState = true;


        public SegmentTrigger()
            : base( "Trigger" )
        {
        }

        #region プロパティ

        /// <summary>
        /// This is a plain auto-property with no notification. Loading from the instrument changes
        /// its selected item through SelectItemByValue rather than replacing the control.
        /// </summary>
        public SpecificAnalysisControl TriggerSource { get; set; }

        int        _TriggerLevel;
        [ReNaming(DisplayedText = "Level(dB)")]
        public int TriggerLevel
        {
            get { return _TriggerLevel; }
            set 
            {
                // The equality check stops a reassignment of the same level from raising a change
                // event.
                if (_TriggerLevel != value)
                {
                    _TriggerLevel = value;
                    OnPropertyChanged(() => TriggerLevel);
                }
            }
        }

        double _TriggerDelay;
        [ReNaming(DisplayedText = "Delay(ms)")]
        [NumericEntry(3, 1.0)]
        public double TriggerDelay
        {
            get { return _TriggerDelay; }
            set 
            {
                // This is an exact double comparison, so a reloaded delay that differs only in its
                // last bit still counts as a change and raises the event.
                if (_TriggerDelay != value)
                {
                    _TriggerDelay = value;
                    OnPropertyChanged(() => TriggerDelay);
                }
            }
        }

        int _TriggerTimeout;
        [ReNaming(DisplayedText = "Timeout(s)")]
        public int TriggerTimeout
        {
            get { return _TriggerTimeout; }
            set 
            {
                if (_TriggerTimeout != value)
                {
                    _TriggerTimeout = value;
                    OnPropertyChanged(() => TriggerTimeout);
                }
            }
        }

        double _TriggerMGap;
        [NumericEntry(1, 1.0)]
        [ReNaming(DisplayedText = "Minimum Trigger Gap(ms)")]
        public double TriggerMGap
        {
            get { return _TriggerMGap; }
            set 
            {
                if (_TriggerMGap != value)
                {
                    _TriggerMGap = value;
                    OnPropertyChanged(() => TriggerMGap);
                }
            }
        }

        #endregion

        #region ユーザーインターフェース

        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => TriggerSource, TriggerSourceState);
            SetPropertyStateColor(() => TriggerLevel, TriggerLevelState);
            SetPropertyStateColor(() => TriggerDelay, TriggerDelayState);
            SetPropertyStateColor(() => TriggerTimeout, TriggerTimeoutState);
            SetPropertyStateColor(() => TriggerMGap, TriggerMGapState);
        }

        public override void InitPropertyState()
        {
            TriggerSourceState = true;
            TriggerLevelState = true;
            TriggerDelayState = true;
            TriggerTimeoutState = true;
            TriggerMGapState = true;
        }

        public void LoadSettings()
        {
        }

        /// <summary> インスツルメントから設定情報を変数に取り込みます </summary>
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectItemByValue( TriggerSource, VisaNR.GetTriggerSource() );
            TriggerLevel   = ExString.ToInt   (VisaNR.GetTriggerLevel());
            TriggerDelay   = ExString.ToDouble(VisaNR.GetTriggerDelay());
            TriggerTimeout = ExString.ToInt   (VisaNR.GetTriggerTimeout());
            TriggerMGap    = ExString.ToDouble(VisaNR.GetTriggerMGap());
        }

        #endregion
    }
}
