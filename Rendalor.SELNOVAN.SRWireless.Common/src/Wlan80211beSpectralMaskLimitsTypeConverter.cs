namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel.Design.Serialization;

	internal class Wlan80211beSpectralMaskLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211beSpectralMaskLimits>

	{
        /// <summary>
        /// The part count includes one extra optional null result after the limit values.
        /// </summary>
        private const int ResponseParts = 24; // Limit values + 1 optional "Null" result. Added null just incase in future
         
        public Wlan80211beSpectralMaskLimitsTypeConverter() : base(ResponseParts)
        {			           
        }
    }
}
