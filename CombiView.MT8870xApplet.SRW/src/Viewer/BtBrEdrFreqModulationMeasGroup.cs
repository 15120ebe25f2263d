/*
 * Groups ten Bluetooth basic-rate and EDR segment measurements under one configuration titled
 * "Frequency / Modulation Measurements". Each viewer is added in the same order as the constructor
 * parameters. Each incoming ISegmentMeasurement is cast with `as` to the concrete type its viewer
 * expects. A mismatched argument therefore reaches that viewer as null instead of failing at the
 * cast.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  public class BtBrEdrFreqModulationMeasGroup : BaseTestConfiguration
  {
    public BtBrEdrFreqModulationMeasGroup(
      ISegmentMeasurement modulationMeasurement,
      ISegmentMeasurement icftMeasurement,
      ISegmentMeasurement carrierDriftMeasurement,
      ISegmentMeasurement frequencyDeviationProfileMeasurement,
      ISegmentMeasurement eyeDiagramMeasurement,
      ISegmentMeasurement edrModulationMeasurement,
      ISegmentMeasurement edrDifferentialPhaseEncodingMeasurement,
      ISegmentMeasurement edrConstellationMeasurement,
      ISegmentMeasurement edrDevmPerSymbolMeasurement,
      ISegmentMeasurement edrVectorDiagramMeasurement)
      : base("Frequency / Modulation Measurements")
    {
      // Each viewer receives its own measurement, so changes to one measurement only reach the
      // viewer built around it.
      Add(new BtBrModulationMeas(modulationMeasurement as BtBrModulationMeasurement));
      Add(new BtIcftMeas(icftMeasurement as BtIcftMeasurement));
      Add(new BtCarrierDriftMeas(carrierDriftMeasurement as BtCarrierDriftMeasurement));
      Add(new BtFrequencyDeviationMeas(frequencyDeviationProfileMeasurement as BtFrequencyDeviationProfileMeasurement));
      Add(new BtEyeDiagramMeas(eyeDiagramMeasurement as BtEyeDiagramMeasurement));
      Add(new BtEdrModulationMeas(edrModulationMeasurement as BtEdrModulationMeasurement));
      Add(new BtEdrDifferentialPhaseEncodingMeas(edrDifferentialPhaseEncodingMeasurement as BtEdrDifferentialPhaseEncodingMeasurement));
      Add(new BtEdrConstellationMeas(edrConstellationMeasurement as BtEdrConstellationMeasurement));
      Add(new BtEdrDevmPerSymbolMeas(edrDevmPerSymbolMeasurement as BtEdrDevmPerSymbolMeasurement));
      Add(new BtEdrVectorDiagramMeas(edrVectorDiagramMeasurement as BtEdrVectorDiagramMeasurement));
    }
  }
}
