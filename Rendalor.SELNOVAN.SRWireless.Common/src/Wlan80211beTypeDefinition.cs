#region Using Directives
using System;
using Rendalor.SELNOVAN.CombiView.UI;

#endregion Using Directive

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    #region RBand160
    /// <summary>
    /// RU allocation for 11be 40MHz
    /// </summary>
    public enum Wlan80211beRUAllocation40
    {
        /// <summary>
        /// RU 1
        /// </summary>
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        /// <summary>
        /// RU 2
        /// </summary>
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        /// <summary>
        /// RU 3
        /// </summary>
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        /// <summary>
        /// RU 4
        /// </summary>
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        /// <summary>
        /// RU 5
        /// </summary>
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        /// <summary>
        /// RU 6
        /// </summary>
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        /// <summary>
        /// RU 7
        /// </summary>
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        /// <summary>
        /// RU 8
        /// </summary>
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        /// <summary>
        /// RU 9
        /// </summary>
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        /// <summary>
        /// RU 10
        /// </summary>
        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10 = 10,
        /// <summary>
        /// RU 11
        /// </summary>
        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11 = 11,
        /// <summary>
        /// RU 12
        /// </summary>
        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12 = 12,
        /// <summary>
        /// RU 13
        /// </summary>
        [ReNaming(DisplayedText = "RU13")]
        RUAllocation13 = 13,
        /// <summary>
        /// RU 14
        /// </summary>
        [ReNaming(DisplayedText = "RU14")]
        RUAllocation14 = 14,
        /// <summary>
        /// RU 15
        /// </summary>
        [ReNaming(DisplayedText = "RU15")]
        RUAllocation15 = 15,
        /// <summary>
        /// RU 16
        /// </summary>
        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16 = 16,
        /// <summary>
        /// RU 17
        /// </summary>
        [ReNaming(DisplayedText = "RU17")]
        RUAllocation17 = 17,
        /// <summary>
        /// RU 18
        /// </summary>
        [ReNaming(DisplayedText = "RU18")]
        RUAllocation18 = 18,
    }
    #endregion RBand160

    #region RBand320
    /// <summary>
    /// RU allocation for 11be 80MHz
    /// </summary>
    public enum Wlan80211beRUAllocation80
    {
        /// <summary>
        /// RU allocation 1
        /// </summary>
        [ReNaming(DisplayedText = "RU1")]
        RUAllocation1 = 1,
        /// <summary>
        /// RU allocation 2
        /// </summary>
        [ReNaming(DisplayedText = "RU2")]
        RUAllocation2 = 2,
        /// <summary>
        /// RU allocation 3
        /// </summary>
        [ReNaming(DisplayedText = "RU3")]
        RUAllocation3 = 3,
        /// <summary>
        /// RU allocation 4
        /// </summary>
        [ReNaming(DisplayedText = "RU4")]
        RUAllocation4 = 4,
        /// <summary>
        /// RU allocation 5
        /// </summary>
        [ReNaming(DisplayedText = "RU5")]
        RUAllocation5 = 5,
        /// <summary>
        /// RU allocation 6
        /// </summary>
        [ReNaming(DisplayedText = "RU6")]
        RUAllocation6 = 6,
        /// <summary>
        /// RU allocation 7
        /// </summary>
        [ReNaming(DisplayedText = "RU7")]
        RUAllocation7 = 7,
        /// <summary>
        /// RU allocation 8
        /// </summary>
        [ReNaming(DisplayedText = "RU8")]
        RUAllocation8 = 8,
        /// <summary>
        /// RU allocation 9
        /// </summary>
        [ReNaming(DisplayedText = "RU9")]
        RUAllocation9 = 9,
        /// <summary>
        /// RU allocation 10
        /// </summary>
        [ReNaming(DisplayedText = "RU10")]
        RUAllocation10 = 10,
        /// <summary>
        /// RU allocation 11
        /// </summary>
        [ReNaming(DisplayedText = "RU11")]
        RUAllocation11 = 11,
        /// <summary>
        /// RU allocation 12
        /// </summary>
        [ReNaming(DisplayedText = "RU12")]
        RUAllocation12 = 12,
        /// <summary>
        /// RU allocation 13
        /// </summary>
        [ReNaming(DisplayedText = "RU13")]
        RUAllocation13 = 13,
        /// <summary>
        /// RU allocation 14
        /// </summary>
        [ReNaming(DisplayedText = "RU14")]
        RUAllocation14 = 14,
        /// <summary>
        /// RU allocation 15
        /// </summary>
        [ReNaming(DisplayedText = "RU15")]
        RUAllocation15 = 15,
        /// <summary>
        /// RU allocation 16
        /// </summary>
        [ReNaming(DisplayedText = "RU16")]
        RUAllocation16 = 16,
        /// <summary>
        /// RU allocation 17
        /// </summary>
        [ReNaming(DisplayedText = "RU17")]
        RUAllocation17 = 17,
        /// <summary>
        /// RU allocation 18
        /// </summary>
        [ReNaming(DisplayedText = "RU18")]
        RUAllocation18 = 18,
        /// <summary>
        /// RU allocation 19
        /// </summary>
        [ReNaming(DisplayedText = "RU19")]
        RUAllocation19 = 19,
        /// <summary>
        /// RU allocation 20
        /// </summary>
        [ReNaming(DisplayedText = "RU20")]
        RUAllocation20 = 20,
        /// <summary>
        /// RU allocation 21
        /// </summary>
        [ReNaming(DisplayedText = "RU21")]
        RUAllocation21 = 21,
        /// <summary>
        /// RU allocation 22
        /// </summary>
        [ReNaming(DisplayedText = "RU22")]
        RUAllocation22 = 22,
        /// <summary>
        /// RU allocation 23
        /// </summary>
        [ReNaming(DisplayedText = "RU23")]
        RUAllocation23 = 23,
        /// <summary>
        /// RU allocation 24
        /// </summary>
        [ReNaming(DisplayedText = "RU24")]
        RUAllocation24 = 24,
        /// <summary>
        /// RU allocation 25
        /// </summary>
        [ReNaming(DisplayedText = "RU25")]
        RUAllocation25 = 25,
        /// <summary>
        /// RU allocation 26
        /// </summary>
        [ReNaming(DisplayedText = "RU26")]
        RUAllocation26 = 26,
        /// <summary>
        /// RU allocation 27
        /// </summary>
        [ReNaming(DisplayedText = "RU27")]
        RUAllocation27 = 27,
        /// <summary>
        /// RU allocation 28
        /// </summary>
        [ReNaming(DisplayedText = "RU28")]
        RUAllocation28 = 28,
        /// <summary>
        /// RU allocation 29
        /// </summary>
        [ReNaming(DisplayedText = "RU29")]
        RUAllocation29 = 29,
        /// <summary>
        /// RU allocation 30
        /// </summary>
        [ReNaming(DisplayedText = "RU30")]
        RUAllocation30 = 30,
        /// <summary>
        /// RU allocation 31
        /// </summary>
        [ReNaming(DisplayedText = "RU31")]
        RUAllocation31 = 31,
        /// <summary>
        /// RU allocation 32
        /// </summary>
        [ReNaming(DisplayedText = "RU32")]
        RUAllocation32 = 32,
        /// <summary>
        /// RU allocation 33
        /// </summary>
        [ReNaming(DisplayedText = "RU33")]
        RUAllocation33 = 33,
        /// <summary>
        /// RU allocation 34
        /// </summary>
        [ReNaming(DisplayedText = "RU34")]
        RUAllocation34 = 34,
        /// <summary>
        /// RU allocation 35
        /// </summary>
        [ReNaming(DisplayedText = "RU35")]
        RUAllocation35 = 35,
        /// <summary>
        /// RU allocation 36
        /// </summary>
        [ReNaming(DisplayedText = "RU36")]
        RUAllocation36 = 36,
        /// <summary>
        /// RU allocation 37
        /// </summary>
        [ReNaming(DisplayedText = "RU37")]
        RUAllocation37 = 37,
    }
    #endregion RBand320

    #region 11be_RUAllocationSide

    /// <summary>
    /// RU Allocation side
    /// </summary>
    public enum Wlan80211beRUAllocationSide
    {
        /// <summary>
        /// Lower
        /// </summary>
        [ReNaming(DisplayedText = "Lower")]
        RUAllocationSide0 = 0,
        /// <summary>
        /// Upper
        /// </summary>
        [ReNaming(DisplayedText = "Upper")]
        RUAllocationSide1 = 1,
    }
    #endregion 11be_RUAllocationSide

    #region 11be TB/GI-LTFSize
    /// <summary>
    /// 11be Trigger Based PPDU GI-LTFSize
    /// </summary>
    public enum Wlan80211beTBGI_LtfSize
    {
        /// <summary>
        /// 1.6us + 2xEHT-LTF
        /// </summary>
        [ReNaming(DisplayedText = "1.6us + 2xEHT-LTF")]
        Gi16_LtfSize2x = 1,
        /// <summary>
        /// 3.2us + 4xEHT-LTF
        /// </summary>
        [ReNaming(DisplayedText = "3.2us + 4xEHT-LTF")]
        Gi32_LtfSize4x = 2,
    }
    #endregion 11be TB/GI-LTFSize

    #region GuardInterval
    /// <summary>
    /// Guard Interval
    /// </summary>
    public enum Wlan80211nGuardInterval
    {
        /// <summary>
        /// Long
        /// </summary>
        [ReNaming(DisplayedText = "Long")]
        Long = 0,

        /// <summary>
        /// Short
        /// </summary>
        [ReNaming(DisplayedText = "Short")]
        Short = 1,
    }
    #endregion GuardInterval

    #region 11n_MCSIndex
    /// <summary>
    /// 11n MCS Index
    /// </summary>
    public enum Wlan80211nMcsIndex
    {
        /// <summary>
        /// MCS 0
        /// </summary>
        [ReNaming(DisplayedText = "0")]
        Mcs0 = 0,
        /// <summary>
        /// MCS 1
        /// </summary>
        [ReNaming(DisplayedText = "1")]
        Mcs1 = 1,
        /// <summary>
        /// MCS 2
        /// </summary>
        [ReNaming(DisplayedText = "2")]
        Mcs2 = 2,
        /// <summary>
        /// MCS 3
        /// </summary>
        [ReNaming(DisplayedText = "3")]
        Mcs3 = 3,
        /// <summary>
        /// MCS 4
        /// </summary>
        [ReNaming(DisplayedText = "4")]
        Mcs4 = 4,
        /// <summary>
        /// MCS 5
        /// </summary>
        [ReNaming(DisplayedText = "5")]
        Mcs5 = 5,
        /// <summary>
        /// MCS 6
        /// </summary>
        [ReNaming(DisplayedText = "6")]
        Mcs6 = 6,
        /// <summary>
        /// MCS 7
        /// </summary>
        [ReNaming(DisplayedText = "7")]
        Mcs7 = 7,
        /// <summary>
        /// MCS 32
        /// </summary>
        [ReNaming(DisplayedText = "32")]
        Mcs32 = 8,
    }
    #endregion 11n_MCSIndex

    #region 11n_PpduFormat
    /// <summary>
    /// 11n PPDU Format
    /// </summary>
    public enum Wlan80211nPpduFormat
    {
        /// <summary>
        /// HT Mixed
        /// </summary>
        [ReNaming(DisplayedText = "HT Mixed")]
        HtMixed = 0x00,

        /// <summary>
        /// HT Greenfield
        /// </summary>
        [ReNaming(DisplayedText = "HT Greenfield")]
        HtGreenfield = 0x01,
    }
    #endregion 11n_PpduFormat

    #region 11n_PpduType
    /// <summary>
    /// 11n PPDU Type
    /// </summary>
    public enum Wlan80211nPpduType
    {
        /// <summary>
        /// 20 MHz
        /// </summary>
        [ReNaming(DisplayedText = "20 MHz")]
        Ppdu20MHz = 1,

        /// <summary>
        /// 40 MHz
        /// </summary>
        [ReNaming(DisplayedText = "40 MHz")]
        Ppdu40MHz = 2,

        /// <summary>
        /// 40 MHz Upper
        /// </summary>
        [ReNaming(DisplayedText = "40 MHz Upper")]
        Ppdu40MHzUpper = 3,

        /// <summary>
        /// 40 MHz Lower
        /// </summary>
        [ReNaming(DisplayedText = "40 MHz Lower")]
        Ppdu40MHzLower = 4,

        /// <summary>
        /// 40 MHz Upper and Lower
        /// </summary>
        [ReNaming(DisplayedText = "40 MHz Duplicate")]
        Ppdu40MHzDuplex = 5,
    }
    #endregion 11n_PpduType

    #region 11p_Bandwidth
    /// <summary>
    /// RF Bandwidth (MHz)
    /// </summary>
    public enum Wlan80211pBandwidth
    {
        /// <summary>
        /// 5 MHz
        /// </summary>
        [ReNaming(DisplayedText = "5 MHz")]
        FiveMHz = 0,

        /// <summary>
        /// 10 MHz
        /// </summary>
        [ReNaming(DisplayedText = "10 MHz")]
        TenMHz = 1,

        /// <summary>
        ///  20 MHz
        /// </summary>
        [ReNaming(DisplayedText = "20 MHz")]
        TwentyMHz = 2,
    }
    #endregion 11p_Bandwidth

    #region 11p_BandwidthDataRate
    /// <summary>
    /// RF Bandwidth and DataRaes
    /// </summary>
    public enum Wlan80211pBandwidthDataRate
    {
        /// <summary>
        /// Values run without gaps from 0x00 to 0x17 in three blocks of eight, one block per
        /// bandwidth. The upper bits (value &gt;&gt; 3) give the block: 0 for 5 MHz, 1 for 10 MHz
        /// and 2 for 20 MHz, which match the numbers in Wlan80211pBandwidth. The low three bits
        /// (value &amp; 0x07) give the rate's position inside its block. Inserting, removing or
        /// renumbering a member would break this split.
        /// </summary>
        FiveMHzOnePointFiveMbps = 0x00,

        /// <summary>
        /// Members in this enum have no ReNaming label, unlike the other choices in this file.
        /// Their names are the only record of the bandwidth and rate each value stands for.
        /// </summary>
        FiveMHzTwoPointTwoFiveMbps = 0x01,

        FiveMHzThreeMbps = 0x02,

        FiveMHzFourPointFiveMbps = 0x03,

        /// <summary>
        /// Rates within each block rise from position 0 to position 7. Code that steps through a
        /// block by adding one to the value depends on this ascending order.
        /// </summary>
        FiveMHzSixMbps = 0x04,

        FiveMHzNineMbps = 0x05,

        FiveMHzTwelveMbps = 0x06,

        /// <summary>
        /// Position 7 ends the 5 MHz block. The next value, 0x08, begins 10 MHz, so a ninth 5 MHz
        /// rate has no free slot.
        /// </summary>
        FiveMHzThirteenPointFiveMbps = 0x07,


        /// <summary>
        /// Each 10 MHz rate is twice the 5 MHz rate at the same position. For example, position 0
        /// gives 1.5 Mbps at 5 MHz and 3 Mbps here, and position 7 gives 13.5 Mbps and 27 Mbps.
        /// </summary>
        TenMHzThreeMbps = 0x08,

        TenMHzFourPointFiveMbps = 0x09,

        /// <summary>
        /// The 5 MHz block holds the same eight rates as Wlan80211pDataRate 0 to 7, in the same
        /// order. This block does not map that way. Six Mbps is 0x0A here but 4 in
        /// Wlan80211pDataRate, so converting between the two enums needs a lookup and cannot use a
        /// fixed offset.
        /// </summary>
        TenMHzSixMbps = 0x0A,

        TenMHzNineMbps = 0x0B,

        TenMHzTwelveMbps = 0x0C,

        /// <summary>
        /// This block has no 13.5 Mbps entry. After 12 Mbps it goes to 18 Mbps, which is
        /// Wlan80211pDataRate 8, so that enum's index jumps from 6 to 8 across this pair.
        /// </summary>
        TenMHzEighteenMbps = 0x0D,

        TenMHzTwentyFourMbps = 0x0E,

        /// <summary>
        /// 0x0F is the last 10 MHz value. 27 Mbps is Wlan80211pDataRate 10, the highest rate that
        /// 10 MHz reaches.
        /// </summary>
        TenMHzTwentySevenMbps = 0x0F,


        /// <summary>
        /// Each 20 MHz rate is twice the 10 MHz rate at the same position. For example, position 0
        /// gives 3 Mbps at 10 MHz and 6 Mbps here, and position 7 gives 27 Mbps and 54 Mbps. This
        /// block starts at 0x10, so value &gt;&gt; 3 is 2.
        /// </summary>
        TwentyMHzSixMbps = 0x10,

        TwentyMHzNineMbps = 0x11,

        TwentyMHzTwelveMbps = 0x12,

        /// <summary>
        /// The rates in this block match WlanOfdmDataRate 0 to 7 one for one, but each value here
        /// is that index plus 0x10. For example, 18 Mbps is 3 there and 0x13 here.
        /// </summary>
        TwentyMHzEighteenMbps = 0x13,

        TwentyMHzTwentyFourMbps = 0x14,

        TwentyMHzThirtySixMbps = 0x15,

        TwentyMHzFortyEightMbps = 0x16,

        /// <summary>
        /// 0x17 is the highest value in this enum. A range check on a raw number must accept 0x00
        /// to 0x17 inclusive, which is 24 members in all.
        /// </summary>
        TwentyMHzFiftyFourMbps = 0x17,
    }
    #endregion 11p_BandwidthDataRate

    #region 11p_DataRate
    /// <summary>
    /// Data rates
    /// </summary>
    public enum Wlan80211pDataRate
    {
        /// <summary>
        /// 1.5 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "1.5 Mbps")]
        OnePointFiveMbps = 0,

        /// <summary>
        /// 2.25 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "2.25 Mbps")]
        TwoPointTwoFiveMbps = 1,

        /// <summary>
        /// 3 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "3 Mbps")]
        ThreeMbps = 2,

        /// <summary>
        /// 4.5 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "4.5 Mbps")]
        FourPointFiveMbps = 3,

        /// <summary>
        /// 6 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "6 Mbps")]
        SixMbps = 4,

        /// <summary>
        /// 9 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "9 Mbps")]
        NineMbps = 5,

        /// <summary>
        /// 12 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "12 Mbps")]
        TwelveMbps = 6,

        /// <summary>
        /// 13.5 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "13.5 Mbps")]
        ThirteenPointFiveMbps = 7,

        /// <summary>
        /// 18 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "18 Mbps")]
        EighteenMbps = 8,

        /// <summary>
        /// 24 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "24 Mbps")]
        TwentyFourMbps = 9,

        /// <summary>
        /// 27 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "27 Mbps")]
        TwentySevenMbps = 10,

        /// <summary>
        /// 36 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "36 Mbps")]
        ThirtySixMbps = 11,

        /// <summary>
        /// 48 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "48 Mbps")]
        FortyEightMbps = 12,

        /// <summary>
        /// 54 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "54 Mbps")]
        FiftyFourMbps = 13,
    }
    #endregion 11p_DataRate

    #region 11p_WlanPowerClass
    /// <summary>
    /// Power Class
    /// </summary>
    public enum Wlan80211pPowerClass
    {
        /// <summary>
        /// Off
        /// </summary>
        [ReNaming(DisplayedText = "Off")]
        Off = 0,

        /// <summary>
        /// A
        /// </summary>
        [ReNaming(DisplayedText = "A")]
        A = 1,

        /// <summary>
        /// B
        /// </summary>
        [ReNaming(DisplayedText = "B")]
        B = 2,

        /// <summary>
        /// C
        /// </summary>
        [ReNaming(DisplayedText = "C")]
        C = 3,

        /// <summary>
        /// D
        /// </summary>
        [ReNaming(DisplayedText = "D")]
        D = 4,
    }
    #endregion 11p_WlanPowerClass

    #region DSSS_DataRate
    /// <summary>
    /// DSSS Data Rate
    /// </summary>
    public enum WlanDsssDataRate
    {
        /// <summary>
        /// 1 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "1 Mbps")]
        OneMbps = 0,

        /// <summary>
        /// 2 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "2 Mbps")]
        TwoMbps = 1,

        /// <summary>
        /// 5.5 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "5.5 Mbps")]
        FivePointFiveMbps = 2,

        /// <summary>
        /// 11 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "11 Mbps")]
        ElevenMbps = 3,
    }
    #endregion DSSS_DataRate

    #region DSSS_Equalizer_Adaptive
    /// <summary>
    /// DSSS Equalizer Adaptive
    /// </summary>
    public enum WlanDsssEqualizerAdptive
    {
        /// <summary>
        /// OFF
        /// </summary>
        [ReNaming(DisplayedText = "OFF")]
        Off = 0,

        /// <summary>
        /// ON
        /// </summary>
        [ReNaming(DisplayedText = "ON")]
        On = 1,
    }
    #endregion DSSS_Equalizer_Adaptive

    #region DSSS_Equalizer_FilterTap
    /// <summary>
    /// DSSS Equalizer Filter Tap
    /// </summary>
    public enum WlanDsssEqualizerFilterTap
    {
        /// <summary>
        /// 3
        /// </summary>
        [ReNaming(DisplayedText = "3")]
        FT3 = 0,

        /// <summary>
        /// 5
        /// </summary>
        [ReNaming(DisplayedText = "5")]
        FT5 = 1,

        /// <summary>
        /// 7
        /// </summary>
        [ReNaming(DisplayedText = "7")]
        FT7 = 2,

        /// <summary>
        /// 9
        /// </summary>
        [ReNaming(DisplayedText = "9")]
        FT9 = 3,

        /// <summary>
        /// 11
        /// </summary>
        [ReNaming(DisplayedText = "11")]
        FT11 = 4,

        /// <summary>
        /// 13
        /// </summary>
        [ReNaming(DisplayedText = "13")]
        FT13 = 5,

        /// <summary>
        /// 15
        /// </summary>
        [ReNaming(DisplayedText = "15")]
        FT15 = 6,
    }
    #endregion DSSS_Equalizer_FilterTap

    #region DSSS_EvmCalculationMethod
    /// <summary>
    /// DSSS EVM Calculation Method
    /// </summary>
    public enum WlanDsssEvmCalculationMethod
    {
        /// <summary>
        /// User
        /// </summary>
        [ReNaming(DisplayedText = "User")]
        User = 0,

        /// <summary>
        /// Preamble Header
        /// </summary>
        [ReNaming(DisplayedText = "Preamble Header")]
        PreambleHeader = 1,
    }
    #endregion DSSS_EvmCalculationMethod

    #region DSSS_EvmFilterType
    /// <summary>
    /// DSSS EVM Filter Type
    /// </summary>
    public enum WlanDsssEvmFilterType
    {
        /// <summary>
        /// None
        /// </summary>
        [ReNaming(DisplayedText = "None")]
        None = 0,

        /// <summary>
        /// Gaussian
        /// </summary>
        [ReNaming(DisplayedText = "Gaussian")]
        Gaussian = 1,

        /// <summary>
        /// RRC
        /// </summary>
        [ReNaming(DisplayedText = "RRC")]
        Rrc = 2,
    }
    #endregion DSSS_EvmFilterType

    #region DSSS_SpectralProfileMaskMode
    /// <summary>
    /// DSSS Spectral Profile Mask Mode
    /// </summary>
    public enum WlanDsssSpectralProfileMaskMode
    {
        /// <summary>
        /// IEEE 802.11 acceptance criteria
        /// </summary>
        [ReNaming(DisplayedText = "IEEE")]
        Ieee = 0,

        /// <summary>
        /// ARIB RCR- STD33
        /// </summary>
        [ReNaming(DisplayedText = "ARIB RCR-STD33")]
        AribStd33 = 1,
    }
    #endregion DSSS_SpectralProfileMaskMode

    #region EVM_AnalysisLengthMode
    /// <summary>
    /// EVM Analysis Length Mode
    /// </summary>
    public enum WlanEvmAnalysisLengthMode
    {
        /// <summary>
        /// User Defined
        /// </summary>
        [ReNaming(DisplayedText = "User")]
        User = 0,

        /// <summary>
        /// Full Packet
        /// </summary>
        [ReNaming(DisplayedText = "Full Packet")]
        FullPacket = 1,
    }
    #endregion EVM_AnalysisLengthMode

    #region WlanModulationScheme
    /// <summary>
    /// Carrier modulation scheme
    /// </summary>
    public enum WlanModulationScheme
    {
        /// <summary>
        /// No member has an explicit value, so the compiler numbers them from 0 in the order
        /// written. Bpsk is 0 and TwoFiftySixQam is 4. Reordering or inserting members changes the
        /// number of every member after that point.
        /// </summary>
        Bpsk,

        /// <summary>
        /// Qpsk is 1. Members here carry no ReNaming label, so their names are the only text they
        /// have.
        /// </summary>
        Qpsk,

        /// <summary>
        /// SixteenQam is 2. The members are listed from fewest to most points per symbol, so
        /// numeric comparisons follow that order.
        /// </summary>
        SixteenQam,

        SixtyFourQam,

        /// <summary>
        /// TwoFiftySixQam is 4, the last and highest value. A new scheme added after it takes 5
        /// without disturbing the existing numbers.
        /// </summary>
        TwoFiftySixQam,
    }
    #endregion WlanModulationScheme

    #region OFDM_AutoID_Override
    /// <summary>
    /// OFDM_AutoID_Override
    /// </summary>
    public enum WlanOfdmAutoId20MHzStandardOverride
    {
        /// <summary>
        /// Auto
        /// </summary>
        [ReNaming(DisplayedText = "Auto")]
        auto = 0x00,

        /// <summary>
        /// 802.11a
        /// </summary>
        [ReNaming(DisplayedText = "802.11a")]
        wlan80211a = 0x01,

        /// <summary>
        /// 802.11g
        /// </summary>
        [ReNaming(DisplayedText = "802.11g")]
        wlan80211g = 0x02,

        /// <summary>
        /// 802.11p
        /// </summary>
        [ReNaming(DisplayedText = "802.11p")]
        wlan80211p = 0x03,
    }
    #endregion OFDM_AutoID_Override

    #region Wlan_OFDM_DataRate
    /// <summary>
    /// Data rate
    /// </summary>
    public enum WlanOfdmDataRate
    {
        /// <summary>
        /// 6 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "6 Mbps")]
        SixMbps = 0,

        /// <summary>
        /// 9 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "9 Mbps")]
        NineMbps = 1,

        /// <summary>
        /// 12 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "12 Mbps")]
        TwelveMbps = 2,

        /// <summary>
        /// 18 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "18 Mbps")]
        EighteenMbps = 3,

        /// <summary>
        /// 24 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "24 Mbps")]
        TwentyFourMbps = 4,

        /// <summary>
        /// 36 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "36 Mbps")]
        ThirtySixMbps = 5,

        /// <summary>
        /// 48 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "48 Mbps")]
        FortyEightMbps = 6,

        /// <summary>
        /// 54 Mbps
        /// </summary>
        [ReNaming(DisplayedText = "54 Mbps")]
        FiftyFourMbps = 7,
    }
    #endregion Wlan_OFDM_DataRate

    #region OFDM_EVM_ChannelEstimationMode
    /// <summary>
    /// OFDM_EVM_ChannelEstimationMode
    /// </summary>
    public enum WlanOfdmEvmChannelEstimationMode
    {
        /// <summary>
        /// Long Training Sequence
        /// </summary>
        [ReNaming(DisplayedText = "Long Training Sequence")]
        LtSequence = 0x00,

        /// <summary>
        /// Full Packet
        /// </summary>
        [ReNaming(DisplayedText = "Full Packet")]
        FullPacket = 0x01,
    }
    #endregion OFDM_EVM_ChannelEstimationMode

    #region OFDM_EVM_FreqCorrectionMode
    /// <summary>
    /// OFDM_EVM_FreqCorrectionMode
    /// </summary>
    public enum WlanOfdmEvmFreqCorrectionMode
    {
        /// <summary>
        /// STF
        /// </summary>
        [ReNaming(DisplayedText = "STF")]
        Stf = 0x00,

        /// <summary>
        /// LTF
        /// </summary>
        [ReNaming(DisplayedText = "LTF")]
        Ltf = 0x01,

        /// <summary>
        /// SIG
        /// </summary>
        [ReNaming(DisplayedText = "SIG")]
        Sig = 0x02,

        /// <summary>
        /// Data
        /// </summary>
        [ReNaming(DisplayedText = "Data")]
        Data = 0x03,
    }
    #endregion OFDM_EVM_FreqCorrectionMode

    #region OFDM_EVM_PilotTrackingMode
    /// <summary>
    /// OFDM_EVM_PilotTrackingMode
    /// </summary>
    public enum WlanOfdmEvmPilotTrackingMode
    {
        /// <summary>
        /// Phase
        /// </summary>
        [ReNaming(DisplayedText = "Phase")]
        Phase = 0x00,

        /// <summary>
        /// Phase & Amplitude
        /// </summary>
        [ReNaming(DisplayedText = "Phase & Amplitude")]
        PhaseAmplitude = 0x01,
    }
    #endregion OFDM_EVM_PilotTrackingMode

    #region 11be RU Allocation RuType 20MHz

    /// <summary>
    /// 11be RU Allocation RuType
    /// </summary>
    public enum Wlan80211beRuType20MHz
    {
        /// <summary>
        /// 26-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "26-tone RU")]
        RU26toneRU = 1,
        /// <summary>
        /// 52-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "52-tone RU")]
        RU52toneRU = 2,
        /// <summary>
        /// 106-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "106-tone RU")]
        RU106toneRU = 3,
        /// <summary>
        /// 242-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "242-tone RU")]
        RU242toneRU = 4,
        /// <summary>
        /// 52+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "52+26 MRU")]
        RU52P26MRU = 5,
        /// <summary>
        /// 106+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "106+26 MRU")]
        RU106P26MRU = 6,
    }
    #endregion

    #region 11be RU Allocation RuType 40MHz

    /// <summary>
    /// 11be RU Allocation RuType
    /// </summary>
    public enum Wlan80211beRuType40MHz
    {
        /// <summary>
        /// 26-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "26-tone RU")]
        RU26toneRU = 1,
        /// <summary>
        /// 52-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "52-tone RU")]
        RU52toneRU = 2,
        /// <summary>
        /// 106-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "106-tone RU")]
        RU106toneRU = 3,
        /// <summary>
        /// 242-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "242-tone RU")]
        RU242toneRU = 4,
        /// <summary>
        /// 484-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "484-tone RU")]
        RU484toneRU = 5,
        /// <summary>
        /// 52+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "52+26 MRU")]
        RU52P26MRU = 6,
        /// <summary>
        /// 106+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "106+26 MRU")]
        RU106P26MRU = 7,
    }
    #endregion

    #region 11be RU Allocation RuType 80MHz

    /// <summary>
    /// 11be RU Allocation RuType
    /// </summary>
    public enum Wlan80211beRuType80MHz
    {
        /// <summary>
        /// 26-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "26-tone RU")]
        RU26toneRU = 1,
        /// <summary>
        /// 52-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "52-tone RU")]
        RU52toneRU = 2,
        /// <summary>
        /// 106-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "106-tone RU")]
        RU106toneRU = 3,
        /// <summary>
        /// 242-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "242-tone RU")]
        RU242toneRU = 4,
        /// <summary>
        /// 484-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "484-tone RU")]
        RU484toneRU = 5,
        /// <summary>
        /// 996-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "996-tone RU")]
        RU996toneRU = 6,
        /// <summary>
        /// 52+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "52+26 MRU")]
        RU52P26MRU = 7,
        /// <summary>
        /// 106+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "106+26 MRU")]
        RU106P26MRU = 8,
        /// <summary>
        /// 484+242-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "484+242 MRU")]
        RU484P242MRU = 9,
    }
    #endregion

    #region 11be RU Allocation RuType 160MHz

    /// <summary>
    /// 11be RU Allocation RuType
    /// </summary>
    public enum Wlan80211beRuType160MHz
    {
        /// <summary>
        /// 26-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "26-tone RU")]
        RU26toneRU = 1,
        /// <summary>
        /// 52-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "52-tone RU")]
        RU52toneRU = 2,
        /// <summary>
        /// 106-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "106-tone RU")]
        RU106toneRU = 3,
        /// <summary>
        /// 242-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "242-tone RU")]
        RU242toneRU = 4,
        /// <summary>
        /// 484-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "484-tone RU")]
        RU484toneRU = 5,
        /// <summary>
        /// 996-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "996-tone RU")]
        RU996toneRU = 6,
        /// <summary>
        /// 2x996-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "2x996-tone RU")]
        RU2X996toneRU = 7,
        /// <summary>
        /// 52+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "52+26 MRU")]
        RU52P26MRU = 8,
        /// <summary>
        /// 106+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "106+26 MRU")]
        RU106P26MRU = 9,
        /// <summary>
        /// 484+242-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "484+242 MRU")]
        RU484P242MRU = 10,
        /// <summary>
        /// 996+484-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "996+484 MRU")]
        RU996P484MRU = 11,
    }
    #endregion

    #region 11be RU Allocation RuType 320MHz 

    /// <summary>
    /// 11be RU Allocation RuType
    /// </summary>
    public enum Wlan80211beRuType320MHz
    {
        /// <summary>
        /// 26-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "26-tone RU")]
        RU26toneRU = 1,
        /// <summary>
        /// 52-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "52-tone RU")]
        RU52toneRU = 2,
        /// <summary>
        /// 106-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "106-tone RU")]
        RU106toneRU = 3,
        /// <summary>
        /// 242-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "242-tone RU")]
        RU242toneRU = 4,
        /// <summary>
        /// 484-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "484-tone RU")]
        RU484toneRU = 5,
        /// <summary>
        /// 996-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "996-tone RU")]
        RU996toneRU = 6,
        /// <summary>
        /// 2x996-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "2x996-tone RU")]
        RU2X996toneRU = 7,
        /// <summary>
        /// 52+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "52+26 MRU")]
        RU52P26MRU = 8,
        /// <summary>
        /// 106+26-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "106+26 MRU")]
        RU106P26MRU = 9,
        /// <summary>
        /// 484+242-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "484+242 MRU")]
        RU484P242MRU = 10,
        /// <summary>
        /// 996+484-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "996+484 MRU")]
        RU996P484MRU = 11,
        /// <summary>
        /// 4x996-tone RU
        /// </summary>
        [ReNaming(DisplayedText = "4x996-tone RU")]
        RU4X996RU = 12,
        /// <summary>
        /// 2x996+484-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "2x996+484 MRU")]
        RU2X996P484MRU = 13,
        /// <summary>
        /// 3x996-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "3x996 MRU")]
        RU3X996MRU = 14,
        /// <summary>
        /// 3x996+484-tone MRU
        /// </summary>
        [ReNaming(DisplayedText = "3x996+484 MRU")]
        RU3X996P484MRU = 15,
    }
    #endregion
}
