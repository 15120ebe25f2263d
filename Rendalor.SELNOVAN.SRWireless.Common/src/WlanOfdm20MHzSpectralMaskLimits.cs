using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// List of limits applied in OfdmSpectralMask measurement in WLAN
    /// </summary>
    public class WlanOfdm20MHzSpectralMaskLimits
    {

        #region Constructor
        /// <summary>
        /// Converts a double array into a WlanOfdm20MHzSpectralMaskLimits object
        /// </summary>
        /// <param name="values">The values.</param>
        internal WlanOfdm20MHzSpectralMaskLimits(double[] values)
        {
            // Six upper limits in order L3, L2, L1, U1, U2, U3. Derived classes assume this block
            // fills positions 0 to 5.
            int index = 0;

            UpperLimit20MHzMaskL3 = values[index++];
            UpperLimit20MHzMaskL2 = values[index++];
            UpperLimit20MHzMaskL1 = values[index++];
            UpperLimit20MHzMaskU1 = values[index++];
            UpperLimit20MHzMaskU2 = values[index++];
            UpperLimit20MHzMaskU3 = values[index++];
        }
        #endregion

        public double UpperLimit20MHzMaskL3 { get; set; }

        public double UpperLimit20MHzMaskL2 { get; set; }

        public double UpperLimit20MHzMaskL1 { get; set; }

        public double UpperLimit20MHzMaskU1 { get; set; }

        public double UpperLimit20MHzMaskU2 { get; set; }

        public double UpperLimit20MHzMaskU3 { get; set; }

    }
}
