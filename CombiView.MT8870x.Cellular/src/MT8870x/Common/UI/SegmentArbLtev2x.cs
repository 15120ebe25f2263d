/*
 * Exposes the ARB segment for LTE-V2X to the UI. It publishes the base class's three selectors as
 * SpecificAnalysisControl properties, and each button as an ICommand bound to one ARB action.
 * Every action except the refresh is routed through VisaMain.ExecuteModeScpi by methods that hide
 * the base methods.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentArbLtev2x : BaseSegmentArb
    {
        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public System.Windows.Input.ICommand ButtonReadWaveformList
        {
            get
            {
                // Each get creates a new command object. This one calls RefreshWaveformList
                // directly, without ExecuteModeScpi.
                return new GeneralButtonCommand(this.RefreshWaveformList);
            }
        }

        public SpecificAnalysisControl WaveformList { get; set; }

        [ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public System.Windows.Input.ICommand ButtonLoadWaveform
        {
            get
            {
                // Inside this class, the method group LoadWaveform resolves to the hiding method
                // below, not the base one, so the button goes through ExecuteModeScpi.
                return new GeneralButtonCommand(this.LoadWaveform);
            }
        }
        public SpecificAnalysisControl FileSelector { get; set; }

        public SpecificAnalysisControl PatternSelector { get; set; }

        [ReNaming(DisplayedText = "Set pattern")]
        public System.Windows.Input.ICommand ButtonSelectPattern
        {
            get
            {
                return new GeneralButtonCommand(this.SelectPattern);
            }
        }


        [ReNaming(DisplayedText = "Remove waveform from ARB memory")]
        public System.Windows.Input.ICommand ButtonRemoveWaveform
        {
            get
            {
                return new GeneralButtonCommand(this.RemoveWaveform);
            }
        }

        [ReNaming(DisplayedText = "Clear ARB memory")]
        public System.Windows.Input.ICommand ButtonRemoveAllWaveform
        {
            get
            {
                return new GeneralButtonCommand(this.ClearArbMemory);
            }
        }

        public SegmentArbLtev2x()
        : base("ARB")
        {
            // WaveformList shows the instrument's file list, and FileSelector shows the waveforms
            // held in ARB memory.
            this.WaveformList = this._RemoteFileSelector;
            this.FileSelector = this._ArbWaveformSelector;
            this.PatternSelector = this._PatternSelector;
        }

        public void LoadInstrumentInfo()
        {
            VisaMain.ExecuteModeScpi(this.LoadWaveformSetting);
        }
        /// <summary>
        /// These methods use new, not override, so a call through a BaseSegmentArb reference
        /// reaches the base method directly. Passing base.LoadWaveform, and not LoadWaveform, keeps
        /// the wrapper from calling itself.
        /// </summary>
        protected new void LoadWaveform()
        {
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        protected new void SelectPattern()
        {
            VisaMain.ExecuteModeScpi(base.SelectPattern);
        }

        protected new void RemoveWaveform()
        {
            VisaMain.ExecuteModeScpi(base.RemoveWaveform);
        }

        protected new void ClearArbMemory()
        {
            VisaMain.ExecuteModeScpi(base.ClearArbMemory);
        }
    }
}
