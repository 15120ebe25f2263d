namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response into a Wlan80211pScftLimits
    /// </summary>
    internal class Wlan80211pScftLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211pScftLimits>
    {
        /// <summary>
        /// The response must contain exactly 3 values for the base parser to accept it.
        /// </summary>
        private const int ResponseParts = 3;

        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80211pScftLimitsTypeConverter"/> class.
        /// </summary>
        public Wlan80211pScftLimitsTypeConverter()
            : base(ResponseParts)
        {
        }
    }
}
