using Rendalor.SELNOVAN.Instrument;
using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.Manager
{
    /// <summary>
    /// Comparer that is used to compare two Identities
    /// </summary>
    public class InstrumentComparer
        : Comparer<Identity>
    {
        /// <summary>
        /// Compares two instruments to each other
        /// </summary>
        /// <param name="x">compare value</param>
        /// <param name="y">instrument being compared to</param>
        /// <returns>value if x = y, x &lt; y, x &gt; y</returns>
        public override int Compare(Identity x, Identity y)
        {
            // Null identities sort before any non-null one.
            if (x == null && y == null)
            {
                return 0;
            }
            
            if (x == null)
            {
                return -1;
            }
            
            if (y == null)
            {
                return 1;
            }

            // Compares Company, then Model, then Serial, then Resource. The first field that
            // differs decides the result. Zero means the same instrument, so SortedList treats two
            // identities that match on all four fields as one key.
            if (x.Company.CompareTo(y.Company) != 0)
            {
                return x.Company.CompareTo(y.Company);
            }

            if (x.Model.CompareTo(y.Model) != 0)
            {
                return x.Model.CompareTo(y.Model);
            }

            if (x.Serial.CompareTo(y.Serial) != 0)
            {
                return x.Serial.CompareTo(y.Serial);
            }

            if (x.Resource.CompareTo(y.Resource) != 0)
            {
                return x.Resource.CompareTo(y.Resource);
            }

            return 0;
        }
    }
}
