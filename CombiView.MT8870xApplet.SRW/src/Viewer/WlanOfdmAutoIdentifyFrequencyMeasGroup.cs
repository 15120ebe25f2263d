/*
 * Extends the WLAN frequency measurement group with spectral profile settings built from the
 * graphical spectrum measurement and the instrument options.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmAutoIdentifyFrequencyMeasGroup : WlanFrequencyMeasGroup
    {
        WlanOfdmAutoIdentifySpectralProfileSettings spectralProfileSettings;
        public WlanOfdmAutoIdentifyFrequencyMeasGroup(ISegmentMeasurement wlanSpectrumNumericMeasurement, ISegmentMeasurement wlanSpectrumGraphicalMeasurement, Mt8870xOptions options)
            : base(wlanSpectrumNumericMeasurement, wlanSpectrumGraphicalMeasurement)
        {
            // The as cast yields null when the graphical measurement is not a
            // WlanSpectrumGraphicalMeasurement, and that null is passed on.
            spectralProfileSettings = new WlanOfdmAutoIdentifySpectralProfileSettings(wlanSpectrumGraphicalMeasurement as WlanSpectrumGraphicalMeasurement, options);
        }

        /// <summary>
        /// The attribute sets the label shown for this property.
        /// </summary>
        [ReNaming(DisplayedText = "Spectral Profile Settings")]
        public WlanOfdmAutoIdentifySpectralProfileSettings AutoIdSpectralProfileSettings
        {
            get { return spectralProfileSettings; }
            set { spectralProfileSettings = value; }
        }
    }
}
