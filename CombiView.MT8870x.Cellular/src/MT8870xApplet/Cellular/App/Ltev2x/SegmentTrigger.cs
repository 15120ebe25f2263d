/*
 * Holds the trigger settings of the vehicle-to-everything screen (source, level, delay, timeout
 * and minimum gap) as bindable properties. LoadInstrumentInfo reads each setting from the
 * instrument through VisaLtev2x and assigns it through the matching property, which refreshes the
 * panel. Per-property state flags are passed to the base class by SetPropertyStateColor, and
 * InitPropertyState resets those flags. TriggerSource must be set to a control before
 * LoadInstrumentInfo runs, because it is used without a null check.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    /// <summary>
    /// Trigger panel for the vehicle-to-everything screen. Each setter raises a change notification
    /// only when the value really changes, which avoids redundant UI refreshes.
    /// </summary>
    public class SegmentTrigger : BaseSegment
    {
        /// <summary>
        /// Backing fields start at 0, so a first load that reads 0 raises no change notification
        /// for that property.
        /// </summary>
        private int _TriggerLevel;
        private double _TriggerDelay;
        private int _TriggerTimeout;
        private double _TriggerMGap;

        #region Init Method
        public SegmentTrigger()
            : base("Trigger")
        {
        }
        #endregion

        #region Method
        #region UI Operation
        [ReNaming(DisplayedText = "Level(dB)")]
        public int TriggerLevel
        {
            get { return _TriggerLevel; }
            set 
            {
                if (_TriggerLevel != value)
                {
                    _TriggerLevel = value;
                    // The lambda tells the base class which property changed, so the notification
                    // follows the property if it is renamed.
                    OnPropertyChanged(() => TriggerLevel);
                }
            }
        }
        /// <summary>
        /// The attribute arguments shape the numeric entry control for the delay field.
        /// </summary>
        [NumericEntryAttribute(3, 1)]
        [ReNaming(DisplayedText = "Delay(ms)")]
        public double TriggerDelay
        {
            get { return _TriggerDelay; }
            set 
            { 
                // Doubles are compared exactly, so a reading of 0.1000001 against a stored 0.1
                // counts as a change and notifies.
                if (_TriggerDelay != value)
                {
                    _TriggerDelay = value;
                    OnPropertyChanged(() => TriggerDelay);
                }                
            }
        }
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
        [NumericEntryAttribute(1, 1)]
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

        #region TriggerSource
        /// <summary>
        /// Trigger Source.
        /// </summary>
        public SpecificAnalysisControl TriggerSource
        {
            // Auto-property: assigning a new control raises no change notification, unlike the
            // numeric properties above.
            get; set;
        }
        #endregion

        #endregion
        #endregion

        #region Property
        #region state
        /// <summary>
        /// Each flag picks the state colour of its property in SetPropertyStateColor.
        /// InitPropertyState sets them all back to true.
        /// </summary>
        public bool TriggerSourceState = true;
        public bool TriggerLevelState = true;
        public bool TriggerDelayState = true;
        public bool TriggerTimeoutState = true;
        public bool TriggerMGapState = true;
        #endregion
        #endregion

        #region Override
        public override void SetPropertyStateColor()
        {
            // Each call pairs a property with its own flag. A new flag value takes effect on
            // screen only when this method runs.
            SetPropertyStateColor(() => TriggerSource, TriggerSourceState);
            SetPropertyStateColor(() => TriggerLevel, TriggerLevelState);
            SetPropertyStateColor(() => TriggerDelay, TriggerDelayState);
            SetPropertyStateColor(() => TriggerTimeout, TriggerTimeoutState);
            SetPropertyStateColor(() => TriggerMGap, TriggerMGapState);
        }

        public override void InitPropertyState()
        {
            // Resetting the flags does not recolour anything. SetPropertyStateColor must run
            // afterwards for the display to match.
            TriggerSourceState = true;
            TriggerLevelState = true;
            TriggerDelayState = true;
            TriggerTimeoutState = true;
            TriggerMGapState = true;

        }
        #endregion

        #region Protected Method
        public void LoadSettings()
        {
        }
        public void LoadInstrumentInfo()
        {
            // The source is chosen by value, so a reply that matches no item depends on how
            // SelectItemByValue handles a missing value.
            TriggerSource.SelectItemByValue(VisaLtev2x.GetTriggerSource());
            // Each reading is converted to the property's type and goes through the setter. A
            // value equal to the current one is stored without a notification.
            TriggerLevel = VisaLtev2x.GetTriggerLevel().ToInt();
            TriggerDelay = VisaLtev2x.GetTriggerDelay().ToDouble();
            TriggerTimeout = VisaLtev2x.GetTriggerTimeout().ToInt();
            TriggerMGap = VisaLtev2x.GetTriggerMGap().ToDouble();
        }
        #endregion
    }
}
