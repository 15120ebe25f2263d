/*
 * Holds the vector signal generator settings shown on the panel (frequency, output level, output,
 * modulation, AWGN switch and AWGN level) and moves them to and from the instrument with VISA text
 * commands. Reading loads the waveform setting, then queries each setting in turn. Applying writes
 * them in a fixed order and records each write's success in a matching state flag.
 * SetPropertyStateColor turns those flags into per-property states, and InitPropertyState resets
 * them all to true. Waveform list, file and pattern selectors come from the base class, and their
 * button commands run through VisaMain.ExecuteModeScpi.
 */
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Vector Signal Source segment.
    /// </summary>
    public class SegmentVsgAWGN : BaseSegmentArb
    {
        #region datamember

        /// <summary>
        /// other
        /// </summary>
        private double _Level;
        /// <summary>
        /// Frequency is kept in MHz: the RXFREQ reply is converted from Hz on read, and the value
        /// is sent with an MHZ suffix on write.
        /// </summary>
        private double _Frequency;
        private OnOffSelector _OutPut;
        private OnOffSelector _Modulation;
        private OnOffSelector _Awgn;
        /// <summary>
        /// AWGN level is an integer, so it is written and parsed without decimals.
        /// </summary>
        private int _AwgnLevel;

        #endregion datamember

        #region property

        /// <summary>
        ///  Level
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Level (dBm)")]
        [NumericEntryAttribute(1, 1, false)]
        public double Level
        {
            get
            {
                return _Level;
            }
            set
            {
                // Notification is raised only when the value changes, so a refresh from the
                // instrument with an unchanged reply does not notify bindings. Because this is a
                // double comparison, NaN never equals itself and would always notify.
                if (_Level != value)
                {
                    _Level = value;
                    OnPropertyChanged(() => Level);
                }
            }
        }

        /// <summary>
        ///  Frequency
        /// </summary>
        [NumericEntryAttribute(6, 1, false)]
        [ReNamingAttribute(DisplayedText = "Frequency (MHz)")]
        public double Frequency
        {
            get
            {
                return _Frequency;
            }
            set
            {
                if (_Frequency != value)
                {
                    _Frequency = value;
                    OnPropertyChanged(() => Frequency);
                }
            }
        }

        /// <summary>
        ///  OutPut Control
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Output")]
        public OnOffSelector OutPut
        {
            get
            {
                return _OutPut;
            }
            set
            {
                if (_OutPut != value)
                {
                    _OutPut = value;
                    OnPropertyChanged(() => OutPut);
                }
            }
        }

        /// <summary>
        ///  mOdulation onOff
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Modulation")]
        public OnOffSelector Modulation
        {
            get
            {
                return _Modulation;
            }
            set
            {
                if (_Modulation != value)
                {
                    _Modulation = value;
                    OnPropertyChanged(() => Modulation);
                }
            }
        }

        /// <summary>
        ///  Awgn
        /// </summary>
        [ReNamingAttribute(DisplayedText = "AWGN")]
        public OnOffSelector Awgn
        {
            get
            {
                return _Awgn;
            }
            set
            {
                if (_Awgn != value)
                {
                    _Awgn = value;
                    OnPropertyChanged(() => Awgn);
                }
            }
        }

        /// <summary>
        ///  AwgnLevel 
        /// </summary>
        [NumericEntryAttribute(3, 1)]
        [ReNamingAttribute(DisplayedText = "AWGN Level")]
        public int AwgnLevel
        {
            get
            {
                return _AwgnLevel;
            }
            set
            {
                if (_AwgnLevel != value)
                {
                    _AwgnLevel = value;
                    OnPropertyChanged(() => AwgnLevel);
                }
            }
        }
        #endregion property

        #region button command

        /// <summary>
        ///  Button refresh wav list
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Refresh waveform file list")]
        public System.Windows.Input.ICommand ButtonReadWaveformList
        {
            get
            {
                // Each read of this property builds a new command object wrapping the method
                // below.
                return new GeneralButtonCommand(RefreshWaveformList);
            }
        }

        /// <summary>
        ///  WaveformList
        /// </summary>
        public SpecificAnalysisControl WaveformList { get; set; }

        /// <summary>
        ///  Button load wav
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Load waveform into ARB memory")]
        public System.Windows.Input.ICommand ButtonLoadWaveform
        {
            get
            {
                return new GeneralButtonCommand(LoadWaveform);
            }
        }
      
        /// <summary>
        ///  ArbWavefromSelector
        /// </summary>
        public SpecificAnalysisControl FileSelector { get; set; }

        /// <summary>
        ///  Pattern Selector
        /// </summary>
        public SpecificAnalysisControl PatternSelector { get; set; }

        /// <summary>
        ///  Button set pattern
        /// </summary>
        [ReNamingAttribute(DisplayedText = "Set pattern")]
        public System.Windows.Input.ICommand ButtonSelectPattern
        {
            get
            {
                return new GeneralButtonCommand(SelectPattern);
            }
        }

        #endregion button command

        #region state

        /// <summary>
        ///  LevelState
        /// </summary>
        public bool LevelState = true;

        /// <summary>
        ///  FrequencyState
        /// </summary>
        public bool FrequencyState = true;

        /// <summary>
        ///  OutPutState
        /// </summary>
        public bool OutPutState = true;

        /// <summary>
        ///  ModulationState
        /// </summary>
        public bool ModulationState = true;

        /// <summary>
        ///  AwgnState
        /// </summary>
        public bool AwgnState = true;

        /// <summary>
        ///  AwgnLevelState
        /// </summary>
        public bool AwgnLevelState = true;

        #endregion state

        #region constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SegmentVsgAWGN()
            : base("Vector Signal Generator")
        {
            // The selectors held in base class fields are exposed through these public properties
            // so the panel can show them.
            WaveformList = _RemoteFileSelector;
            FileSelector = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }
        #endregion constructor

        #region method
        /// <summary>
        ///  Read instrument info
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // The waveform setting is loaded before the values are queried, and the result of the
            // query pass is not used here.
            LoadPackageSetting();
            GetSettingValue();
        }

        /// <summary>
        ///  GetSettingInfoFromInstrument
        /// </summary>
        private bool GetSettingValue()
        {
            bool result = true;
            string retString = string.Empty;
            // A failed query ends the read at once. That setting and every one after it keep their
            // current values, while the ones read before it stay updated.
            result = VisaMain.Query("RXFREQ?", out retString);
            if (!result)
            {
                return true;
            }
            // The reply is in Hz and is parsed with the invariant culture; for example, 98100000
            // becomes 98.1 MHz. A reply that is not a number makes double.Parse throw
            // FormatException.
            Frequency = double.Parse(retString, CultureInfo.InvariantCulture) / 1000000.0;
            result = VisaMain.Query("OLVL?", out retString);
            if (!result)
            {
                return true;
            }
            Level = double.Parse(retString, CultureInfo.InvariantCulture);
            result = VisaMain.Query("LVL?", out retString);
            if (!result)
            {
                return true;
            }
            // Only an exact reply of ON selects On; any other text, including a different case or
            // trailing whitespace, selects Off.
            OutPut = (retString == "ON") ? OnOffSelector.On : OnOffSelector.Off;
            result = VisaMain.Query("MOD?", out retString);
            if (!result)
            {
                return true;
            }
            Modulation = (retString == "ON") ? OnOffSelector.On : OnOffSelector.Off;
            result = VisaMain.Query("AWGNLVL?", out retString);
            if (!result)
            {
                return true;
            }
            // The AWGNLVL query sets the AWGN on/off switch, while the AWGNPWR query below
            // supplies the numeric AWGN level.
            Awgn = (retString == "ON") ? OnOffSelector.On : OnOffSelector.Off;
            result = VisaMain.Query("AWGNPWR?", out retString);
            if (!result)
            {
                return true;
            }
            // int.Parse uses the current culture and accepts only a whole number, so a reply with
            // a fractional part throws FormatException.
            AwgnLevel = int.Parse(retString);
            return true;
        }

        /// <summary>
        /// Apply VSG setting
        /// </summary>
        /// <returns></returns>
        public bool ApplySetting()
        {
            // Writes go in a fixed order: frequency, AWGN switch, AWGN level, output level,
            // modulation, then output. Each write's result is stored in its state flag. The first
            // failure returns false at once, so the flags for later settings keep whatever value
            // they had, which is true after InitPropertyState.
            bool result = true;
            // Frequency is formatted with the invariant culture, so the decimal separator sent does
            // not depend on the system locale.
            result = VisaMain.Write("RXFREQ " + Frequency.ToString(CultureInfo.InvariantCulture)+"MHZ");
            FrequencyState=result;
            if (!result)
            {
                return false;
            }
            // The on/off selectors are sent as their ToString text.
            result = VisaMain.Write("AWGNLVL " + Awgn.ToString());
            AwgnState = result;
            if (!result)
            {
                return false;
            }
            result = VisaMain.Write("AWGNPWR " + AwgnLevel.ToString());
            AwgnLevelState = result;
            if (!result)
            {
                return false;
            }
            // A level of -20.5 is sent as OLVL -20.5, whatever the system decimal separator is.
            result = VisaMain.Write("OLVL " + Level.ToString(CultureInfo.InvariantCulture));
            LevelState=result;
            if (!result)
            {
                return false;
            }
            result = VisaMain.Write("MOD " + Modulation.ToString());
            ModulationState = result;
            if (!result)
            {
                return false;
            }
            result = VisaMain.Write("LVL " + OutPut.ToString());
            OutPutState = result;
            if (!result)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///  Load pack
        /// </summary>
        protected void LoadPackageSetting()
        {
            // The base class's waveform setting loader is passed as a delegate, so it runs inside
            // VisaMain.ExecuteModeScpi.
            VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }

        /// <summary>
        ///  Load wav
        /// </summary>
        protected void LoadWaveform()
        {
            // This method hides the base member of the same name, so the load waveform button
            // binds to this wrapper. base.LoadWaveform names the base version explicitly so that
            // this method does not call itself.
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        /// <summary>
        ///  Com button select pattern
        /// </summary>
        protected void SelectPattern()
        {
            VisaMain.ExecuteModeScpi(base.SelectPattern);
        }

        /// <summary>
        ///  set state of property
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // Each property is paired with the flag set by the last ApplySetting, so only writes
            // that were attempted and failed are marked with a false state.
            SetPropertyStateColor(() => Level, LevelState);
            SetPropertyStateColor(() => Frequency, FrequencyState);
            SetPropertyStateColor(() => Modulation,ModulationState);
            SetPropertyStateColor(() => OutPut,OutPutState);
            SetPropertyStateColor(() => Awgn, AwgnState);
            SetPropertyStateColor(() => AwgnLevel, AwgnLevelState);
        }

        /// <summary>
        ///  Init state of property  
        /// </summary>
        public override void InitPropertyState()
        {
            // Clears flags left false by an earlier failed apply. Since ApplySetting stops at the
            // first failure, resetting first keeps settings that were never attempted from showing
            // a stale failure.
            LevelState = true;
            FrequencyState = true;
            ModulationState = true;
            OutPutState = true;
            AwgnState = true;
            AwgnLevelState = true;
        }
        #endregion method
    }
}
