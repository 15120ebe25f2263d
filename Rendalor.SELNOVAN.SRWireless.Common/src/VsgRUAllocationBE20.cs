/*
 * Holds one 802.11be 20 MHz RU allocation: the constructor fixes PpduType to "EHT20", keeps the RU
 * type, and stores the allocation enum as its integer value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BYTENARY = System.Byte;
using NUMARY = System.UInt16;
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    public class VsgRUAllocationBE20
    {
        public VsgRUAllocationBE20(Wlan80211beRUAllocation20 ru_index, Wlan80211beRuType20MHz RuType)
        {
            PpduType = "EHT20";
            this.RuType = RuType;
            this.ru_index = (int)ru_index;
        }

        public string PpduType
        {
            get;
            set;
        }

        public Wlan80211beRuType20MHz RuType
        {
            get;
            set;
        }

        /// <summary>
        /// Starts as the numeric value of the Wlan80211beRUAllocation20 passed to the constructor,
        /// but the public setter accepts any int afterwards.
        /// </summary>
        public int ru_index
        {
            get;
            set;
        }

    }

}
