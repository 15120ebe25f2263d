using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax Ppdu Format
    /// </summary>
    public enum Wlan80211axPpduFormat
    {
        /// <summary>SU</summary>
        [ReNaming(DisplayedText = "SU")]
        PpduTypeSU = 0,

        /// <summary>TB</summary>
        [ReNaming(DisplayedText = "TB")]
        PpduTypeTB = 1,

        /// <summary>MU</summary>
        [ReNaming(DisplayedText = "MU")]
        PpduTypeMU = 2,
    }
}
