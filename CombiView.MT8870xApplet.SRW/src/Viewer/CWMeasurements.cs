/*
 * Groups the three CW measurements (power, frequency, spectral profile) under one named test
 * configuration by wrapping each one in its viewer class, in that order.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class CWMeasurements:BaseTestConfiguration
    {
        public CWMeasurements(ISegmentMeasurement cwPowerMeasurement, ISegmentMeasurement cwFrequencyMeasurement, 
                                          ISegmentMeasurement cwSpectralProfileMeasurement, string name):base(name)
        {
            // Each "as" cast yields null when the argument is not the expected concrete type, and
            // that null goes into the wrapper.
            Add(new CWPowerMeas(cwPowerMeasurement as CWPowerMeasurement));
            Add(new CWFrequencyMeas(cwFrequencyMeasurement as CWFrequencyMeasurement));
            Add(new CWSpectralProfileMeas(cwSpectralProfileMeasurement as CWSpectralProfileMeasurement));
        }
    }
}
