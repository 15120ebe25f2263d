/*
 * Binds the ARB segment to behaviour inherited from BaseSegmentArb. The constructor publishes
 * three inherited selector controls as properties. Each button property wraps one inherited action
 * in a GeneralButtonCommand: refreshing the waveform list, loading a waveform, setting a pattern,
 * removing one waveform or clearing memory. LoadInstrumentInfo pulls the current settings through
 * the inherited LoadWaveformSetting.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    public class SegmentArb : BaseSegmentArb
    {
        #region Constractor

        public SegmentArb()
            : base("ARB")
        {
            // WaveformList shows _RemoteFileSelector and FileSelector shows _ArbWaveformSelector;
            // keep this pairing when changing either binding.
            WaveformList = _RemoteFileSelector;
            FileSelector = _ArbWaveformSelector;
            PatternSelector = _PatternSelector;
        }

        #endregion


        #region Properties

        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public System.Windows.Input.ICommand ButtonReadWaveformList
        {
            // Each read builds a new command object around the same inherited method, so no
            // command state is kept between reads.
            get { return new GeneralButtonCommand(RefreshWaveformList); }
        }

        public SpecificAnalysisControl WaveformList { get; set; }


        [ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public System.Windows.Input.ICommand ButtonLoadWaveform
        {
            get { return new GeneralButtonCommand(LoadWaveform); }
        }


        public SpecificAnalysisControl FileSelector { get; set; }

        public SpecificAnalysisControl PatternSelector { get; set; }

        /// <summary>
        /// Executes SelectPattern() method when clicked on Set pattern button
        /// </summary>
        [ReNaming(DisplayedText = "Set pattern")]
        public System.Windows.Input.ICommand ButtonSelectPattern
        {
            get { return new GeneralButtonCommand(SelectPattern); }
        }

        [ReNaming(DisplayedText = "Remove waveform from ARB memory")]
        public System.Windows.Input.ICommand ButtonRemoveWaveform
        {
            get { return new GeneralButtonCommand(RemoveWaveform); }
        }

        [ReNaming(DisplayedText = "Clear ARB memory")]
        public System.Windows.Input.ICommand ButtonRemoveAllWaveform
        {
            get { return new GeneralButtonCommand(ClearArbMemory); }
        }

        #endregion

        #region Method

        public void LoadInstrumentInfo()
        {
            LoadWaveformSetting();
        }

        #endregion
    }
}
