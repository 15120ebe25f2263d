namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from the 802.11n TCFT limits.
    /// </summary>
    internal class Wlan80211nTcftLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211nTcftLimits>
    {
        #region Constants
        /// <summary>
        /// The 802.11n TCFT limits reply carries two values.
        /// </summary>
        private const int ResponseParts = 2;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public Wlan80211nTcftLimitsTypeConverter() : base(ResponseParts) { }
        #endregion
    }
}
