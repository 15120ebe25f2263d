/*
 * Defines the RX-FM settings segment. It holds the level and its unit choice, the frequency,
 * output, modulation and FM signal generation toggles, the FM pilot deviation, and the AM
 * modulation on/off, depth and frequency. Left and right SegmentFmChannel sub-segments are kept as
 * hidden properties. A button command opens the AF tone settings dialog for this segment. Unlike
 * SegmentRxAudioChannel, every setter here notifies on each assignment, even when the value is
 * unchanged. The constructor builds the level-unit combo box and the audio modulation control.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    class SegmentRxFm : BaseSegment
    {
        private double _Level;
        [NumericEntry(1, 1)]
        public double Level
        {
            get { return _Level; }
            // There is no equality check, so assigning the current value still raises
            // PropertyChanged.
            set
            {
                _Level = value;
                OnPropertyChanged(() => Level);
            }
        }

        public SpecificAnalysisControl LevelUnit
        {
            get;
            set;
        }

        private double _Frequency;
        [ReNaming(DisplayedText = "Frequency(MHz)")]
        [NumericEntry(6, 1)]
        public double Frequency
        {
            get { return _Frequency; }
            set
            {
                _Frequency = value;
                OnPropertyChanged(() => Frequency);
            }
        }

        private OnOffSelector _Output;
        public OnOffSelector Output
        {
            get { return _Output; }
            set
            {
                _Output = value;
                OnPropertyChanged(() => Output);
            }
        }

        private OnOffSelector _Modulation;
        public OnOffSelector Modulation
        {
            get { return _Modulation; }
            set
            {
                _Modulation = value;
                OnPropertyChanged(() => Modulation);
            }
        }

        private OnOffSelector _FMSignalGeneration;
        public OnOffSelector FMSignalGeneration
        {
            get { return _FMSignalGeneration; }
            set
            {
                _FMSignalGeneration = value;
                OnPropertyChanged(() => FMSignalGeneration);
            }
        }

        /// <summary>
        /// The private setter is never called in this class, so the value stays null; the property
        /// is shown only through its attribute text.
        /// </summary>
        [ReNaming(DisplayedText = "FM Signal Generator  ", DisplayPostfix = false)]
        public string MyProperty { get; private set; }

        public SpecificAnalysisControl AudioModulation
        {
            get;
            set;
        }

        private double _FMPilotDeviation;
        [NumericEntry(1, 1)]
        [ReNaming(DisplayedText = "FM Pilot Deviation(Hz)")]
        public double FMPilotDeviation
        {
            get { return _FMPilotDeviation; }
            set
            {
                _FMPilotDeviation = value;
                OnPropertyChanged(() => FMPilotDeviation);
            }
        }

        /// <summary>
        /// Both channels are created when the segment is created, so they are non-null unless the
        /// setter replaces them; these setters raise no notification.
        /// </summary>
        private SegmentFmChannel _LeftChannel = new SegmentFmChannel();
        [DoNotDisplay]
        public SegmentFmChannel LeftChannel
        {
            get { return _LeftChannel; }
            set { _LeftChannel = value; }
        }

        private SegmentFmChannel _RightChannel = new SegmentFmChannel();
        [DoNotDisplay]
        public SegmentFmChannel RightChannel
        {
            get { return _RightChannel; }
            set { _RightChannel = value; }
        }

        /// <summary>
        /// Binding this property shows a button with the given caption.
        /// </summary>
        [ReNaming(DisplayedText = "FM AF Tone Setting Window")]
        public ICommand FmAfToneSetting
        {
            // Each read of the property returns a new command instance wrapping the same method.
            get { return new GeneralButtonCommand(_FmAfToneSetting); }
        }
        /// <summary>
        /// CreateList receives this segment before the modal ShowDialog call, so the form is filled
        /// from the current settings before it opens.
        /// </summary>
        private void _FmAfToneSetting()
        {
            FormAfToneSetting aFormAfToneSetting = new FormAfToneSetting();
            aFormAfToneSetting.CreateList(this);
            aFormAfToneSetting.ShowDialog();
        }

        /// <summary>
        /// AM変調[ON/OFF]
        /// </summary>
        private OnOffSelector _AMSignalModulation;
        public OnOffSelector AMSignalModulation
        {
            get { return _AMSignalModulation; }
            set
            {
                _AMSignalModulation = value;
                OnPropertyChanged(() => AMSignalModulation);
            }
        }

        /// <summary>
        /// AM深度
        /// </summary>
        private double _AMDepth;
        [ReNaming(DisplayedText = "AM Depth(%)")]
        [NumericEntry(1, 1)]
        public double AMDepth
        {
            get { return _AMDepth; }
            set
            {
                _AMDepth = value;
                OnPropertyChanged(() => AMDepth);
            }
        }

        /// <summary>
        /// AM周波数
        /// </summary>
        private double _AMFrequency;
        [NumericEntry(1, 1)]
        [ReNaming(DisplayedText = "AM Frequency(Hz)")]
        public double AMFrequency
        {
            get { return _AMFrequency; }
            set
            {
                _AMFrequency = value;
                OnPropertyChanged(() => AMFrequency);
            }
        }


        public SegmentRxFm()
            : base("RX-FM")
        {
            {
                // The surrounding braces only scope the two setup steps.
                this.LevelUnit = Ar2ComboBox.Create("Level Unit");
                ExSpecificAnalysisControl.AddItem(this.LevelUnit, "dBm", "DBM");
                ExSpecificAnalysisControl.AddItem(this.LevelUnit, "dBuV(term)", "DBUVTERM");
                ExSpecificAnalysisControl.AddItem(this.LevelUnit, "dBuV(emf)", "DBUVEMF");
                // dBm becomes the initial unit because it was added first.
                ExSpecificAnalysisControl.SelectFirstItem(this.LevelUnit);
            }
            {
                // Unlike LevelUnit, this control is built by a shared helper rather than being
                // filled item by item here.
                this.AudioModulation = UiUtil.CreateAudioModulation();
            }
        }
    }
}
