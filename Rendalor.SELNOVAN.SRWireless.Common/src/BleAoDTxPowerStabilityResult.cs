using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    public class BleAoDTxPowerStabilityResult
    {

        /// <summary>
        /// Builds the result from parsed values, taken in instrument order.
        /// </summary>
        internal BleAoDTxPowerStabilityResult(double[] values)
        {

            int index = 0;
            // The fixed reply order is segment, packet, extension code, then the P_REF and P_n
            // statistics, and finally two pass flags. Eleven values are needed.
            this.SegmentIndex = (int)values[index++];
            this.PacketIndex = (int)values[index++];
            this.ExtensionCode = (int)values[index++];
            this.AverageOfP_REF = values[index++];
            this.MaximumDeviationOfP_REF = values[index++];
            this.AverageOfP_n = values[index++];
            this.MaximumDeviationOfP_n = values[index++];
            this.P_REFRatio = values[index++];
            this.MaximumOfP_nRatio = values[index++];
            // Any non-zero value counts as passed; only 0.0 is false.
            this.P_REFRatioTestPassed = Convert.ToBoolean(values[index++]);
            this.P_nRatioTestPassed = Convert.ToBoolean(values[index++]);

        }


        /// <summary>
        /// Gets the segment index for the provided data.
        /// </summary>
        public int SegmentIndex { get; private set; }
        /// <summary>
        /// Gets the packet index for the provided data.
        /// </summary>
        public int PacketIndex { get; private set; }
        /// <summary>
        /// Gets the extension code for the provided data.
        /// </summary>
        public int ExtensionCode { get; private set; }
        /// <summary>
        /// Gets the Average Of P REF for the provided data.
        /// </summary>
        public double AverageOfP_REF { get; private set; }
        /// <summary>
        /// Gets the Maximum deviation Of P REF for the provided data.
        /// </summary>
        public double MaximumDeviationOfP_REF { get; private set; }
        /// <summary>
        /// Gets the Average Of P n for the provided data.
        /// </summary>
        public double AverageOfP_n { get; private set; }

        /// <summary>
        /// Gets the maximum Of P n for the provided data.
        /// </summary>
        public double MaximumDeviationOfP_n { get; private set; }
        /// <summary>
        /// Gets the P REF ratio for the provided data.
        /// </summary>
        public double P_REFRatio { get; private set; }
        /// <summary>
        /// Gets the maximum of Of P n ratio for the provided data.
        /// </summary>
        public double MaximumOfP_nRatio { get; private set; }

        /// <summary>
        /// Gets the P_REFRatioTestPassed bit True or False
        /// </summary>
        public bool P_REFRatioTestPassed { get; private set; }
        /// <summary>
        /// Gets the P_nRatioTestPassed bit True or False
        /// </summary>
        public bool P_nRatioTestPassed { get; private set; }

    }
}
