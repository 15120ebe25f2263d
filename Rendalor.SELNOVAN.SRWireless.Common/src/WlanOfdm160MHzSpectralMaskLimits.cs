/*
 * Adds the six 160 MHz spectral mask upper limits to the 20, 40 and 80 MHz limits, which the
 * chained base constructors read first from the same array.
 */
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// List of limits applied in OfdmSpectralMask measurement in WLAN
    /// </summary>
    public class WlanOfdm160MHzSpectralMaskLimits : WlanOfdm80MHzSpectralMaskLimits
    {

        #region Constructor
        /// <summary>
        /// Converts a double array into a WlanOfdm160MHzSpectralMaskLimits object
        /// </summary>
        /// <param name="values">The values.</param>
        internal WlanOfdm160MHzSpectralMaskLimits(double[] values)
            : base(values)
        {
            // Positions 0 to 17 are read by the 20, 40 and 80 MHz base constructors, six each, so
            // this group reads 18 to 23. An array shorter than 24 throws IndexOutOfRangeException.
            int index = 18;

            UpperLimit160MHzMaskL3 = values[index++];
            UpperLimit160MHzMaskL2 = values[index++];
            UpperLimit160MHzMaskL1 = values[index++];
            UpperLimit160MHzMaskU1 = values[index++];
            UpperLimit160MHzMaskU2 = values[index++];
            UpperLimit160MHzMaskU3 = values[index++];
        }
        #endregion

        public double UpperLimit160MHzMaskL3 { get; set; }

        public double UpperLimit160MHzMaskL2 { get; set; }

        public double UpperLimit160MHzMaskL1 { get; set; }

        public double UpperLimit160MHzMaskU1 { get; set; }

        public double UpperLimit160MHzMaskU2 { get; set; }

        public double UpperLimit160MHzMaskU3 { get; set; }

    }
}
