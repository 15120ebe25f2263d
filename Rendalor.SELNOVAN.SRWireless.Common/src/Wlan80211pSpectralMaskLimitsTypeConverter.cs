namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class provides a type converter for <see cref="Wlan80211pSpectralMaskLimits"/>. 
    /// </summary>
    internal class Wlan80211pSpectralMaskLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211pSpectralMaskLimits>
    {
        /// <summary>
        /// This is the number of comma-separated values in an 802.11p spectral mask limits reply,
        /// handed to the base parser.
        /// </summary>
        private const int ResponseParts = 18;

        /// <summary>
        /// Initialises a new instance of the Wlan80211pSpectralMaskLimitsTypeConverter class.
        /// </summary>
        public Wlan80211pSpectralMaskLimitsTypeConverter()
            : base(ResponseParts)
        {
        }
    }
}
