using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for 802.11ac TCFL Limits</summary>
    internal class Wlan80211acTcflLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211acTcflLimits>
    {
        //Only 4 limit points for TCFL
        private const int ResponseParts = 4;

        /// <summary>Initializes a new instance of the <see cref="Wlan80211acTcflLimitsTypeConverter" /> class.</summary>
        /// <remarks>Creation Date: 16/02/2016</remarks>
        public Wlan80211acTcflLimitsTypeConverter() :
            base(ResponseParts)
        {
        }
    }
}
