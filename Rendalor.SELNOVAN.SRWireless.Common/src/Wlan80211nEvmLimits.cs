using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a Wlan80211nEvmLimits type.</summary>
    [TypeConverter(typeof(Wlan80211nEvmLimitsTypeConverter))]
    public class Wlan80211nEvmLimits
    {
        #region Constructors

        internal Wlan80211nEvmLimits(double[] values)
        {
            // Nine limits are read in fixed order: MCS 0 to 7, and then MCS 32 as the ninth value,
            // not MCS 8. Fewer values throw IndexOutOfRangeException, and extra values are
            // ignored.
            int i = 0;
            this.UpperLimitMcs0 = values[i++];
            this.UpperLimitMcs1 = values[i++];
            this.UpperLimitMcs2 = values[i++];
            this.UpperLimitMcs3 = values[i++];
            this.UpperLimitMcs4 = values[i++];
            this.UpperLimitMcs5 = values[i++];
            this.UpperLimitMcs6 = values[i++];
            this.UpperLimitMcs7 = values[i++];
            // MCS 32 follows MCS 7 directly, so inserting a value between them would shift this
            // limit.
            this.UpperLimitMcs32 = values[i++];
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets the UpperLimitMcs0.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs0.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs0 { get; set; }

        /// <summary>
        /// Gets the UpperLimitMcs1.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs1.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs1 { get; set; }

        /// <summary>
        /// Gets the UpperLimitMcs2.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs2.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs2 { get; set; }

        /// <summary>
        /// Gets the UpperLimitMcs3.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs3.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs3 { get; set; }

        /// <summary>
        /// Gets the UpperLimitMcs4.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs4.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs4 { get; set; }

        /// <summary>
        /// Gets the UpperLimitMcs5.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs5.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs5 { get; set; }

        /// <summary>
        /// Gets the UpperLimitMcs6.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs6.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs6 { get; set; }

        /// <summary>
        /// Gets the UpperLimitMcs7.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs7.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs7 { get; set; }

        /// <summary>
        /// Gets the UpperLimitMcs32.
        /// </summary>
        /// <value>
        /// The UpperLimitMcs32.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimitMcs32 { get; set; }

        #endregion
    }
}
