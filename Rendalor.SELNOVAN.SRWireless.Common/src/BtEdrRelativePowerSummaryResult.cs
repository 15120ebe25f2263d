using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// All the summary data for the relative power measurement in the Bluetooth enhanced data rates standards
    /// </summary>
    [TypeConverter(typeof(BtEdrRelativePowerSummaryResultTypeConverter))]
    public class BtEdrRelativePowerSummaryResult : BtEdrRelativePowerResult
    {
        #region Create Object
        /// <summary>
        /// Converts a double array into a BtEdrRelativePowerSummaryResult object
        /// </summary>
        /// <param name="values">The values.</param>
        internal BtEdrRelativePowerSummaryResult(double[] values)
            : base(values)
        {
            // Starts at 6 because the base constructor already read positions 0 to 5. The array
            // must hold at least 10 values or reading throws IndexOutOfRangeException.
            int index = 6;
            MinPowerDifference = values[index++];
            AveragePowerDifference = values[index++];
            // Packet numbers come as doubles and are truncated to int.
            MaxPowerDifferencePacketNum = (int)values[index++];
            MinPowerDifferencePacketNum = (int)values[index++];
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the minimum power difference.
        /// </summary>
        /// <value>
        /// The minimum power difference.
        /// </value>
        public double MinPowerDifference { get; private set; }

        /// <summary>
        /// Gets the average power difference.
        /// </summary>
        /// <value>
        /// The average power difference.
        /// </value>
        public double AveragePowerDifference { get; private set; }

        /// <summary>
        /// Gets the maximum power difference packet number.
        /// </summary>
        /// <value>
        /// The maximum power difference packet number.
        /// </value>
        public int MaxPowerDifferencePacketNum { get; private set; }

        /// <summary>
        /// Gets the minimum power difference packet number.
        /// </summary>
        /// <value>
        /// The minimum power difference packet number.
        /// </value>
        public int MinPowerDifferencePacketNum { get; private set; }
        #endregion
    }
}
