/*
 * Collects six spectral measurement viewers under "Spectral Measurements" and exposes a settings
 * object for the spectral profile. Each ISegmentMeasurement argument is cast with as to the
 * concrete type its viewer expects, so an argument of another type reaches that viewer as null.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtAutoIdSpectralMeasGroup : BaseTestConfiguration
    {
        private BtSpectralProfileSettings spectralProfileSettings;

        public BtAutoIdSpectralMeasGroup(ISegmentMeasurement adjacentChannelPowerMeasurement, ISegmentMeasurement inBandSpuriousMeasurement,
            ISegmentMeasurement inBandEmissionsMeasurement, ISegmentMeasurement spectrum20dBBandwidthMeasurement, ISegmentMeasurement frequencyRangeMeasurement,
            ISegmentMeasurement spectralProfileMeasurement) : base("Spectral Measurements")
        {
            Add(new BtAdjacentChannelPowerMeas(adjacentChannelPowerMeasurement as BtAdjacentChannelPowerMeasurement));
            Add(new BtInBandSpuriousMeas(inBandSpuriousMeasurement as BtInBandSpuriousMeasurement));
            Add(new BleInBandEmissionsMeas(inBandEmissionsMeasurement as BleInBandEmissionsMeasurement));
            Add(new BtBr20dBBandwidthMeas(spectrum20dBBandwidthMeasurement as BtBr20dBBandwidthMeasurement));
            Add(new BtFrequencyRangeMeas(frequencyRangeMeasurement as BtFrequencyRangeMeasurement));
            Add(new BtSpectralProfileMeas(spectralProfileMeasurement as BtSpectralProfileMeasurement));
            // The settings object is built from the same spectral profile and frequency range
            // measurements that the last two viewers display.
            this.spectralProfileSettings = new BtSpectralProfileSettings(spectralProfileMeasurement as BtSpectralProfileMeasurement, frequencyRangeMeasurement as BtFrequencyRangeMeasurement);
        }


        /// <summary>
        /// The attribute supplies the displayed label for this property; the setter replaces the
        /// settings object built in the constructor.
        /// </summary>
        [ReNaming(DisplayedText = "Spectral Profile Settings")]
        public BtSpectralProfileSettings SpectralProfileSettings
        {
            get { return spectralProfileSettings; }
            set { spectralProfileSettings = value; }
        }
    }
}
