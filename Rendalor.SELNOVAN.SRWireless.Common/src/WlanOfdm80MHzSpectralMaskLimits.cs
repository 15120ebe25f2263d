using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// List of limits applied in OfdmSpectralMask measurement in WLAN
    /// </summary>
   public class WlanOfdm80MHzSpectralMaskLimits : WlanOfdm40MHzSpectralMaskLimits
    {
        #region Constructor
        /// <summary>
        /// Converts a double array into a WlanOfdm80MHzSpectralMaskLimits object
        /// </summary>
        /// <param name="values">The values.</param>
       internal WlanOfdm80MHzSpectralMaskLimits(double[] values)
            : base(values)
        {
            // Positions 0 to 11 hold the 20 MHz and 40 MHz limits, so this block fills 12 to 17.
            // The array needs at least 18 values.
            int index = 12;

            // Same segment order as the base blocks: L3, L2, L1, U1, U2, U3.
            UpperLimit80MHzMaskL3 = values[index++];
            UpperLimit80MHzMaskL2 = values[index++];
            UpperLimit80MHzMaskL1 = values[index++];
            UpperLimit80MHzMaskU1 = values[index++];
            UpperLimit80MHzMaskU2 = values[index++];
            UpperLimit80MHzMaskU3 = values[index++];
        }
        #endregion

        public double UpperLimit80MHzMaskL3 { get; set; }

        public double UpperLimit80MHzMaskL2 { get; set; }

        public double UpperLimit80MHzMaskL1 { get; set; }

        public double UpperLimit80MHzMaskU1 { get; set; }

        public double UpperLimit80MHzMaskU2 { get; set; }

        public double UpperLimit80MHzMaskU3 { get; set; }

    }
}
