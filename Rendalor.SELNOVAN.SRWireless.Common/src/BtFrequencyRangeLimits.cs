using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class encapsulates the EDR data result limits for the Bt measurements
    /// </summary>
    [TypeConverter(typeof(BtFrequencyRangeLimitsTypeConverter))]
    public class BtFrequencyRangeLimits
    {

        private double xxxxLowerLimit;
        
        private double xxxxUpperLimit;

        internal BtFrequencyRangeLimits(double[] values)
        {

            int index = 0;

            // The order is lower then upper; at least two values are needed.
            this.LowerLimit = values[index++];
            this.UpperLimit = values[index++];
        }

        /// <summary>
        /// Gets the Lower Limit for a given Carrier Name Offset.
        /// </summary>
        public double LowerLimit
        {
            get { return xxxxLowerLimit; }
            set { xxxxLowerLimit = value; }
        }

        /// <summary>
        /// Gets the Upper Limit for a given Carrier Name Offset.
        /// </summary>
        public double UpperLimit
        {
            get { return xxxxUpperLimit; }
            set { xxxxUpperLimit = value; }
        }
    }
}
