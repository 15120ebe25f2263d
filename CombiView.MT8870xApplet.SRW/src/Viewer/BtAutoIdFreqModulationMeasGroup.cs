/*
 * Builds the "Frequency / Modulation Measurements" configuration group. The constructor takes ten
 * segment measurements and wraps each in its own view object. It adds them in a fixed order: the
 * basic-rate modulation, ICFT, carrier drift, frequency deviation and eye diagram views first,
 * then the five EDR views.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtAutoIdFreqModulationMeasGroup : BaseTestConfiguration
    {
        public BtAutoIdFreqModulationMeasGroup(
            ISegmentMeasurement modulationMeasurement,
            ISegmentMeasurement icftMeasurement,
            ISegmentMeasurement carrierDriftMeasurement,
            ISegmentMeasurement frequencyDeviationProfileMeasurement,
            ISegmentMeasurement eyeDiagramMeasurement,
            ISegmentMeasurement edrModulationMeasurement,
            ISegmentMeasurement edrDifferentialPhaseEncodingMeasurement,
            ISegmentMeasurement edrConstellationMeasurement,
            ISegmentMeasurement edrDevmPerSymbolMeasurement,
            ISegmentMeasurement edrVectorDiagramMeasurement) : base("Frequency / Modulation Measurements")
        {
            // Each argument is down-cast with `as`. A measurement whose runtime type does not
            // match yields null, and that null is passed into the view's constructor instead of
            // raising a cast exception.
            Add(new BtAutoIdModulationMeas(modulationMeasurement as BtAutoIdModulationMeasurement));
            Add(new BtIcftMeas(icftMeasurement as BtIcftMeasurement));
            Add(new BtAutoIdCarrierDriftMeas(carrierDriftMeasurement as BtAutoIdCarrierDriftMeasurement));
            Add(new BtAutoIdFrequencyDeviationMeas(frequencyDeviationProfileMeasurement as BtAutoIdFrequencyDeviationProfileMeasurement));
            Add(new BtAutoIdEyeDiagramMeas(eyeDiagramMeasurement as BtEyeDiagramMeasurement));
            Add(new BtEdrModulationMeas(edrModulationMeasurement as BtEdrModulationMeasurement));
            Add(new BtEdrDifferentialPhaseEncodingMeas(edrDifferentialPhaseEncodingMeasurement as BtEdrDifferentialPhaseEncodingMeasurement));
            Add(new BtEdrConstellationMeas(edrConstellationMeasurement as BtEdrConstellationMeasurement));
            Add(new BtEdrDevmPerSymbolMeas(edrDevmPerSymbolMeasurement as BtEdrDevmPerSymbolMeasurement));
            Add(new BtEdrVectorDiagramMeas(edrVectorDiagramMeasurement as BtEdrVectorDiagramMeasurement));
        }
    }
}
