/*
 * Adds an 80+80 signal state setting to the WLAN spectral profile settings. The base class
 * receives only the ordinary spectrum measurement. The combined measurement is kept here, and only
 * the signal state property reads or writes it.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class Wlan80_80SpectralProfileSettings : WlanSpectralProfileSettings
    {
        private WlanSpectrumGraphicalCombinedMeasurement spectrumGraphicalCombinedMeasurement;

        public Wlan80_80SpectralProfileSettings(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement, WlanSpectrumGraphicalCombinedMeasurement spectrumGraphicalCombinedMeasurement)
            : base(spectrumGraphicalMeasurement)
        {
            this.spectrumGraphicalCombinedMeasurement = spectrumGraphicalCombinedMeasurement;
        }

        /// <summary>
        /// Overridden only to attach the displayed label. Reads and writes go straight to the base
        /// implementation, and FullMaskEnable below works the same way.
        /// </summary>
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

        [ReNaming(DisplayedText = "80+80 Signal State")]
        public Wlan80211ac80_80SignalState Combined80_80SignalState
        {
            // Reads and writes the combined measurement directly. This object keeps no copy of the
            // value and raises no change notification for it.
            get 
            { 
                return spectrumGraphicalCombinedMeasurement.CombinedSignalState; 
            }
            set 
            { 
                spectrumGraphicalCombinedMeasurement.CombinedSignalState = value; 
            }
        }
    }
}
