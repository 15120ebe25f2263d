using System;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the WLAN spectrum gate query results
    /// </summary>
    public class WlanTransmitSpectrumSpotGateResult
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        internal WlanTransmitSpectrumSpotGateResult(double[] values, ref int index, int packetIndex)
        {
            // The index is shared with the caller and is left pointing past this gate, so gates
            // can be read back to back from one array.
            GateNumber = (int)values[index++];
            FrequencyOffset = (int)values[index++];
            PositiveOffsetAbsolutePower = Convert.ToDouble(values[index++]);
            PositiveOffsetRelativePowerMask = Convert.ToDouble(values[index++]);
            PositiveOffsetRelativePowerPeak = Convert.ToDouble(values[index++]);
            // Only the summary row (packet index 0) carries peak and worst relative power for each
            // offset side. Packet rows get NaN and consume nothing.
            if (packetIndex == 0)
            {
                PositiveOffsetPeakPower = Convert.ToDouble(values[index++]);
                PositiveOffsetWorstRelativePower = Convert.ToDouble(values[index++]);
            }
            else
            {
                PositiveOffsetPeakPower = double.NaN;
                PositiveOffsetWorstRelativePower = double.NaN;
            }

            NegativeOffsetAbsolutePower = Convert.ToDouble(values[index++]);
            NegativeOffsetRelativePowerMask = Convert.ToDouble(values[index++]);
            NegativeOffsetRelativePowerPeak = Convert.ToDouble(values[index++]);
            if (packetIndex == 0)
            {
                NegativeOffsetPeakPower = Convert.ToDouble(values[index++]);
                NegativeOffsetWorstRelativePower = Convert.ToDouble(values[index++]);
            }
            else
            {
                NegativeOffsetPeakPower = double.NaN;
                NegativeOffsetWorstRelativePower = double.NaN;
            }

            // The two worst packet numbers follow both offset blocks and exist only in the summary
            // row. Otherwise they are 0.
            if (packetIndex == 0)
            {
                PositiveOffsetWorstPacketNumber = (int)values[index++];
                NegativeOffsetWorstPacketNumber = (int)values[index++];
            }
            else
            {
                PositiveOffsetWorstPacketNumber = 0;
                NegativeOffsetWorstPacketNumber = 0;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the Gate Number
        /// </summary>
        public int GateNumber { get; private set; }

        /// <summary>
        /// Gets the Frequency Offset
        /// </summary>
        public int FrequencyOffset { get; private set; }

        /// <summary>
        /// Gets the  Positive Offset Power
        /// </summary>
        public double PositiveOffsetAbsolutePower { get; private set; }

        /// <summary>
        /// Gets the Positive Offset Relative Power Mask
        /// </summary>
        public double PositiveOffsetRelativePowerMask { get; private set; }

        /// <summary>
        /// Gets the Positive Offset Relative Power Peak
        /// </summary>
        public double PositiveOffsetRelativePowerPeak { get; private set; }

        /// <summary>
        /// Gets the Positive Offset Peak Power
        /// </summary>
        public double PositiveOffsetPeakPower { get; private set; }

        /// <summary>
        /// Gets the Positive Offset Worst Relative Power
        /// </summary>
        public double PositiveOffsetWorstRelativePower { get; private set; }

        /// <summary>
        /// Gets the  Negative Offset Absolute Power
        /// </summary>
        public double NegativeOffsetAbsolutePower { get; private set; }

        /// <summary>
        /// Gets the Negative Offset Relative Power Mask
        /// </summary>
        public double NegativeOffsetRelativePowerMask { get; private set; }

        /// <summary>
        /// Gets the Negative Offset Relative Power Peak
        /// </summary>
        public double NegativeOffsetRelativePowerPeak { get; private set; }

        /// <summary>
        /// Gets the Negative Offset Peak Power
        /// </summary>
        public double NegativeOffsetPeakPower { get; private set; }

        /// <summary>
        /// Gets the Negative Offset Worst Relative Power
        /// </summary>
        public double NegativeOffsetWorstRelativePower { get; private set; }

        /// <summary>
        /// Gets the Positive Offset Worst Packet Number
        /// </summary>
        public int PositiveOffsetWorstPacketNumber { get; private set; }

        /// <summary>
        /// Gets the Negative Offset Worst Packet Number
        /// </summary>
        public int NegativeOffsetWorstPacketNumber { get; private set; }

        #endregion
    }
}
