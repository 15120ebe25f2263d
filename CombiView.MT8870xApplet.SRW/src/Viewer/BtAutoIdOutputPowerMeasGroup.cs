/*
 * Groups the Bluetooth auto-ID output power views under one heading. The transmit power, power
 * burst and EDR relative power views are always added. The AoD Tx power stability view is added
 * only when an option version check passes.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtAutoIdOutputPowerMeasGroup : BaseTestConfiguration
    {
        public BtAutoIdOutputPowerMeasGroup(ISegmentMeasurement transmitPowerMeasurement, ISegmentMeasurement powerBurstProfileMeasurement, ISegmentMeasurement edrRelativePowerMeasurement, ISegmentMeasurement aoDTxPowerStabilityMeas)
            : base("Output Power Measurements")
        {
            // Each measurement is cast with as, so an argument of another type reaches the view
            // constructor as null.
            base.Add(new BtAutoIdTransmitPowerMeas(transmitPowerMeasurement as BtAutoIdTransmitPowerMeasurement));
            base.Add(new BtAutoIdPowerBurstGraphicalMeas(powerBurstProfileMeasurement as BtAutoIdPowerBurstProfileMeasurement));
            base.Add(new BtEdrRelativePowerMeas(edrRelativePowerMeasurement as BtEdrRelativePowerMeasurement));
            int optionVersion = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // Below 20060 the group holds three views, and the aoDTxPowerStabilityMeas argument is
            // not used.
            if (optionVersion >= 20060)
            {
                base.Add(new BtAutoIdAoDTxPowerStabilityMeas(aoDTxPowerStabilityMeas as BtAutoIdAoDTxPowerStabilityMeasurement));
            }
        }
    }
}
