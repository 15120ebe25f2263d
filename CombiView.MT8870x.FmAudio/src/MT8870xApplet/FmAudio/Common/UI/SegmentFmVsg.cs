/*
 * Sets up the FM vector signal generator section on top of BaseSegmentArb. It exposes the base's
 * waveform, file and pattern selectors through public properties and offers commands to refresh
 * the remote waveform list, load a waveform into ARB memory and set a pattern. Each of these
 * actions runs through VisaMain.ExecuteModeScpi.
 */
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    public class SegmentFmVsg : BaseSegmentArb
    {
        #region Commands

        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public ICommand ButtonReadWaveformList
        {
            // Every read of a command property creates a new command object.
            get { return new GeneralButtonCommand(() => VisaMain.ExecuteModeScpi(RefreshWaveformList)); }
        }

        public SpecificAnalysisControl WaveformList { get; set; }

        [ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public ICommand ButtonLoadWaveform
        {
            get { return new GeneralButtonCommand(LoadWaveform); }
        }

        public SpecificAnalysisControl FileSelector { get; set; }

        public SpecificAnalysisControl PatternSelector { get; set; }

        [ReNaming(DisplayedText = "Set pattern")]
        public ICommand ButtonSelectPattern
        {
            get { return new GeneralButtonCommand(SelectPattern); }
        }

        #endregion // Commands

        public SegmentFmVsg()
            : base("Vector Signal Generator")
        {
            this.WaveformList = this._RemoteFileSelector;
            this.FileSelector = this._ArbWaveformSelector;
            this.PatternSelector = this._PatternSelector;
        }

        public void LoadInstrumentInfo()
        {
            this.LoadPackageSetting();
        }

        protected void LoadPackageSetting()
        {
            VisaMain.ExecuteModeScpi(LoadWaveformSetting);
        }

        /// <summary>
        /// Because this method is declared with new, it hides the base method rather than
        /// overriding it. Calls made through a BaseSegmentArb reference reach the base method
        /// without the ExecuteModeScpi wrapper, while the button commands here bind to this one.
        /// </summary>
        protected new void LoadWaveform()
        {
            VisaMain.ExecuteModeScpi(base.LoadWaveform);
        }

        /// <summary>
        /// Hides the base method in the same way as LoadWaveform, so only calls typed as
        /// SegmentFmVsg get the wrapper.
        /// </summary>
        protected new void SelectPattern()
        {
            VisaMain.ExecuteModeScpi(base.SelectPattern);
        }
    }
}
