using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Structure for setting VSG RU Allocation parameters.
    /// </summary>
    public class VsgRUAllocation40
    {
        /// <summary>
        /// Constructor for HE 40
        /// </summary>
        public VsgRUAllocation40(Wlan80211axRUAllocation40 ru_index)
        {
            // Constructor
            this.PpduType = "HE40";
            // Stores the enum's underlying number as the RU index. The PPDU type is always HE40
            // for this class.
            this.ru_index = Convert.ToInt32(ru_index);
        }

        /// <summary>
        /// Gets or sets the PPDU Type.
        /// Set to 'HE40'.
        /// </summary>
        public string PpduType { get; set; }

        /// <summary>
        /// Gets or sets the RU index.
        /// Must be a valid combination of PPDU type and RU type.
        /// </summary>
        public Int32 ru_index { get; set; }
    }
}
