/*
 * Declares integer-backed enumerations whose members each carry a ReNaming attribute with a
 * DisplayedText label, pairing every numeric value with a short string such as "RU5" or "Lower".
 * Two enums list allocation indexes, one sparse and one dense. One picks a lower or upper side,
 * and one combines a guard interval with an LTF size. The types hold no state and need no call
 * order, but because they are integer-backed, renumbering a member changes the meaning of any
 * value already stored or compared as a number.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Sparse set of allocation indexes. RUAllocation0 through RUAllocation17 take 0 to 17
    /// implicitly, and explicit values then restart the count at 37, 53, 61 and 65. Each explicit
    /// value sets the base for the members after it, so every member's number matches the digits in
    /// its name and its label.
    /// </summary>
    public enum Wlan80211axRUAllocation40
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
        /// <summary>
        /// The explicit 37 skips 18 to 36, and RUAllocation38 then gets 37 + 1 = 38, with counting
        /// running on to 44. Casting an integer from a gap, such as 20, still compiles but yields
        /// an unnamed value for which Enum.IsDefined returns false.
        /// </summary>
        [ReNaming(DisplayedText = "RU37")]
        RUAllocation37 = 37,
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
        /// <summary>
        /// The second jump leaves 45 to 52 undefined, and 54, 55 and 56 follow from 53 by the
        /// implicit increment.
        /// </summary>
        [ReNaming(DisplayedText = "RU53")]
        RUAllocation53 = 53,
        [ReNaming(DisplayedText = "RU54")]
        RUAllocation54,
        [ReNaming(DisplayedText = "RU55")]
        RUAllocation55,
        [ReNaming(DisplayedText = "RU56")]
        RUAllocation56,
        /// <summary>
        /// Values 57 to 60 are skipped, and RUAllocation62 is 61 + 1.
        /// </summary>
        [ReNaming(DisplayedText = "RU61")]
        RUAllocation61 = 61,
        [ReNaming(DisplayedText = "RU62")]
        RUAllocation62,
        /// <summary>
        /// Values 63 and 64 are skipped, and this explicit 65 is the largest value, giving 18 + 8 +
        /// 4 + 2 + 1 = 33 named members in all.
        /// </summary>
        [ReNaming(DisplayedText = "RU65")]
        RUAllocation65 = 65
    }
    /// <summary>
    /// Dense counterpart of the sparse list. Only the first member is numbered explicitly, so each
    /// later member is one more than the one before, giving every value from 0 through 67 with no
    /// gaps: 68 members, each labelled with its own number. Every value of
    /// Wlan80211axRUAllocation40 lies within 0 to 65, so any integer from that sparse set also
    /// names a member here with the same digits.
    /// </summary>
    public enum Wlan80211axRUAllocation80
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
        RUAllocation67
    }
    /// <summary>
    /// Two-way choice where 0 is labelled Lower and 1 Upper. The trailing comma after the last
    /// member is allowed by C# and adds no member.
    /// </summary>
    public enum Wlan80211axRUAllocationSide
    {
        [ReNaming(DisplayedText = "Lower")]
        RUAllocationSide0 = 0,
        [ReNaming(DisplayedText = "Upper")]
        RUAllocationSide1,
    }
    /// <summary>
    /// Combined guard-interval and LTF-size choice numbered from 1 rather than 0, so
    /// default(Wlan80211axTBGI_LtfSize), as in an uninitialised field, is 0 and matches no member.
    /// The numbers are codes, not quantities: the 4x LTF option is 3, and only the label carries
    /// the interval in microseconds.
    /// </summary>
    public enum Wlan80211axTBGI_LtfSize
    {
        [ReNaming(DisplayedText = "1.6us + 1xHE-LTF")]
        Gi16_LtfSize1x = 1,
        [ReNaming(DisplayedText = "1.6us + 2xHE-LTF")]
        Gi16_LtfSize2x = 2,
        [ReNaming(DisplayedText = "3.2us + 4xHE-LTF")]
        Gi32_LtfSize4x = 3,
    }
    
}
