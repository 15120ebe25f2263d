using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax MU Guard Interval And HE-LTF Size Configuration
    /// </summary>
    public enum Wlan80211axMUGI_LtfSize
    {
        /// <summary>
        /// Numbering starts at 1; this MU list has no 1xHE-LTF option.
        /// </summary>
        [ReNaming(DisplayedText = "0.8us + 2xHE-LTF")]
        Gi08_LtfSize2x = 1,

        [ReNaming(DisplayedText = "1.6us + 2xHE-LTF")]
        Gi16_LtfSize2x = 2,

        [ReNaming(DisplayedText = "3.2us + 4xHE-LTF")]
        Gi32_LtfSize4x = 3,
    }
}
