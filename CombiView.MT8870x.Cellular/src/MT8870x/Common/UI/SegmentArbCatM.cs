/*
 * Wires the ARB segment's buttons and selectors for display. Each button property returns a
 * GeneralButtonCommand bound to a method, and the constructor exposes the base class's three
 * selector fields as public properties. The load, set-pattern, remove and clear actions, and
 * LoadInstrumentInfo, pass the matching base operation to VisaMain.ExecuteModeScpi as a delegate
 * instead of calling it directly. The refresh action is bound to RefreshWaveformList without that
 * wrapper.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x;
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentArbCatM : BaseSegmentArb
    {
        [ReNamingAttribute(DisplayedText = "Refresh waveform file list")]
        public System.Windows.Input.ICommand ButtonReadWaveformList
        {
            // The getter builds a new command object on every read, so two reads of the property
            // return two separate instances.
            get { return new GeneralButtonCommand(RefreshWaveformList); }
        }

        public SpecificAnalysisControl WaveformList { get; set; }

        [ReNamingAttribute(DisplayedText = "Load waveform into ARB memory")]
        public System.Windows.Input.ICommand ButtonLoadWaveform
        {
            // This binds to this class's hiding LoadWaveform, so a click goes through
            // ExecuteModeScpi rather than straight to the base method.
            get { return new GeneralButtonCommand(LoadWaveform); }
        }

        public SpecificAnalysisControl FileSelector { get; set; }
        public SpecificAnalysisControl PatternSelector { get; set; }

        [ReNamingAttribute(DisplayedText = "Set pattern")]
        public System.Windows.Input.ICommand ButtonSelectPattern
        {
            get { return new GeneralButtonCommand(SelectPattern); }
        }

        [ReNamingAttribute(DisplayedText = "Remove waveform from ARB memory")]
        public System.Windows.Input.ICommand ButtonRemoveWaveform
        {
            get { return new GeneralButtonCommand(RemoveWaveform); }
        }

        [ReNamingAttribute(DisplayedText = "Clear ARB memory")]
        public System.Windows.Input.ICommand ButtonRemoveAllWaveform
        {
            get { return new GeneralButtonCommand(ClearArbMemory); }
        }

        public SegmentArbCatM() : base("ARB")
        {
            // The properties are set to the same objects the inherited fields hold, but they are
            // separate references: assigning a property later does not change the field.
            WaveformList = _RemoteFileSelector;
            FileSelector = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }

        public void LoadInstrumentInfo()
        {
            VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }

        /// <summary>
        /// These methods hide the base methods with new instead of overriding them, so a call made
        /// through a BaseSegmentArb reference still reaches the unwrapped base version. Only calls
        /// bound in this class, like the command properties above, get the wrapper.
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
