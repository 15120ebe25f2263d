/*
 * Adds an 802.11ac full span option to the WLAN spectral profile settings, keeping its value on
 * the spectrum graphical measurement given to the constructor. The two overrides add only display
 * labels and leave the stored values to the base.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Adds the full span option for 802.11ac; the overrides only pass through to the base.
    /// </summary>
    public class Wlan80211acSpectralProfileSettings : WlanSpectralProfileSettings
    {
        /// <summary>
        /// FullSpanEnable reaches the measurement through the base's SpectrumGraphicalMeasurement
        /// with no null check of its own.
        /// </summary>
        public Wlan80211acSpectralProfileSettings(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement)
            : base(spectrumGraphicalMeasurement)
        {
        }

        [ReNaming(DisplayedText = "Spectrum Window")]
        public override SpectrumWindowType SpectrumWindow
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

        /// <summary>
        /// As with SpectrumWindow, only the displayed label is added here.
        /// </summary>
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
        /// Written straight to the measurement, like the other options.
        /// </summary>
        [ReNaming(DisplayedText = "Full Span Enable")]
        public bool FullSpanEnable
        {
            get
            {
                // Nothing is cached here, so each read returns the measurement's current value.
                return this.SpectrumGraphicalMeasurement.FullSpanEnable;
            }

            set
            {
                this.SpectrumGraphicalMeasurement.FullSpanEnable = value;
            }
        }
    }
}
