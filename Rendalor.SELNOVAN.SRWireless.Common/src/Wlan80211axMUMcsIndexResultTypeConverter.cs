using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from WLAN analysis table values query.
    /// </summary>
    internal class Wlan80211axMUMcsIndexResultTypeConverter : CSVMuMcsResponseParser<Wlan80211axMUMcsIndexResult, Wlan80211axMUMcsIndex>
    {
        #region Constants
        /// <summary>
        /// An MU MCS index reply must hold this many values. The McsOff value is passed to the
        /// parser as its default index.
        /// </summary>
        private const int BaseResponseParts = 74;
        #endregion


        public Wlan80211axMUMcsIndexResultTypeConverter()
            : base(BaseResponseParts, Wlan80211axMUMcsIndex.McsOff) { }



    }
}
