/*
 * Declares integer-backed enumerations for option lists: guard intervals, MCS indexes, LTF sizes
 * and their combinations, PPDU formats and bandwidths, an EVM limit mode and a signal-combining
 * state. All but one two-value enum tag each member with a ReNaming attribute whose DisplayedText
 * gives its label. The MCS and bandwidth lists come in full and shorter variants with the same
 * numbering, so an integer valid in a shorter variant names the matching member in the full one.
 * The types hold no state and need no call order.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Has no explicit values, so Gi08us is 0, Gi16us is 1 and Gi32us is 2; the numbers are
    /// positions, not microseconds.
    /// </summary>
    public enum Wlan80211beGuardInterval
    {
        [ReNaming(DisplayedText = "0.8us")]
        Gi08us,
        [ReNaming(DisplayedText = "1.6us")]
        Gi16us,
        [ReNaming(DisplayedText = "3.2us")]
        Gi32us
    }
    /// <summary>
    /// Fourteen members numbered 0 to 13, each labelled with the same digits as its value.
    /// </summary>
    public enum Wlan80211beMcsIndex
    {
        [ReNaming(DisplayedText = "0")]
        Mcs0 = 0,
        [ReNaming(DisplayedText = "1")]
        Mcs1,
        [ReNaming(DisplayedText = "2")]
        Mcs2,
        [ReNaming(DisplayedText = "3")]
        Mcs3,
        [ReNaming(DisplayedText = "4")]
        Mcs4,
        [ReNaming(DisplayedText = "5")]
        Mcs5,
        [ReNaming(DisplayedText = "6")]
        Mcs6,
        [ReNaming(DisplayedText = "7")]
        Mcs7,
        [ReNaming(DisplayedText = "8")]
        Mcs8,
        [ReNaming(DisplayedText = "9")]
        Mcs9,
        [ReNaming(DisplayedText = "10")]
        Mcs10,
        [ReNaming(DisplayedText = "11")]
        Mcs11,
        [ReNaming(DisplayedText = "12")]
        Mcs12,
        [ReNaming(DisplayedText = "13")]
        Mcs13,
    }
    /// <summary>
    /// Uses the same numbering as Wlan80211beMcsIndex but stops at 11, so 12 and 13 are undefined
    /// here.
    /// </summary>
    public enum Wlan80211beMcsIndexNormal
    {
        [ReNaming(DisplayedText = "0")]
        Mcs0 = 0,
        [ReNaming(DisplayedText = "1")]
        Mcs1,
        [ReNaming(DisplayedText = "2")]
        Mcs2,
        [ReNaming(DisplayedText = "3")]
        Mcs3,
        [ReNaming(DisplayedText = "4")]
        Mcs4,
        [ReNaming(DisplayedText = "5")]
        Mcs5,
        [ReNaming(DisplayedText = "6")]
        Mcs6,
        [ReNaming(DisplayedText = "7")]
        Mcs7,
        [ReNaming(DisplayedText = "8")]
        Mcs8,
        [ReNaming(DisplayedText = "9")]
        Mcs9,
        [ReNaming(DisplayedText = "10")]
        Mcs10,
        [ReNaming(DisplayedText = "11")]
        Mcs11,
    }
    /// <summary>
    /// Starts at 1, so the default 0 names no member. LtfSizeX4 is 3, not 4, so the value is an
    /// ordinal code and cannot be read as the LTF multiplier.
    /// </summary>
    public enum Wlan80211beLtfSize
    {
        [ReNaming(DisplayedText = "x1")]
        LtfSizeX1 = 1,                                //  1xEHT-LTF
        [ReNaming(DisplayedText = "x2")]
        LtfSizeX2 = 2,                                //  2xEHT-LTF
        [ReNaming(DisplayedText = "x4")]
        LtfSizeX4 = 3                                 //  4xEHT-LTF
    }
    /// <summary>
    /// Unlike the MU variant, this starts at 0: the two explicit values give 0 and 1, then
    /// Gi08_LtfSize4x falls to 2 and Gi32_LtfSize4x to 3.
    /// </summary>
    public enum Wlan80211beGI_LtfSize
    {
        [ReNaming(DisplayedText = "0.8us + 2xEHT-LTF")]
        Gi08_LtfSize2x = 0,
        [ReNaming(DisplayedText = "1.6us + 2xEHT-LTF")]
        Gi16_LtfSize2x = 1,
        [ReNaming(DisplayedText = "0.8us + 4xEHT-LTF")]
        Gi08_LtfSize4x,
        [ReNaming(DisplayedText = "3.2us + 4xEHT-LTF")]
        Gi32_LtfSize4x
    }
    /// <summary>
    /// Shares member names with Wlan80211beGI_LtfSize but numbers them from 1, so Gi08_LtfSize2x is
    /// 1 here and 0 there. Converting between the two by integer cast picks a different option,
    /// while converting by name keeps it. It also has no 0.8us + 4x entry.
    /// </summary>
    public enum Wlan80211beMUGI_LtfSize
    {
        [ReNaming(DisplayedText = "0.8us + 2xEHT-LTF")]
        Gi08_LtfSize2x = 1,
        [ReNaming(DisplayedText = "1.6us + 2xEHT-LTF")]
        Gi16_LtfSize2x = 2,
        [ReNaming(DisplayedText = "3.2us + 4xEHT-LTF")]
        Gi32_LtfSize4x = 3,
    }
    /// <summary>
    /// The only enum here without ReNaming labels: Separate is 0 and Combined is 1.
    /// </summary>
    public enum Wlan80211be80_80SignalState
    {
        Separate = 0,
        Combined,
    }
    public enum Wlan80211beEvmLimitsMode
    {
        [ReNaming(DisplayedText = "Less")]
        Mode_Less = 0,
        [ReNaming(DisplayedText = "Larger")]
        Mode_Larger,
    }
    /// <summary>
    /// Shares value 1 for TB with the two variants below, but its 0 is MU(non-OFDMA) where theirs
    /// is SU, so a 0 means a different format in each type.
    /// </summary>
    public enum Wlan80211bePpduFormat
    {
        [ReNaming(DisplayedText = "MU(non-OFDMA)")]
        PpduTypeMUNONOFDMA = 0,
        [ReNaming(DisplayedText = "TB")]
        PpduTypeTB = 1,

    }
    /// <summary>
    /// Identical in names and numbers to Wlan80211bePpduFormatTB, but the two are distinct types,
    /// so moving a value between them needs a cast.
    /// </summary>
    public enum Wlan80211bePpduFormatNormal
    {
        [ReNaming(DisplayedText = "SU")]
        PpduTypeSU = 0,
        [ReNaming(DisplayedText = "TB")]
        PpduTypeTB = 1,
    }
    public enum Wlan80211bePpduFormatTB
    {
        [ReNaming(DisplayedText = "SU")]
        PpduTypeSU = 0,
        [ReNaming(DisplayedText = "TB")]
        PpduTypeTB = 1,
    }
    /// <summary>
    /// Bandwidths numbered 1 to 5 in the order of the channel offsets noted beside them. The
    /// default, 0, names no member.
    /// </summary>
    public enum Wlan80211bePpduType
    {
        [ReNaming(DisplayedText = "20 MHz")]
        Ppdu20MHz = 1,                  //20MHz(Channel offset= 1), 
        [ReNaming(DisplayedText = "40 MHz")]
        Ppdu40MHz,                      //40MHz(Channel offset= 2), 
        [ReNaming(DisplayedText = "80 MHz")]
        Ppdu80MHz,                      //80MHz(Channel offset= 3), 
        [ReNaming(DisplayedText = "160 MHz")]
        Ppdu160MHz,                     //160MHz(Channel offset= 4),
        [ReNaming(DisplayedText = "320 MHz")]
        Ppdu320MHz                      //320MHz(Channel offset= 5),
    }
    public enum Wlan80211bePpduTypeNormal
    {
        [ReNaming(DisplayedText = "20 MHz")]
        Ppdu20MHz = 1,                  //20MHz(Channel offset= 1), 
        [ReNaming(DisplayedText = "40 MHz")]
        Ppdu40MHz,                      //40MHz(Channel offset= 2), 
        [ReNaming(DisplayedText = "80 MHz")]
        Ppdu80MHz,                      //80MHz(Channel offset= 3), 
    }
    /// <summary>
    /// Stops at 160 MHz (4). Values 1 to 3 match Wlan80211bePpduTypeNormal, and all four match the
    /// full list.
    /// </summary>
    public enum Wlan80211bePpduTypeTB
    {
        [ReNaming(DisplayedText = "20 MHz")]
        Ppdu20MHz = 1,                  //20MHz(Channel offset= 1), 
        [ReNaming(DisplayedText = "40 MHz")]
        Ppdu40MHz,                      //40MHz(Channel offset= 2), 
        [ReNaming(DisplayedText = "80 MHz")]
        Ppdu80MHz,                      //80MHz(Channel offset= 3), 
        [ReNaming(DisplayedText = "160 MHz")]
        Ppdu160MHz,                     //160MHz(Channel offset= 4),
    }
    /// <summary>
    /// Extends the MCS list with McsOff, which takes the next implicit value, 14. An integer cast
    /// of 14 therefore means off here but is undefined in Wlan80211beMcsIndex.
    /// </summary>
    public enum Wlan80211beMUMcsIndex
    {
        [ReNaming(DisplayedText = "0")]
        Mcs0 = 0,
        [ReNaming(DisplayedText = "1")]
        Mcs1,
        [ReNaming(DisplayedText = "2")]
        Mcs2,
        [ReNaming(DisplayedText = "3")]
        Mcs3,
        [ReNaming(DisplayedText = "4")]
        Mcs4,
        [ReNaming(DisplayedText = "5")]
        Mcs5,
        [ReNaming(DisplayedText = "6")]
        Mcs6,
        [ReNaming(DisplayedText = "7")]
        Mcs7,
        [ReNaming(DisplayedText = "8")]
        Mcs8,
        [ReNaming(DisplayedText = "9")]
        Mcs9,
        [ReNaming(DisplayedText = "10")]
        Mcs10,
        [ReNaming(DisplayedText = "11")]
        Mcs11,
        [ReNaming(DisplayedText = "12")]
        Mcs12,
        [ReNaming(DisplayedText = "13")]
        Mcs13,
        [ReNaming(DisplayedText = "OFF")]
        McsOff,
    }
    
}
