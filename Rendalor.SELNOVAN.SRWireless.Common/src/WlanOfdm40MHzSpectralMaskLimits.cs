using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// List of limits applied in OfdmSpectralMask measurement in WLAN
    /// </summary>
    public class WlanOfdm40MHzSpectralMaskLimits : WlanOfdm20MHzSpectralMaskLimits
    {
        #region Constructor
        /// <summary>
        /// Converts a double array into a WlanOfdm40MHzSpectralMaskLimits object
        /// </summary>
        /// <param name="values">The values.</param>
        internal WlanOfdm40MHzSpectralMaskLimits(double[] values)
            : base(values)
        {
            // Continues after the six 20 MHz limits at positions 0 to 5, so this block fills
            // positions 6 to 11. The array needs at least 12 values.
            int index = 6;

            // Same segment order as the 20 MHz block: L3, L2, L1, U1, U2, U3.
            UpperLimit40MHzMaskL3 = values[index++];
            UpperLimit40MHzMaskL2 = values[index++];
            UpperLimit40MHzMaskL1 = values[index++];
            UpperLimit40MHzMaskU1 = values[index++];
            UpperLimit40MHzMaskU2 = values[index++];
            UpperLimit40MHzMaskU3 = values[index++];
        }
        #endregion

        public double UpperLimit40MHzMaskL3 { get; set; }

        public double UpperLimit40MHzMaskL2 { get; set; }

        public double UpperLimit40MHzMaskL1 { get; set; }

        public double UpperLimit40MHzMaskU1 { get; set; }

        public double UpperLimit40MHzMaskU2 { get; set; }

        public double UpperLimit40MHzMaskU3 { get; set; }

    }
}
