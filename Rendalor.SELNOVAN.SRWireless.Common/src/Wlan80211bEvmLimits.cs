using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a Wlan80211bEvmLimits type.</summary>
    [TypeConverter(typeof(Wlan80211bEvmLimitsTypeConverter))]
    public class Wlan80211bEvmLimits
    {
        #region Constructors

        internal Wlan80211bEvmLimits(double[] values)
        {
            // Exactly four limits are read in fixed order: 1, 2, 5.5 and 11 Mbps. Fewer values
            // throw IndexOutOfRangeException, and extra values are ignored.
            int i = 0;
            // The setters are public, so callers may replace the limits after conversion.
            this.UpperLimit1Mbps = values[i++];
            this.UpperLimit2Mbps = values[i++];
            this.UpperLimit5pt5Mbps = values[i++];
            this.UpperLimit11Mbps = values[i++];
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets the UpperLimit1Mbps.
        /// </summary>
        /// <value>
        /// The UpperLimit1Mbps.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimit1Mbps { get; set; }

        /// <summary>
        /// Gets the UpperLimit2Mbps.
        /// </summary>
        /// <value>
        /// The UpperLimit2Mbps.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimit2Mbps { get; set; }

        /// <summary>
        /// Gets the UpperLimit5pt5Mbps.
        /// </summary>
        /// <value>
        /// The UpperLimit5pt5Mbps.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimit5pt5Mbps { get; set; }

        /// <summary>
        /// Gets the UpperLimit11Mbps.
        /// </summary>
        /// <value>
        /// The UpperLimit11Mbps.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double UpperLimit11Mbps { get; set; }

        #endregion
    }
}
