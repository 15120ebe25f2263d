/*
 * Common signal-generator segment holding frequency, level, output on/off, and the modulation,
 * mode and sub-section-switch combo boxes. The constructor fills the fixed combo choices and
 * defaults. LoadInstrumentInfo then reads the current instrument settings into the properties and
 * selects matching combo entries by their display text. Change Mode sends the selected mode to the
 * instrument. The public state flags control how SetPropertyStateColor marks each property, and
 * InitPropertyState resets them to true.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    public class SegmentCommon : BaseSegment
    {
        #region プロパティ

        /// <summary>
        /// Held in MHz. LoadInstrumentInfo converts the instrument's Hz value on load.
        /// </summary>
        private double _Frequency;

        [ReNaming(DisplayedText = "Frequency (MHz)")]
        [NumericEntry(6, 1.0)]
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
                    // The notification is raised only when the value changes.
                    OnPropertyChanged(() => Frequency);
                }
            }
        }

        private double _Level;

        [ReNaming(DisplayedText = "Level (dBm)")]
        [NumericEntry(1, 1.0)]
        public double Level
        {
            get
            {
                return _Level;
            }
            set
            {
                if (_Level != value)
                {
                    _Level = value;
                    OnPropertyChanged(() => Level);
                }
            }
        }

        private OnOffSelector _OutPut;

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
        #endregion

        #region モジュレーションフォーマット
        public SpecificAnalysisControl Modulation { get; set; }
        #endregion

        #region モード
        public SpecificAnalysisControl ModeSelector { get; set; }

        [ReNaming(DisplayedText = "Change Mode")]
        public ICommand ButtonChangeMode { get { return new GeneralButtonCommand(_ChangeMode); } }
        #endregion

        #region サブセクションスイッチ
        public SpecificAnalysisControl SubSectionSwitchCbx { get; set; }
        #endregion

        public bool FrequencyState = true;
        public bool LevelState = true;
        public bool OutPutState = true;
        public bool ModulationState = true;
        public bool ModeSelectorState = true;
        public bool SubSectionSwitchCbxState = true;

        public SegmentCommon()
            : base("Common")
        {
            // Only CW and ARB are offered. LoadInstrumentInfo later picks whichever entry's text
            // matches the instrument reply.
            this.Modulation = Ar2ComboBox.Create("Modulation");
            ExSpecificAnalysisControl.AddItems(this.Modulation, "CW", "ARB");
            ExSpecificAnalysisControl.SelectFirstItem(this.Modulation);

            this.ModeSelector = Ar2ComboBox.Create("Mode");
            ExSpecificAnalysisControl.AddItems(this.ModeSelector, "NORMAL", "SEQUENCE");
            // NORMAL is selected by its display text, so it stays the default no matter what order
            // the items are in.
            ExSpecificAnalysisControl.SelectItemByDisplayText(this.ModeSelector,"NORMAL");
            
            Frequency = 0;
            // Defaults: 0 MHz and -10 dBm until LoadInstrumentInfo reads the real values.
            Level = -10;

            // Created empty; its items are added in LoadInstrumentInfo.
            SubSectionSwitchCbx = Ar2ComboBox.Create("Sub Section Switch");
        }

        /// <summary>
        /// Loading Instrument parameters
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // Only the reply "1" maps to On; any other reply maps to Off.
            OutPut = VisaVsg.GetOutput() == "1" ? OnOffSelector.On : OnOffSelector.Off;
            ExSpecificAnalysisControl.SelectItemByDisplayText(Modulation, VisaVsg.GetModulation());
            string query = String.Format(":SOUR:GPRF:GEN:MODE?");
            // The raw mode reply is matched against the display texts NORMAL and SEQUENCE.
            ExSpecificAnalysisControl.SelectItemByDisplayText(ModeSelector, VisaMain.Query(query));
            Level = VisaVsg.GetInputLevel();
            // Hz to MHz: a reply of 2.4e9 gives 2400.
            Frequency = VisaVsg.GetFrequency() / 1e6;

            // Items are added on each call of this method, each with a display text and a value.
            // Only the power-control entry has a value different from its text.
            ExSpecificAnalysisControl.AddItem(SubSectionSwitchCbx, "Fixed", "Fixed");
            ExSpecificAnalysisControl.AddItem(SubSectionSwitchCbx, "Alternative", "Alternative");
            ExSpecificAnalysisControl.AddItem(SubSectionSwitchCbx, "Inner Loop Power Control", "ILPControl");
            ExSpecificAnalysisControl.SelectFirstItem(SubSectionSwitchCbx);
            var sw = VisaVsg.GetSubSectionSwitch();
            // The instrument reports ILPCONTROL, which is not a display text, so it is mapped to
            // the entry's display name. Other replies such as Fixed are matched as they are.
            if (sw == "ILPControl".ToUpper())
            {
            	sw = "Inner Loop Power Control";
            }
            
            ExSpecificAnalysisControl.SelectItemByDisplayText(SubSectionSwitchCbx, sw);
        }

        void _ChangeMode()
        {
            // The selected display text, NORMAL or SEQUENCE, is passed straight to
            // VisaMain.SetMode.
            VisaMain.SetMode((String)ExSpecificAnalysisControl.SelectedName(ModeSelector));
        }

        public override void SetPropertyStateColor()
        {
            // Five of the state flags are applied here, one for each property it marks.
            this.SetPropertyStateColor(() => Frequency, FrequencyState);
            this.SetPropertyStateColor(() => Level, LevelState);
            this.SetPropertyStateColor(() => OutPut, OutPutState);
            this.SetPropertyStateColor(() => Modulation, ModulationState);
            this.SetPropertyStateColor(() => ModeSelector, ModeSelectorState);
        }

        public override void InitPropertyState()
        {
            this.FrequencyState = true;
            this.LevelState = true;
            this.OutPutState = true;
            this.ModulationState = true;
            this.ModeSelectorState = true;
        }
    }
}
