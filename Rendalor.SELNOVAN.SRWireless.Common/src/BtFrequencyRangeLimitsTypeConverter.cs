using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for valid responses from the Bt Frequency Range limits.
    /// </summary>
    internal class BtFrequencyRangeLimitsTypeConverter : CSVDoubleResponseParser<BtFrequencyRangeLimits>
    {
        #region Constants
        /// <summary>
        /// The frequency range limits reply carries a lower and an upper value.
        /// </summary>
        private const int ResponseParts = 2;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public BtFrequencyRangeLimitsTypeConverter() : base(ResponseParts) { }
        #endregion
    }
}
