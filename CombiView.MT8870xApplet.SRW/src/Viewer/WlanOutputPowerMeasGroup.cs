using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Wlan specific implementation of output power measurements.
    /// </summary>
    public class WlanOutputPowerMeasGroup : BaseTestConfiguration
    {
        private WlanTransmitPowerMeasurement transmitPowerMeasurement;
        private WlanPowerProfileGraphicalMeasurement powerProfileGraphicalMeasurement;
        private WlanCcdfMeasurement ccdfMeasurement;
        private WlanStreamPowerMeasurement streamPowerMeasurement;
        private WlanCrossPowerMeasurement crossPowerMeasurement;
        private WlanTransmitPowerMeas transmitPowerMeas;
        private WlanCrestFactorPowerMeas crestFactorPowerMeas;
        private WlanStreamPowerMeas streamPowerMeas;
        private WlanStreamCrestFactorPowerMeas streamCrestFactorPowerMeas;
        private WlanCrossPowerMeas crossPowerMeas;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOutputPowerMeasGroup" /> class.
        /// </summary>
        /// <param name="wlanTransmitPowerMeasurement">The WLAN transmit power measurement</param>
        /// <param name="wlanStreamPowerMeasurement">The WLAN stream power measurement</param>
        /// <param name="wlanCrossPowerMeasurement">The WLAN cross power measureent</param>
        /// <param name="wlanPowerProfileGraphicalMeasurement">The WLAN power profile measurement</param>
        /// <param name="wlanCcdfMeasurement">The WLAN CCDF measurement</param>
        public WlanOutputPowerMeasGroup(ISegmentMeasurement wlanTransmitPowerMeasurement, ISegmentMeasurement wlanStreamPowerMeasurement, ISegmentMeasurement wlanCrossPowerMeasurement, ISegmentMeasurement wlanPowerProfileGraphicalMeasurement, ISegmentMeasurement wlanCcdfMeasurement) : base("Output Power Measurements")
        {
            // Each measurement is optional: a null argument adds no entries for it, so the group
            // holds only what was supplied.
            if (wlanTransmitPowerMeasurement != null)
            {
                // The "as" casts give null for a measurement of another type, and the entry is
                // then built around null.
                transmitPowerMeasurement = wlanTransmitPowerMeasurement as WlanTransmitPowerMeasurement;
                transmitPowerMeas = new WlanTransmitPowerMeas(transmitPowerMeasurement);
                // Entries are added in a fixed order: transmit power, crest factor, stream power,
                // stream crest factor, cross power, power profile, CCDF.
                this.Add(transmitPowerMeas);
                // The crest factor entry shares the transmit power measurement, so it only exists
                // when transmit power is given.
                crestFactorPowerMeas = new WlanCrestFactorPowerMeas(transmitPowerMeasurement);
                this.Add(crestFactorPowerMeas);
            }

            if (wlanStreamPowerMeasurement != null)
            {
                streamPowerMeasurement = wlanStreamPowerMeasurement as WlanStreamPowerMeasurement;
                streamPowerMeas = new WlanStreamPowerMeas(streamPowerMeasurement);
                this.Add(streamPowerMeas);
                // The stream crest factor entry likewise shares the stream power measurement.
                streamCrestFactorPowerMeas = new WlanStreamCrestFactorPowerMeas(streamPowerMeasurement);
                this.Add(streamCrestFactorPowerMeas);
            }

            if (wlanCrossPowerMeasurement != null)
            {
                crossPowerMeasurement = wlanCrossPowerMeasurement as WlanCrossPowerMeasurement;
                crossPowerMeas = new WlanCrossPowerMeas(crossPowerMeasurement);
                this.Add(crossPowerMeas);
            }

            if (wlanPowerProfileGraphicalMeasurement != null)
            {
                powerProfileGraphicalMeasurement = wlanPowerProfileGraphicalMeasurement as WlanPowerProfileGraphicalMeasurement;
                // Power profile and CCDF entries are not kept in fields, only in the group's list.
                this.Add(new WlanPowerProfileGraphicalMeas(powerProfileGraphicalMeasurement));
            }

            if (wlanCcdfMeasurement != null)
            {
                ccdfMeasurement = wlanCcdfMeasurement as WlanCcdfMeasurement;
                this.Add(new WlanCcdfMeas(ccdfMeasurement));
            }
        }
    }

    /// <summary>
    /// Wlan specific implementation of DSSS output power measurements.
    /// </summary>
    public class WlanDsssOutputPowerMeasGroup : WlanOutputPowerMeasGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WlanDsssOutputPowerMeasGroup" /> class.
        /// </summary>
        /// <param name="wlanTransmitPowerMeasurement">The Wlan transmit power measurement</param>
        /// <param name="wlanDsssPowerProfileNumericMeasurement">The Wlan DSSS power profile numeric measurement</param>
        /// <param name="wlanPowerProfileGraphicalMeasurement">The Wlan power profile graphical measurement</param>
        /// <param name="wlanCcdfMeasurement">The Wlan CCDF measurement</param>
        public WlanDsssOutputPowerMeasGroup(ISegmentMeasurement wlanTransmitPowerMeasurement, ISegmentMeasurement wlanDsssPowerProfileNumericMeasurement, ISegmentMeasurement wlanPowerProfileGraphicalMeasurement, ISegmentMeasurement wlanCcdfMeasurement) : base(wlanTransmitPowerMeasurement, null, null, wlanPowerProfileGraphicalMeasurement, wlanCcdfMeasurement)
        {
            // Stream and cross power are passed as null, so a DSSS group never lists them. The
            // numeric power profile entry is added after the base entries and without a null
            // check, so it is always present, even when the argument is null or not a DSSS numeric
            // measurement.
            this.Add(new WlanDsssPowerProfileNumericMeas(wlanDsssPowerProfileNumericMeasurement as WlanDsssPowerProfileNumericMeasurement));
        }
    }
}
