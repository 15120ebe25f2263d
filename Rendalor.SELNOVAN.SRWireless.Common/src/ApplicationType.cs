using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Describes the type of Application running on the instrument
    /// </summary>
    public enum ApplicationType
    {
        /// <summary>
        /// Run the SE-Demo application
        /// </summary>
        Demo,

        /// <summary>
        /// Run the VSG application
        /// </summary>
        VectorSignalGenerator,

        /// <summary>
        /// Run the Short Range Wireless Application
        /// </summary>
        ShortRangeWireless,

        /// <summary>
        /// Run the Cellular Application
        /// </summary>
        Cellular
    }
}
