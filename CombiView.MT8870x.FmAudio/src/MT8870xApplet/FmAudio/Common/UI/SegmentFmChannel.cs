/*
 * Keeps a separate FM tone setting (on/off selector, frequency and deviation) for each tone number
 * and shows the one for the number currently selected. Editing any of the three properties copies
 * all three current values into the entry for the selected number. When the number-relation object
 * raises PropertyChanged, the stored entry is loaded back and the three properties are
 * re-announced. Loading saved parameters is delegated to an action supplied from outside.
 */
using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

    internal class SegmentFmChannel : BaseSegment
    {
        private OnOffSelector _AFTone;
        private double _AfToneFrequency;
        private double _AfToneDeviation;
        private Action _LoadParameterFunc;

        /// <summary>
        /// Keyed by tone number; the ToneInfo objects are shared, so later property edits change
        /// the object that was stored, not a copy.
        /// </summary>
        public Dictionary<int, ToneInfo> ToneInfos = new Dictionary<int, ToneInfo>();

        private ToneNumberRealation _ToneNumberRealation = new ToneNumberRealation();

        public SegmentFmChannel()
            : base("RX-FM:FM Signal Generator:Channel")
        {
            // Value 1 is selected before the handler is subscribed, so building the segment does
            // not run the reload handler.
            this.AfToneNumberSelector = new ToneNumberSelector(this._ToneNumberRealation, "AfToneNumberSelector", "FM AF Number");
            ((ToneNumberSelector)this.AfToneNumberSelector).SelectItemByValue(1);
            this._ToneNumberRealation.PropertyChanged += this._DataContextPropertyChanged;
        }

        /// <summary>
        /// A duplicate tone number replaces the earlier entry instead of throwing.
        /// </summary>
        public void AddToneInfo(ToneInfo ti)
        {
            if (this.ToneInfos.ContainsKey(ti.ToneNumber))
            {
                this.ToneInfos[ti.ToneNumber] = ti;
            }
            else
            {
                this.ToneInfos.Add(ti.ToneNumber, ti);
            }
        }

        /// <summary>
        /// Creates an entry for the selected number if none exists, then overwrites all three
        /// fields. For example, with number 3 selected and AfToneFrequency set to 1000,
        /// ToneInfos[3] gets Frequency 1000 plus the current tone and deviation.
        /// </summary>
        private void _SetToneInfo2Dictionary()
        {
            ToneInfo tinfo;
            if (this.ToneInfos.ContainsKey(this.AfToneNumber))
            {
                tinfo = this.ToneInfos[this.AfToneNumber];
            }
            else
            {
                tinfo = new ToneInfo();
                this.ToneInfos.Add(this.AfToneNumber, tinfo);
            }
            tinfo.Tone = this.AFTone;
            tinfo.Frequency = this.AfToneFrequency;
            tinfo.Deviation = this.AfToneDeviation;
        }


        [DoNotDisplay]
        public int AfToneNumber
        {
            get
            {
                // The cast throws if AfToneNumberSelector has been replaced by a control that is
                // not a ToneNumberSelector.
                return ((ToneNumberSelector)this.AfToneNumberSelector).SelectedValue();
            }
            set
            {
                ((ToneNumberSelector)this.AfToneNumberSelector).SelectItemByValue(value);
            }
        }

        public SpecificAnalysisControl AfToneNumberSelector { get; set; }

        [ReNaming(DisplayedText = "FM AF Tone")]
        public OnOffSelector AFTone
        {
            get
            {
                return this._AFTone;
            }
            set
            {
                // Skipping equal values avoids a redundant dictionary write and change
                // notification.
                if (this._AFTone == value) return;
                this._AFTone = value;
                this._SetToneInfo2Dictionary();
                this.OnPropertyChanged(() => this.AFTone);
            }
        }

        [ReNaming(DisplayedText = "FM AF Tone Frequency(Hz)")]
        [NumericEntry(1)]
        public double AfToneFrequency
        {
            get
            {
                return this._AfToneFrequency;
            }
            set
            {
                if (this._AfToneFrequency == value) return;
                this._AfToneFrequency = value;
                this._SetToneInfo2Dictionary();
                this.OnPropertyChanged(() => this.AfToneFrequency);
            }
        }

        [ReNaming(DisplayedText = "FM AF Tone Deviation(Hz)")]
        [NumericEntry(1)]
        public double AfToneDeviation
        {
            get
            {
                return this._AfToneDeviation;
            }
            set
            {
                if (this._AfToneDeviation == value) return;
                this._AfToneDeviation = value;
                this._SetToneInfo2Dictionary();
                this.OnPropertyChanged(() => this.AfToneDeviation);
            }
        }

        public void SetLoadParameterFunc(Action func)
        {
            this._LoadParameterFunc = func;
        }

        public void LoadSettings()
        {
            // Does nothing until SetLoadParameterFunc has supplied an action.
            if (this._LoadParameterFunc == null) return;
            this._LoadParameterFunc();
        }

        /// <summary>
        /// 当编号发生改变时，切换控件里的值
        /// </summary>
        private void _DataContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // With no stored entry for the new number, the previous number's values stay on
            // screen.
            if (!this.ToneInfos.ContainsKey(this.AfToneNumber)) return;

            ToneInfo tinfo = this.ToneInfos[this.AfToneNumber];

            // Backing fields are written directly because the setters would save each half-updated
            // set of values into the shared entry before it had been fully read.
            this._AFTone = tinfo.Tone;
            this.OnPropertyChanged(() => this.AFTone);
            this._AfToneFrequency = tinfo.Frequency;
            this.OnPropertyChanged(() => this.AfToneFrequency);
            this._AfToneDeviation = tinfo.Deviation;
            this.OnPropertyChanged(() => this.AfToneDeviation);
        }
    }
}
