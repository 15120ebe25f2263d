using System;
using System.ComponentModel;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// The Bluetooth Differential Phase Encoding Result Representation
    /// </summary>
    [TypeConverter(typeof(BtEdrDifferentialPhaseEncodingSummaryResultTypeConverter))]
    public class BtEdrDifferentialPhaseEncodingSummaryResult : BtEdrDifferentialPhaseEncodingResult
    {
        #region Constructors
        internal BtEdrDifferentialPhaseEncodingSummaryResult(double[] values) : base(values) 
        {
            // Starts at 6 to skip the prefix the base constructor has already read.
            int index = 6;
            PacketErrorRate = values[index++];
            // The pass flag arrives as a number, and any non-zero value reads as true.
            PacketErrorRateLimitPass = Convert.ToBoolean(values[index++]);
            NumberOfPackets = values[index++];
            WorstCaseNumberOfBitErrors = values[index++];
            WorstCaseNumberOfBitErrorsPacketNum = values[index++];
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get the Packet Error Rate
        /// </summary>
        public double PacketErrorRate { get; private set; }

        /// <summary>
        /// Get whether the Packet Error Rate limit passed 
        /// </summary>
        public bool PacketErrorRateLimitPass { get; private set; }
        
        /// <summary>
        /// Gets the Number of Packets
        /// </summary>
        public double NumberOfPackets { get; private set; }

        /// <summary>
        /// Gets the Worst Case Number Of Bit Errors
        /// </summary>
        public double WorstCaseNumberOfBitErrors { get; private set; }

        /// <summary>
        /// Gets the Packet Number Of The Worst Case Number Of Bit Errors Packet Number
        /// </summary>
        public double WorstCaseNumberOfBitErrorsPacketNum { get; private set; }

        #endregion
    }
}
