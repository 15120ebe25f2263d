/*
 * Exposes a vector signal generator's level, frequency, output and modulation as change-notifying
 * properties, together with buttons for waveform files and patterns, and moves those values to and
 * from the instrument over VISA. LoadInstrumentInfo first loads the waveform setting, then queries
 * the generator's current state, and attaches change handlers last. GetSettingValue and
 * ApplySettings both switch the instrument to SCPI and run a chain of commands in which each step
 * runs only if the one before it succeeded. Both switch back to the native language at the end,
 * whether or not the chain succeeded. ApplySettings records per-setting success flags, which
 * SetPropertyStateColor turns into display colours and InitPropertyState resets. Current values
 * are also copied into static fields of frmPacketTransmitter.
 */
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentVsgBs : BaseSegmentArb
    {
        private double _Level;

        /// <summary>
        /// Held in MHz: GetSettingValue divides the instrument reply by 1e6, and ApplySettings
        /// sends the value with an MHZ suffix.
        /// </summary>
        private double _Frequency;

        private OnOffSelector _OutPut;

        private OnOffSelector _Modulation;

        [NumericEntry(1, 0.1, false)]
        [ReNaming(DisplayedText = "Level (dBm)")]
        public double Level
        {
            get
            {
                return _Level;
            }
            set
            {
                // Assigning an equal value raises no change notification.
                if (_Level != value)
                {
                    _Level = value;
                    OnPropertyChanged(() => Level);
                }
            }
        }

        [NumericEntry(6, 1e-6, false)]
        [ReNaming(DisplayedText = "Frequency (MHz)")]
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

        [ReNaming(DisplayedText = "Output")]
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

        [ReNaming(DisplayedText = "Modulation")]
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

        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public ICommand ButtonReadWaveformList
        {
            get
            {
                // Each get builds a new command object that wraps RefreshWaveformList.
                return new GeneralButtonCommand(RefreshWaveformList);
            }
        }

        public SpecificAnalysisControl WaveformList { get; set; }

        [ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public ICommand ButtonLoadWaveform
        {
            get
            {
                return new GeneralButtonCommand(LoadWaveform);
            }
        }

        public SpecificAnalysisControl FileSelector { get; set; }

        public SpecificAnalysisControl PatternSelector { get; set; }

        [ReNaming(DisplayedText = "Set pattern")]
        public ICommand ButtonSelectPattern
        {
            get
            {
                return new GeneralButtonCommand(SelectPattern);
            }
        }

        /// <summary>
        /// Set by ApplySettings from each write result and read by SetPropertyStateColor; true
        /// means the last write succeeded or was not attempted.
        /// </summary>
        public bool LevelState = true;

        public bool FrequencyState = true;

        public bool OutPutState = true;

        public bool ModulationState = true;

        public SegmentVsgBs()
            : base("Vector Signal Generator")
        {
            // Points the public controls at selector instances held by the base class, so these
            // properties and the casts in the methods below use the same objects.
            this.WaveformList = this._RemoteFileSelector;
            this.FileSelector = this._ArbWaveformSelector;
            this.PatternSelector = this._PatternSelector;
        }

        /// <summary>
        /// The queried values are assigned before the change handlers are attached.
        /// </summary>
        public virtual void LoadInstrumentInfo()
        {
            LoadPackageSetting();

            GetSettingValue();

            AddPropertyChangedHandler();
        }

        /// <summary>
        /// Queries frequency, level, output state and baseband mode in that order and stops at the
        /// first failed query; values read before a failure are kept. It returns true in every
        /// case.
        /// </summary>
        private bool GetSettingValue()
        {
            bool found = true;
            string strRecevie = "";

            found = VisaMain.Write("SYST:LANG SCPI");
            if (found)
            {
                VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;

                found = VisaMain.Query(":SOURce:GPRF:GENerator:RFSettings:FREQuency?", out strRecevie);

                if (found)
                {
                    // For example, a reply of 2402000000 becomes 2402. A reply that is not a
                    // number in the invariant format makes double.Parse throw.
                    this.Frequency = double.Parse(strRecevie, CultureInfo.InvariantCulture) / 1e6;
                    frmPacketTransmitter.FormPacketCenterFreq = Frequency;

                    found = VisaMain.Query(":SOURce:GPRF:GENerator:RFSettings:LEVel?", out strRecevie);

                    if (found)
                    {
                        this.Level = double.Parse(strRecevie, CultureInfo.InvariantCulture);
                        frmPacketTransmitter.FormPacketLevel = Level;

                        found = VisaMain.Query(":SOURce:GPRF:GENerator:STATe?", out strRecevie);

                        if (found)
                        {
                            // Only an exact reply of "1" maps to On; any other text maps to Off.
                            this.OutPut = strRecevie == "1" ? OnOffSelector.On : OnOffSelector.Off;

                            found = VisaMain.Query(":SOURce:GPRF:GENerator:BBMode?", out strRecevie);

                            if (found)
                            {
                                // Only an exact reply of "ARB" counts as modulation on; any other
                                // mode maps to Off.
                                this.Modulation = strRecevie == "ARB" ? OnOffSelector.On : OnOffSelector.Off;

                                // The casts require the selectors to be a ComboParent and a
                                // ComboChild; any other type throws InvalidCastException.
                                string name = ((ComboParent)(this.FileSelector)).SelectedName();

                                frmPacketTransmitter.FormPacketWaveName = name;
                                frmPacketTransmitter.FormPacketPattern = ((ComboChild)this.PatternSelector).SelectedName();
                            }
                        }
                    }
                }
            }

            // Runs even when the switch to SCPI failed.
            found = VisaMain.Write("SYST:LANG NAT");
            VisaMain.SystemLanguage = VisaMain.eLanguage.NATIVE;
            return true;
        }

        public override bool ApplySettings()
        {
            bool found = true;

            // Outside applet mode, the only write is the switch back to native, and all four state
            // flags keep their previous values.
            if (AppletViewer.IsApplet)
            {
                found = VisaMain.Write("SYST:LANG SCPI");
                if (found)
                {
                    VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;

                    // Level is written first. If it fails, frequency, modulation and output are
                    // skipped, and their flags keep their previous values.
                    found = VisaMain.Write(":SOURce:GPRF:GENerator:RFSettings:LEVel " + this.Level.ToString(CultureInfo.InvariantCulture));
                    LevelState = found;
                    if (found)
                    {
                        frmPacketTransmitter.FormPacketLevel = Level;

                        // Frequency is held in MHz, so the unit suffix has to go with the number.
                        // The number's text uses the invariant culture.
                        found = VisaMain.Write(":SOURce:GPRF:GENerator:RFSettings:FREQuency " + this.Frequency.ToString(CultureInfo.InvariantCulture) + "MHZ");
                        FrequencyState = found;
                        if (found)
                        {
                            frmPacketTransmitter.FormPacketCenterFreq = Frequency;

                            ((ComboParent)this.FileSelector).SelectedName();

                            frmPacketTransmitter.FormPacketWaveName = ((ComboParent)this.FileSelector).SelectedName();
                            frmPacketTransmitter.FormPacketPattern = ((ComboChild)this.PatternSelector).SelectedName();


                            // Modulation is written before output, and output is written only if
                            // modulation succeeded.
                            found = VisaMain.Write(CmdModulation(this.Modulation.ToString()));
                            ModulationState = found;
                            if (found)
                            {
                                found = VisaMain.Write(CmdOutput(this.OutPut.ToString()));
                                OutPutState = found;
                            }
                        }
                    }
                }
            }

            found = VisaMain.Write("SYST:LANG NAT");
            VisaMain.SystemLanguage = VisaMain.eLanguage.NATIVE;

            // Reflects only the final switch to the native language; the outcome of each setting
            // is in the state flags.
            return found;
        }

        /// <summary>
        /// Text "On" selects ARB mode; any other text selects CW.
        /// </summary>
        private static string CmdModulation(string s)
        {
            string cmd = ":SOURce:GPRF:GENerator:BBMode ";
            if (s.Equals("On"))
                return cmd + "ARB";

            return cmd + "CW";
        }

        /// <summary>
        /// Text "On" gives state 1; any other text gives 0.
        /// </summary>
        private static string CmdOutput(string s)
        {
            string result = ":SOURce:GPRF:GENerator:STATe ";

            if (s.Equals("On"))
                return result + "1";
            return result + "0";
        }

        protected void LoadPackageSetting()
        {
            VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }
        /// <summary>
        /// Because this member is declared with new, the command built in ButtonLoadWaveform binds
        /// to this version, which runs the base load through ExecuteModeScpi.
        /// </summary>
        protected new void LoadWaveform()
        {
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        protected new void SelectPattern()
        {
            VisaMain.ExecuteModeScpi(base.SelectPattern);

            // After the pattern is set, the current waveform and pattern names are copied to the
            // packet transmitter form.
            string name = ((ComboParent)(this.FileSelector)).SelectedName();
            frmPacketTransmitter.FormPacketWaveName = name;
            frmPacketTransmitter.FormPacketPattern = ((ComboChild)this.PatternSelector).SelectedName();
        }

        public override void SetPropertyStateColor()
        {
            // Handlers are detached while the colours are set and attached again afterwards.
            RemoveProperyChangedHandler();

            SetPropertyStateColor(() => Level, LevelState);
            SetPropertyStateColor(() => Frequency, FrequencyState);
            SetPropertyStateColor(() => Modulation, ModulationState);
            SetPropertyStateColor(() => OutPut, OutPutState);

            AddPropertyChangedHandler();
        }

        public override void InitPropertyState()
        {
            // With all four flags true, SetPropertyStateColor shows every setting as successful
            // until the next ApplySettings.
            LevelState = true;
            FrequencyState = true;
            ModulationState = true;
            OutPutState = true;
        }
    }
}
