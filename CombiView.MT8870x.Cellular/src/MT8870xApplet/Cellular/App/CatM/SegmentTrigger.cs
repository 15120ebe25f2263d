/*
 * Trigger settings segment for Category M: a source selector plus level, delay and timeout values,
 * each of which raises a change notification only when the value differs. LoadInstrumentInfo fills
 * them from VisaCatM queries. The four public State flags hold a state for each setting:
 * InitPropertyState sets them all back to true, and SetPropertyStateColor passes each one to the
 * base to colour its control.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentTrigger : BaseSegment
    {
        private int _TriggerLevel;
        private double _TriggerDelay;
        private int _TriggerTimeout;

        /// <summary>
        /// These are plain public fields, so changing one raises no notification; the colours
        /// change only when SetPropertyStateColor is called.
        /// </summary>
        public bool TriggerSourceState = true;
        public bool TriggerLevelState = true;
        public bool TriggerDelayState = true;
        public bool TriggerTimeoutState = true;

        public SegmentTrigger()
            : base("Trigger")
        {
        }

        /// <summary>
        /// The constructor leaves this unset, so it must be assigned before LoadInstrumentInfo,
        /// which calls SelectItemByValue on it.
        /// </summary>
        public SpecificAnalysisControl TriggerSource { get; set; }


        [ReNaming(DisplayedText = "Level(dB)")]
        public int TriggerLevel
        {
            get { return this._TriggerLevel; }
            set
            {
                if (this._TriggerLevel != value)
                {
                    this._TriggerLevel = value;
                    OnPropertyChanged(() => this.TriggerLevel);
                }
            }
        }

        [NumericEntry(3, 1.0)]
        [ReNaming(DisplayedText = "Delay(ms)")]
        public double TriggerDelay
        {
            get { return this._TriggerDelay; }
            set
            {
                if (this._TriggerDelay != value)
                {
                    this._TriggerDelay = value;
                    OnPropertyChanged(() => this.TriggerDelay);
                }
            }
        }

        [ReNaming(DisplayedText = "Timeout(s)")]
        public int TriggerTimeout
        {
            get { return this._TriggerTimeout; }
            set
            {
                if (this._TriggerTimeout != value)
                {
                    this._TriggerTimeout = value;
                    OnPropertyChanged(() => this.TriggerTimeout);
                }
            }
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.TriggerSource, this.TriggerSourceState);
            this.SetPropertyStateColor(() => this.TriggerLevel, this.TriggerLevelState);
            this.SetPropertyStateColor(() => this.TriggerDelay, this.TriggerDelayState);
            this.SetPropertyStateColor(() => this.TriggerTimeout, this.TriggerTimeoutState);
        }

        public override void InitPropertyState()
        {
            this.TriggerSourceState = true;
            this.TriggerLevelState = true;
            this.TriggerDelayState = true;
            this.TriggerTimeoutState = true;
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
            this.TriggerSource.SelectItemByValue(VisaCatM.GetTriggerSource());
            this.TriggerLevel = VisaCatM.GetTriggerLevel().ToInt();
            this.TriggerDelay = VisaCatM.GetTriggerDelay().ToDouble();
            this.TriggerTimeout = VisaCatM.GetTriggerTimeout().ToInt();
        }
    }
}
