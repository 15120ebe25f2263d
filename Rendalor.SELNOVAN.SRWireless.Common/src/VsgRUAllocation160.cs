namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents a basic IEEE 802.11ax vsg configuration for RU allocation settings.
    /// </summary>
    /// <remarks>INTENDED FOR INTERNAL USE ONLY.</remarks>
    public class VsgRUAllocation160
    {
        /// <summary>
        /// Initialises a new instance of the VsgRUAllocation160 class.
        /// </summary>
        public VsgRUAllocation160(Rendalor.SELNOVAN.SRWireless.Common.Wlan80211axRUAllocation160 ru_index)
        {
            // PpduType always starts as "HE160", whatever allocation is passed in. It can be
            // changed afterwards through the setter.
            this.PpduType = "HE160";

            // The enum is stored as its underlying integer value.
            this.ru_index = (int)ru_index;
        }

        /// <summary>
        /// Get/Set the PPDU Type
        /// </summary>
        public string PpduType { get; set; }

        /// <summary>
        /// The ru_index.
        /// </summary>
        public int ru_index { get; set; }
    }
}
