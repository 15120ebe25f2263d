using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// WLAN 802.11ac MCS Index for Auto-ID
    /// </summary>
    public enum Wlan80211acMcsAutoIdIndex
    {
        /// <summary>0</summary>
        [ReNaming(DisplayedText = "0")]
        Mcs0 = 0,

        /// <summary>1</summary>
        [ReNaming(DisplayedText = "1")]
        Mcs1,

        /// <summary>2</summary>
        [ReNaming(DisplayedText = "2")]
        Mcs2,

        /// <summary>3</summary>
        [ReNaming(DisplayedText = "3")]
        Mcs3,

        /// <summary>4</summary>
        [ReNaming(DisplayedText = "4")]
        Mcs4,

        /// <summary>5</summary>
        [ReNaming(DisplayedText = "5")]
        Mcs5,

        /// <summary>6</summary>
        [ReNaming(DisplayedText = "6")]
        Mcs6,

        /// <summary>7</summary>
        [ReNaming(DisplayedText = "7")]
        Mcs7,

        /// <summary>8</summary>
        [ReNaming(DisplayedText = "8")]
        Mcs8,

        /// <summary>9</summary>
        [ReNaming(DisplayedText = "9")]
        Mcs9,

        /// <summary>10</summary>
        [ReNaming(DisplayedText = "10")]
        Mcs10,

        /// <summary>11</summary>
        [ReNaming(DisplayedText = "11")]
        Mcs11,
    }
}
