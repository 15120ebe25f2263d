/*
 * Extends the WLAN frequency group with 802.11be spectral profile settings built from the
 * graphical spectrum measurement, shown under the name "Spectral Profile Settings".
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class Wlan80211beFrequencyMeasGroup : WlanFrequencyMeasGroup
    {
        private Wlan80211beSpectralProfileSettings wlan80211beSpectralProfileSettings;

        public Wlan80211beFrequencyMeasGroup(ISegmentMeasurement wlanSpectrumNumericMeasurement, ISegmentMeasurement wlanSpectrumGraphicalMeasurement)
            : base(wlanSpectrumNumericMeasurement, wlanSpectrumGraphicalMeasurement)
        {
            // The as cast passes null when the graphical measurement is not a
            // WlanSpectrumGraphicalMeasurement.
            this.wlan80211beSpectralProfileSettings = new Wlan80211beSpectralProfileSettings(wlanSpectrumGraphicalMeasurement as WlanSpectrumGraphicalMeasurement);
        }

        [ReNaming(DisplayedText = "Spectral Profile Settings")]
        public Wlan80211beSpectralProfileSettings AcSpectralProfileSettings
        {
            get { return this.wlan80211beSpectralProfileSettings; }
            set { this.wlan80211beSpectralProfileSettings = value; }
        }
    }
}
