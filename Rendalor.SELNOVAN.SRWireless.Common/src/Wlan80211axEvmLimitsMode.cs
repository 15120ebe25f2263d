using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11ax EVM Limits Mode
    /// </summary>
    public enum Wlan80211axEvmLimitsMode
    {
        /// <summary>EVM value &lt;= EVM limits</summary>
        [ReNaming(DisplayedText = "Less")]
        Mode_Less,

        /// <summary>EVM value &gt;= EVM limits</summary>
        [ReNaming(DisplayedText = "Larger")]
        Mode_Larger,
    }
}
