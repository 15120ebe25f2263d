using System;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the WLAN transmit power gate query results
    /// </summary>
    public class WlanTransmitPowerGateResult
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        internal WlanTransmitPowerGateResult(double[] values, ref int index, int extensionCode)
        {
            // Reads one gate and advances the shared index, so gates can follow each other in one
            // array.
            GateNumber = (int)values[index++];
            PeakPower = values[index++];
            AveragePower = values[index++];
            CrestFactor = values[index++];
            AveragePowerUpperLimitPass = Convert.ToBoolean(values[index++]);
            AveragePowerLowerLimitPass = Convert.ToBoolean(values[index++]);

            // Bit 1 adds the highest and lowest average power with their indexes. When it is
            // clear, these are NaN and 0.
            if ((extensionCode & 1) == 1)
            {
                HighestAveragePower = values[index++];
                LowestAveragePower = values[index++];
                HighestAveragePowerIndex = (int)values[index++];
                LowestAveragePowerIndex = (int)values[index++];
            }
            else
            {
                HighestAveragePower = double.NaN;
                LowestAveragePower = double.NaN;
                HighestAveragePowerIndex = 0;
                LowestAveragePowerIndex = 0;
            }
        }
        #endregion

        #region Properties
       
        /// <summary>
        /// Gets the gate number
        /// </summary>
        public int GateNumber { get; private set; }

        /// <summary>
        /// Gets the average power
        /// </summary>
        public double AveragePower { get; private set; }

        /// <summary>
        /// Gets the peak power.
        /// </summary>
        public double PeakPower { get; private set; }

        /// <summary>
        /// Gets the crest factor.
        /// </summary>
        public double CrestFactor { get; private set; }

        /// <summary>
        /// Gets whether the average power passed the upper limit.
        /// </summary>
        public bool AveragePowerUpperLimitPass { get; private set; }

        /// <summary>
        /// Gets whether the average power passed the lower limit.
        /// </summary>
        public bool AveragePowerLowerLimitPass { get; private set; }

        /// <summary>
        /// Gets highest power level, NaN when not provided
        /// </summary>
        public double HighestAveragePower { get; private set; }

        /// <summary>
        /// Gets lowest power level, NaN when not provided
        /// </summary>
        public double LowestAveragePower { get; private set; }

        /// <summary>
        /// Gets index of highest power level, 0 when not provided
        /// </summary>
        public int HighestAveragePowerIndex { get; private set; }

        /// <summary>
        /// Gets index of lowest power level, 0 when not provided
        /// </summary>
        public int LowestAveragePowerIndex { get; private set; }

        #endregion
    }
}
