/*
 * Names a subset of RU indices: 0–8, 37–40, 53–54 and 61. Their values match the numbers in their
 * names, so an int cast to Wlan80211axRUAllocation160 yields the member with the same name.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax RU Allocation
    /// </summary>
    public enum Wlan80211axRUAllocation20
    {
        [ReNaming(DisplayedText = "RU0")]
        RUAllocation0 = 0,

        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1,

        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2,

        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3,

        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4,

        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5,

        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6,

        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7,

        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8,

        /// <summary>
        /// The explicit = 37 restarts numbering after the gap; the next three members follow as 38,
        /// 39 and 40 without their own values.
        /// </summary>
        [ReNaming(DisplayedText = "RU37")]
        RUAllocation37 = 37,

        [ReNaming(DisplayedText = "RU38")]
        RUAllocation38,

        [ReNaming(DisplayedText = "RU39")]
        RUAllocation39,

        [ReNaming(DisplayedText = "RU40")]
        RUAllocation40,

        /// <summary>
        /// Each jump in the list needs an explicit value like this one, or the member would take
        /// 41.
        /// </summary>
        [ReNaming(DisplayedText = "RU53")]
        RUAllocation53 = 53,

        [ReNaming(DisplayedText = "RU54")]
        RUAllocation54,

        [ReNaming(DisplayedText = "RU61")]
        RUAllocation61 = 61,
    }
}
