using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// WLAN 802.11ax PPDU Type
    /// </summary>
    public enum Wlan80211axPpduType
    {
        /// <summary>20MHz</summary>
        [ReNaming(DisplayedText = "20 MHz")]
        Ppdu20MHz = 1,

        /// <summary>40MHz</summary>
        [ReNaming(DisplayedText = "40 MHz")]
        Ppdu40MHz = 2,

        /// <summary>80MHz</summary>
        [ReNaming(DisplayedText = "80 MHz")]
        Ppdu80MHz = 3,

        /// <summary>160MHz</summary>
        [ReNaming(DisplayedText = "160 MHz")]
        Ppdu160MHz = 4,
    }
}
