namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from the 802.11p TCFL limits.
    /// </summary>
    internal class Wlan80211pTcflLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211pTcflLimits>
    {
        #region Constants
        /// <summary>
        /// The 802.11p TCFL limits reply carries a single value.
        /// </summary>
        private const int ResponseParts = 1;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public Wlan80211pTcflLimitsTypeConverter() : base(ResponseParts) { }
        #endregion
    }
}
