using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// TypeConverter parsing "Result,BQuickTemSummaryResult,NumInRange,PowerOnReceivedPktAvg,PowerOnReceivedPktMax,
    /// TxQualityAvgLowerLimitPassFail,TxQualityAvgUpperLimitPassFail,TxQualityMaxLowerLimitPassFail,
    /// TxQualityMaxUpperLimitPassFail,MinPeakPower,MaxPeakPowerPacketNum,MinPeakPowerPacketNum" into a
    /// BtTransmitPowerSummaryResult object.
    /// </summary>
    [TypeConverter(typeof(BtTransmitPowerSummaryResultTypeConverter))]
    public class BtTransmitPowerSummaryResult : BtTransmitPowerResult
    {
        internal BtTransmitPowerSummaryResult(double[] values)
            : base(values)
        {
            // Starts at index 7 because the base constructor reads the first seven values; the
            // reply must hold at least ten.
            var index = 7;
            MinPeakPower = values[index++];
            // Packet numbers come back as doubles and are cast (truncated) to int.
            MaxPeakPowerPacketNum = (int)values[index++];
            MinPeakPowerPacketNum = (int)values[index++];
        }

        /// <summary>
        /// Converted to JSON Tag name MinPeakPwr
        /// </summary>
        public double MinPeakPower { get; private set; }

        /// <summary>
        /// Converted to JSON Tag name MaxPwrPktNum
        /// </summary>
        public int MaxPeakPowerPacketNum { get; private set; }

        /// <summary>
        /// Converted to JSON Tag name MinPwrPktNum
        /// </summary>
        public int MinPeakPowerPacketNum { get; private set; }
    }
}
