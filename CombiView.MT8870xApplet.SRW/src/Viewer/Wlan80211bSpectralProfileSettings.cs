/*
 * Adapts 802.11b spectral profile options for display. The window type and full-mask flag are
 * re-declared from the base spectral settings only to attach display names. A mask mode setting is
 * added that reads and writes the underlying spectrum graphical measurement directly.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class Wlan80211bSpectralProfileSettings : WlanSpectralProfileSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80211bSpectralProfileSettings"/> class.
        /// </summary>
        public Wlan80211bSpectralProfileSettings(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement)
            : base(spectrumGraphicalMeasurement)
        { }

        /// <summary>
        /// Spectrum Window:Selects the type of window to use for FFT.
        /// </summary>
        [ReNaming(DisplayedText = "Spectrum Window")]
        public override SpectrumWindowType SpectrumWindow
        {
            // This override adds no behaviour; get and set forward to the base implementation, and
            // it exists so the ReNaming attribute can give a display name.
            get
            {
                return base.SpectrumWindow;
            }
            set
            {
                base.SpectrumWindow = value;
            }
        }

        /// <summary>
        /// Full Mask Enable
        /// </summary>
        [ReNaming(DisplayedText = "Full Mask Enable")]
        public override bool FullMaskEnable
        {
            // This also forwards both ways to the base, only to attach the "Full Mask Enable"
            // display name.
            get
            {
                return base.FullMaskEnable;
            }
            set
            {
                base.FullMaskEnable = value;
            }
        }

        /// <summary>
        /// Mask Mode
        /// </summary>
        [ReNaming(DisplayedText="Mask Mode")]
        public WlanDsssSpectralProfileMaskMode MaskMode
        {
            get
            {
                // Mask mode has no backing field here. The value lives on the measurement, so
                // anything reading that measurement sees the change.
                return this.SpectrumGraphicalMeasurement.SpectralProfileMaskMode;
            }
            set
            {
                this.SpectrumGraphicalMeasurement.SpectralProfileMaskMode = value;
            }
        }
    }
}
