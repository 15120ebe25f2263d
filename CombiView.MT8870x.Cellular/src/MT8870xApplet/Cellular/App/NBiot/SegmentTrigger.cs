/*
 * Holds the NBiot trigger settings: source, level and timeout selectors plus a numeric delay in
 * milliseconds. LoadInstrumentInfo fills all four from VisaNBiot queries. Each setting has a state
 * flag that SetPropertyStateColor applies and InitPropertyState resets to true.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    public class SegmentTrigger : BaseSegment
    {
        //UI Properties
        public SpecificAnalysisControl NbTriggerSource
        {
            get;
            set;
        }
        public SpecificAnalysisControl NbTriggerLevel
        {
            get;
            set;
        }
        [NumericEntry(3, 1)]
        [ReNamingAttribute(DisplayedText = "Delay(ms)")]
        public double NbTriggerDelay
        {
            get
            {
                return _NbTriggerDelay;
            }
            set
            {
                // Exact comparison of doubles; assigning an equal value raises no notification.
                if(_NbTriggerDelay != value)
                {
                    _NbTriggerDelay = value;
                    OnPropertyChanged(() => NbTriggerDelay);
                }
            }
        }
        private double _NbTriggerDelay;
        public SpecificAnalysisControl NbTriggerTimeout
        {
            get;
            set;
        }

        //UI Status Properties
        public bool NbTriggerSourceState = true;
        public bool NbTriggerLevelState = true;
        public bool NbTriggerDelayState = true;
        public bool NbTriggerTimeoutState = true;

        //Script Properties

        //N-API Properties

        //Constructor and Destructor
        public SegmentTrigger()
            : base("Trigger")
        {
        }

        /// <summary>
        /// Pairs each trigger setting with its own state flag, the delay included.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => NbTriggerSource, NbTriggerSourceState);
            this.SetPropertyStateColor(() => NbTriggerLevel, NbTriggerLevelState);
            this.SetPropertyStateColor(() => NbTriggerDelay, NbTriggerDelayState);
            this.SetPropertyStateColor(() => NbTriggerTimeout, NbTriggerTimeoutState);
        }

        public override void InitPropertyState()
        {
            NbTriggerSourceState = true;
            NbTriggerLevelState = true;
            NbTriggerDelayState = true;
            NbTriggerTimeoutState = true;
        }

        public void LoadSettings()
        {

        }

        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectItemByValue(NbTriggerSource, VisaNBiot.GetNbTriggerSource());
            ExSpecificAnalysisControl.SelectItemByValue(NbTriggerLevel, VisaNBiot.GetNbTriggerLevel());
            NbTriggerDelay = ExString.ToDouble(VisaNBiot.GetNbTriggerDelay());
            ExSpecificAnalysisControl.SelectItemByValue(NbTriggerTimeout, VisaNBiot.GetNbTriggerTimeout());
        }
    }
}
