/*
 * Screen segment for the small-cell vector signal generator: level, frequency, output and
 * modulation are bindable properties, plus buttons for the ARB waveform list, waveform loading and
 * pattern selection. LoadInstrumentInfo switches the instrument to the SG system, loads package
 * settings, reads the current values back, then returns to the small-cell standard system.
 * ApplySettings writes the values in a fixed order, recording each command's success in a state
 * flag. SetPropertyStateColor turns those flags into property colors, and InitPropertyState resets
 * them.
 */
using System;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
{
    public class SegmentVsgBs : BaseSegmentArb
    {
        /// <summary>
        /// Backing fields for the bound properties below; each setter raises a change notification
        /// only when the value actually differs.
        /// </summary>
        private double _Level = 0;
        private double _Frequency = 0;
        private OnOffSelector _OutPut = OnOffSelector.Off;
        private OnOffSelector _Modulation = OnOffSelector.Off;

        [NumericEntry( 1, 0.1 )]
        [CombiView.UI.ReNaming( DisplayedText = "Level (dBm)" )]
        public double Level
        {
            get
            {
                return _Level;
            }
            set
            {
                if ( _Level != value )
                {
                    _Level = value;
                    OnPropertyChanged( () => Level );
                }
            }
        }

        /// <summary>
        /// Held in MHz; the instrument reports Hz and is sent MHz with an explicit unit suffix.
        /// </summary>
        [CombiView.UI.ReNaming(DisplayedText = "Frequency (MHz)")]
        [NumericEntry( 6, 0.000001 )]
        public double Frequency
        {
            get
            {
                return _Frequency;
            }

            set
            {
                if ( _Frequency != value )
                {
                    _Frequency = value;
                    OnPropertyChanged( () => Frequency );
                }
            }
        }

        [CombiView.UI.ReNaming(DisplayedText = "Output")]
        public OnOffSelector OutPut
        {
           get
           {
               return _OutPut;
           }
           set
           {
               if ( _OutPut != value )
               {
                   _OutPut = value;
                   OnPropertyChanged( () => OutPut );
               }
           }
        }

        [CombiView.UI.ReNaming(DisplayedText = "Modulation")]
        public OnOffSelector Modulation
        {
            get
            {
                return _Modulation;
            }
            set
            {
                if ( _Modulation != value )
                {
                    _Modulation = value;
                    OnPropertyChanged( () => Modulation );
                }
            }
        }

        /// <summary>
        /// Every read of this property builds a new command object wrapping RefreshWaveformList.
        /// </summary>
        [CombiView.UI.ReNaming(DisplayedText = "Refresh waveform file list")]
        public System.Windows.Input.ICommand ButtonReadWaveformList
	    {
		    get 
		    { 
                return new GeneralButtonCommand( RefreshWaveformList );
            }
	    }
        /// <summary>
        /// Set by the constructor to the base class's remote file selector and read by
        /// CellularSettings through a cast.
        /// </summary>
        public SpecificAnalysisControl WaveformList { get; set; }

        [CombiView.UI.ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public System.Windows.Input.ICommand ButtonLoadWaveform
        {
            get
            {
                return new GeneralButtonCommand( LoadWaveform );
            }
        }
        public SpecificAnalysisControl FileSelector { get; set; }
        public SpecificAnalysisControl PatternSelector { get; set; }

        [CombiView.UI.ReNaming(DisplayedText = "Set pattern")]
        public System.Windows.Input.ICommand ButtonSelectPattern
        {
            get
            {
                return new GeneralButtonCommand( SelectPattern );
            }
        }

        /// <summary>
        /// Per-command write results from ApplySettings; a flag stays true until its command fails,
        /// and InitPropertyState sets all four back to true.
        /// </summary>
        public bool LevelState = true;
        public bool FrequencyState = true;
        public bool OutPutState = true;
        public bool ModulationState = true;

        /// <summary>
        /// Publishes the base class's three selector controls so settings code can save and restore
        /// their selections.
        /// </summary>
        public SegmentVsgBs()
            : base( "Vector Signal Generator" )
        {
            WaveformList = _RemoteFileSelector;
            FileSelector = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }

        /// <summary>
        /// Order matters: SG must be selected before the queries, and the standard is restored
        /// afterwards. Either SYS write failing throws an Exception. Change handlers are attached
        /// only at the end, after GetSettingValue has assigned the properties.
        /// </summary>
        public virtual void LoadInstrumentInfo()
        { 
            bool res = VisaMain.Write("SYS SG");
            if (!res)
            {
                throw new Exception("SmallCell Write(\"SYS SG\") Error");
            }
            LoadPackageSetting();
            GetSettingValue();
            string cmd = "SYS " + MT8870x.Common.Visa.VisaMain.SmallCellStd;
            res = VisaMain.Write(cmd);
            if(!res)
            {
                string str = "SmallCell Write(\"SYS " + MT8870x.Common.Visa.VisaMain.SmallCellStd + "\") Error";
                throw new Exception(str);
            }
            AddPropertyChangedHandler();
        }

        /// <summary>
        /// Each query runs only if the previous one succeeded, so a failure leaves later properties
        /// at their earlier values. A non-numeric reply makes double.Parse throw FormatException.
        /// </summary>
        private bool GetSettingValue()
        {
            bool res = true;
            string str = "";
            res = VisaMain.Query("FREQ?", out str);
            if (res)
            {
                // Converts the Hz reply to MHz, e.g. "2140000000" becomes 2140.
                Frequency = double.Parse(str, CultureInfo.InvariantCulture)/1000000;
                res = VisaMain.Query("OLVL?", out str);
                if (res)
                {
                    Level = double.Parse(str, CultureInfo.InvariantCulture);
                    res = VisaMain.Query("LVL?", out str);
                    if (res)
                    {
                        // Only the exact reply "ON" maps to On; any other text, including "1",
                        // gives Off.
                        OutPut = (str == "ON") ? OnOffSelector.On : OnOffSelector.Off;
                        res = VisaMain.Query("MOD?", out str);
                        if (res)
                        {
                            Modulation = (str == "ON") ? OnOffSelector.On : OnOffSelector.Off;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Outside applet mode nothing is written and true is returned. Otherwise it sends SYS SG,
        /// OLVL, FREQ, MOD and LVL, then restores the standard system. The first failure stops the
        /// chain, so flags for commands not reached keep their previous values.
        /// </summary>
        public override bool ApplySettings()
        {
            bool res = true;
            if (AppletViewer.IsApplet)
            {
                res = VisaMain.Write("SYS SG");
                if (res)
                {
                    string str = "OLVL " + Level.ToString();
                    res = VisaMain.Write(str);
                    LevelState = res;
                    if (res)
                    {
                        // E.g. Frequency 2140 produces "FREQ 2140MHZ".
                        str = "FREQ " + Frequency.ToString() + "MHZ";
                        res = VisaMain.Write(str);
                        FrequencyState = res;
                        if (res)
                        {
                            // Uses the enum member name, giving "MOD On" or "MOD Off".
                            str = "MOD " + Modulation.ToString();
                            res = VisaMain.Write(str);
                            ModulationState = res;
                            if (res)
                            {
                                str = "LVL " + OutPut.ToString();
                                res = VisaMain.Write(str);
                                OutPutState = res;
                                if (res)
                                {
                                    string cmd = "SYS " + MT8870x.Common.Visa.VisaMain.SmallCellStd;
                                    res = VisaMain.Write(cmd);
                                }
                            }
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Runs the base class's LoadWaveformSetting through VisaMain.ExecuteModeScpi.
        /// </summary>
        protected void LoadPackageSetting()
        {
            VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }

        /// <summary>
        /// Runs the base class's LoadWaveform through VisaMain.ExecuteModeScpi.
        /// </summary>
        protected void LoadWaveform()
        {
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        /// <summary>
        /// Switches the command language to native mode and the system to SG before sending PAT.
        /// Any failed write returns silently, with no message and without restoring the standard
        /// system.
        /// </summary>
        protected void SelectPattern()
        {
            bool Result = true;
            Result = VisaMain.Write("SYST:LANG NAT");
            if (!Result)
            {
                return;
            }
            Result = VisaMain.Write("SYS SG");
            if (!Result)
            {
                return;
            }
            string str = ((ComboParent)FileSelector).SelectedName();
            string str2 = ((ComboChild)PatternSelector).SelectedValue().ToString();
            // The pattern is sent by its value, not its name, e.g. file "wave1" with value 3 gives
            // "PAT 'wave1',3".
            Result = VisaMain.Write(string.Format("PAT '{0}',{1}", str, str2));
            if (!Result)
            {
                return;
            }
            string cmd = "SYS " + MT8870x.Common.Visa.VisaMain.SmallCellStd;
            Result = VisaMain.Write(cmd);
            if (!Result)
            {
                return;
            }
            // The confirmation shows the pattern's display name, which can differ from the value
            // that was sent.
            string message = string.Format("Pattern [{0}] was loaded.", ((ComboChild)PatternSelector).SelectedName());
            System.Windows.Forms.MessageBox.Show(message, AppletConf.MbCaption);
        }

        /// <summary>
        /// Change handlers are detached while the four properties are colored from their state
        /// flags, then attached again.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            RemoveProperyChangedHandler();
            this.SetPropertyStateColor(() => Level, LevelState);
            this.SetPropertyStateColor(() => Frequency, FrequencyState);
            this.SetPropertyStateColor(() => Modulation, ModulationState);
            this.SetPropertyStateColor(() => OutPut, OutPutState);
            AddPropertyChangedHandler();
        }
        public override void InitPropertyState()
        {
            LevelState = true;
            FrequencyState = true;
            ModulationState = true;
            OutPutState = true;
        }
    } // class SegmentVsgBs

} // namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common.UI
