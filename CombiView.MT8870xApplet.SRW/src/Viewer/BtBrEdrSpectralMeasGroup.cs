/*
 * Builds the Bluetooth BR/EDR group titled "Spectral Measurements" from five segment measurements.
 * Each measurement is wrapped in its own view and added to the group in a fixed sequence. A
 * separate settings object is built from two of those measurements and exposed as its own
 * property.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Groups the BR/EDR spectral views; each input is cast to its expected type, becoming null on
    /// mismatch.
    /// </summary>
    public class BtBrEdrSpectralMeasGroup : BaseTestConfiguration
    {
        private BtSpectralProfileSettings spectralProfileSettings;

        public BtBrEdrSpectralMeasGroup(ISegmentMeasurement adjacentChannelPowerMeasurement, ISegmentMeasurement inBandSpuriousMeasurement,
            ISegmentMeasurement spectrum20dBBandwidthMeasurement, ISegmentMeasurement frequencyRangeMeasurement,
            ISegmentMeasurement spectralProfileMeasurement) : base("Spectral Measurements")
        {
            Add(new BtAdjacentChannelPowerMeas(adjacentChannelPowerMeasurement as BtAdjacentChannelPowerMeasurement));
            Add(new BtInBandSpuriousMeas(inBandSpuriousMeasurement as BtInBandSpuriousMeasurement));
            Add(new BtBr20dBBandwidthMeas(spectrum20dBBandwidthMeasurement as BtBr20dBBandwidthMeasurement));
            Add(new BtFrequencyRangeMeas(frequencyRangeMeasurement as BtFrequencyRangeMeasurement));
            Add(new BtSpectralProfileMeas(spectralProfileMeasurement as BtSpectralProfileMeasurement));
            // The settings take both the spectral profile and the frequency range measurement, the
            // same objects already given to their views above. An input of the wrong type reaches
            // the settings as null.
            this.spectralProfileSettings = new BtSpectralProfileSettings(spectralProfileMeasurement as BtSpectralProfileMeasurement, frequencyRangeMeasurement as BtFrequencyRangeMeasurement);
        }

        [ReNaming(DisplayedText = "Spectral Profile Settings")]
        public BtSpectralProfileSettings SpectralProfileSettings
        {
            get { return spectralProfileSettings; }
            // Replacing the settings object raises no change notification.
            set { spectralProfileSettings = value; }
        }
    }
}
