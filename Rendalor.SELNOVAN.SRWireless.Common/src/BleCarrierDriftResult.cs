namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result structure for BT Carrier Drift test.
    /// </summary>
    /// <remarks>
    /// Class added so that users can query IBtSoftware.CarrierDriftResult and have the results return as a structure.
    /// </remarks>
    public class BleCarrierDriftResult
    {
        /// <summary>
        /// Result constructor to set base variables
        /// </summary>
        internal BleCarrierDriftResult(double[] values)
        {
            // Index is protected and keeps counting after this constructor, so a derived class can
            // go on reading from the slot after the last base field.
            this.Index = 0;
            int index = this.Index++;
            this.SegmentIndex = (int)values[index];
            index = this.Index++;
            this.PacketIndex = (int)values[index];
            index = this.Index++;
            // Bit 0 of the extension code decides whether a derived class reads the extra packet
            // fields. It is not used for any field in this class.
            int extensionCode = (int)values[index];
            this.ExtensionCodeBit0Set = (extensionCode & 0x01) == 0x01;
            index = this.Index++;
            this.FrequencyOffset = values[index];
            index = this.Index++;
            this.CarrierDrift = values[index];
            index = this.Index++;
            this.CarrierDriftRate = values[index];
            index = this.Index++;
            // The three pass flags come after the three measurements, so 9 values are always read
            // here. That is slots 0 to 8, with Index ending at 9.
            this.FrequencyOffsetLimitPass = System.Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.CarrierDriftLimitPass = System.Convert.ToBoolean(values[index]);
            index = this.Index++;
            this.CarrierDriftRateLimitPass = System.Convert.ToBoolean(values[index]);
        }

        #region properties

        /// <summary>
        /// Captured segment index
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Captured packet index
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Frequency offset measurement
        /// </summary>
        public double FrequencyOffset { get; private set; }

        /// <summary>
        /// Carrier Drift measurement
        /// </summary>
        public double CarrierDrift { get; private set; }

        /// <summary>
        /// Carrier Drift Rate measurement
        /// </summary>
        public double CarrierDriftRate { get; private set; }

        /// <summary>
        /// Frequency offset limit result
        /// </summary>
        public bool FrequencyOffsetLimitPass { get; private set; }

        /// <summary>
        /// Carrier drift limit result
        /// </summary>
        public bool CarrierDriftLimitPass { get; private set; }

        /// <summary>
        /// Carrier drift rate limit result
        /// </summary>
        public bool CarrierDriftRateLimitPass { get; private set; }

        /// <summary>
        /// Result index
        /// </summary>
        protected int Index { get; set; }

        /// <summary>
        /// Is Extension Code Bit0Set?
        /// Indicates if the packet has extension data
        /// </summary>
        protected bool ExtensionCodeBit0Set { get; private set; }

        #endregion
    }
}
