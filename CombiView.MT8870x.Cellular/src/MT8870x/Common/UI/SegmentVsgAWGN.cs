/*
 * Keeps a generator segment's frequency, level, output, modulation, AWGN on/off and AWGN level in
 * step with the instrument, and exposes the base class's ARB selectors and buttons to the view.
 * LoadInstrumentInfo reads the waveform package state first and then queries each setting;
 * ApplySetting writes the settings back in a fixed order. Each write records its result in a
 * per-property flag, which SetPropertyStateColor turns into colouring and InitPropertyState resets
 * to true. The ARB load, load-into-memory and pattern actions wrap the base routines in
 * ExecuteModeScpi.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Util;


namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Vector signal generator segment: frequency in MHz, level in dBm, output, modulation, AWGN
    /// on/off and AWGN level, plus ARB waveform file, load and pattern control.
    /// </summary>
    public class SegmentVsgAWGN : BaseSegmentArb
    {
        /// <summary>
        /// Public state flags: true means the last write of that property succeeded or has not been
        /// tried. ApplySetting sets them, SetPropertyStateColor reads them and InitPropertyState
        /// resets them.
        /// </summary>
        public Boolean LevelState = true;
        public Boolean FrequencyState = true;
        public Boolean OutPutState = true;
        public Boolean ModulationState = true;
        public Boolean AwgnState = true;
        public Boolean AwgnLevelState = true;

        #region Member

        /// <summary>
        /// Backing fields keep their type's default value until GetSettingValue or the view assigns
        /// them.
        /// </summary>
        double _Level;
        double _Frequency;
        OnOffSelector _OutPut;
        OnOffSelector _Modulation;
        OnOffSelector _Awgn;
        int _AwgnLevel;

        #endregion

        public SegmentVsgAWGN()
            : base("Vector Signal Generator")
        {
            // Wires the selector controls from the base class into the properties that the view
            // binds to.
            WaveformList = _RemoteFileSelector;
            FileSelector = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }


        #region public member

        [Rendalor.SELNOVAN.CombiView.UI.NumericEntry(1, 1.0, false)]
        [ReNaming(DisplayedText = "Level (dBm)")]
        public double Level
        {
            get
            {
                return _Level;
            }
            set
            {
                // Notifies only on a real change, so a read that returns the current value raises
                // no PropertyChanged.
                if (_Level != value)
                {
                    _Level = value;
                    OnPropertyChanged(() => Level);
                }
            }
        }

        [ReNaming(DisplayedText = "Frequency (MHz)")]
        [NumericEntry(6, 1.0, false)]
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

        [ReNaming(DisplayedText = "AWGN")]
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

        [ReNaming(DisplayedText = "AWGN Level")]
        [NumericEntry(3, 1.0)]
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

        #endregion

        #region For ARB Control

        #region For Command Action

        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public System.Windows.Input.ICommand ButtonReadWaveformList
        {
            // Each get builds a new command; RefreshWaveformList re-reads the file list from the
            // top level and selects the first entry.
            get { return new GeneralButtonCommand(RefreshWaveformList); }
        }

        public SpecificAnalysisControl WaveformList { get; set; }

        [ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public System.Windows.Input.ICommand ButtonLoadWaveform
        {
            // The name resolves to this class's protected LoadWaveform, which hides the base
            // method, so the button runs the ExecuteModeScpi wrapper.
            get { return new GeneralButtonCommand(LoadWaveform); }
        }

        public SpecificAnalysisControl FileSelector { get; set; }

        public SpecificAnalysisControl PatternSelector { get; set; }

        [ReNaming(DisplayedText = "Set pattern")]
        public System.Windows.Input.ICommand ButtonSelectPattern
        {
            // As with the load button, this binds to the wrapping SelectPattern in this class, not
            // the base method.
            get { return new GeneralButtonCommand(SelectPattern); }
        }


        #endregion For Command Action



        #endregion

        /// <summary>
        /// The bool from GetSettingValue is ignored, and a parse exception from its replies reaches
        /// the caller.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            LoadPackageSetting();
            GetSettingValue();
        }

        /// <summary>
        /// A failed query stops the read at that point, so later fields keep their old values; the
        /// method still returns true.
        /// </summary>
        private bool GetSettingValue()
        {
            bool rValue = true;
            string strRead = "";
            //周波数設定
            rValue = VisaMain.Query("RXFREQ?", out strRead);
            if (rValue == false) return true;
            // Instrument reports frequency in Hz and the panel works in MHz.
            Frequency = Double.Parse(strRead, CultureInfo.InvariantCulture) / 1000000;

            //出力レベル設定（※OLVL?の値は、未債予約も含む）
            rValue = VisaMain.Query("OLVL?", out strRead);
            if (rValue == false) return true;
            // Double.Parse throws on a reply that is not a number, which ends the read with the
            // later fields unchanged.
            Level = Double.Parse(strRead, CultureInfo.InvariantCulture);

            //出力設定
            rValue = VisaMain.Query("LVL?", out strRead);
            if (rValue == false) return true;
            // Any reply other than exactly "ON" is treated as OFF.
            OutPut = (strRead == "ON") ? OnOffSelector.ON : OnOffSelector.OFF;

            //変調設定
            rValue = VisaMain.Query("MOD?", out strRead);
            if (rValue == false) return true;
            Modulation = (strRead == "ON") ? OnOffSelector.ON : OnOffSelector.OFF;

            //ノイズ印加設定
            rValue = VisaMain.Query("AWGNLVL?", out strRead);
            if (rValue == false) return true;
            // On/off comes from AWGNLVL? and the level from AWGNPWR?; ApplySetting writes them
            // under the same command names.
            Awgn = (strRead == "ON") ? OnOffSelector.ON : OnOffSelector.OFF;

            //ノイズ印加レベル
            rValue = VisaMain.Query("AWGNPWR?", out strRead);
            if (rValue == false) return true;
            // Throws on a reply that is not an integer.
            AwgnLevel = int.Parse(strRead);


            return true;
        }

        /// <summary>
        /// Writes settings in a fixed order and stops at the first failure. Only the state flags
        /// written so far are updated, so fields after the failed one keep their earlier colour
        /// state. Noise and level are set before modulation and output are switched.
        /// </summary>
        public bool ApplySetting()
        {
            bool rValue = true;

            //周波数設定
            rValue = VisaMain.Write("RXFREQ " + Frequency.ToString() + "MHZ");
            // The flag is set before the check, so a failed write marks this property and leaves
            // all later flags as they were.
            FrequencyState = rValue;
            if (rValue == false) return rValue;

            //ノイズ印加ON/OFF
            rValue = VisaMain.Write("AWGNLVL " + Awgn.ToString());
            AwgnState = rValue;
            if (rValue == false) return rValue;

            //ノイズ印加レベル
            rValue = VisaMain.Write("AWGNPWR " + AwgnLevel.ToString());
            // The integer is sent as is, e.g. an AwgnLevel of 12 gives "AWGNPWR 12".
            AwgnLevelState = rValue;
            if (rValue == false) return rValue;

            //出力レベル
            rValue = VisaMain.Write("OLVL " + Level.ToString());
            LevelState = rValue;
            if (rValue == false) return rValue;

            //変調ON/OFF
            rValue = VisaMain.Write("MOD " + Modulation.ToString());
            ModulationState = rValue;
            if (rValue == false) return rValue;

            //データ出力ON/OFF
            rValue = VisaMain.Write("LVL " + OutPut.ToString());
            // This is the final write, so its result becomes the method's return value.
            OutPutState = rValue;


            // True only when all six writes succeeded; false means the flag of the failed property
            // is now false.
            return rValue;
        }

        /// <summary>
        /// Waveform loading, loading into ARB memory and pattern selection all run through
        /// ExecuteModeScpi around the base-class routines.
        /// </summary>
        protected void LoadPackageSetting()
        {
            // LoadWaveformSetting rebuilds the selectors unless IsCreateFilelist was set to false,
            // then selects the active pattern from the instrument.
            VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }


        protected void LoadWaveform()
        {
            // base.LoadWaveform is named explicitly; the unqualified name would resolve to this
            // method and call itself.
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        protected void SelectPattern()
        {
            VisaMain.ExecuteModeScpi(base.SelectPattern);
        }


        #region For ViewChager

        /// <summary>
        /// Shows the flags from the most recent ApplySetting; a property skipped after a failure
        /// keeps whatever flag it had before.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => Level, LevelState);
            SetPropertyStateColor(() => Frequency, FrequencyState);
            SetPropertyStateColor(() => Modulation, ModulationState);
            SetPropertyStateColor(() => OutPut, OutPutState);
            SetPropertyStateColor(() => Awgn, AwgnState);
            SetPropertyStateColor(() => AwgnLevel, AwgnLevelState);
        }

        /// <summary>
        /// Sets every flag back to true, so SetPropertyStateColor treats all six properties as
        /// succeeded until the next ApplySetting records a failure.
        /// </summary>
        public override void InitPropertyState()
        {
            LevelState = true;
            FrequencyState = true;
            ModulationState = true;
            OutPutState = true;
            AwgnState = true;
            AwgnLevelState = true;
        }
        #endregion
    }
}
