/*
 * Holds the TX-FM measurement settings as bindable properties and keeps the RDS result display on
 * the given panel in step with them. The constructor builds the trigger, storage and
 * audio-modulation selectors and one filter segment per channel. Only after that does it subscribe
 * to its own PropertyChanged event. Each numeric setter stores its field and then raises
 * PropertyChanged. A change to RDSAnalysis is routed through the handler to the panel's RDS
 * redraw.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    /// <summary>
    /// TX-FM measurement settings; the panel is kept so that RDS result display follows the
    /// RDSAnalysis setting.
    /// </summary>
    public class SegmentTxFm : BaseSegment
    {
        private PanelFmAudio _p;
        public SegmentTxFm(PanelFmAudio p)
            : base("TX-FM")
        {
            // The panel is stored before the handler is subscribed, so it is already set whenever
            // an RDSAnalysis change reaches the handler.
            _p = p;
            
            // Each added item pairs a display text with the value sent to the instrument, for
            // example "FreeRun" maps to "FREERUN".
            this.TriggerSource = Ar2ComboBox.Create("Trigger Source", null);
            ExSpecificAnalysisControl.AddItem(this.TriggerSource, "FreeRun", "FREERUN");
            ExSpecificAnalysisControl.AddItem(this.TriggerSource, "PWR", "PWR");
            ExSpecificAnalysisControl.SelectFirstItem(this.TriggerSource);

            // Selecting the first item makes the first level offered by the shared selector the
            // default, just as the source and timeout selectors do.
            this.TriggerLevel = TriggerUtil.CreateLevelSelector("Trigger Level(dB)");
            ExSpecificAnalysisControl.SelectFirstItem(this.TriggerLevel);

            // Integer choices from 1 to 60 seconds; selecting the first item makes 1 s the
            // default.
            this.TriggerTimeout = Ar2ComboBox.CreateIntSelector("Trigger Timeout(s)", 1, 60);
            ExSpecificAnalysisControl.SelectFirstItem(this.TriggerTimeout);

            // These two selectors get no explicit default here, so their initial selection is
            // whatever the shared factories set.
            this.StorageMode = UiUtil.CreateStorageMode();
            this.AudioModulation = UiUtil.CreateAudioModulation();

            // Each channel gets its own filter instance. These are auto-properties, so assigning
            // them raises no PropertyChanged.
            LeftFilter = new SegmentTxFilter();
            RightFilter = new SegmentTxFilter();
            
            // Subscribing last means no setup step in the constructor can reach the redraw
            // handler.
            this.PropertyChanged += SegmentPropertyChanged;
        }

        private void SegmentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Matches the literal property name raised by OnPropertyChanged for RDSAnalysis;
            // renaming that property breaks the redraw.
            if (e.PropertyName == "RDSAnalysis")
            {
                // The current selector is passed as is; it stays null until RDSAnalysis is first
                // assigned, since the constructor never sets it.
                _p.RedrawRdsResult(RDSAnalysis);
            }
        }

        #region Property

        private double _Frequency;
        [NumericEntry(6, 1)]
        [ReNaming(DisplayedText = "Frequency(MHz)")]
        public double Frequency
        {
            get { return _Frequency; }
            set
            {
                _Frequency = value;
                // There is no equality check, so assigning the same value still raises
                // PropertyChanged. Listeners see the new value because the field is stored first.
                OnPropertyChanged(() => this.Frequency);
            }
        }

        private double _InputLevel;
        [NumericEntry(1, 1)]
        [ReNaming(DisplayedText="Input Level")]
        public double InputLevel
        {
            get { return _InputLevel; }
            set
            {
                _InputLevel = value;
                OnPropertyChanged(() => this.InputLevel);
            }
        }

        /// <summary>
        /// Fixed analysis span; it is hidden from the screen and has no setter.
        /// </summary>
        [DoNotDisplay]
        public string Span { get { return "25MHz"; } }


        private double _Obw;
        [NumericEntry(1)]
        [ReNaming(DisplayedText = "Occupied Bandwidth Ratio(%)")]
        public double Obw
        {
            get { return _Obw; }
            set
            {
                _Obw = value;
                OnPropertyChanged(() => this.Obw);
            }
        }


        public SpecificAnalysisControl TriggerSource { get; set; }
        public SpecificAnalysisControl TriggerLevel { get; set; }

        private double _TriggerDelay;
        [NumericEntry(3)]
        [ReNaming(DisplayedText = "Trigger Delay(ms)")]
        public double TriggerDelay
        {
            get { return _TriggerDelay; }
            set
            {
                _TriggerDelay = value;
                OnPropertyChanged(() => this.TriggerDelay);
            }
        }

        public SpecificAnalysisControl TriggerTimeout { get; set; }

        public SpecificAnalysisControl StorageMode { get; set; }

        /// <summary>
        /// This is computed from the StorageMode selection on every read and raises no change
        /// notification of its own. For example, a selected value of "Average" yields true.
        /// </summary>
        [DoNotDisplay]
        public bool StorageModeIsAverage
        {
            get
            {
                // Compares without regard to case. A null selected value throws here.
                return ExSpecificAnalysisControl.SelectedValue(StorageMode).ToString().ToUpper().Equals("AVERAGE");
            }
        }

        /// <summary>
        /// Unlike the other settings, this one has no ReNaming display text.
        /// </summary>
        private double _StorageCount;
        [NumericEntry(0)]
        public double StorageCount
        {
            get { return _StorageCount; }
            set
            {
                _StorageCount = value;
                OnPropertyChanged(() => this.StorageCount);
            }
        }

        public SpecificAnalysisControl AudioModulation { get; set; }

        [ReNaming(DisplayedText = "Left-Channel")]
        public SegmentTxFilter LeftFilter { get; set; }
        
        [ReNaming(DisplayedText = "Right-Channel")]
        public SegmentTxFilter RightFilter { get; set; }

        /// <summary>
        /// Setting this raises PropertyChanged with the name "RDSAnalysis", which is the only
        /// property name SegmentPropertyChanged acts on.
        /// </summary>
        private OnOffSelector _RDSAnalysis;
        public OnOffSelector RDSAnalysis
        {
            get { return _RDSAnalysis; }
            set
            {
                _RDSAnalysis = value;
                OnPropertyChanged(() => this.RDSAnalysis);
            }
        }

        #endregion // Property
    }
}
