/*
 * Type converter for Wlan80211beTcflLimits that passes the comma-separated response to
 * CSVDoubleResponseParser with an expected count of five values.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel.Design.Serialization;


	internal class Wlan80211beTcflLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211beTcflLimits>
    {
        private const int ResponseParts = 5; // Five limit values
        
        public Wlan80211beTcflLimitsTypeConverter() : base(ResponseParts)
        {}
    }
}
