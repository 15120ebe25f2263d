using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from WLAN analysis power profile.
    /// </summary>
    internal class WlanPowerProfileResultTypeConverter : CSVDoubleResponseParser<WlanPowerProfileResult>
    {
        #region Constants
        /// <summary>
        /// A power profile reply must hold exactly this many comma-separated values.
        /// </summary>
        private const int ResponseParts = 6;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public WlanPowerProfileResultTypeConverter() : base(ResponseParts) { }
        #endregion
    }
}
