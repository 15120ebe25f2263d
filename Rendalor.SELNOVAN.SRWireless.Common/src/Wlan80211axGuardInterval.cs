using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// WLAN 802.11ax Guard Interval.<br/>
    /// If you changed values, you have to change Wlan80211axRfSettingSetDefaultStrategy.CreateDefaultGuardInterval().<br/>
    /// </summary>
    public enum Wlan80211axGuardInterval
    {
        /// <summary>0.8us Guard Interval</summary>
        [ReNaming(DisplayedText = "0.8us")]
        Gi08us = 0,

        /// <summary>1.6us Guard Interval</summary>
        [ReNaming(DisplayedText = "1.6us")]
        Gi16us,

        /// <summary>3.2us Guard Interval</summary>
        [ReNaming(DisplayedText = "3.2us")]
        Gi32us
    }
}
