using System;
using System.Linq;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result from Bluetooth Enhanced Data Rate relative power measurement
    /// </summary>
    public class BtEdrRelativePowerResult
    {
        #region Constructor
        /// <summary>
        /// Converts a double array into a BtEdrRelativePowerResult object
        /// </summary>
        /// <param name="values">The values.</param>
        internal BtEdrRelativePowerResult(double[] values)
        {
            // Values are read in fixed order: segment, packet, FSK power, PSK power, max power
            // difference, pass flag. The summary subclass continues at position 6, so inserting a
            // field here shifts every summary value.
            int index = 0;
            // The cast truncates toward zero, so a reading such as 2.0 gives 2 and 2.9 also gives
            // 2.
            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            FskPower = values[index++];
            PskPower = values[index++];
            MaxPowerDifference = values[index++];
            // Convert.ToBoolean on a double is true for any non-zero value, so 1.0 and also -1.0
            // read as a pass.
            LimitPass = Convert.ToBoolean(values[index++]);
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Indicates the segment. Specify a value from 1 to 8.
        /// </summary>
        /// <value>
        /// The segment index.
        /// </value>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Indicates the packet. Specify a value from 1 to 5.
        /// </summary>
        /// <value>
        /// The packet index.
        /// </value>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the FSK power.
        /// </summary>
        /// <value>
        /// The FSK power.
        /// </value>
        public double FskPower { get; private set; }

        /// <summary>
        /// Gets the PSK power.
        /// </summary>
        /// <value>
        /// The PSK power.
        /// </value>
        public double PskPower { get; private set; }

        /// <summary>
        /// Gets teh max power difference. Actually this is the same as <seealso cref ="MaxPowerDifference"/>
        /// </summary>
        /// <value>
        /// <seealso cref="MaxPowerDifference"/>
        /// </value>
        public double PowerDifference { get { return MaxPowerDifference; } private set { MaxPowerDifference = value; } }

        /// <summary>
        /// Gets the max power difference.
        /// </summary>
        /// <value>
        /// The max power difference.
        /// </value>
        public double MaxPowerDifference { get; private set; }

        /// <summary>
        /// Gets a value indicating whether [limit pass].
        /// </summary>
        /// <value>
        /// <c>true</c> if [limit pass]; otherwise, <c>false</c>.
        /// </value>
        public bool LimitPass { get; private set; }

        #endregion
    }
}
