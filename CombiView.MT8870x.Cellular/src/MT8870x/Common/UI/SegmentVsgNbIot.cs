/*
 * Signal generator segment for NB-IoT waveforms, built on BaseSegmentArb. The constructor exposes
 * three selector controls inherited from the base as public properties, and the button properties
 * wrap the base's waveform actions. Loading a waveform, selecting a pattern and reading the
 * waveform settings each run through VisaMain.ExecuteModeScpi. Refreshing the waveform list calls
 * the base method directly, without that wrapper.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Linq.Expressions;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    #region Class SegmentVsgNbIot

    /// <summary>
    /// NB-IoT segment for a signal generator
    /// </summary>
    public class SegmentVsgNbIot : BaseSegmentArb
    {
        #region Instance members

        [ReNaming(DisplayedText = "Refresh waveform file list")]
        public ICommand ButtonReadWaveformList
        {
            get
            {
                // Each get returns a new command bound to RefreshWaveformList.
                return new GeneralButtonCommand(this.RefreshWaveformList);
            }
        }
        
        /// <summary>
        /// Waveform list
        /// </summary>
        public SpecificAnalysisControl WaveformList
        {
            get;
            set;
        }

        /// <summary>
        /// Load waveform into ARB memory button
        /// </summary>
        [ReNaming(DisplayedText = "Load waveform into ARB memory")]
        public ICommand ButtonLoadWaveform
        {
            get
            {
                return new GeneralButtonCommand(this.LoadWaveform);
            }
        }

        /// <summary>
        /// Waveform file selector
        /// </summary>
        public SpecificAnalysisControl FileSelector
        {
            get;
            set;
        }

        /// <summary>
        /// Waveform pattern selector
        /// </summary>
        public SpecificAnalysisControl PatternSelector
        {
            get;
            set;
        }

        /// <summary>
        /// Select waveform pattern button
        /// </summary>
        [ReNaming(DisplayedText = "Set pattern")]
        public ICommand ButtonSelectPattern
        {
            get
            {
                return new GeneralButtonCommand(this.SelectPattern);
            }
        }

        #endregion 

        #region Contructors
        
        public SegmentVsgNbIot()
            : base("ARB")
        {
            // The three properties are set only here, and they point to the base class's existing
            // controls rather than to new ones.
            this.WaveformList = this._RemoteFileSelector;
            this.FileSelector = this._ArbWaveformSelector;
            this.PatternSelector = this._PatternSelector;
        }
        
        #endregion

        #region Public methods

        /// <summary>
        /// Load the configurtion of instrument to Applet.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // Public entry point; it does the same work as LoadPackageSetting.
            this.LoadPackageSetting();
        }

        /// <summary>
        /// LoadWaveform and SelectPattern below share the base methods' names and hide them. Their
        /// base. calls reach the inherited versions, wrapped in ExecuteModeScpi.
        /// </summary>
        protected void LoadPackageSetting() { VisaMain.ExecuteModeScpi(this.LoadWaveformSetting); }

        protected void LoadWaveform() { VisaMain.ExecuteModeScpi(base.LoadWaveform); }

        protected void SelectPattern() { VisaMain.ExecuteModeScpi(base.SelectPattern); }

        #endregion
    }
    #endregion
}
