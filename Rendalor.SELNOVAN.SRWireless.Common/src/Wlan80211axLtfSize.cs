/*
 * Numbers the HE-LTF sizes 1 to 3 in the order x1, x2, x4, so the stored value is not the
 * multiplier; for example, x4 is 3.
 */
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax HE-LTF Size
    /// </summary>
    public enum Wlan80211axLtfSize
    {
        [ReNaming(DisplayedText = "x1")]
        LtfSizeX1 = 1,

        [ReNaming(DisplayedText = "x2")]
        LtfSizeX2 = 2,

        [ReNaming(DisplayedText = "x4")]
        LtfSizeX4 = 3,
    }
}
