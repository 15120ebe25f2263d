/*
 * Builds a group titled "Output Power Measurements" for composite MIMO WLAN output power. It takes
 * four segment measurements and wraps them in six display items, added in a fixed order. The
 * transmit power measurement backs two items (power and crest factor), and so does the stream
 * power measurement. The power profile graph and the CCDF each back one.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

// Mt8870x interfaces

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanCompositeMimoPowerMeasGroup : BaseTestConfiguration
    {
        private WlanTransmitPowerMeasurement transmitPowerMeasurement = null;
        private WlanStreamPowerMeasurement streamPowerMeasurement = null;
        private WlanPowerProfileGraphicalMeasurement powerProfileGraphicalMeasurement = null;
        private WlanCcdfMeasurement ccdfMeasurement = null;
        private WlanTransmitPowerMeas transmitPowerMeas = null;
        private WlanCrestFactorPowerMeas crestFactorPowerMeas = null;
        private WlanStreamPowerMeas streamPowerMeas = null;
        private WlanStreamCrestFactorPowerMeas streamCrestFactorPowerMeas = null;

        public WlanCompositeMimoPowerMeasGroup(
            ISegmentMeasurement wlanTransmitPowerMeasurement,
            ISegmentMeasurement wlanStreamPowerMeasurement,
            ISegmentMeasurement wlanPowerProfileGraphicalMeasurement,
            ISegmentMeasurement wlanCcdfMeasurement)
            : base("Output Power Measurements")
        {
            // The `as` casts give null for an argument of another type, and that null is passed on
            // to the wrappers unchecked.
            this.transmitPowerMeasurement = wlanTransmitPowerMeasurement as WlanTransmitPowerMeasurement;
            this.streamPowerMeasurement = wlanStreamPowerMeasurement as WlanStreamPowerMeasurement;
            this.powerProfileGraphicalMeasurement = wlanPowerProfileGraphicalMeasurement as WlanPowerProfileGraphicalMeasurement;
            this.ccdfMeasurement = wlanCcdfMeasurement as WlanCcdfMeasurement;

            // The same transmit power measurement feeds this item and the crest factor item below.
            this.transmitPowerMeas = new WlanTransmitPowerMeas(this.transmitPowerMeasurement);
            this.Add(this.transmitPowerMeas);

            this.crestFactorPowerMeas = new WlanCrestFactorPowerMeas(this.transmitPowerMeasurement);
            this.Add(this.crestFactorPowerMeas);

            // The stream power measurement likewise backs both stream items.
            this.streamPowerMeas = new WlanStreamPowerMeas(this.streamPowerMeasurement);
            this.Add(this.streamPowerMeas);

            this.streamCrestFactorPowerMeas = new WlanStreamCrestFactorPowerMeas(this.streamPowerMeasurement);
            this.Add(this.streamCrestFactorPowerMeas);

            // Unlike the four items above, these last two wrappers are added without being kept in
            // fields.
            this.Add(new WlanPowerProfileGraphicalMeas(this.powerProfileGraphicalMeasurement));

            this.Add(new WlanCcdfMeas(this.ccdfMeasurement));
        }
    }
}
