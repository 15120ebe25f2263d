using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the results of the WLAN DSSS power ramp (PRAM) query.
    /// </summary>
    [TypeConverter(typeof(WlanPowerProfileResultTypeConverter))]
    public class WlanPowerProfileResult
    {
        /// <summary>
        /// Six values are read in order: segment, packet, average power-on ramp time, average power-off ramp time,
        /// power-on pass flag, power-off pass flag.
        /// </summary>
        internal WlanPowerProfileResult(double[] values)
        {
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            AveragePowerOn = values[i++];
            AveragePowerOff = values[i++];
            AveragePowerOnPassed = Convert.ToBoolean(values[i++]);
            AveragePowerOffPassed = Convert.ToBoolean(values[i++]);
        }

        public int SegmentIndex { get; private set; }

        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the average power-on ramp time.
        /// </summary>
        public double AveragePowerOn { get; private set; }

        /// <summary>
        /// Gets the average power-off ramp time.
        /// </summary>
        public double AveragePowerOff { get; private set; }

        public bool AveragePowerOnPassed { get; private set; }

        public bool AveragePowerOffPassed { get; private set; }
    }
}
