using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// The Bluetooth Differential Phase Encoding Result Representation
    /// </summary>
    public class BtEdrDifferentialPhaseEncodingResult
    {
        #region Constructors
        /// <summary>
        /// The first six values are the shared prefix. Derived results start reading right after
        /// them.
        /// </summary>
        internal BtEdrDifferentialPhaseEncodingResult(double[] values)
        {
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            ExtensionCode = (int)values[i++];
            BitErrorRate = values[i++];
            NumberOfBitErrors = values[i++];
            NumberOfBits = values[i++];
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the segment index
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the packet index
        /// </summary>
		public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the extension code
        /// </summary>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Gets the bit error rate
        /// </summary>
        public double BitErrorRate { get; private set; }

        /// <summary>
        /// Gets the number of bit errors
        /// </summary>
        public double NumberOfBitErrors { get; private set; }

        /// <summary>
        /// Gets the number of bits
        /// </summary>
        public double NumberOfBits { get; private set; }

        #endregion

    }
}
