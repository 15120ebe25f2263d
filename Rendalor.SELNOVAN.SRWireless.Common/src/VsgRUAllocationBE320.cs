/*
 * Builds the settings object for a 320 MHz RU allocation. Each of the fifteen constructors takes
 * one RU allocation enum type plus an RU type, fixes PpduType to "EHT320", stores the RU type and
 * turns the enum into its integer value for ru_index. The overloads differ only in the first
 * parameter's type, so overload resolution picks one from the enum passed. All three properties
 * stay publicly settable afterwards, and nothing checks values set later.
 */
using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Structure for setting VSG RU Allocation parameters for 802.11be 320 MHz.
    /// </summary>
    public class VsgRUAllocationBE320
    {
        /// <summary>
        /// Type1 overload. RuType is stored as given, with no check that it fits the allocation
        /// enum.
        /// </summary>
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type1 ru_index, Wlan80211beRuType320MHz RuType)
        {
            // Every overload sets the same fixed string, whatever the arguments.
            this.PpduType = "EHT320";
            this.RuType = RuType;
            // Convert.ToInt32 on an enum yields its underlying numeric value, not its name. An
            // underlying value outside the Int32 range would throw OverflowException.
            this.ru_index = Convert.ToInt32(ru_index);
        }
        /// <summary>
        /// Type2 overload. Its body matches the others, so any change to how fields are filled has
        /// to be repeated in all fifteen constructors to keep them consistent.
        /// </summary>
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type2 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type3 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type4 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type5 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type6 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        /// <summary>
        /// Type7 overload. Each allocation enum is a distinct type, so a value of one cannot reach
        /// another overload without an explicit cast.
        /// </summary>
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type7 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type8 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type9 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type10 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type11 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type12 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type13 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type14 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        /// <summary>
        /// Type15 overload. The three assignments run in the same order as elsewhere, but that
        /// order has no effect, since none of them reads another property.
        /// </summary>
        public VsgRUAllocationBE320(Wlan80211beRUAllocation320Type15 ru_index, Wlan80211beRuType320MHz RuType)
        {
            this.PpduType = "EHT320";
            this.RuType = RuType;
            this.ru_index = Convert.ToInt32(ru_index);
        }
        /// <summary>
        /// Gets or sets the PPDU Type.
        /// </summary>
        public string PpduType { get; set; }

        /// <summary>
        /// Gets or sets the RU Type.
        /// </summary>
        public Wlan80211beRuType320MHz RuType { get; set; }

        /// <summary>
        /// Gets or sets the RU index.
        /// Must be a valid combination of PPDU type and RU type.
        /// </summary>
        public Int32 ru_index { get; set; }
    }
}
