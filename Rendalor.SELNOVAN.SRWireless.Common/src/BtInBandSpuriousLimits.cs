using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a BtInBandSpuriousLimits type.</summary>
    [TypeConverter(typeof(BtInBandSpuriousLimitsTypeConverter))]
    public class BtInBandSpuriousLimits
    {
        #region Constructors

        internal BtInBandSpuriousLimits(double[] values)
        {
            // Three limits are read in order. The third one covers channels 3, 4 and 5 together.
            // Fewer values throw IndexOutOfRangeException.
            int i = 0;
            this.Channel1 = values[i++];
            this.Channel2 = values[i++];
            this.Channel345 = values[i++];
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the UpperLimitChannel1.
        /// </summary>
        /// <value>
        /// The UpperLimitChannel1.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double Channel1 { get; set; }

        /// <summary>
        /// Gets the UpperLimitChannel2.
        /// </summary>
        /// <value>
        /// The UpperLimitChannel2.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double Channel2 { get; set; }

        /// <summary>
        /// Gets the UpperLimitChannel345.
        /// </summary>
        /// <value>
        /// The UpperLimitChannel345.
        /// </value>
        /// <remarks>Creation Date: 14/11/2013</remarks>
        public double Channel345 { get; set; }

        #endregion
    }
}
