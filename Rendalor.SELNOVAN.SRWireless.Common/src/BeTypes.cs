/*
 * Fourteen enums whose members each pair an integer value with a ReNaming attribute whose
 * DisplayedText is "RU" followed by that same number, so RUAllocation7 is 7 and is labelled "RU7".
 * The enums differ only in which values they admit. Ten of them run without gaps from 1 up to a
 * maximum of 1, 2, 4, 8, 12 or 16, while Type2, Type3, Type8 and Type9 skip particular values. No
 * enum declares a member for 0, so a default-initialized field of any of these types holds an
 * unnamed value with no label.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using Rendalor.SELNOVAN.CombiView.UI;

    #region GCW-1043

    /// <summary>
    /// This is the largest set, with 62 members holding values 1 through 64 but leaving out 19 and
    /// 56, so values are not dense indexes. For example, the 19th member in declaration order is
    /// RUAllocation20, with value 20. Code that maps a list position to a member, or a member to a
    /// position, has to go through Enum.GetValues or an explicit lookup rather than assume that
    /// position plus one equals the value.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type2
    {
        /// <summary>
        /// The label differs from the member identifier: ToString on RUAllocation1 gives
        /// "RUAllocation1", not "RU1". Enum.Parse accepts the identifier or the number but not the
        /// label, so turning a label back into a value needs a lookup over the attribute.
        /// </summary>
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10 = 10,
        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11 = 11,
        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12 = 12,
        [ReNaming(DisplayedText = "RU13")]
        RUAllocation13 = 13,
        [ReNaming(DisplayedText = "RU14")]
        RUAllocation14 = 14,
        [ReNaming(DisplayedText = "RU15")]
        RUAllocation15 = 15,
        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16 = 16,
        [ReNaming(DisplayedText = "RU17")]
        RUAllocation17 = 17,
        [ReNaming(DisplayedText = "RU18")]
        RUAllocation18 = 18,
        /// <summary>
        /// Value 19 has no member, so the list jumps from 18 to 20. Casting 19 to this type still
        /// compiles and runs, but Enum.IsDefined reports false and the result carries no ReNaming
        /// label.
        /// </summary>
        [ReNaming(DisplayedText = "RU20")]
        RUAllocation20 = 20,
        [ReNaming(DisplayedText = "RU21")]
        RUAllocation21 = 21,
        [ReNaming(DisplayedText = "RU22")]
        RUAllocation22 = 22,
        [ReNaming(DisplayedText = "RU23")]
        RUAllocation23 = 23,
        [ReNaming(DisplayedText = "RU24")]
        RUAllocation24 = 24,
        [ReNaming(DisplayedText = "RU25")]
        RUAllocation25 = 25,
        [ReNaming(DisplayedText = "RU26")]
        RUAllocation26 = 26,
        [ReNaming(DisplayedText = "RU27")]
        RUAllocation27 = 27,
        [ReNaming(DisplayedText = "RU28")]
        RUAllocation28 = 28,
        [ReNaming(DisplayedText = "RU29")]
        RUAllocation29 = 29,
        [ReNaming(DisplayedText = "RU30")]
        RUAllocation30 = 30,
        [ReNaming(DisplayedText = "RU31")]
        RUAllocation31 = 31,
        [ReNaming(DisplayedText = "RU32")]
        RUAllocation32 = 32,
        [ReNaming(DisplayedText = "RU33")]
        RUAllocation33 = 33,
        [ReNaming(DisplayedText = "RU34")]
        RUAllocation34 = 34,
        [ReNaming(DisplayedText = "RU35")]
        RUAllocation35 = 35,
        [ReNaming(DisplayedText = "RU36")]
        RUAllocation36 = 36,
        [ReNaming(DisplayedText = "RU37")]
        RUAllocation37 = 37,
        [ReNaming(DisplayedText = "RU38")]
        RUAllocation38 = 38,
        [ReNaming(DisplayedText = "RU39")]
        RUAllocation39 = 39,
        [ReNaming(DisplayedText = "RU40")]
        RUAllocation40 = 40,
        [ReNaming(DisplayedText = "RU41")]
        RUAllocation41 = 41,
        [ReNaming(DisplayedText = "RU42")]
        RUAllocation42 = 42,
        [ReNaming(DisplayedText = "RU43")]
        RUAllocation43 = 43,
        [ReNaming(DisplayedText = "RU44")]
        RUAllocation44 = 44,
        [ReNaming(DisplayedText = "RU45")]
        RUAllocation45 = 45,
        [ReNaming(DisplayedText = "RU46")]
        RUAllocation46 = 46,
        [ReNaming(DisplayedText = "RU47")]
        RUAllocation47 = 47,
        [ReNaming(DisplayedText = "RU48")]
        RUAllocation48 = 48,
        [ReNaming(DisplayedText = "RU49")]
        RUAllocation49 = 49,
        [ReNaming(DisplayedText = "RU50")]
        RUAllocation50 = 50,
        [ReNaming(DisplayedText = "RU51")]
        RUAllocation51 = 51,
        [ReNaming(DisplayedText = "RU52")]
        RUAllocation52 = 52,
        [ReNaming(DisplayedText = "RU53")]
        RUAllocation53 = 53,
        [ReNaming(DisplayedText = "RU54")]
        RUAllocation54 = 54,
        [ReNaming(DisplayedText = "RU55")]
        RUAllocation55 = 55,
        /// <summary>
        /// Value 56 is left out as well, so 55 and 57 sit next to each other in declaration order
        /// and in Enum.GetValues output.
        /// </summary>
        [ReNaming(DisplayedText = "RU57")]
        RUAllocation57 = 57,
        [ReNaming(DisplayedText = "RU58")]
        RUAllocation58 = 58,
        [ReNaming(DisplayedText = "RU59")]
        RUAllocation59 = 59,
        [ReNaming(DisplayedText = "RU60")]
        RUAllocation60 = 60,
        [ReNaming(DisplayedText = "RU61")]
        RUAllocation61 = 61,
        [ReNaming(DisplayedText = "RU62")]
        RUAllocation62 = 62,
        [ReNaming(DisplayedText = "RU63")]
        RUAllocation63 = 63,
        /// <summary>
        /// This is the last member and has no trailing comma, so appending a member after it needs
        /// a comma added here first.
        /// </summary>
        [ReNaming(DisplayedText = "RU64")]
        RUAllocation64 = 64
    }
    /// <summary>
    /// This enum has 31 members with values 1 through 32, skipping 19 just as Type2 does, so it
    /// matches Type2's first 31 members name for name and number for number. The two are still
    /// distinct types, and a value of one needs an explicit cast to become the other.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type3
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10 = 10,
        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11 = 11,
        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12 = 12,
        [ReNaming(DisplayedText = "RU13")]
        RUAllocation13 = 13,
        [ReNaming(DisplayedText = "RU14")]
        RUAllocation14 = 14,
        [ReNaming(DisplayedText = "RU15")]
        RUAllocation15 = 15,
        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16 = 16,
        [ReNaming(DisplayedText = "RU17")]
        RUAllocation17 = 17,
        [ReNaming(DisplayedText = "RU18")]
        RUAllocation18 = 18,
        /// <summary>
        /// The sequence resumes at 20 after 18, so a loop that casts each int from 1 to 32 to this
        /// type produces the undefined value 19 once.
        /// </summary>
        [ReNaming(DisplayedText = "RU20")]
        RUAllocation20 = 20,
        [ReNaming(DisplayedText = "RU21")]
        RUAllocation21 = 21,
        [ReNaming(DisplayedText = "RU22")]
        RUAllocation22 = 22,
        [ReNaming(DisplayedText = "RU23")]
        RUAllocation23 = 23,
        [ReNaming(DisplayedText = "RU24")]
        RUAllocation24 = 24,
        [ReNaming(DisplayedText = "RU25")]
        RUAllocation25 = 25,
        [ReNaming(DisplayedText = "RU26")]
        RUAllocation26 = 26,
        [ReNaming(DisplayedText = "RU27")]
        RUAllocation27 = 27,
        [ReNaming(DisplayedText = "RU28")]
        RUAllocation28 = 28,
        [ReNaming(DisplayedText = "RU29")]
        RUAllocation29 = 29,
        [ReNaming(DisplayedText = "RU30")]
        RUAllocation30 = 30,
        [ReNaming(DisplayedText = "RU31")]
        RUAllocation31 = 31,
        [ReNaming(DisplayedText = "RU32")]
        RUAllocation32 = 32
    }
    /// <summary>
    /// Sixteen members with values 1 through 16 and no gaps, identical in values and labels to
    /// Type10. Because every value up to the maximum is defined, each value equals its one-based
    /// position in declaration order.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type4
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10 = 10,
        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11 = 11,
        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12 = 12,
        [ReNaming(DisplayedText = "RU13")]
        RUAllocation13 = 13,
        [ReNaming(DisplayedText = "RU14")]
        RUAllocation14 = 14,
        [ReNaming(DisplayedText = "RU15")]
        RUAllocation15 = 15,
        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16 = 16
    }
    /// <summary>
    /// Eight members with values 1 through 8 and no gaps, the same set that Type11 and Type15
    /// declare.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type5
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8
    }
    /// <summary>
    /// Four members with values 1 through 4 and no gaps, the same set as Type14.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type6
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4
    }
    /// <summary>
    /// Only two members, 1 and 2, so any other integer cast to this type is undefined.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type7
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2
    }
    /// <summary>
    /// This enum has 33 members starting at 2 rather than 1, so RU1 has no member here. Values come
    /// in blocks of four separated by gaps of two: 2 to 5, 8 to 11, 14 to 17, 20 to 23 and 26 to
    /// 29. Then comes a block of five, 32 to 36, followed by 38 to 41 and 44 to 47. For example, 6,
    /// 7, 12 and 13 are all undefined, and 36 is defined while 37 is not.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type8
    {
        /// <summary>
        /// The lowest defined value is 2, so the first element of Enum.GetValues for this type is
        /// RUAllocation2, and the default value 0 lies two below it.
        /// </summary>
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10 = 10,
        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11 = 11,
        [ReNaming(DisplayedText = "RU14")]
        RUAllocation14 = 14,
        [ReNaming(DisplayedText = "RU15")]
        RUAllocation15 = 15,
        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16 = 16,
        [ReNaming(DisplayedText = "RU17")]
        RUAllocation17 = 17,
        [ReNaming(DisplayedText = "RU20")]
        RUAllocation20 = 20,
        [ReNaming(DisplayedText = "RU21")]
        RUAllocation21 = 21,
        [ReNaming(DisplayedText = "RU22")]
        RUAllocation22 = 22,
        [ReNaming(DisplayedText = "RU23")]
        RUAllocation23 = 23,
        [ReNaming(DisplayedText = "RU26")]
        RUAllocation26 = 26,
        [ReNaming(DisplayedText = "RU27")]
        RUAllocation27 = 27,
        [ReNaming(DisplayedText = "RU28")]
        RUAllocation28 = 28,
        [ReNaming(DisplayedText = "RU29")]
        RUAllocation29 = 29,
        [ReNaming(DisplayedText = "RU32")]
        RUAllocation32 = 32,
        [ReNaming(DisplayedText = "RU33")]
        RUAllocation33 = 33,
        [ReNaming(DisplayedText = "RU34")]
        RUAllocation34 = 34,
        [ReNaming(DisplayedText = "RU35")]
        RUAllocation35 = 35,
        [ReNaming(DisplayedText = "RU36")]
        RUAllocation36 = 36,
        /// <summary>
        /// After 36 the next member is 38, since 37 is not declared; the block that follows covers
        /// 38 to 41.
        /// </summary>
        [ReNaming(DisplayedText = "RU38")]
        RUAllocation38 = 38,
        [ReNaming(DisplayedText = "RU39")]
        RUAllocation39 = 39,
        [ReNaming(DisplayedText = "RU40")]
        RUAllocation40 = 40,
        [ReNaming(DisplayedText = "RU41")]
        RUAllocation41 = 41,
        [ReNaming(DisplayedText = "RU44")]
        RUAllocation44 = 44,
        [ReNaming(DisplayedText = "RU45")]
        RUAllocation45 = 45,
        [ReNaming(DisplayedText = "RU46")]
        RUAllocation46 = 46,
        [ReNaming(DisplayedText = "RU47")]
        RUAllocation47 = 47
    }
    /// <summary>
    /// Sixteen members in a fixed pattern: value 1, then the pairs 4k and 4k+1 for k from 1 to 7 (4
    /// and 5, 8 and 9, up to 28 and 29), then 32. Values 2, 3, 6, 7 and so on through 30 and 31 are
    /// undefined. As a result, the third member in declaration order is RUAllocation5, with value
    /// 5.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type9
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12 = 12,
        [ReNaming(DisplayedText = "RU13")]
        RUAllocation13 = 13,
        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16 = 16,
        [ReNaming(DisplayedText = "RU17")]
        RUAllocation17 = 17,
        [ReNaming(DisplayedText = "RU20")]
        RUAllocation20 = 20,
        [ReNaming(DisplayedText = "RU21")]
        RUAllocation21 = 21,
        [ReNaming(DisplayedText = "RU24")]
        RUAllocation24 = 24,
        [ReNaming(DisplayedText = "RU25")]
        RUAllocation25 = 25,
        [ReNaming(DisplayedText = "RU28")]
        RUAllocation28 = 28,
        [ReNaming(DisplayedText = "RU29")]
        RUAllocation29 = 29,
        /// <summary>
        /// The set ends with 32 on its own, so 30, 31 and every value above 32 are undefined.
        /// </summary>
        [ReNaming(DisplayedText = "RU32")]
        RUAllocation32 = 32
    }
    /// <summary>
    /// Same sixteen values and labels as Type4, but a separate type, so comparing or assigning
    /// across the two needs a cast through the underlying int.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type10
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10 = 10,
        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11 = 11,
        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12 = 12,
        [ReNaming(DisplayedText = "RU13")]
        RUAllocation13 = 13,
        [ReNaming(DisplayedText = "RU14")]
        RUAllocation14 = 14,
        [ReNaming(DisplayedText = "RU15")]
        RUAllocation15 = 15,
        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16 = 16
    }
    /// <summary>
    /// Eight members with values 1 through 8 and no gaps, matching Type5 and Type15.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type11
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8
    }
    /// <summary>
    /// A single member with value 1, so enumerating its values yields one element. A
    /// default-initialized field of this type holds 0, which is not that member.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type12
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1
    }
    /// <summary>
    /// Twelve members with values 1 through 12 and no gaps; this is the only enum here whose
    /// maximum is 12.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type13
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10 = 10,
        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11 = 11,
        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12 = 12
    }
    /// <summary>
    /// Four members with values 1 through 4 and no gaps, as in Type6.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type14
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4
    }
    /// <summary>
    /// Eight members with values 1 through 8 and no gaps, the third enum here with exactly this
    /// set, after Type5 and Type11.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type15
    {
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8
    }
    #endregion
}
