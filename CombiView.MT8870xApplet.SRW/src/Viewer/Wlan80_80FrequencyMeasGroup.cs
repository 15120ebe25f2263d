/*
 * Frequency measurement group for 80+80 WLAN spectra that adds a dedicated 80+80 spectral profile
 * settings object. The object is built from the graphical and combined graphical measurements, and
 * a labelled property hides the inherited member of the same name.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class Wlan80_80FrequencyMeasGroup : WlanFrequencyMeasGroup
    {
        private Wlan80_80SpectralProfileSettings spectralProfileSettings;

        public Wlan80_80FrequencyMeasGroup(ISegmentMeasurement wlanSpectrumNumericMeasurement, ISegmentMeasurement wlanSpectrumGraphicalMeasurement, ISegmentMeasurement wlanSpectrumGraphicalCombinedMeasurement)
            : base(wlanSpectrumNumericMeasurement, wlanSpectrumGraphicalMeasurement, wlanSpectrumGraphicalCombinedMeasurement)
        {
            // The as casts give null when the passed measurements are not of the expected concrete
            // types; those nulls are handed on as they are.
            spectralProfileSettings = new Wlan80_80SpectralProfileSettings(wlanSpectrumGraphicalMeasurement as WlanSpectrumGraphicalMeasurement, wlanSpectrumGraphicalCombinedMeasurement as WlanSpectrumGraphicalCombinedMeasurement);
        }

        [ReNaming(DisplayedText = "Spectral Profile Settings")]
        public new Wlan80_80SpectralProfileSettings Wlan80_80SpectralProfileSettings
        {
            get { return spectralProfileSettings; }
            set { spectralProfileSettings = value; }
        }
    }
}
