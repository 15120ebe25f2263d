namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Describes the synchronization mode of the ARB
    /// </summary>
    public enum ArbWaveformSyncMode
    {
        /// <summary>
        /// Set the ARB in Master mode. 
        /// </summary>
        Master,

        /// <summary>
        /// Set the ARB in Internally Slaved mode. 
        /// </summary>
        IntSlave,

        /// <summary>
        /// Set the ARB in Externally Slaved mode.
        /// </summary>
        ExtSlave,

        /// <summary>
        /// Set ARB1 in Pair Master mode or ARB2 in Pair Slaved mode (master/slave)
        /// </summary>
        PairMaster,

        /// <summary>
        /// Set ARB1 in Pair Internally Slaved mode or ARB2 as a Free Port
        /// </summary>
        PairIntSlave
    }
}
