namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class provides a type converter for <see cref="Wlan80211nSpectralMaskLimits"/>. 
    /// </summary>
    internal class Wlan80211nSpectralMaskLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211nSpectralMaskLimits>
    {
        /// <summary>
        /// This is the number of comma-separated values in an 802.11n spectral mask limits reply,
        /// handed to the base parser.
        /// </summary>
        private const int ResponseParts = 12;

        /// <summary>
        /// Initialises a new instance of the Wlan80211nSpectralMaskLimitsTypeConverter class.
        /// </summary>
        public Wlan80211nSpectralMaskLimitsTypeConverter()
            : base(ResponseParts)
        {
        }
    }
}
