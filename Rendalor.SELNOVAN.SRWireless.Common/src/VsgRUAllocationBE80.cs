using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class defines the format of a resource unit allocation for 80MHz
    /// </summary>
    public class VsgRUAllocationBE80
    {
        public VsgRUAllocationBE80(Wlan80211beRUAllocation80 ru_index,
                                     Wlan80211beRuType80MHz RuType)
        {
            // PpduType is always set to "EHT80", although "HE80" is also allowed.
            this.PpduType = "EHT80";
            this.RuType = RuType;
            // The enum is stored as its integer value.
            this.ru_index = (int)ru_index;
        }

        /// <summary>
        /// Gets or sets the ppdu type.
        /// </summary>
        /// <remarks>
        /// HE and EHT have the same Ru allocation treatment.
        /// Valid values are "HE80" or "EHT80".
        /// </remarks>
        public string PpduType { get; set; }

        /// <summary>
        /// Gets or sets the ru_type.
        /// </summary>
        public Wlan80211beRuType80MHz RuType { get; set; }

        public int ru_index { get; set; }
    }

}
