using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result structure for BT Carrier Drift test.
    /// </summary>
    /// <remarks>
    /// Class added so that users can query IBtSoftware.CarrierDriftResult and have the results return as a structure.
    /// </remarks>
    [System.ComponentModel.TypeConverter(typeof(BleCarrierDriftPacketResultTypeConverter))]
    public class BleCarrierDriftPacketResult: BleCarrierDriftResult
    {
        /// <summary>
        /// Result constructor to set base variables
        /// </summary>
        internal BleCarrierDriftPacketResult(double[] values):base(values)
        {
            // ExtensionCode bit0 set -> packet has extension data
            this.InitialFrequencyOffset = !ExtensionCodeBit0Set ? Double.NaN : values[this.Index++];
            // Each extension read also advances Index, so these assignments must stay in this
            // order. When bit 0 is clear no slot is read, and the array may end at slot 8.
            this.InitialFrequencyDriftRate = !ExtensionCodeBit0Set ? Double.NaN : values[this.Index++];
            this.MaximumPositiveFrequencyOffset = !ExtensionCodeBit0Set ? Double.NaN : values[this.Index++];
            this.MaximumNegativeFrequencyOffset = !ExtensionCodeBit0Set ? Double.NaN : values[this.Index++];
            this.AverageFrequencyOffset = !ExtensionCodeBit0Set ? Double.NaN : values[this.Index++];
            // A packet without extension data reports the limit flags as false, not as passed,
            // while the missing measurements are NaN.
            this.InitialFrequencyOffsetLimitPass = !ExtensionCodeBit0Set ? false : System.Convert.ToBoolean(values[this.Index++]);
            this.InitialFrequencyDriftRateLimitPass = !ExtensionCodeBit0Set ? false : System.Convert.ToBoolean(values[this.Index++]);
        }

        #region properties

        /// <summary>
        /// Captured packet initial frequency offset
        /// </summary>
        public double InitialFrequencyOffset { get; private set; }
        /// <summary>
        /// Captured packet initial frequency drift Rate
        /// </summary>
        public double InitialFrequencyDriftRate { get; private set; }
        /// <summary>
        /// Captured packet maximum positive frequency offset
        /// </summary>
        public double MaximumPositiveFrequencyOffset { get; private set; }
        /// <summary>
        /// Captured packet maximum negative frequency offset
        /// </summary>
        public double MaximumNegativeFrequencyOffset { get; private set; }
        /// <summary>
        /// Captured packet average frequency offset
        /// </summary>
        public double AverageFrequencyOffset { get; private set; }
        /// <summary>
        /// Captured packet initial frequency offset limit test
        /// </summary>
        public bool InitialFrequencyOffsetLimitPass { get; private set; }
        /// <summary>
        /// Captured packet initial frequency drift rate limit test
        /// </summary>
        public bool InitialFrequencyDriftRateLimitPass { get; private set; }
        #endregion
    }
}
