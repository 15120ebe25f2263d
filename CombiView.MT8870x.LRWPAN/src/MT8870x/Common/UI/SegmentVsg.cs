/*
 * Maps the vector signal generator's frequency, level, output and modulation onto editable
 * properties, and exposes the ARB waveform controls and commands from its base class.
 * LoadInstrumentInfo loads the waveform settings and then reads the four values back from the
 * instrument. ApplySetting writes them in a fixed order and records, per property, whether its
 * write succeeded. SetPropertyStateColor passes those flags to the display, and InitPropertyState
 * resets them all to true.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Globalization;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentVsg : BaseSegmentArb
    {
        #region [Property]
        private double _Level;
        [NumericEntry(1,1,false)]
        [ReNaming(DisplayedText = "Level (dBm)")]
        public double Level
        {
            get { return _Level; }
            set { if(_Level != value) { _Level = value; OnPropertyChanged(() => Level); } }
        }

        private double _Frequency;
        [ReNaming(DisplayedText = "Frequency (MHz)")]
        [NumericEntry(6, 1, false)]
        public double Frequency
        {
            get { return _Frequency; }
            set { if(_Frequency != value) { _Frequency = value; OnPropertyChanged(() => Frequency); } }
        }

        private OnOffSelector _OutPut;
        [ReNaming(DisplayedText = "Output")]
        public OnOffSelector OutPut
        {
            get { return _OutPut; }
            set { if(_OutPut != value) { _OutPut = value; OnPropertyChanged(() => OutPut); } }
        }

        private OnOffSelector _Modulation;
        [ReNaming(DisplayedText = "Modulation")]
        public OnOffSelector Modulation
        {
            get { return _Modulation; }
            set { if(_Modulation != value) { _Modulation = value; OnPropertyChanged(() => Modulation); } }
        }

        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public ICommand ButtonReadWaveformList
        {
            get
            {
                // A new command wrapping RefreshWaveformList is built on each read of the
                // property.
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

        #endregion

        #region [Function]
        /// <summary>
        /// These hold true until a write in ApplySetting fails. Only InitPropertyState sets them
        /// back to true.
        /// </summary>
        public bool LevelState = true,
                         FrequencyState = true,
                         OutPutState = true,
                         ModulationState = true;

        public SegmentVsg() : base("Vector Signal Generator")
        {
            // The three public properties expose the selector controls held by the base class, so
            // both names refer to the same controls.
            WaveformList = _RemoteFileSelector;
            FileSelector = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }

        /// <summary>
        /// The waveform settings are loaded before the generator values are queried.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            LoadPackageSetting();
            GetSettingValue();
        }

        /// <summary>
        /// Each query runs only if the previous one succeeded. A failed query returns at once and
        /// leaves the properties after it unchanged.
        /// </summary>
        private bool GetSettingValue()
        {
            bool isOnline = true;
            string value = "";

            isOnline = VisaMain.Query("RXFREQ?", out value);
            if (isOnline == false)
                return true;
            // The RXFREQ reply is divided by 1,000,000 to get MHz; for example, "2405000000"
            // becomes 2405.
            Frequency = double.Parse(value, CultureInfo.InvariantCulture) / 1000000;

            isOnline = VisaMain.Query("OLVL?", out value);
            if (isOnline == false)
                return true;
            Level = double.Parse(value, CultureInfo.InvariantCulture);

            isOnline = VisaMain.Query("LVL?", out value);
            if (isOnline == false)
                return true;
            // Only an exact "ON" reply maps to On; any other text gives Off.
            OutPut = (value == "ON") ? OnOffSelector.On : OnOffSelector.Off;

            isOnline = VisaMain.Query("MOD?", out value);
            if (isOnline == false)
                return true;
            Modulation = (value == "ON") ? OnOffSelector.On : OnOffSelector.Off;
            return true;
        }

        /// <summary>
        /// Writes frequency, level, modulation and output in that order and stops at the first
        /// failed write. The failing property's flag becomes false, and the flags of the properties
        /// after it are left as they were. The method returns the result of the last write
        /// attempted.
        /// </summary>
        public bool ApplySetting()
        {
            bool isOnline = true;

            // The MHz value is sent with an explicit "MHZ" suffix, matching the division applied
            // when it is read.
            isOnline = VisaMain.Write("RXFREQ " + Frequency.ToString() + "MHZ");
            FrequencyState = isOnline;
            if (isOnline == false)
                goto Exit;

            isOnline = VisaMain.Write("OLVL " + Level.ToString());
            LevelState = isOnline;
            if (isOnline == false)
                goto Exit;

            // The selector is appended by its string form, just as OutPut is in the LVL command.
            isOnline = VisaMain.Write("MOD " + (Modulation));
            ModulationState = isOnline;
            if (isOnline == false)
                goto Exit;

            isOnline = VisaMain.Write("LVL " + OutPut);
            OutPutState = isOnline;
            if (isOnline == false)
                goto Exit;

        Exit:
            return isOnline;
        }
        #endregion

        #region Arb setting
        #region Function
        /// <summary>
        /// Each ARB routine is passed as a delegate to VisaMain.ExecuteModeScpi rather than called
        /// directly.
        /// </summary>
        protected void LoadPackageSetting()
        {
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
        #endregion Arb setting

        #region Base
        /// <summary>
        /// Each state flag is passed together with its property to the base overload.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => Level, LevelState);
            SetPropertyStateColor(() => Frequency, FrequencyState);
            SetPropertyStateColor(() => Modulation, ModulationState);
            SetPropertyStateColor(() => OutPut, OutPutState);
        }

        public override void InitPropertyState()
        {
            LevelState = true;
            FrequencyState = true;
            ModulationState = true;
            OutPutState = true;
        }
        #endregion
    }
}
