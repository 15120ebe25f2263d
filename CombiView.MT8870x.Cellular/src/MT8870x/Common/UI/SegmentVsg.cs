/*
 * Panel segment for the vector signal generator. It exposes Level, Frequency, Output and
 * Modulation as bindable properties, plus buttons to refresh the waveform list, load a waveform
 * and set a pattern. LoadInstrumentInfo reads the current values from the instrument with queries,
 * and ApplySetting writes them back with commands. Each write records success in a per-property
 * state flag, which SetPropertyStateColor turns into a color and InitPropertyState resets.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using System.Globalization;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentVsg : BaseSegmentArb
    {
        #region Properties

        #region Parameters
        #region Level
        private double _Level;
        [NumericEntryAttribute(1, 1, false)]
        [ReNamingAttribute(DisplayedText = "Level (dBm)")]
        public double Level
        {
            get { return _Level; }
            set
            {
                // Notifies only on an actual change, so assigning the same value does not refresh
                // the view.
                if (_Level != value)
                {
                    _Level = value;
                    OnPropertyChanged(() => Level);
                }
            }
        }

        #endregion

        #region Frequency
        private double _Frequency;
        [ReNamingAttribute(DisplayedText = "Frequency (MHz)")]
        [NumericEntryAttribute(6, 1, false)]
        public double Frequency
        {
            get { return _Frequency; }
            set
            {
                if (_Frequency != value)
                {
                    _Frequency = value;
                    OnPropertyChanged(() => Frequency);
                }
            }
        }
        #endregion

        #region OutPut
        private OnOffSelector _OutPut;

        [ReNamingAttribute(DisplayedText = "Output")]
        public OnOffSelector OutPut
        {
            get { return _OutPut; }
            set
            {
                if (_OutPut != value)
                {
                    _OutPut = value;
                    OnPropertyChanged(() => OutPut);
                }
            }
        }


        #endregion

        #region Modulation
        private OnOffSelector _Modulation;

        [ReNamingAttribute(DisplayedText = "Modulation")]
        public OnOffSelector Modulation
        {
            get { return _Modulation; }
            set
            {
                if (_Modulation != value)
                {
                    _Modulation = value;
                    OnPropertyChanged(() => Modulation);
                }
            }
        }


        #endregion

        #region Ref File
        [ReNamingAttribute(DisplayedText = "Refresh waveform file list")]
        public ICommand ButtonReadWaveformList
        {
            get
            {
                // Each read of the property creates a new command wrapping the method.
                return new GeneralButtonCommand(RefreshWaveformList);
            }
        }
        public SpecificAnalysisControl WaveformList { get; set; }
        #endregion

        #region Load Wfm
        [ReNamingAttribute(DisplayedText = "Load waveform into ARB memory")]
        public ICommand ButtonLoadWaveform
        {
            get
            {
                return new GeneralButtonCommand(LoadWaveform);
            }
        }
        public SpecificAnalysisControl FileSelector { get; set; } 
        #endregion

        #region Pattern
        public SpecificAnalysisControl PatternSelector { get; set; }

        [ReNamingAttribute(DisplayedText = "Set pattern")]
        public ICommand ButtonSelectPattern
        {
            get
            {
                return new GeneralButtonCommand(SelectPattern);
            }
        }
        #endregion
        #endregion

        #endregion

        #region Property State Switch
        public bool LevelState = true;
        public bool FrequencyState = true;
        public bool OutPutState = true;
        public bool ModulationState = true;
        #endregion

        #region Implementation
        /// <summary>
        /// The three selectors come from the base class and are re-exposed here for binding.
        /// </summary>
        public SegmentVsg() : base("Vector Signal Generator")
        {
            WaveformList  = _RemoteFileSelector;
            FileSelector  = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }

        public void LoadInstrumentInfo()
        {
            // Loads the waveform package settings in SCPI mode first, then queries the parameter
            // values.
            LoadPackageSetting();
            GetSettingValue();
        }
        
        /// <summary>
        /// Queries frequency, level, output and modulation in that order, and each query runs only
        /// if the previous one succeeded. Values read before a failure stay set. The method returns
        /// true whatever the outcome.
        /// </summary>
        bool GetSettingValue()
        {
            bool rc = true;
            string resStr = "";

            rc = VisaMain.Query("RXFREQ?", out resStr);
            if(rc)
            {
                // The reply is in Hz and is converted to MHz; for example "2400000000" gives 2400.
                // Parsing uses the invariant culture, and non-numeric text throws FormatException.
                Frequency = double.Parse(resStr, CultureInfo.InvariantCulture) / 1000000;

                rc = VisaMain.Query("OLVL?", out resStr);
                if (rc)
                {
                    Level = double.Parse(resStr, CultureInfo.InvariantCulture);

                    rc = VisaMain.Query("LVL?", out resStr);
                    if (rc)
                    {
                        // Only the exact text "ON" maps to ON. Any other reply, such as "1" or
                        // "on", gives OFF.
                        OutPut = (resStr == "ON") ? OnOffSelector.ON : OnOffSelector.OFF;

                        rc = VisaMain.Query("MOD?", out resStr);
                        if (rc)
                        {
                            Modulation = (resStr == "ON") ? OnOffSelector.ON : OnOffSelector.OFF;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Writes frequency, level, modulation and output in that order, stopping at the first
        /// failure. The failed property's flag becomes false, and later flags keep their earlier
        /// values. For example, Frequency 2400.5 is sent as "RXFREQ 2400.5MHZ".
        /// </summary>
        public bool ApplySetting()
        {
            bool rc = true;

            rc = VisaMain.Write("RXFREQ " + Frequency.ToString() + "MHZ");
            FrequencyState = rc;
            if(rc)
            {
                rc = VisaMain.Write("OLVL " + Level.ToString());
                LevelState = rc;
                if(rc)
                {
                    // The command argument is the selector's ToString text.
                    rc = VisaMain.Write("MOD " + Modulation.ToString());
                    ModulationState = rc;
                    if(rc)
                    {
                        rc = VisaMain.Write("LVL " + OutPut.ToString());
                        OutPutState = rc;
                    }
                }
            }

            return rc;
        }


        protected void LoadPackageSetting()
        {
            // Runs the base-class operation through VisaMain.ExecuteModeScpi. The two methods
            // below wrap their base operations the same way.
            VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }

        protected void LoadWaveform()
        {
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        protected void SelectPattern()
        {
            VisaMain.ExecuteModeScpi(base.SelectPattern);
        }
        #endregion

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => Level, LevelState);
            this.SetPropertyStateColor(() => Frequency, FrequencyState);
            this.SetPropertyStateColor(() => Modulation, ModulationState);
            this.SetPropertyStateColor(() => OutPut, OutPutState);
        }

        /// <summary>
        /// Resets all flags to true so failures from an earlier apply no longer color the view.
        /// </summary>
        public override void InitPropertyState()
        {
            LevelState = true;
            FrequencyState = true;
            ModulationState = true;
            OutPutState = true;
        }
    }
}
