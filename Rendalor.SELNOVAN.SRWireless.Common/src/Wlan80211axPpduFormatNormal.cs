using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax Ppdu Format
    /// </summary>
    public enum Wlan80211axPpduFormatNormal
    {
        /// <summary>SU</summary>
        [ReNaming(DisplayedText = "SU")]
        PpduTypeSU = 0,
    }
}
