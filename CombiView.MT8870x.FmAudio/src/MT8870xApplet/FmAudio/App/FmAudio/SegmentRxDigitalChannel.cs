/*
 * Holds the settings for one RX digital audio channel. Each AF tone number keeps its own on/off
 * state, frequency and level in ToneInfos. Editing any of the three values writes all three into
 * the entry for the currently selected tone number. Switching the tone number first runs the
 * optional load callback and then copies that number's saved values back into the fields and
 * raises change notifications. A number without an entry leaves the fields as they were.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    public class SegmentRxDigitalChannel : BaseSegment
    {
        /// <summary>
        /// Save tone info. (key=ToneNumber, value=ToneInfo)
        /// </summary>
        public Dictionary<int, ToneInfo> ToneInfos = new Dictionary<int, ToneInfo>();

        /// <summary>
        /// Adds the entry or replaces the one already stored under the same tone number.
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
        /// Set tone info from UI values
        /// and save it into dictionary with ToneNumber key.
        /// </summary>
        private void _SetToneInfo2Dictionary()
        {
            ToneInfo ti;
            
            if (this.ToneInfos.ContainsKey(AfToneNumber))
            {
                ti = this.ToneInfos[AfToneNumber];
            }
            else
            {
                ti = new ToneInfo();
                this.ToneInfos.Add(AfToneNumber, ti);
            }

            ti.Tone = this.AFTone;
            ti.Frequency = this.AfToneFrequency;
            ti.ToneLevel = this.AfToneLevel;
        }

        /// <summary>
        /// The _ToneNumberRealation field initializer runs before this body, so the selector and
        /// the subscription share the same live object. Tone number 1 is selected at start.
        /// </summary>
        public SegmentRxDigitalChannel()
            : base("RX-Audio(Digital):Channel")
        {
            this.AfToneNumberSelector = new ToneNumberSelector(_ToneNumberRealation, "AfToneNumberSelector", "AF Tone Number");
            ((ToneNumberSelector)this.AfToneNumberSelector).SelectItemByValue(1);

            this._ToneNumberRealation.PropertyChanged += new PropertyChangedEventHandler(_DataContextPropertyChanged);
        }

        private string _AfToneLevelStatus;
        [ReNaming(DisplayedText = "AF Tone Level Status")]
        public string AfToneLevelStatus
        {
            get { return _AfToneLevelStatus; }
            // The setter is protected, so outside code changes the status only through
            // SetAFToneLevelStatus, which still raises the notification.
            protected set
            {
                _AfToneLevelStatus = value;
                this.OnPropertyChanged(() => this.AfToneLevelStatus);
            }
        }

        public void SetAFToneLevelStatus(string status)
        {
            AfToneLevelStatus = status;
        }

        private ToneNumberRealation _ToneNumberRealation = new ToneNumberRealation();

        [DoNotDisplay]
        public int AfToneNumber
        {
            // Assumes AfToneNumberSelector holds a ToneNumberSelector. Any other control assigned
            // to the property makes this cast throw.
            get
            {
                return ((ToneNumberSelector)AfToneNumberSelector).SelectedValue();
            }
            set
            {
                ((ToneNumberSelector)AfToneNumberSelector).SelectItemByValue(value);
            }
        }

        public SpecificAnalysisControl AfToneNumberSelector { get; set; }

        private OnOffSelector _AFTone;
        [ReNaming(DisplayedText = "AF Tone")]
        public OnOffSelector AFTone
        {
            get { return _AFTone; }
            // An unchanged value returns early, so saving and notifying happen only on a real
            // change.
            set 
            {
                if (_AFTone == value)
                {
                    return;
                }

                _AFTone = value;
                _SetToneInfo2Dictionary();
                OnPropertyChanged(() => this.AFTone);
            }
        }
        
        private double _AfToneFrequency;
        [ReNaming(DisplayedText = "AF Tone Frequency(Hz)")]
        [NumericEntry(2)]
        public double AfToneFrequency
        {
            get { return _AfToneFrequency; }
            set
            {
                if (_AfToneFrequency == value)
                {
                    return;
                }
                _AfToneFrequency = value;
                _SetToneInfo2Dictionary();
                OnPropertyChanged(() => this.AfToneFrequency);
            }
        }

        private double _AfToneLevel;
        [ReNaming(DisplayedText="AF Tone Level(dBFS)")]
        [NumericEntry(1)]
        public double AfToneLevel
        {
            get { return _AfToneLevel; }
            set
            {
                if (_AfToneLevel == value)
                {
                    return;
                }

                _AfToneLevel = value;
                _SetToneInfo2Dictionary();
                OnPropertyChanged(() => this.AfToneLevel);
            }
        }

        /// <summary>
        /// An optional callback that LoadSettings runs. While it is unset, LoadSettings does
        /// nothing.
        /// </summary>
        private Action _LoadParameterFunc;
        
        public void SetLoadParameterFunc(Action func)
        {
            _LoadParameterFunc = func;
        }

        public void LoadSettings()
        {
            if (_LoadParameterFunc == null)
            {
                return;
            }

            _LoadParameterFunc();

        }

        /// <summary>
        /// Runs after the tone number selection changes. LoadSettings comes first so the callback
        /// can fill ToneInfos before the lookup.
        /// </summary>
        private void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LoadSettings();
            if (!ToneInfos.ContainsKey(AfToneNumber))
            {
                return;
            }
            
            ToneInfo ti = ToneInfos[AfToneNumber];

            // The backing fields are set directly because the setters call
            // _SetToneInfo2Dictionary. After the tone was set, that call would copy the previous
            // number's frequency and level into this same entry before they were read.
            _AFTone = ti.Tone;
            OnPropertyChanged(() => this.AFTone);

            _AfToneFrequency = ti.Frequency;
            OnPropertyChanged(() => this.AfToneFrequency);

            _AfToneLevel = ti.ToneLevel;
            OnPropertyChanged(() => this.AfToneLevel);
            
        }
    }
}
