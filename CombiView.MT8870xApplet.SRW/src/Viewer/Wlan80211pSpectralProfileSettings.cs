using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// 802.11p spectral profile settings. Adds the power class, which selects the spectral mask,
    /// to the shared WLAN spectral profile settings.
    /// </summary>
    public class Wlan80211pSpectralProfileSettings : WlanSpectralProfileSettings
    {
        public Wlan80211pSpectralProfileSettings(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement)
            : base(spectrumGraphicalMeasurement)
        { }

        [ReNaming(DisplayedText = "Power Class")]
        public Wlan80211pPowerClass PowerClass
        {
            get { return this.SpectrumGraphicalMeasurement.PowerClass; }
            set { this.SpectrumGraphicalMeasurement.PowerClass = value; }
        }
    }
}
