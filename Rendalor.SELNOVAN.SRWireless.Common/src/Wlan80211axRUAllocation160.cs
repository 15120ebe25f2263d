/*
 * Names RU allocation indices 0 through 68 as consecutive enum values. Each member's value equals
 * the number in its name and in its DisplayedText label; for example, RUAllocation42 is 42 and
 * shows as RU42. Only the first member sets its value explicitly, so inserting or removing a
 * member in the middle would shift every later value and break that match.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax RU Allocation for 80 or 160 MHz BW
    /// </summary>
    public enum Wlan80211axRUAllocation160
    {
        /// <summary>
        /// The explicit zero makes this the enum's default value, so an uninitialised field of this
        /// type reads as RUAllocation0.
        /// </summary>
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

        /// <summary>
        /// RUAllocation0 through RUAllocation8 have the same values as the members of
        /// Wlan80211axRUAllocation20 with the same names, so casting either through int keeps the
        /// RU number.
        /// </summary>
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8,

        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9,

        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10,

        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11,

        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12,

        [ReNaming(DisplayedText = "RU13")]
        RUAllocation13,

        [ReNaming(DisplayedText = "RU14")]
        RUAllocation14,

        [ReNaming(DisplayedText = "RU15")]
        RUAllocation15,

        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16,

        [ReNaming(DisplayedText = "RU17")]
        RUAllocation17,

        [ReNaming(DisplayedText = "RU18")]
        RUAllocation18,

        [ReNaming(DisplayedText = "RU19")]
        RUAllocation19,

        [ReNaming(DisplayedText = "RU20")]
        RUAllocation20,

        [ReNaming(DisplayedText = "RU21")]
        RUAllocation21,

        [ReNaming(DisplayedText = "RU22")]
        RUAllocation22,

        [ReNaming(DisplayedText = "RU23")]
        RUAllocation23,

        [ReNaming(DisplayedText = "RU24")]
        RUAllocation24,

        [ReNaming(DisplayedText = "RU25")]
        RUAllocation25,

        [ReNaming(DisplayedText = "RU26")]
        RUAllocation26,

        [ReNaming(DisplayedText = "RU27")]
        RUAllocation27,

        [ReNaming(DisplayedText = "RU28")]
        RUAllocation28,

        [ReNaming(DisplayedText = "RU29")]
        RUAllocation29,

        [ReNaming(DisplayedText = "RU30")]
        RUAllocation30,

        [ReNaming(DisplayedText = "RU31")]
        RUAllocation31,

        [ReNaming(DisplayedText = "RU32")]
        RUAllocation32,

        [ReNaming(DisplayedText = "RU33")]
        RUAllocation33,

        [ReNaming(DisplayedText = "RU34")]
        RUAllocation34,

        [ReNaming(DisplayedText = "RU35")]
        RUAllocation35,

        [ReNaming(DisplayedText = "RU36")]
        RUAllocation36,

        /// <summary>
        /// Value 37 here lines up with the explicit = 37 member in Wlan80211axRUAllocation20.
        /// Counting the members above must still give 37, or the two enums stop matching.
        /// </summary>
        [ReNaming(DisplayedText = "RU37")]
        RUAllocation37,

        [ReNaming(DisplayedText = "RU38")]
        RUAllocation38,

        [ReNaming(DisplayedText = "RU39")]
        RUAllocation39,

        [ReNaming(DisplayedText = "RU40")]
        RUAllocation40,

        [ReNaming(DisplayedText = "RU41")]
        RUAllocation41,

        [ReNaming(DisplayedText = "RU42")]
        RUAllocation42,

        [ReNaming(DisplayedText = "RU43")]
        RUAllocation43,

        [ReNaming(DisplayedText = "RU44")]
        RUAllocation44,

        [ReNaming(DisplayedText = "RU45")]
        RUAllocation45,

        [ReNaming(DisplayedText = "RU46")]
        RUAllocation46,

        [ReNaming(DisplayedText = "RU47")]
        RUAllocation47,

        [ReNaming(DisplayedText = "RU48")]
        RUAllocation48,

        [ReNaming(DisplayedText = "RU49")]
        RUAllocation49,

        [ReNaming(DisplayedText = "RU50")]
        RUAllocation50,

        [ReNaming(DisplayedText = "RU51")]
        RUAllocation51,

        /// <summary>
        /// Value 53 matches RUAllocation53 in Wlan80211axRUAllocation20, which sets it explicitly;
        /// here it comes only from position in the list.
        /// </summary>
        [ReNaming(DisplayedText = "RU52")]
        RUAllocation52,

        [ReNaming(DisplayedText = "RU53")]
        RUAllocation53,

        [ReNaming(DisplayedText = "RU54")]
        RUAllocation54,

        [ReNaming(DisplayedText = "RU55")]
        RUAllocation55,

        [ReNaming(DisplayedText = "RU56")]
        RUAllocation56,

        [ReNaming(DisplayedText = "RU57")]
        RUAllocation57,

        [ReNaming(DisplayedText = "RU58")]
        RUAllocation58,

        [ReNaming(DisplayedText = "RU59")]
        RUAllocation59,

        [ReNaming(DisplayedText = "RU60")]
        RUAllocation60,

        [ReNaming(DisplayedText = "RU61")]
        RUAllocation61,

        /// <summary>
        /// Value 61 matches the last member of Wlan80211axRUAllocation20, which sets it explicitly.
        /// </summary>
        [ReNaming(DisplayedText = "RU62")]
        RUAllocation62,

        [ReNaming(DisplayedText = "RU63")]
        RUAllocation63,

        [ReNaming(DisplayedText = "RU64")]
        RUAllocation64,

        [ReNaming(DisplayedText = "RU65")]
        RUAllocation65,

        [ReNaming(DisplayedText = "RU66")]
        RUAllocation66,

        [ReNaming(DisplayedText = "RU67")]
        RUAllocation67,

        /// <summary>
        /// The last member is 68, which gives 69 values in all. An integer above 68 cast to this
        /// type still compiles but matches no named member and has no DisplayedText.
        /// </summary>
        [ReNaming(DisplayedText = "RU68")]
        RUAllocation68,
    }
}
