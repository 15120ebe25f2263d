using System;
using System.ComponentModel;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// The Bluetooth Frequency Range Range Summary Result Representation
    /// </summary>
    [TypeConverter(typeof(BtFrequencyRangeSummaryResultTypeConverter))]
    public class BtFrequencyRangeSummaryResult : BtFrequencyRangeResult
    {
        #region Constructors
        internal BtFrequencyRangeSummaryResult(double[] values) : base(values) 
        {
            // Continues from the index where the base constructor stopped, so the worst packet
            // number must be the value right after the base fields.
            WorstCasePacketNumber = (int)values[index++];
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the packet number for the worst case packet
        /// </summary>
        public int WorstCasePacketNumber { get; private set; }
        #endregion

    }
}
