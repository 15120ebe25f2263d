using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Represents the Measurement tab/group for BT BR/EDR measurements that can be enabled for measurement.
    /// </summary>
    public class BtBrEdrOutputPowerMeasGroup : BaseTestConfiguration
    {
        /// <summary>
        /// Initializes a new instance of the BtBrEdrOutputPowerMeasGroup class that contain all of the BT BR/EDR
        /// measurement categories that can be enabled and disabled.
        /// </summary>
        public BtBrEdrOutputPowerMeasGroup(
            ISegmentMeasurement transmitPowerMeasurement,
            ISegmentMeasurement powerBirstProfileMeasurement,
            ISegmentMeasurement edrRelativePowerMeasurement)
            : base("Output Power Measurements")
        {
            // Each argument is cast with "as", so a measurement of the wrong type arrives as null.
            // The constructor shown for BtBrEdrTransmitPowerMeas documents ArgumentNullException
            // for null.
            Add(new BtBrEdrTransmitPowerMeas(transmitPowerMeasurement as BtBrEdrTransmitPowerMeasurement));
            Add(new BtPowerBurstGraphicalMeas(powerBirstProfileMeasurement as BtPowerBurstProfileMeasurement));
            Add(new BtEdrRelativePowerMeas(edrRelativePowerMeasurement as BtEdrRelativePowerMeasurement));
        }
    }
}
