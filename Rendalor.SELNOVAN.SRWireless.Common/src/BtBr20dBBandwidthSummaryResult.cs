namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel;

    /// <summary>
    /// Represents results when querying for the Bluetooth BR 20dB Bandwidth value stored in the
    /// instruments result object that contains the summary results value.
    /// </summary>
    [TypeConverter(typeof(BtBr20dBBandwidthSummaryResultTypeConverter))]
    public class BtBr20dBBandwidthSummaryResult : BtBr20dBBandwidthResult
    {
        /// <summary>
        /// Initializes a new instance of the BtBr20dBBandwidthSummaryResult class.
        /// </summary>
        /// <param name="values">The result values.</param>
        internal BtBr20dBBandwidthSummaryResult(double[] values)
            : base(values)
        {
            // Here index continues from the base class's reading position and takes the value just
            // after the fields that BtBr20dBBandwidthResult consumes. The value is truncated to
            // int before being stored in a double property.
            this.WorstCasePacketNum = (int)values[index++];
        }

        /// <summary>
        /// Gets worst case packet number
        /// </summary>
        public double WorstCasePacketNum { get; private set; }
    }
}
