using System.ComponentModel.Design;
using System.ComponentModel;
using static Rendalor.SELNOVAN.SRWireless.Common.AutoIdInformation;
using System.Resources;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Holds the RU index returned by a query
    /// </summary>
    [TypeConverter(typeof(EvmLimits_queryTypeConverter))]
    public class EvmLimits_query
    {
        /// <summary>
        /// Creates a new instance of the EvmLimits_query class
        /// </summary>
        /// <param name="values"></param>
        internal EvmLimits_query(int[] values)
        {
            // Set the values
            int index = 0;

            // Only the first value is used. An empty array throws IndexOutOfRangeException.
            ru_index = values[index++];
        }

        /// <summary>
        /// Creates a new instance of the EvmLimits_query class
        /// </summary>       
        protected internal EvmLimits_query()
        { }

        /// <summary>
        /// RU index for _query value
        /// </summary>
        public int ru_index
        {
            get;
            // The setter is protected so that a derived type can fill ru_index after using the
            // parameterless constructor.
            protected set;
        }
    }
}
