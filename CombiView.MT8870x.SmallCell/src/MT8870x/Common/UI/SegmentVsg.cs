/*
 * Backs a signal-generator panel whose level, frequency, output and modulation are mirrored
 * between UI properties and the instrument over VISA. LoadInstrumentInfo runs the inherited
 * waveform-setting load through ExecuteModeScpi, then queries the four values back into the
 * properties. ApplySetting writes them in a fixed order and stops at the first failed write. Each
 * write's outcome lands in a matching State flag, which SetPropertyStateColor shows on the panel
 * and InitPropertyState resets to true. The three selector controls exposed here are the base
 * class's own instances.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using UI = Rendalor.SELNOVAN.CombiView.UI;

    public class SegmentVsg : BaseSegmentArb
    {
        /// <summary>
        /// Outcome flags of the last ApplySetting, one per property. They start true, only
        /// ApplySetting lowers them and only InitPropertyState resets them.
        /// </summary>
        public bool LevelState = true;
        public bool FrequencyState = true;
        public bool OutPutState = true;
        public bool ModulationState = true;

        private double _Level;
        [UI.NumericEntry(1, 1, false)]
        [UI.ReNaming(DisplayedText = "Level (dBm)")]
        public double Level
        {
            get { return _Level; }
            set
            {
                // Exact double comparison, so any differing value, however small, raises a
                // notification.
                if (_Level != value)
                {
                    _Level = value;
                    OnPropertyChanged(()=>this.Level);
                }
            }
        }

        private double _Frequency;
        [UI.ReNaming(DisplayedText = "Frequency (MHz)")]
        [UI.NumericEntry(6, 1, false)]
        public double Frequency
        {
            get { return _Frequency; }
            set {
                if (_Frequency != value)
                {
                    _Frequency = value;
                    OnPropertyChanged(()=>this.Frequency);
                }
            }
        }

        private OnOffSelector _OutPut;
        [UI.ReNaming(DisplayedText = "Output")]
        public OnOffSelector OutPut
        {
            get { return _OutPut; }
            set {
                if (_OutPut != value)
                {
                    _OutPut = value;
                    OnPropertyChanged(()=>this.OutPut);
                }
            }
        }

        private OnOffSelector _Modulation;
        [UI.ReNaming(DisplayedText = "Modulation")]
        public OnOffSelector Modulation
        {
            get { return _Modulation; }
            set {
                if (_Modulation != value)
                {
                    _Modulation = value;
                    OnPropertyChanged(()=>this.Modulation);
                }
            }
        }

        /// <summary>
        /// Each read of the property builds a new command object that wraps RefreshWaveformList, so
        /// nothing is cached between reads.
        /// </summary>
        [UI.ReNaming(DisplayedText = "Refresh waveform file list")]
        public System.Windows.Input.ICommand ButtonReadWaveformList
        {
            get
            {
                return new Command.GeneralButtonCommand(RefreshWaveformList);
            }
        }

        public UI.SpecificAnalysisControl WaveformList { get; set; }

        [UI.ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public System.Windows.Input.ICommand ButtonLoadWaveform
        {
            get
            {
                return new Command.GeneralButtonCommand(LoadWaveform);
            }
        }

        public UI.SpecificAnalysisControl FileSelector { get; set; }

        public UI.SpecificAnalysisControl PatternSelector { get; set; }

        [UI.ReNaming(DisplayedText = "Set pattern")]
        public System.Windows.Input.ICommand ButtonSelectPattern
        {
            get
            {
                return new Command.GeneralButtonCommand(SelectPattern);
            }
        }
        
        /// <summary>
        /// The exposed controls are the same objects as the base class's protected selectors,
        /// assigned once here.
        /// </summary>
        public SegmentVsg()
            : base("Vector Signal Generator")
        {
            WaveformList = base._RemoteFileSelector;
            FileSelector = base._ArbWaveformSelector;
            PatternSelector = base._PatternSelector;
        }

        /// <summary>
        /// Order matters: waveform settings load first, then the four values are read.
        /// GetSettingValue's bool result is discarded.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            LoadPackageSetting();
            GetSettingValue();
        }

        /// <summary>
        /// Queries are chained, and each runs only if the previous one succeeded. A failed query
        /// leaves its property and all later ones unchanged, and the method returns true in every
        /// case.
        /// </summary>
        private bool GetSettingValue()
        {
            bool isOk = true;

            string val;
            isOk = Visa.VisaMain.Query("RXFREQ?", out val);
            if (isOk)
            {
                // The instrument reports hertz and the panel shows megahertz, e.g. "2140000000"
                // becomes 2140. double.Parse uses the invariant culture and throws on text it
                // cannot read.
                Frequency = double.Parse(val, System.Globalization.CultureInfo.InvariantCulture) / 1000000;
                isOk = Visa.VisaMain.Query("OLVL?", out val);
                if (isOk)
                {
                    Level = double.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
                    isOk = Visa.VisaMain.Query("LVL?", out val);
                    if (isOk)
                    {
                        // Only the exact text ON gives On. Anything else, such as "on" or "ON"
                        // with trailing whitespace, maps to Off.
                        OutPut = (val == "ON") ? OnOffSelector.On : OnOffSelector.Off;
                        isOk = Visa.VisaMain.Query("MOD?", out val);
                        if (isOk)
                        {
                            Modulation = (val == "ON") ? OnOffSelector.On : OnOffSelector.Off;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes frequency, level, modulation and output in that order, storing each result in its
        /// State flag. After the first failure the remaining writes are skipped, their flags keep
        /// their earlier values, and the result of the last write attempted is returned.
        /// </summary>
        public bool ApplySetting()
        {
            bool isOk = true;

            // Invariant culture keeps the decimal point under any locale, e.g. 2140.5 is sent as
            // "RXFREQ 2140.5MHZ".
            isOk = Visa.VisaMain.Write("RXFREQ " + Frequency.ToString(System.Globalization.CultureInfo.InvariantCulture) + "MHZ");
            this.FrequencyState = isOk;
            if (isOk)
            {
                isOk = Visa.VisaMain.Write("OLVL " + Level.ToString(System.Globalization.CultureInfo.InvariantCulture));
                this.LevelState = isOk;
                if (isOk)
                {
                    // The selector's ToString text is sent as the command parameter.
                    isOk = Visa.VisaMain.Write("MOD " + Modulation.ToString());
                    this.ModulationState = isOk;
                    if (isOk)
                    {
                        isOk = Visa.VisaMain.Write("LVL " + OutPut.ToString());
                        this.OutPutState = isOk;
                    }
                }
            }

            return isOk;
        }

        /// <summary>
        /// The inherited method is handed to ExecuteModeScpi as a delegate rather than called
        /// directly. LoadWaveform and SelectPattern below wrap their base versions the same way.
        /// </summary>
        protected void LoadPackageSetting()
        {
            Visa.VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }

        protected void LoadWaveform()
        {
            // base.LoadWaveform names the inherited method, not this wrapper, so the delegate does
            // not call itself.
            Visa.VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        protected void SelectPattern()
        {
            Visa.VisaMain.ExecuteModeScpi(base.SelectPattern);
        }

        /// <summary>
        /// Pushes each State flag onto its property's display. It reflects the last ApplySetting
        /// only if called after it.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            base.SetPropertyStateColor(() =>this.Level, this.LevelState);
            base.SetPropertyStateColor(() => this.Frequency, this.FrequencyState);
            base.SetPropertyStateColor(() => this.Modulation, this.ModulationState);
            base.SetPropertyStateColor(() => this.OutPut, this.OutPutState);
        }

        public override void InitPropertyState()
        {
            this.LevelState = true;
            this.FrequencyState = true;
            this.ModulationState = true;
            this.OutPutState = true;
        }
    }
}
