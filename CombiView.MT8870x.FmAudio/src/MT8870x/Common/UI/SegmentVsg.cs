/*
 * Holds the signal generator settings edited on screen (frequency in MHz, level, output and
 * modulation) and moves them between the UI and the instrument through VisaMain.
 * LoadInstrumentInfo first runs the waveform setting load and then reads the four values back by
 * query. ApplySetting writes them in a fixed order and records, for each property, whether its
 * write succeeded. SetPropertyStateColor colours the properties from those success flags, and
 * InitPropertyState resets the flags. The button properties send waveform list refresh, waveform
 * load and pattern selection to the base class, with load and selection run through
 * VisaMain.ExecuteModeScpi.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Runtime.CompilerServices;

using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.Model;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Applet;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Segment object "Vector Signal Generator".
    /// </summary>
    public class SegmentVsg : BaseSegmentArb
    {
        private double _Level;
        private double _Frequency;
        private OnOffSelector _OutPut;
        private OnOffSelector _Modulation;

        /// <summary>
        /// Each flag holds the result of the last ApplySetting write for its property. It stays
        /// true until a write fails and is set back to true by InitPropertyState.
        /// </summary>
        public bool LevelState = true;
        public bool FrequencyState = true;
        public bool OutPutState = true;
        public bool ModulationState = true;

        /// <summary>
        /// Output power level.
        /// </summary>
        [ReNaming(DisplayedText = "Level (dBm)")]
        [NumericEntry(digitsMax: 1)]
        public double Level
        {
            get { return _Level; }
            set
            {
                // The notification is raised only on a real change, so assigning the value already
                // held, as GetSettingValue may do, fires nothing.
                if (this._Level != value)
                {
                    this._Level = value;
                    this.OnPropertyChanged(() => Level);
                }
            }
        }

        /// <summary>
        /// Output frequency.
        /// </summary>
        [NumericEntry(digitsMax: 6)]
        [ReNaming(DisplayedText = "Frequency (MHz)")]
        public double Frequency
        {
            get { return _Frequency; }
            set
            {
                if (this._Frequency != value)
                {
                    this._Frequency = value;
                    this.OnPropertyChanged(() => Frequency);
                }

            }
        }

        /// <summary>
        /// OutPut is sent with the LVL command and read back from LVL?, while Level uses OLVL.
        /// </summary>
        [ReNaming(DisplayedText="Output")]
        public OnOffSelector OutPut
        {
            get
            {
                return this._OutPut;
            }
            set
            {
                if (this._OutPut != value)
                {
                    this._OutPut = value;
                    this.OnPropertyChanged(() => OutPut);
                }
            }
        }

        /// <summary>
        /// RF modulation.
        /// </summary>
        [ReNaming(DisplayedText = "Modulation")]
        public OnOffSelector Modulation
        {
            get
            {
                return this._Modulation;
            }
            set
            {
                if (this._Modulation != value)
                {
                    this._Modulation = value;
                    this.OnPropertyChanged(() => Modulation);
                }
            }
        }

        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public System.Windows.Input.ICommand ButtonReadWaveformList
        {
            get
            {
                // A new command object is built each time this property is read.
                return new GeneralButtonCommand(RefreshWaveformList);
            }
        }

        public SpecificAnalysisControl WaveformList { get; set; }

        [ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public System.Windows.Input.ICommand ButtonLoadWaveform
        {
            get
            {
                return new GeneralButtonCommand(LoadWaveform);
            }
        }

        public SpecificAnalysisControl FileSelector { get; set; }

        /// <summary>
        /// Selected ARB waveform pattern.
        /// </summary>
        public SpecificAnalysisControl PatternSelector { get; set; }

        /// <summary>
        /// Button to select arb waveform.
        /// If the ARB waveform is selected and RF modulation is ON, 
        /// this setting will be immediately reflected to Tx RF output.
        /// </summary>
        [ReNaming(DisplayedText = "Set pattern")]
        public System.Windows.Input.ICommand ButtonSelectPattern
        {
            get
            {
                return new GeneralButtonCommand(SelectPattern);
            }
        }



        /// <summary>
        /// Constructor.
        /// </summary>
        public SegmentVsg()
            : base("Vector Signal Generator")
        {
            // Publishes the base class's selector controls under these property names.
            WaveformList = _RemoteFileSelector;
            FileSelector = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }

        public void LoadInstrumentInfo()
        {
            // The waveform setting load runs first, so the readback starts only after it has
            // returned.
            LoadPackageSetting();

            // Obtain the current setting of the VSG
            GetSettingValue();
        }

        private bool GetSettingValue()
        {
            bool retVal = true;
            String recVal = "";

            // Getting setting value.
            retVal = VisaMain.Query("RXFREQ?", out recVal);
            if (true == retVal)
            {
                // The reply is divided by 1,000,000 to match the MHz unit of Frequency; a reply of
                // 2400000000 gives 2400.
                Frequency = double.Parse(recVal, CultureInfo.InvariantCulture) / 1000000;

                retVal = VisaMain.Query("OLVL?", out recVal);
                if (true == retVal)
                {
                    Level = double.Parse(recVal, CultureInfo.InvariantCulture);

                    retVal = VisaMain.Query("LVL?", out recVal);
                    if (true == retVal)
                    {
                        // A reply of exactly ON maps to 1, and any other reply maps to 0, before
                        // the cast to OnOffSelector.
                        this.OutPut = (OnOffSelector)(recVal == "ON" ? 1 : 0);

                        retVal = VisaMain.Query("MOD?", out recVal);
                        if (true == retVal)
                        {
                            this.Modulation = (OnOffSelector)(recVal == "ON" ? 1 : 0);
                        }
                    }
                }
            }
            // Each query runs only if the previous one succeeded, so a failure leaves the
            // remaining properties unchanged; the method returns true in either case.
            return true;
        }

        public bool ApplySetting()
        {
            // Applying setting value.
            bool retVal = true;

            // Writes go in the order frequency, level, modulation, output, and stop at the first
            // failure.
            retVal = VisaMain.Write("RXFREQ " + Frequency.ToString() + "MHZ");
            FrequencyState = retVal;
            if (true == retVal)
            {
                retVal = VisaMain.Write("OLVL " + Level.ToString());
                LevelState = retVal;
                if (true == retVal)
                {
                    // Modulation and OutPut are sent by their enum member names through ToString.
                    retVal = VisaMain.Write("MOD " + Modulation.ToString());
                    ModulationState = retVal;
                    if (true == retVal)
                    {
                        retVal = VisaMain.Write("LVL " + OutPut.ToString());
                        OutPutState = retVal;
                    }
                }
            }
            // Returns the result of the last write attempted; the flags for writes that were never
            // reached keep their earlier values.
            return retVal;
        }

        #region Setting
        /// <summary>
        /// Load setting from instrument to software.
        /// </summary>
        protected void LoadPackageSetting()
        {
            // Passes LoadWaveformSetting to ExecuteModeScpi rather than calling it directly.
            VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }
        #endregion

        #region ARB
        /// <summary>
        /// Call segment object LoadWaveform()
        /// </summary>
        protected void LoadWaveform()
        {
            // Passes the base implementation to ExecuteModeScpi rather than calling it directly;
            // SelectPattern below does the same.
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        /// <summary>
        /// Call segment object SelectPattern()
        /// </summary>
        protected void SelectPattern()
        {
            VisaMain.ExecuteModeScpi(base.SelectPattern);
        }
        #endregion ARB


        public override void SetPropertyStateColor()
        {
            // Each property is coloured from its own flag. After InitPropertyState and a failed
            // ApplySetting, only the property whose write failed reads false.
            this.SetPropertyStateColor(() => Level, this.LevelState);
            this.SetPropertyStateColor(() => Frequency, this.FrequencyState);
            this.SetPropertyStateColor(() => Modulation, this.ModulationState);
            this.SetPropertyStateColor(() => OutPut, this.OutPutState);
        }

        public override void InitPropertyState()
        {
            LevelState = true;
            FrequencyState = true;
            ModulationState = true;
            OutPutState = true;
        }
    }


}
