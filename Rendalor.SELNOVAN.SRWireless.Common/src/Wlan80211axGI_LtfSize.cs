/*
 * Lists the allowed pairings of guard interval and HE-LTF size, numbered 1 to 5. No member has the
 * value zero, so default(Wlan80211axGI_LtfSize) is not a named value.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax Guard Interval And HE-LTF Size Configuration
    /// </summary>
    public enum Wlan80211axGI_LtfSize
    {
        [ReNaming(DisplayedText = "0.8us + 1xHE-LTF")]
        Gi08_LtfSize1x = 1,

        [ReNaming(DisplayedText = "0.8us + 2xHE-LTF")]
        Gi08_LtfSize2x = 2,

        [ReNaming(DisplayedText = "0.8us + 4xHE-LTF")]
        Gi08_LtfSize4x = 3,

        [ReNaming(DisplayedText = "1.6us + 2xHE-LTF")]
        Gi16_LtfSize2x = 4,

        [ReNaming(DisplayedText = "3.2us + 4xHE-LTF")]
        Gi32_LtfSize4x = 5,
    }
}
