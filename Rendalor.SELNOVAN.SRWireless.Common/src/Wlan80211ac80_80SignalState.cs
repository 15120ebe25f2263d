namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// WLAN 802.11ac 80+80MHz Channel Bonding mode
    /// </summary>
    public enum Wlan80211ac80_80SignalState
    {
        /// <summary>Separate</summary>
        Separate = 0,

        /// <summary>Combined</summary>
        Combined,
    }
}
