/*
 * Settings panel for 802.11ax spectral profile measurements that exposes spectrum window, full
 * mask and full span options under display labels. The two overrides pass straight through to the
 * base settings and only add labels. Full span is read from and written to the spectrum graphical
 * measurement itself, so this class keeps no state of its own.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class Wlan80211axSpectralProfileSettings : WlanSpectralProfileSettings
    {
        public Wlan80211axSpectralProfileSettings(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement)
            : base(spectrumGraphicalMeasurement)
        {
        }

        /// <summary>
        /// The attribute supplies the label shown in the UI; getting and setting simply defer to
        /// the base implementation.
        /// </summary>
        [ReNaming(DisplayedText = "Spectrum Window")]
        public override Rendalor.SELNOVAN.SRWireless.Common.SpectrumWindowType SpectrumWindow
        {
            get
            {
                return base.SpectrumWindow; 
            }
            set
            {
                base.SpectrumWindow = value;
            }
        }

        [ReNaming(DisplayedText = "Full Mask Enable")]
        public override bool FullMaskEnable
        {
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
        /// Not stored locally: each get and set goes straight to the graphical measurement, so the
        /// UI always reflects its current value.
        /// </summary>
        [ReNaming(DisplayedText = "Full Span Enable")]
        public bool FullSpanEnable
        {
            get
            {
                return SpectrumGraphicalMeasurement.FullSpanEnable;
            }
            set
            {
                SpectrumGraphicalMeasurement.FullSpanEnable = value;
            }
        }
    }
}
