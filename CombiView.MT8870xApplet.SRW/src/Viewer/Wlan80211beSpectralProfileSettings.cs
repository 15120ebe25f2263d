using System;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	/// <summary>
	/// Represents the user settings for the Wlan 802.11be Spectral (tx power) tests.
	/// </summary>
	public class Wlan80211beSpectralProfileSettings : WlanSpectralProfileSettings
    {
        #region Constructors

        /// <summary>
        /// Initialises a new instance of the <see cref="Wlan80211beSpectralProfileSettings"/> class.
        /// </summary>
        /// <param name="spectrumGraphicalMeasurement">Spectrum Graphical Measurement object</param>
        public Wlan80211beSpectralProfileSettings(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement) 
            : base(spectrumGraphicalMeasurement)
        {            
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the WLAN 802.11be Spectrum Window.
        /// </summary>
        [ReNaming(DisplayedText="Spectrum Window")]
        public override SpectrumWindowType SpectrumWindow
        {
            get
            {
                // This override adds only the ReNaming display text; reading and storage stay with
                // the base class.
                return base.SpectrumWindow;
            }
            set
            {
                base.SpectrumWindow = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Full Mask should be enabled.
        /// </summary>
        [ReNaming(DisplayedText="Full Mask Enable")]
        public override bool FullMaskEnable
        {
            get
            {
                return base.FullMaskEnable;
            }
            set
            {
                // Delegates to the base unchanged, so any validation or change handling there
                // still applies to this standard.
                base.FullMaskEnable = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether Full Span should be enabled.
        /// </summary>
        [ReNaming(DisplayedText="Full Span Enable")]
        public bool FullSpanEnable
        {
            get
            {
                // Nothing is stored here; the value lives on the shared measurement object, so
                // every settings instance built on that measurement reads the same Full Span
                // state.
                return this.SpectrumGraphicalMeasurement.FullSpanEnable;
            }
            set
            {
                // The value is passed through unchecked, and any effect of the change is handled
                // by the measurement object, not by this class.
                this.SpectrumGraphicalMeasurement.FullSpanEnable = value;
            }
        }

        #endregion
    }
}
