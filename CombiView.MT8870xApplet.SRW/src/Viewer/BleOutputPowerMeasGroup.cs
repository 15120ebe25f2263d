/*
 * Builds a configuration named "Output Power Measurements" that holds the BLE output power views.
 * The transmit power view and the power burst profile view are always added, but the AoD Tx power
 * stability view is added only when a check passes. Each view receives its ISegmentMeasurement
 * through an "as" cast, so a measurement of another concrete type reaches the view as null.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// BLE Tx Output Power Measurements
    /// </summary>
    public class BleOutputPowerMeasGroup : BaseTestConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the BleOutputPowerMeasGroup.
        /// </summary>
        /// <param name="transmitPowerMeasurement">BleTransmitPowerMeasurement.</param>
        /// <param name="powerBurstProfileMeasurement">BlePowerBurstProfileMeasurement.</param>
        /// <param name="aoDTxPowerStabilityMeasurement">BleAoDTxPowerStabilityMeasurement.</param>
        public BleOutputPowerMeasGroup(ISegmentMeasurement transmitPowerMeasurement, ISegmentMeasurement powerBurstProfileMeasurement, ISegmentMeasurement aoDTxPowerStabilityMeasurement)
            : base("Output Power Measurements")
        {

            this.Add(new BleTransmitPowerMeas(transmitPowerMeasurement as BleTransmitPowerMeasurement));

            this.Add(new BlePowerBurstGraphicalMeas(powerBurstProfileMeasurement as BlePowerBurstProfileMeasurement));

            int result = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // The value from OptionCheckTB_160MHz gates the AoD view: a result of 20060 or higher
            // adds it, and any lower result leaves the group with just two views.
            if (result >= 20060)
            {
                this.Add(new BleAoDTxPowerStabilityMeas(aoDTxPowerStabilityMeasurement as BleAoDTxPowerStabilityMeasurement));
            }
        }
    }
}
