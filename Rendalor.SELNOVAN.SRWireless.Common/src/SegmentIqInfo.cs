namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents IQ Constellation for one packet in the segment.
    /// </summary>
    public class SegmentIqInfo
    {
        #region Constructors
        /// <summary>
        /// Reads one gate entry and advances the shared index. Its length is 4, plus 2 when
        /// extension bit 1 is set, plus 1 when bit 2 is set.
        /// </summary>
        internal SegmentIqInfo(int[] values, ref int index, int extensionCode)
        {
            Index = values[index++];
            Status = values[index++];
            Offset = values[index++];
            Width = values[index++];
            // Without bit 1, the settling offset and width are reported as 0.
            if ((extensionCode & 1) == 1)
            {
                OffsetWithSettling = values[index++];
                WidthWithSettling = values[index++];
            }
            else
            {
                OffsetWithSettling = 0;
                WidthWithSettling = 0;
            }

            if ((extensionCode & 2) == 2)
            {
                SamplingRate = values[index++];
            }
            else
            {
                // for compatibility with previous firmware releases
                // the extension code 2 does not exist in ealier releases
                SamplingRate = 200;
            }
        }
        #endregion

        #region Properties



        /// <summary>
        /// Gets the index
        /// </summary>
        /// <remarks>
        /// When analyzing a whole segment, give the index of current packe.
        /// When analyzing a individual packet , give the index of that packet.</remarks>
        public int Index { get; private set; }

        /// <summary>
        /// Status for gating.
        /// </summary>
        public int Status { get; private set; }

        /// <summary>
        /// Gate Offset in samples.
        /// </summary>
        /// <remarks>
        /// This is the offset of the start of the active area of the gate.  This offset
        /// corresponds to the first IQ sample to be analyzed.
        /// </remarks>
        public int Offset { get; private set; }

        /// <summary>
        /// Gate width in samples.
        /// </summary>
        public int Width { get; private set; }

        /// <summary>
        /// Gate offset in samples including settling period.
        /// </summary>
        /// <remarks>
        /// the offset of the gate.   This offset starts prior to <see cref="Offset"/> and accounts for
        /// gating hardware settling time.  
        /// </remarks>
        public int OffsetWithSettling { get; private set; }

        /// <summary>
        /// Gets the width of the gate with settling time included
        /// </summary>
        public int WidthWithSettling { get; private set; }

        /// <summary>
        /// Sampling rate used in mega samples per second. 
        /// </summary>
        public int SamplingRate { get; private set; }
    
        #endregion
    }
}
