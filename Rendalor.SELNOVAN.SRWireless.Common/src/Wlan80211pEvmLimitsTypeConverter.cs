namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for the 802.11p EVM limits: eight data rates for each of 5, 10 and 20 MHz.
    /// </summary>
    class Wlan80211pEvmLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211pEvmLimits>
    {
        const int ResponseParts = 24;

        public Wlan80211pEvmLimitsTypeConverter() : base(ResponseParts) { }
    }
}
