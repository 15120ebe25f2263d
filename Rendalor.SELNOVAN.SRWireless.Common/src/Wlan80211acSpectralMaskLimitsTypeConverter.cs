namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from the 802.11ac spectral mask limits.
    /// </summary>
    internal class Wlan80211acSpectralMaskLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211acSpectralMaskLimits>
    {
        #region Constants
        /// <summary>
        /// The 802.11ac spectral mask limits reply must hold this many values.
        /// </summary>
        private const int ResponseParts = 24;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public Wlan80211acSpectralMaskLimitsTypeConverter() : base(ResponseParts) { }
        #endregion
    }
}
