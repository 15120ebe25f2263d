using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// WLAN 802.11ac Guard Interval.<br/>
    /// If you changed values, you have to change Wlan80211acRfSettingSetDefaultStrategy.CreateDefaultGuardInterval().<br/>
    /// </summary>
    public enum Wlan80211acGuardInterval
    {
        /// <summary>Long Guard Interval</summary>
        [ReNaming(DisplayedText = "Long")]
        Long = 0,

        /// <summary>Short Guard Interval</summary>
        [ReNaming(DisplayedText = "Short")]
        Short
    }
}
