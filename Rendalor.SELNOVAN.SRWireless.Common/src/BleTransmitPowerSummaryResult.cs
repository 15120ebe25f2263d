using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the results for the Bluetooth LE transmit power summary measurement.
    /// </summary>
    [TypeConverter(typeof(BleTransmitPowerSummaryResultTypeConverter))]
    public class BleTransmitPowerSummaryResult : BleTransmitPowerResult
    {
        /// <summary>
        /// Depends on the base constructor consuming exactly seven fields.
        /// </summary>
        internal BleTransmitPowerSummaryResult(double[] values) : base(values)
        {
            // The start position is fixed at 7 and must change if the base layout changes.
            int index = 7;
            MinimumCrestFactor = values[index++];
            // The packet numbers arrive as doubles and are truncated to int.
            MaxCrestFactorPacketNum = (int)values[index++];
            MinCrestFactorPacketNum = (int)values[index++];
        }

        /// <summary>
        /// Returns the minimum crest factor(Peak- Average)[dB] of a packet in the capture.
        /// </summary>
        public double MinimumCrestFactor { get; private set; }

        /// <summary>
        /// Returns the packet index for which the maximum crest factor was measured.
        /// </summary>
        public int MaxCrestFactorPacketNum { get; private set; }

        /// <summary>
        /// Returns the packet index for which the minimum crest factor was measured.
        /// </summary>
        public int MinCrestFactorPacketNum { get; private set; }
    }
}
