using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the results for the Bluetooth LE transmit power measurement.
    /// </summary>
    public class BleTransmitPowerResult
    {
        /// <summary>
        /// Reads the first seven fields in the reply's order; the summary subclass continues
        /// reading from position 7.
        /// </summary>
        internal BleTransmitPowerResult(double[] values)
        {
            int index = 0;
            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            AveragePower = values[index++];
            CrestFactor = values[index++];
            // The lower limit flag comes before the upper limit flag in the reply, which is the
            // reverse of how the properties are declared.
            AveragePowerLowerLimitPass = Convert.ToBoolean(values[index++]);
            AveragePowerUpperLimitPass = Convert.ToBoolean(values[index++]);
            // Any nonzero value, including NaN, converts to true.
            CrestFactorLimitPass = Convert.ToBoolean(values[index++]);
        }

        /// <summary>
        /// Returns the segment index of the results.
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Returns the packet index of the results.
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Returns the average power in dBm.
        /// </summary>
        public double AveragePower { get; private set; }

        /// <summary>
        /// Returns the crest factor in dB.
        /// </summary>
        public double CrestFactor { get; private set; }

        /// <summary>
        ///  Indicates if the average power passes the upper limit.
        /// </summary>
        public bool AveragePowerUpperLimitPass { get; private set; }

        /// <summary>
        /// Indicates if the average power passes the lower limit.
        /// </summary>
        public bool AveragePowerLowerLimitPass { get; private set; }

        /// <summary>
        /// Indicates if the crest factor passes its limit.
        /// </summary>
        public bool CrestFactorLimitPass { get; private set; }
    }   
}
