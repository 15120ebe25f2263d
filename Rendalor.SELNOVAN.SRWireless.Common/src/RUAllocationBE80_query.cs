using System.ComponentModel;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class defines the format used by the 80211be_query command
    /// </summary>
    /// <remarks>
    /// This class is used internally and will not normally need to be
    /// created explicitly.
    /// </remarks>
    [TypeConverter(typeof(RUAllocationBE80_queryTypeConverter))]
    public class RUAllocationBE80_query
    {
        /// <summary>
        /// Constructor from parsed tokens.
        /// </summary>
        /// <param name="values"></param>
        internal RUAllocationBE80_query(string[] values)
    : base()
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected internal RUAllocationBE80_query()
            : base()
        {
        }
    }
}
