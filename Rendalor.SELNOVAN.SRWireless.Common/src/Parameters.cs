/*
 * Declares three integer enums whose members are allocation indices. Each member carries a
 * ReNamingAttribute whose DisplayedText is "RU" followed by the member's own numeric value, so
 * RUAllocation57 = 57 shows "RU57". The enums share this naming scheme and differ only in how far
 * their values run: 1 to 9, 1 to 74 and 1 to 148. The two larger enums skip 19 and 56, so code
 * that steps through values by adding one, or casts an arbitrary integer, has to check the result
 * against the defined members. No enum here defines 0, so a default-initialised field of any of
 * these types holds a value with no name and no DisplayedText.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Nine members with the values 1 through 9 and no gaps. A cast such as
    /// (Wlan80211beRUAllocation20)10 compiles but matches no member, so Enum.IsDefined is the check
    /// for incoming integers.
    /// </summary>
    public enum Wlan80211beRUAllocation20
    {
        /// <summary>
        /// The member name, its value and its DisplayedText all carry the same number, and every
        /// member in this file follows that pattern. Changing one of the three without the others
        /// makes the shown text and the stored value disagree.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU1")] RUAllocation1 = 1,
        [ReNamingAttribute(DisplayedText = "RU2")] RUAllocation2 = 2,
        [ReNamingAttribute(DisplayedText = "RU3")] RUAllocation3 = 3,
        [ReNamingAttribute(DisplayedText = "RU4")] RUAllocation4 = 4,
        [ReNamingAttribute(DisplayedText = "RU5")] RUAllocation5 = 5,
        [ReNamingAttribute(DisplayedText = "RU6")] RUAllocation6 = 6,
        [ReNamingAttribute(DisplayedText = "RU7")] RUAllocation7 = 7,
        [ReNamingAttribute(DisplayedText = "RU8")] RUAllocation8 = 8,
        /// <summary>
        /// Last member. Its value, 9, is the highest defined one, so the member count and the
        /// maximum value are equal here, unlike in the two enums below.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU9")] RUAllocation9 = 9
    }

    /// <summary>
    /// 72 members spread over 1 to 74, in the runs 1–18, 20–55 and 57–74. Because 19 and 56 are
    /// absent, a member's value is not its position in the list: RUAllocation20 is the 19th member
    /// and RUAllocation74 the 72nd. Code that indexes into Enum.GetValues must therefore not use
    /// the value minus one.
    /// </summary>
    public enum Wlan80211beRUAllocation160
    {
        /// <summary>
        /// These numbers overlap the 1–9 range of the enum above, but the two are distinct types.
        /// Converting between them needs an explicit cast through the integer value.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU1")] RUAllocation1 = 1,
        [ReNamingAttribute(DisplayedText = "RU2")] RUAllocation2 = 2,
        [ReNamingAttribute(DisplayedText = "RU3")] RUAllocation3 = 3,
        [ReNamingAttribute(DisplayedText = "RU4")] RUAllocation4 = 4,
        [ReNamingAttribute(DisplayedText = "RU5")] RUAllocation5 = 5,
        [ReNamingAttribute(DisplayedText = "RU6")] RUAllocation6 = 6,
        [ReNamingAttribute(DisplayedText = "RU7")] RUAllocation7 = 7,
        [ReNamingAttribute(DisplayedText = "RU8")] RUAllocation8 = 8,
        [ReNamingAttribute(DisplayedText = "RU9")] RUAllocation9 = 9,
        [ReNamingAttribute(DisplayedText = "RU10")] RUAllocation10 = 10,
        [ReNamingAttribute(DisplayedText = "RU11")] RUAllocation11 = 11,
        [ReNamingAttribute(DisplayedText = "RU12")] RUAllocation12 = 12,
        [ReNamingAttribute(DisplayedText = "RU13")] RUAllocation13 = 13,
        [ReNamingAttribute(DisplayedText = "RU14")] RUAllocation14 = 14,
        [ReNamingAttribute(DisplayedText = "RU15")] RUAllocation15 = 15,
        [ReNamingAttribute(DisplayedText = "RU16")] RUAllocation16 = 16,
        [ReNamingAttribute(DisplayedText = "RU17")] RUAllocation17 = 17,
        [ReNamingAttribute(DisplayedText = "RU18")] RUAllocation18 = 18,
        /// <summary>
        /// Value 19 is skipped, and the member for 18 is followed directly by 20. As a result,
        /// (Wlan80211beRUAllocation160)19 is not a defined value and Enum.IsDefined returns false
        /// for it.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU20")] RUAllocation20 = 20,
        [ReNamingAttribute(DisplayedText = "RU21")] RUAllocation21 = 21,
        [ReNamingAttribute(DisplayedText = "RU22")] RUAllocation22 = 22,
        [ReNamingAttribute(DisplayedText = "RU23")] RUAllocation23 = 23,
        [ReNamingAttribute(DisplayedText = "RU24")] RUAllocation24 = 24,
        [ReNamingAttribute(DisplayedText = "RU25")] RUAllocation25 = 25,
        [ReNamingAttribute(DisplayedText = "RU26")] RUAllocation26 = 26,
        [ReNamingAttribute(DisplayedText = "RU27")] RUAllocation27 = 27,
        [ReNamingAttribute(DisplayedText = "RU28")] RUAllocation28 = 28,
        [ReNamingAttribute(DisplayedText = "RU29")] RUAllocation29 = 29,
        [ReNamingAttribute(DisplayedText = "RU30")] RUAllocation30 = 30,
        [ReNamingAttribute(DisplayedText = "RU31")] RUAllocation31 = 31,
        [ReNamingAttribute(DisplayedText = "RU32")] RUAllocation32 = 32,
        [ReNamingAttribute(DisplayedText = "RU33")] RUAllocation33 = 33,
        [ReNamingAttribute(DisplayedText = "RU34")] RUAllocation34 = 34,
        [ReNamingAttribute(DisplayedText = "RU35")] RUAllocation35 = 35,
        [ReNamingAttribute(DisplayedText = "RU36")] RUAllocation36 = 36,
        [ReNamingAttribute(DisplayedText = "RU37")] RUAllocation37 = 37,
        [ReNamingAttribute(DisplayedText = "RU38")] RUAllocation38 = 38,
        [ReNamingAttribute(DisplayedText = "RU39")] RUAllocation39 = 39,
        [ReNamingAttribute(DisplayedText = "RU40")] RUAllocation40 = 40,
        [ReNamingAttribute(DisplayedText = "RU41")] RUAllocation41 = 41,
        [ReNamingAttribute(DisplayedText = "RU42")] RUAllocation42 = 42,
        [ReNamingAttribute(DisplayedText = "RU43")] RUAllocation43 = 43,
        [ReNamingAttribute(DisplayedText = "RU44")] RUAllocation44 = 44,
        [ReNamingAttribute(DisplayedText = "RU45")] RUAllocation45 = 45,
        [ReNamingAttribute(DisplayedText = "RU46")] RUAllocation46 = 46,
        [ReNamingAttribute(DisplayedText = "RU47")] RUAllocation47 = 47,
        [ReNamingAttribute(DisplayedText = "RU48")] RUAllocation48 = 48,
        [ReNamingAttribute(DisplayedText = "RU49")] RUAllocation49 = 49,
        [ReNamingAttribute(DisplayedText = "RU50")] RUAllocation50 = 50,
        [ReNamingAttribute(DisplayedText = "RU51")] RUAllocation51 = 51,
        [ReNamingAttribute(DisplayedText = "RU52")] RUAllocation52 = 52,
        [ReNamingAttribute(DisplayedText = "RU53")] RUAllocation53 = 53,
        [ReNamingAttribute(DisplayedText = "RU54")] RUAllocation54 = 54,
        [ReNamingAttribute(DisplayedText = "RU55")] RUAllocation55 = 55,
        /// <summary>
        /// Value 56 is skipped in the same way, and RUAllocation55 is followed directly by
        /// RUAllocation57. From here to the end the values run without further gaps up to 74.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU57")] RUAllocation57 = 57,
        [ReNamingAttribute(DisplayedText = "RU58")] RUAllocation58 = 58,
        [ReNamingAttribute(DisplayedText = "RU59")] RUAllocation59 = 59,
        [ReNamingAttribute(DisplayedText = "RU60")] RUAllocation60 = 60,
        [ReNamingAttribute(DisplayedText = "RU61")] RUAllocation61 = 61,
        [ReNamingAttribute(DisplayedText = "RU62")] RUAllocation62 = 62,
        [ReNamingAttribute(DisplayedText = "RU63")] RUAllocation63 = 63,
        [ReNamingAttribute(DisplayedText = "RU64")] RUAllocation64 = 64,
        [ReNamingAttribute(DisplayedText = "RU65")] RUAllocation65 = 65,
        [ReNamingAttribute(DisplayedText = "RU66")] RUAllocation66 = 66,
        [ReNamingAttribute(DisplayedText = "RU67")] RUAllocation67 = 67,
        [ReNamingAttribute(DisplayedText = "RU68")] RUAllocation68 = 68,
        [ReNamingAttribute(DisplayedText = "RU69")] RUAllocation69 = 69,
        [ReNamingAttribute(DisplayedText = "RU70")] RUAllocation70 = 70,
        [ReNamingAttribute(DisplayedText = "RU71")] RUAllocation71 = 71,
        [ReNamingAttribute(DisplayedText = "RU72")] RUAllocation72 = 72,
        [ReNamingAttribute(DisplayedText = "RU73")] RUAllocation73 = 73,
        /// <summary>
        /// Last member. Its value, 74, is two above the member count of 72 because of the two
        /// skipped numbers.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU74")] RUAllocation74 = 74
    }

    /// <summary>
    /// 146 members over 1 to 148, in the runs 1–18, 20–55 and 57–148. Its first 72 members match
    /// those of Wlan80211beRUAllocation160 in name, value and text, and it then continues from 75
    /// up to 148.
    /// </summary>
    public enum Wlan80211beRUAllocation320Type1
    {
        /// <summary>
        /// Names and DisplayedText follow the same "RU" plus value pattern as above. A value such
        /// as 40 therefore shows "RU40" in either enum, even though the types differ.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU1")] RUAllocation1 = 1,
        [ReNamingAttribute(DisplayedText = "RU2")] RUAllocation2 = 2,
        [ReNamingAttribute(DisplayedText = "RU3")] RUAllocation3 = 3,
        [ReNamingAttribute(DisplayedText = "RU4")] RUAllocation4 = 4,
        [ReNamingAttribute(DisplayedText = "RU5")] RUAllocation5 = 5,
        [ReNamingAttribute(DisplayedText = "RU6")] RUAllocation6 = 6,
        [ReNamingAttribute(DisplayedText = "RU7")] RUAllocation7 = 7,
        [ReNamingAttribute(DisplayedText = "RU8")] RUAllocation8 = 8,
        [ReNamingAttribute(DisplayedText = "RU9")] RUAllocation9 = 9,
        [ReNamingAttribute(DisplayedText = "RU10")] RUAllocation10 = 10,
        [ReNamingAttribute(DisplayedText = "RU11")] RUAllocation11 = 11,
        [ReNamingAttribute(DisplayedText = "RU12")] RUAllocation12 = 12,
        [ReNamingAttribute(DisplayedText = "RU13")] RUAllocation13 = 13,
        [ReNamingAttribute(DisplayedText = "RU14")] RUAllocation14 = 14,
        [ReNamingAttribute(DisplayedText = "RU15")] RUAllocation15 = 15,
        [ReNamingAttribute(DisplayedText = "RU16")] RUAllocation16 = 16,
        [ReNamingAttribute(DisplayedText = "RU17")] RUAllocation17 = 17,
        [ReNamingAttribute(DisplayedText = "RU18")] RUAllocation18 = 18,
        /// <summary>
        /// As in the previous enum, 19 is not defined here, so RUAllocation20 is the 19th member
        /// rather than the 20th.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU20")] RUAllocation20 = 20,
        [ReNamingAttribute(DisplayedText = "RU21")] RUAllocation21 = 21,
        [ReNamingAttribute(DisplayedText = "RU22")] RUAllocation22 = 22,
        [ReNamingAttribute(DisplayedText = "RU23")] RUAllocation23 = 23,
        [ReNamingAttribute(DisplayedText = "RU24")] RUAllocation24 = 24,
        [ReNamingAttribute(DisplayedText = "RU25")] RUAllocation25 = 25,
        [ReNamingAttribute(DisplayedText = "RU26")] RUAllocation26 = 26,
        [ReNamingAttribute(DisplayedText = "RU27")] RUAllocation27 = 27,
        [ReNamingAttribute(DisplayedText = "RU28")] RUAllocation28 = 28,
        [ReNamingAttribute(DisplayedText = "RU29")] RUAllocation29 = 29,
        [ReNamingAttribute(DisplayedText = "RU30")] RUAllocation30 = 30,
        [ReNamingAttribute(DisplayedText = "RU31")] RUAllocation31 = 31,
        [ReNamingAttribute(DisplayedText = "RU32")] RUAllocation32 = 32,
        [ReNamingAttribute(DisplayedText = "RU33")] RUAllocation33 = 33,
        [ReNamingAttribute(DisplayedText = "RU34")] RUAllocation34 = 34,
        [ReNamingAttribute(DisplayedText = "RU35")] RUAllocation35 = 35,
        [ReNamingAttribute(DisplayedText = "RU36")] RUAllocation36 = 36,
        [ReNamingAttribute(DisplayedText = "RU37")] RUAllocation37 = 37,
        [ReNamingAttribute(DisplayedText = "RU38")] RUAllocation38 = 38,
        [ReNamingAttribute(DisplayedText = "RU39")] RUAllocation39 = 39,
        [ReNamingAttribute(DisplayedText = "RU40")] RUAllocation40 = 40,
        [ReNamingAttribute(DisplayedText = "RU41")] RUAllocation41 = 41,
        [ReNamingAttribute(DisplayedText = "RU42")] RUAllocation42 = 42,
        [ReNamingAttribute(DisplayedText = "RU43")] RUAllocation43 = 43,
        [ReNamingAttribute(DisplayedText = "RU44")] RUAllocation44 = 44,
        [ReNamingAttribute(DisplayedText = "RU45")] RUAllocation45 = 45,
        [ReNamingAttribute(DisplayedText = "RU46")] RUAllocation46 = 46,
        [ReNamingAttribute(DisplayedText = "RU47")] RUAllocation47 = 47,
        [ReNamingAttribute(DisplayedText = "RU48")] RUAllocation48 = 48,
        [ReNamingAttribute(DisplayedText = "RU49")] RUAllocation49 = 49,
        [ReNamingAttribute(DisplayedText = "RU50")] RUAllocation50 = 50,
        [ReNamingAttribute(DisplayedText = "RU51")] RUAllocation51 = 51,
        [ReNamingAttribute(DisplayedText = "RU52")] RUAllocation52 = 52,
        [ReNamingAttribute(DisplayedText = "RU53")] RUAllocation53 = 53,
        [ReNamingAttribute(DisplayedText = "RU54")] RUAllocation54 = 54,
        [ReNamingAttribute(DisplayedText = "RU55")] RUAllocation55 = 55,
        /// <summary>
        /// 56 is likewise absent. After this point every integer up to 148 has a member, so
        /// position and value differ by exactly two: RUAllocation57 is the 55th member and
        /// RUAllocation148 the 146th.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU57")] RUAllocation57 = 57,
        [ReNamingAttribute(DisplayedText = "RU58")] RUAllocation58 = 58,
        [ReNamingAttribute(DisplayedText = "RU59")] RUAllocation59 = 59,
        [ReNamingAttribute(DisplayedText = "RU60")] RUAllocation60 = 60,
        [ReNamingAttribute(DisplayedText = "RU61")] RUAllocation61 = 61,
        [ReNamingAttribute(DisplayedText = "RU62")] RUAllocation62 = 62,
        [ReNamingAttribute(DisplayedText = "RU63")] RUAllocation63 = 63,
        [ReNamingAttribute(DisplayedText = "RU64")] RUAllocation64 = 64,
        [ReNamingAttribute(DisplayedText = "RU65")] RUAllocation65 = 65,
        [ReNamingAttribute(DisplayedText = "RU66")] RUAllocation66 = 66,
        [ReNamingAttribute(DisplayedText = "RU67")] RUAllocation67 = 67,
        [ReNamingAttribute(DisplayedText = "RU68")] RUAllocation68 = 68,
        [ReNamingAttribute(DisplayedText = "RU69")] RUAllocation69 = 69,
        [ReNamingAttribute(DisplayedText = "RU70")] RUAllocation70 = 70,
        [ReNamingAttribute(DisplayedText = "RU71")] RUAllocation71 = 71,
        [ReNamingAttribute(DisplayedText = "RU72")] RUAllocation72 = 72,
        [ReNamingAttribute(DisplayedText = "RU73")] RUAllocation73 = 73,
        [ReNamingAttribute(DisplayedText = "RU74")] RUAllocation74 = 74,
        /// <summary>
        /// From 75 onward the values lie beyond the range of Wlan80211beRUAllocation160. Casting
        /// one of them to that type yields a value that matches no member there.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU75")] RUAllocation75 = 75,
        [ReNamingAttribute(DisplayedText = "RU76")] RUAllocation76 = 76,
        [ReNamingAttribute(DisplayedText = "RU77")] RUAllocation77 = 77,
        [ReNamingAttribute(DisplayedText = "RU78")] RUAllocation78 = 78,
        [ReNamingAttribute(DisplayedText = "RU79")] RUAllocation79 = 79,
        [ReNamingAttribute(DisplayedText = "RU80")] RUAllocation80 = 80,
        [ReNamingAttribute(DisplayedText = "RU81")] RUAllocation81 = 81,
        [ReNamingAttribute(DisplayedText = "RU82")] RUAllocation82 = 82,
        [ReNamingAttribute(DisplayedText = "RU83")] RUAllocation83 = 83,
        [ReNamingAttribute(DisplayedText = "RU84")] RUAllocation84 = 84,
        [ReNamingAttribute(DisplayedText = "RU85")] RUAllocation85 = 85,
        [ReNamingAttribute(DisplayedText = "RU86")] RUAllocation86 = 86,
        [ReNamingAttribute(DisplayedText = "RU87")] RUAllocation87 = 87,
        [ReNamingAttribute(DisplayedText = "RU88")] RUAllocation88 = 88,
        [ReNamingAttribute(DisplayedText = "RU89")] RUAllocation89 = 89,
        [ReNamingAttribute(DisplayedText = "RU90")] RUAllocation90 = 90,
        [ReNamingAttribute(DisplayedText = "RU91")] RUAllocation91 = 91,
        [ReNamingAttribute(DisplayedText = "RU92")] RUAllocation92 = 92,
        [ReNamingAttribute(DisplayedText = "RU93")] RUAllocation93 = 93,
        [ReNamingAttribute(DisplayedText = "RU94")] RUAllocation94 = 94,
        [ReNamingAttribute(DisplayedText = "RU95")] RUAllocation95 = 95,
        [ReNamingAttribute(DisplayedText = "RU96")] RUAllocation96 = 96,
        [ReNamingAttribute(DisplayedText = "RU97")] RUAllocation97 = 97,
        [ReNamingAttribute(DisplayedText = "RU98")] RUAllocation98 = 98,
        [ReNamingAttribute(DisplayedText = "RU99")] RUAllocation99 = 99,
        [ReNamingAttribute(DisplayedText = "RU100")] RUAllocation100 = 100,
        [ReNamingAttribute(DisplayedText = "RU101")] RUAllocation101 = 101,
        [ReNamingAttribute(DisplayedText = "RU102")] RUAllocation102 = 102,
        [ReNamingAttribute(DisplayedText = "RU103")] RUAllocation103 = 103,
        [ReNamingAttribute(DisplayedText = "RU104")] RUAllocation104 = 104,
        [ReNamingAttribute(DisplayedText = "RU105")] RUAllocation105 = 105,
        [ReNamingAttribute(DisplayedText = "RU106")] RUAllocation106 = 106,
        [ReNamingAttribute(DisplayedText = "RU107")] RUAllocation107 = 107,
        [ReNamingAttribute(DisplayedText = "RU108")] RUAllocation108 = 108,
        [ReNamingAttribute(DisplayedText = "RU109")] RUAllocation109 = 109,
        [ReNamingAttribute(DisplayedText = "RU110")] RUAllocation110 = 110,
        [ReNamingAttribute(DisplayedText = "RU111")] RUAllocation111 = 111,
        [ReNamingAttribute(DisplayedText = "RU112")] RUAllocation112 = 112,
        [ReNamingAttribute(DisplayedText = "RU113")] RUAllocation113 = 113,
        [ReNamingAttribute(DisplayedText = "RU114")] RUAllocation114 = 114,
        [ReNamingAttribute(DisplayedText = "RU115")] RUAllocation115 = 115,
        [ReNamingAttribute(DisplayedText = "RU116")] RUAllocation116 = 116,
        [ReNamingAttribute(DisplayedText = "RU117")] RUAllocation117 = 117,
        [ReNamingAttribute(DisplayedText = "RU118")] RUAllocation118 = 118,
        [ReNamingAttribute(DisplayedText = "RU119")] RUAllocation119 = 119,
        [ReNamingAttribute(DisplayedText = "RU120")] RUAllocation120 = 120,
        [ReNamingAttribute(DisplayedText = "RU121")] RUAllocation121 = 121,
        [ReNamingAttribute(DisplayedText = "RU122")] RUAllocation122 = 122,
        [ReNamingAttribute(DisplayedText = "RU123")] RUAllocation123 = 123,
        [ReNamingAttribute(DisplayedText = "RU124")] RUAllocation124 = 124,
        [ReNamingAttribute(DisplayedText = "RU125")] RUAllocation125 = 125,
        [ReNamingAttribute(DisplayedText = "RU126")] RUAllocation126 = 126,
        [ReNamingAttribute(DisplayedText = "RU127")] RUAllocation127 = 127,
        [ReNamingAttribute(DisplayedText = "RU128")] RUAllocation128 = 128,
        [ReNamingAttribute(DisplayedText = "RU129")] RUAllocation129 = 129,
        [ReNamingAttribute(DisplayedText = "RU130")] RUAllocation130 = 130,
        [ReNamingAttribute(DisplayedText = "RU131")] RUAllocation131 = 131,
        [ReNamingAttribute(DisplayedText = "RU132")] RUAllocation132 = 132,
        [ReNamingAttribute(DisplayedText = "RU133")] RUAllocation133 = 133,
        [ReNamingAttribute(DisplayedText = "RU134")] RUAllocation134 = 134,
        [ReNamingAttribute(DisplayedText = "RU135")] RUAllocation135 = 135,
        [ReNamingAttribute(DisplayedText = "RU136")] RUAllocation136 = 136,
        [ReNamingAttribute(DisplayedText = "RU137")] RUAllocation137 = 137,
        [ReNamingAttribute(DisplayedText = "RU138")] RUAllocation138 = 138,
        [ReNamingAttribute(DisplayedText = "RU139")] RUAllocation139 = 139,
        [ReNamingAttribute(DisplayedText = "RU140")] RUAllocation140 = 140,
        [ReNamingAttribute(DisplayedText = "RU141")] RUAllocation141 = 141,
        [ReNamingAttribute(DisplayedText = "RU142")] RUAllocation142 = 142,
        [ReNamingAttribute(DisplayedText = "RU143")] RUAllocation143 = 143,
        [ReNamingAttribute(DisplayedText = "RU144")] RUAllocation144 = 144,
        [ReNamingAttribute(DisplayedText = "RU145")] RUAllocation145 = 145,
        [ReNamingAttribute(DisplayedText = "RU146")] RUAllocation146 = 146,
        [ReNamingAttribute(DisplayedText = "RU147")] RUAllocation147 = 147,
        /// <summary>
        /// Highest defined value, 148. As in the other two enums there is no member for 0, so
        /// default(Wlan80211beRUAllocation320Type1) has no name and no DisplayedText attached.
        /// </summary>
        [ReNamingAttribute(DisplayedText = "RU148")] RUAllocation148 = 148
    }
}
