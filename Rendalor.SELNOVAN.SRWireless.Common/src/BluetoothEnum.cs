/// <summary>
/// Types of BluetoothPacket
/// </summary>
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Eleven packet formats with implicit values 0 to 10 in declaration order, so Dh1 is 0 and
    /// Poll is 10. Each member's ReNamingAttribute DisplayedText differs from the member name;
    /// Edr2dh1, for example, carries "2DH1". Turning label text back into a member therefore has to
    /// go through the attribute, because Enum.Parse on the label would fail. Inserting or
    /// reordering members changes the numeric value of every member after the change.
    /// </summary>
    public enum BluetoothPacketType
    {
        /// <summary>
        /// In Bluetooth naming the digit in DH1, DH3 and DH5 is the number of slots the packet
        /// occupies. These three members keep the order 1, 3, 5.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "DH1")] Dh1,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "DH3")] Dh3,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "DH5")] Dh5,
        /// <summary>
        /// From here to Edr3dh5 are the enhanced data rate variants, where the leading 2 or 3 in
        /// the label is the rate class. The identifier puts "Edr" first because a C# identifier
        /// cannot start with a digit. The 2 and 3 groups each keep the 1, 3, 5 slot order, so
        /// Edr2dh1 is 3 and Edr3dh1 is 6.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "2DH1")] Edr2dh1,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "2DH3")] Edr2dh3,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "2DH5")] Edr2dh5,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "3DH1")] Edr3dh1,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "3DH3")] Edr3dh3,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "3DH5")] Edr3dh5,
        /// <summary>
        /// Null and Poll close the list and are the Bluetooth control packets that carry no user
        /// payload. The member name Null does not clash with the null keyword because C# is
        /// case-sensitive; its value is 9.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "NULL")] Null,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "POLL")] Poll
    }

    /// <summary>
    /// Types of BluetoothPayload
    /// </summary>
    public enum BluetoothPayloadType
    {
        /// <summary>
        /// Five payload patterns, numbered 0 to 4. For the fixed patterns the label is the repeated
        /// byte written as eight bits. AaHex shows 10101010, the binary form of 0xAA, and F0Hex
        /// shows 11110000, the binary form of 0xF0. Zeros and Ones are the all-0 and all-1 bytes.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "10101010")] AaHex,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "11110000")] F0Hex,
        /// <summary>
        /// Prbs9 is the only member here whose label is a name rather than a bit string. PRBS9 is a
        /// pseudo-random binary sequence from a 9-bit shift register, which repeats every 2^9 - 1 =
        /// 511 bits.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "PRBS9")] Prbs9,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "00000000")] Zeros,
        /// <summary>
        /// The trailing comma after the last member is legal C# and changes nothing: Ones stays at
        /// value 4.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "11111111")] Ones,
    }

    /// <summary>
    /// Holds 24 channel members with values 0 to 23, then NA as 24. Every label follows frequency =
    /// 5000 + 5 × channel MHz, so channel 36 gives 5000 + 180 = 5180 and channel 165 gives 5825.
    /// The member names match those in ChannelALL, but the values do not: ChannelA.Channel36 is 0
    /// while ChannelALL.Channel36 is 14. Converting between the two enums therefore has to go by
    /// name, because casting the integer lands on an unrelated member.
    /// </summary>
    public enum ChannelA
    {
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "36 (5180 MHz)")] Channel36,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "40 (5200 MHz)")] Channel40,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "44 (5220 MHz)")] Channel44,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "48 (5240 MHz)")] Channel48,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "52 (5260 MHz)")] Channel52,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "56 (5280 MHz)")] Channel56,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "60 (5300 MHz)")] Channel60,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "64 (5320 MHz)")] Channel64,
        /// <summary>
        /// The channel numbers jump from 64 to 100, but the enum values stay consecutive: Channel64
        /// is 7 and Channel100 is 8. A value is a list position, not the channel number.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "100 (5500 MHz)")] Channel100,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "104 (5520 MHz)")] Channel104,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "108 (5540 MHz)")] Channel108,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "112 (5560 MHz)")] Channel112,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "116 (5580 MHz)")] Channel116,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "120 (5600 MHz)")] Channel120,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "124 (5620 MHz)")] Channel124,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "128 (5640 MHz)")] Channel128,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "132 (5660 MHz)")] Channel132,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "136 (5680 MHz)")] Channel136,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "140 (5700 MHz)")] Channel140,
        /// <summary>
        /// After 140 the numbering jumps to 149, and the 5000 + 5 × n rule still holds: 149 gives
        /// 5745. Channel149 is value 19 and Channel165 is 23.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "149 (5745 MHz)")] Channel149,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "153 (5765 MHz)")] Channel153,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "157 (5785 MHz)")] Channel157,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "161 (5805 MHz)")] Channel161,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "165 (5825 MHz)")] Channel165,
        /// <summary>
        /// NA has no frequency and is the last member, so it is not the enum's default value 0. A
        /// field of this type that is never assigned holds Channel36, not NA.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Not Available")] NA
    }

    /// <summary>
    /// Four groups share one list. The 2.4 GHz channels 1 to 14 take values 0 to 13, and the 5 GHz
    /// channels 36 to 186 take 14 to 54. Twenty paired entries take 55 to 74, Bluetooth channels 0
    /// to 78 take 75 to 153, and NA is 154. Channel numbers and frequencies repeat across groups,
    /// so neither alone identifies a member. Only the full label, the member name or the value is
    /// unique.
    /// </summary>
    public enum ChannelALL
    {
        /// <summary>
        /// The 2.4 GHz labels follow 2407 + 5 × n MHz. Channel 1 gives 2412 and channel 13 gives
        /// 2472, a 5 MHz step per channel number.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "1 (2412 MHz)")] Channel1,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "2 (2417 MHz)")] Channel2,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "3 (2422 MHz)")] Channel3,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "4 (2427 MHz)")] Channel4,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "5 (2432 MHz)")] Channel5,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "6 (2437 MHz)")] Channel6,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "7 (2442 MHz)")] Channel7,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "8 (2447 MHz)")] Channel8,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "9 (2452 MHz)")] Channel9,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "10 (2457 MHz)")] Channel10,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "11 (2462 MHz)")] Channel11,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "12 (2467 MHz)")] Channel12,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "13 (2472 MHz)")] Channel13,
        /// <summary>
        /// Channel14 breaks that rule. 2407 + 5 × 14 would be 2477, but the label gives 2484, so
        /// any frequency computed from the channel number will not match this member's label.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "14 (2484 MHz)")] Channel14,
        /// <summary>
        /// From here to Channel165 the block repeats ChannelA's members with the same names and
        /// labels. Each value is 14 higher, because the fourteen 2.4 GHz channels come first.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "36 (5180 MHz)")] Channel36,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "40 (5200 MHz)")] Channel40,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "44 (5220 MHz)")] Channel44,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "48 (5240 MHz)")] Channel48,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "52 (5260 MHz)")] Channel52,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "56 (5280 MHz)")] Channel56,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "60 (5300 MHz)")] Channel60,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "64 (5320 MHz)")] Channel64,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "100 (5500 MHz)")] Channel100,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "104 (5520 MHz)")] Channel104,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "108 (5540 MHz)")] Channel108,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "112 (5560 MHz)")] Channel112,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "116 (5580 MHz)")] Channel116,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "120 (5600 MHz)")] Channel120,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "124 (5620 MHz)")] Channel124,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "128 (5640 MHz)")] Channel128,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "132 (5660 MHz)")] Channel132,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "136 (5680 MHz)")] Channel136,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "140 (5700 MHz)")] Channel140,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "149 (5745 MHz)")] Channel149,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "153 (5765 MHz)")] Channel153,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "157 (5785 MHz)")] Channel157,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "161 (5805 MHz)")] Channel161,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "165 (5825 MHz)")] Channel165,
        /// <summary>
        /// Channel170 to Channel186 step by one channel number and 5 MHz, still following 5000 + 5
        /// × n: 170 gives 5850 and 186 gives 5930. ChannelA has no members with these names, so
        /// converting one by name into ChannelA fails. Enum.Parse throws and Enum.TryParse returns
        /// false.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "170 (5850 MHz)")] Channel170,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "171 (5855 MHz)")] Channel171,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "172 (5860 MHz)")] Channel172,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "173 (5865 MHz)")] Channel173,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "174 (5870 MHz)")] Channel174,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "175 (5875 MHz)")] Channel175,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "176 (5880 MHz)")] Channel176,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "177 (5885 MHz)")] Channel177,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "178 (5890 MHz)")] Channel178,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "179 (5895 MHz)")] Channel179,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "180 (5900 MHz)")] Channel180,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "181 (5905 MHz)")] Channel181,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "182 (5910 MHz)")] Channel182,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "183 (5915 MHz)")] Channel183,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "184 (5920 MHz)")] Channel184,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "185 (5925 MHz)")] Channel185,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "186 (5930 MHz)")] Channel186,
        /// <summary>
        /// Each FourtyMHz member pairs two channels 20 MHz apart, and its label shows the frequency
        /// midway between them. FourtyMHz1 pairs channel 1 at 2412 MHz with channel 5 at 2432 MHz,
        /// giving (2412 + 2432) / 2 = 2422. The label reads this as channel 1 with its partner
        /// above (+1) or channel 5 with its partner below (-1). The centre equals channel 3's
        /// frequency, so FourtyMHz1 and Channel3 share 2422 MHz but remain distinct members.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "1,+1 or 5,-1 (2422 MHz)")] FourtyMHz1,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "2,+1 or 6,-1 (2427 MHz)")] FourtyMHz2,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "3,+1 or 7,-1 (2432 MHz)")] FourtyMHz3,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "4,+1 or 8,-1 (2437 MHz)")] FourtyMHz4,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "5,+1 or 9,-1 (2442 MHz)")] FourtyMHz5,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "6,+1 or 10,-1 (2447 MHz)")] FourtyMHz6,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "7,+1 or 11,-1 (2452 MHz)")] FourtyMHz7,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "8,+1 or 12,-1 (2457 MHz)")] FourtyMHz8,
        /// <summary>
        /// FourtyMHz9 is the last 2.4 GHz pair, channels 9 and 13, centred at (2452 + 2472) / 2 =
        /// 2462 MHz. Its value is 63.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "9,+1 or 13,-1 (2462 MHz)")] FourtyMHz9,
        /// <summary>
        /// From FourtyMHz10 the pairs are in the 5 GHz band, where channel numbers four apart are
        /// already 20 MHz apart. Channels 36 and 40 give (5180 + 5200) / 2 = 5190. The pairs do not
        /// overlap, so consecutive members advance by 8 channel numbers (36, 44, 52 and so on) and
        /// by 40 MHz in centre frequency.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "36,+1 or 40,-1 (5190 MHz)")] FourtyMHz10,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "44,+1 or 48,-1 (5230 MHz)")] FourtyMHz11,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "52,+1 or 56,-1 (5270 MHz)")] FourtyMHz12,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "60,+1 or 64,-1 (5310 MHz)")] FourtyMHz13,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "100,+1 or 104,-1 (5510 MHz)")] FourtyMHz14,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "108,+1 or 112,-1 (5550 MHz)")] FourtyMHz15,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "116,+1 or 120,-1 (5590 MHz)")] FourtyMHz16,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "124,+1 or 128,-1 (5630 MHz)")] FourtyMHz17,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "132,+1 or 136,-1 (5670 MHz)")] FourtyMHz18,
        /// <summary>
        /// The pairing jumps from 132/136 to 149/153, and FourtyMHz19 and FourtyMHz20 keep the same
        /// averaging. For FourtyMHz19, (5745 + 5765) / 2 = 5755; FourtyMHz20 is value 74, the last
        /// paired entry.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "149,+1 or 153,-1 (5755 MHz)")] FourtyMHz19,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "157,+1 or 161,-1 (5795 MHz)")] FourtyMHz20,
        /// <summary>
        /// Bluetooth channels follow 2402 + n MHz, one channel per MHz, so BTChannel0 is 2402 and
        /// BTChannel78 is 2480. The member value is n + 75, so BTChannel10 is 85. BTChannel10 and
        /// Channel1 both show 2412 MHz. BTChannel36 shows "36" like Channel36, but at 2438 MHz
        /// rather than 5180.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "0 (2402 MHz)")] BTChannel0,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "1 (2403 MHz)")] BTChannel1,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "2 (2404 MHz)")] BTChannel2,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "3 (2405 MHz)")] BTChannel3,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "4 (2406 MHz)")] BTChannel4,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "5 (2407 MHz)")] BTChannel5,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "6 (2408 MHz)")] BTChannel6,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "7 (2409 MHz)")] BTChannel7,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "8 (2410 MHz)")] BTChannel8,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "9 (2411 MHz)")] BTChannel9,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "10 (2412 MHz)")] BTChannel10,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "11 (2413 MHz)")] BTChannel11,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "12 (2414 MHz)")] BTChannel12,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "13 (2415 MHz)")] BTChannel13,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "14 (2416 MHz)")] BTChannel14,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "15 (2417 MHz)")] BTChannel15,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "16 (2418 MHz)")] BTChannel16,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "17 (2419 MHz)")] BTChannel17,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "18 (2420 MHz)")] BTChannel18,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "19 (2421 MHz)")] BTChannel19,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "20 (2422 MHz)")] BTChannel20,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "21 (2423 MHz)")] BTChannel21,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "22 (2424 MHz)")] BTChannel22,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "23 (2425 MHz)")] BTChannel23,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "24 (2426 MHz)")] BTChannel24,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "25 (2427 MHz)")] BTChannel25,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "26 (2428 MHz)")] BTChannel26,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "27 (2429 MHz)")] BTChannel27,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "28 (2430 MHz)")] BTChannel28,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "29 (2431 MHz)")] BTChannel29,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "30 (2432 MHz)")] BTChannel30,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "31 (2433 MHz)")] BTChannel31,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "32 (2434 MHz)")] BTChannel32,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "33 (2435 MHz)")] BTChannel33,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "34 (2436 MHz)")] BTChannel34,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "35 (2437 MHz)")] BTChannel35,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "36 (2438 MHz)")] BTChannel36,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "37 (2439 MHz)")] BTChannel37,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "38 (2440 MHz)")] BTChannel38,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "39 (2441 MHz)")] BTChannel39,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "40 (2442 MHz)")] BTChannel40,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "41 (2443 MHz)")] BTChannel41,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "42 (2444 MHz)")] BTChannel42,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "43 (2445 MHz)")] BTChannel43,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "44 (2446 MHz)")] BTChannel44,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "45 (2447 MHz)")] BTChannel45,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "46 (2448 MHz)")] BTChannel46,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "47 (2449 MHz)")] BTChannel47,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "48 (2450 MHz)")] BTChannel48,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "49 (2451 MHz)")] BTChannel49,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "50 (2452 MHz)")] BTChannel50,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "51 (2453 MHz)")] BTChannel51,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "52 (2454 MHz)")] BTChannel52,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "53 (2455 MHz)")] BTChannel53,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "54 (2456 MHz)")] BTChannel54,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "55 (2457 MHz)")] BTChannel55,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "56 (2458 MHz)")] BTChannel56,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "57 (2459 MHz)")] BTChannel57,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "58 (2460 MHz)")] BTChannel58,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "59 (2461 MHz)")] BTChannel59,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "60 (2462 MHz)")] BTChannel60,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "61 (2463 MHz)")] BTChannel61,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "62 (2464 MHz)")] BTChannel62,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "63 (2465 MHz)")] BTChannel63,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "64 (2466 MHz)")] BTChannel64,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "65 (2467 MHz)")] BTChannel65,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "66 (2468 MHz)")] BTChannel66,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "67 (2469 MHz)")] BTChannel67,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "68 (2470 MHz)")] BTChannel68,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "69 (2471 MHz)")] BTChannel69,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "70 (2472 MHz)")] BTChannel70,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "71 (2473 MHz)")] BTChannel71,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "72 (2474 MHz)")] BTChannel72,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "73 (2475 MHz)")] BTChannel73,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "74 (2476 MHz)")] BTChannel74,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "75 (2477 MHz)")] BTChannel75,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "76 (2478 MHz)")] BTChannel76,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "77 (2479 MHz)")] BTChannel77,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "78 (2480 MHz)")] BTChannel78,
        /// <summary>
        /// As in ChannelA, NA comes last and is not the default value 0; here it is 154. An
        /// unassigned field of this type holds Channel1.
        /// </summary>
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Not Available")] NA
    }

    /// <summary>
    /// Two capture modes: Time is 0 and so is the default, and Packet is 1. The labels "Timed" and
    /// "Packet Count" differ from the member names, so parsing a label needs the attribute. A
    /// switch with two cases covers every defined member, but a cast can still put any other
    /// integer into a variable of this type.
    /// </summary>
    public enum CaptureModeSettings
    {
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Timed")] Time,
        [Rendalor.SELNOVAN.CombiView.UI.ReNamingAttribute(DisplayedText = "Packet Count")] Packet,
    }
}
