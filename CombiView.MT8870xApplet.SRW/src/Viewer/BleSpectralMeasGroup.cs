/*
 * Groups the Bluetooth Low Energy in-band emissions and spectral profile result views under one
 * "Spectral Measurements" configuration, and exposes a settings object bound to the same spectral
 * profile measurement.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BleSpectralMeasGroup : BaseTestConfiguration
    {
        private BtSpectralProfileSettings spectralProfileSettings;

        public BleSpectralMeasGroup(ISegmentMeasurement inBandEmissionsMeasurement, ISegmentMeasurement spectralProfileMeasurement)
            : base("Spectral Measurements")
        {
            Add(new BleInBandEmissionsMeas(inBandEmissionsMeasurement as BleInBandEmissionsMeasurement));
            Add(new BtSpectralProfileMeas(spectralProfileMeasurement as BtSpectralProfileMeasurement));
            // Built from the same spectral profile measurement as the view added above, so the
            // settings and the results refer to one object.
            SpectralProfileSettings = new BtSpectralProfileSettings(spectralProfileMeasurement as BtSpectralProfileMeasurement, null);
        }
        [ReNaming(DisplayedText = "Spectral Profile Settings")]
        public BtSpectralProfileSettings SpectralProfileSettings
        {
            get
            {
                return spectralProfileSettings;
            }
            set
            {
                spectralProfileSettings = value;
            }
        }
    }
}
