/*
 * Keeps analog RX audio tone settings (on/off, frequency and level) per AF tone number in
 * ToneInfos. The tone number itself lives in a ToneNumberSelector bound to _ToneNumberRealation.
 * Editing any of the three tone properties writes all three current values into the entry for the
 * selected number. When the selection changes, the optional load callback runs first. The stored
 * entry for the new number is then copied back into the fields, and notifications are raised
 * without writing back to the dictionary.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using System.ComponentModel;
using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    class SegmentRxAudioChannel : BaseSegment
    {

        /// <summary>
        /// AFトーンレベル状態
        /// </summary>
        private string _AfToneLevelStatus;
        /// <summary>
        /// The setter raises a notification on every assignment, with no equality check; code
        /// outside the class sets it through SetAFToneLevelStatus.
        /// </summary>
        [ReNaming(DisplayedText = "AF Tone Level Status")]
        public string AfToneLevelStatus
        {
            get
            {
                return _AfToneLevelStatus;
            }
            protected set
            {
                _AfToneLevelStatus = value;
                OnPropertyChanged(() => AfToneLevelStatus);
            }
        }

        public void SetAFToneLevelStatus(string status)
        {
            AfToneLevelStatus = status;
        }

        /// <summary>
        /// AFトーン番号
        /// </summary>
        [DoNotDisplay]
        public int AfToneNumber
        {
            // There is no backing field; the value is read from and written to the selector. The
            // cast throws if AfToneNumberSelector has been replaced with a control of another
            // type.
            set
            {
                ((ToneNumberSelector)AfToneNumberSelector).SelectItemByValue(value);
            }
            get
            {
                return ((ToneNumberSelector)AfToneNumberSelector).SelectedValue();
            }
        }


        /// <summary>
        /// This is the selector's data context; its PropertyChanged event is what triggers
        /// reloading the tone fields.
        /// </summary>
        private ToneNumberRealation _ToneNumberRealation = new ToneNumberRealation(); 
        public SpecificAnalysisControl AfToneNumberSelector
        {
            get;
            set;
        }


        private OnOffSelector _AFTone;
        [ReNaming(DisplayedText = "AF Tone")]
        public OnOffSelector AFTone
        {
            get
            {
                return _AFTone;
            }
            set
            {
                // Assigning the same OnOffSelector reference returns early, so neither the
                // dictionary write nor the notification happens.
                if (_AFTone == value)
                {
                    return;
                }
                _AFTone = value;
                // The dictionary is updated before the notification, so listeners already see the
                // new value stored under the current tone number.
                _SetToneInfo2Dictionary();
                OnPropertyChanged(() => AFTone);
            }
        }

        /// <summary>
        /// AFトーン周波数
        /// </summary>
        private double _AfToneFrequency;
        [NumericEntry(2)]
        [ReNaming(DisplayedText = "AF Tone Frequency(Hz)")]
        public double AfToneFrequency
        {
            get
            {
                return _AfToneFrequency;
            }
            set
            {
                if (_AfToneFrequency == value)
                {
                    return;
                }
                _AfToneFrequency = value;
                _SetToneInfo2Dictionary();
                OnPropertyChanged(() => AfToneFrequency);
            }
        }

        /// <summary>
        /// AFトーンレベル
        /// </summary>
        private double _AfToneLevel;
        [NumericEntry(2)]
        [ReNaming(DisplayedText = "AF Tone Level(mVp)")]
        public double AfToneLevel
        {
            get
            {
                return _AfToneLevel;
            }
            set
            {
                if (_AfToneLevel == value)
                {
                    return;
                }
                _AfToneLevel = value;
                _SetToneInfo2Dictionary();
                OnPropertyChanged(() => AfToneLevel);
            }
        }

        /// <summary>
        /// Keyed by tone number; entries come from AddToneInfo or are created on first edit by
        /// _SetToneInfo2Dictionary.
        /// </summary>
        public Dictionary<int,ToneInfo> ToneInfos = new Dictionary<int, ToneInfo>();

        public SegmentRxAudioChannel()
            : base("RX-Audio(Analog):Channel")
        {

            // Tone 1 is selected before the handler is attached, so this initial selection never
            // reaches _DataContextPropertyChanged.
            AfToneNumberSelector = new ToneNumberSelector(_ToneNumberRealation, "AfToneNumberSelector", "AF Tone Number");
            ((ToneNumberSelector)AfToneNumberSelector).SelectItemByValue(1);

            _ToneNumberRealation.PropertyChanged += new PropertyChangedEventHandler(_DataContextPropertyChanged);
        }

        private Action _LoadParameterFunc;

        public void SetLoadSettingsFunc(Action func)
        {
            _LoadParameterFunc = func;
        }

        /// <summary>
        /// With no callback set, this does nothing.
        /// </summary>
        public void LoadSettings()
        {
            if (_LoadParameterFunc == null)
            {
                return;
            }
            _LoadParameterFunc.Invoke();
        }

        void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The load callback runs before the lookup, so it can fill ToneInfos, for example
            // through AddToneInfo, for the newly selected number.
            LoadSettings();
            // When the new number has no entry, the fields keep the previous tone's values; no
            // entry is created until one of the three setters runs.
            if(!ToneInfos.ContainsKey(AfToneNumber))
            {
                return;
            }

            var info = ToneInfos[AfToneNumber];
            // The fields are assigned directly rather than through the setters, so
            // _SetToneInfo2Dictionary is not called and the equality checks are skipped; each
            // notification is raised by hand instead.
            _AFTone = info.Tone;
            this.OnPropertyChanged(() => AFTone);

            _AfToneFrequency = info.Frequency;
            this.OnPropertyChanged(() => AfToneFrequency);

            _AfToneLevel = info.ToneLevel;
            this.OnPropertyChanged(() => AfToneLevel);
        }
        /// <summary>
        /// An entry with the same ToneNumber is replaced rather than causing a duplicate-key
        /// exception.
        /// </summary>
        public void AddToneInfo(ToneInfo ti)
        {
            if (ToneInfos.ContainsKey(ti.ToneNumber))
            {
                ToneInfos[ti.ToneNumber] = ti;
                return;
            }
            ToneInfos.Add(ti.ToneNumber, ti);
        }
        /// <summary>
        /// All three current values are copied, whichever one changed. For example, with tone 3
        /// selected, setting the frequency to 1000 stores Frequency 1000 under key 3, along with
        /// the current AFTone and AfToneLevel.
        /// </summary>
        private void _SetToneInfo2Dictionary()
        {
            ToneInfo info;
            if (ToneInfos.ContainsKey(AfToneNumber))
            {
                info = ToneInfos[AfToneNumber];
            }
            else
            {
                // The first edit for a tone number that has no entry creates a new entry for it.
                info = new ToneInfo();
                ToneInfos.Add(AfToneNumber, info);
            }
            info.Tone = AFTone;
            info.Frequency = AfToneFrequency;
            info.ToneLevel = AfToneLevel;
        }
    }
}
