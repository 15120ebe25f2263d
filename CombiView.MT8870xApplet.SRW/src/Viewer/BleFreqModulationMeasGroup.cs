/*
 * Builds the BLE frequency and modulation test group. The constructor wraps four segment
 * measurements (modulation, carrier drift, frequency deviation profile and eye diagram) in their
 * display classes and adds them, in that order, under one titled group.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Provides a test configuration group for the BLE frequency and modulation measurements.
    /// </summary>
    public class BleFreqModulationMeasGroup : BaseTestConfiguration
    {
        /// <summary>
        /// Initializes an instance of BleFreqModulationMeasGroup.
        /// </summary>
        public BleFreqModulationMeasGroup(
            ISegmentMeasurement modulationMeasurement,
            ISegmentMeasurement carrierDriftMeasurement,
            ISegmentMeasurement frequencyDeviationProfileMeasurement,
            ISegmentMeasurement eyeDiagramMeasurement)
            : base("Frequency / Modulation Measurements")
        {
            // Each as cast gives null when a measurement is of another type, so that display class
            // then receives null. The eye diagram is cast to the BtEyeDiagramMeasurement type.
            Add(new BleModulationMeas(modulationMeasurement as BleModulationMeasurement));
            Add(new BleCarrierDriftMeas(carrierDriftMeasurement as BleCarrierDriftMeasurement));
            Add(new BleFrequencyDeviationMeas(frequencyDeviationProfileMeasurement as BleFrequencyDeviationProfileMeasurement));
            Add(new BleEyeDiagramMeas(eyeDiagramMeasurement as BtEyeDiagramMeasurement));
        }
    }

}
