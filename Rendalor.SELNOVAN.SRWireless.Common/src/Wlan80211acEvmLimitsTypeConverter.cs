namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class provides a type converter for Wlan80211acEvmLimits. 
    /// </summary>
    internal class Wlan80211acEvmLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211acEvmLimits>
    {
        /// <summary>
        /// This is the number of comma-separated values in an 802.11ac EVM limits reply, handed to
        /// the base parser.
        /// </summary>
        private const int ResponseParts = 10;
        /// <summary>
        /// Initialises a new instance of the Wlan80211acEvmLimitsTypeConverter class.
        /// </summary>
        public Wlan80211acEvmLimitsTypeConverter()
        : base(ResponseParts)
        {
        }
    }
}
