namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System;

    /// <summary>Providies measurement information for the Vsg RUAllocationBE160 command</summary>

	public class VsgRUAllocationBE160
	{
        /// <summary>
        /// Constructor for this class.  This will build create list from the individual values provided
        /// </summary>
        public VsgRUAllocationBE160( Wlan80211beRUAllocation160 ru_index, Wlan80211beRuType160MHz RuType)
        {
			// The PPDU type is always EHT160 for this allocation.
			this.PpduType = "EHT160";
			this.RuType = RuType;
			// Stores the enum's underlying integer value, not its name.
			this.ru_index = (int)ru_index;
		}
        /// <summary>
        /// The PPDU Type
        /// </summary>
        public string PpduType { get; set; }
        /// <summary>
        /// The RuType property control the configuration parameters.  The setId is controlled as a standalone RU when set to full bandwidth.  Otherwise,
        /// it is configured as a child or non-central RU.
        /// </summary>
        public Wlan80211beRuType160MHz RuType { get; set; }
        /// <summary>
        /// RU Index controls the RU Size (in subcarriers), relative position of the RU within the set
        /// </summary>
        public int ru_index { get; set; }
	}
}
