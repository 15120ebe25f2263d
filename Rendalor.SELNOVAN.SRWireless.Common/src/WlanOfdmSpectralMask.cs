namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Results structure for WLAN OFDM 5 MHz Transmit spectral mask.
    /// </summary>
    public class WlanOfdm5MHzSpectralMaskLimits
    {
        /// <summary>
        /// Limits constructor to set limits variables
        /// </summary>
        internal WlanOfdm5MHzSpectralMaskLimits(double[] values)
        {
            // Six 5 MHz limits, read in order L3, L2, L1, U1, U2, U3.
            int i = 0;
            this.UpperLimit5MHzMaskL3 = values[i++];
            this.UpperLimit5MHzMaskL2 = values[i++];
            this.UpperLimit5MHzMaskL1 = values[i++];
            this.UpperLimit5MHzMaskU1 = values[i++];
            this.UpperLimit5MHzMaskU2 = values[i++];
            this.UpperLimit5MHzMaskU3 = values[i++];
        }

        /// <summary>
        /// Upper mask L3 
        /// </summary>
        public double UpperLimit5MHzMaskL3 { get; set; }

        /// <summary>
        /// Upper mask L2
        /// </summary>
        public double UpperLimit5MHzMaskL2 { get; set; }

        /// <summary>
        /// Upper mask L1
        /// </summary>
        public double UpperLimit5MHzMaskL1 { get; set; }

        /// <summary>
        /// Upper mask U1
        /// </summary>
        public double UpperLimit5MHzMaskU1 { get; set; }

        /// <summary>
        /// Upper mask U2
        /// </summary>
        public double UpperLimit5MHzMaskU2 { get; set; }

        /// <summary>
        /// Upper mask U3
        /// </summary>
        public double UpperLimit5MHzMaskU3 { get; set; }
    }


    /// <summary>
    /// Results structure for WLAN OFDM 10 MHz Transmit spectral mask.
    /// </summary>
    public class WlanOfdm10MHzSpectralMaskLimits: WlanOfdm5MHzSpectralMaskLimits
    {
        /// <summary>
        /// Limits constructor to set limits variables
        /// </summary>
        internal WlanOfdm10MHzSpectralMaskLimits(double[] values)
            : base(values)
        {
            // Starts at slot 6 because the base constructor has already used slots 0 to 5. A 10
            // MHz reply therefore needs 12 values, and this offset must change if the base layout
            // changes.
            int i = 6;
            this.UpperLimit10MHzMaskL3 = values[i++];
            this.UpperLimit10MHzMaskL2 = values[i++];
            this.UpperLimit10MHzMaskL1 = values[i++];
            this.UpperLimit10MHzMaskU1 = values[i++];
            this.UpperLimit10MHzMaskU2 = values[i++];
            this.UpperLimit10MHzMaskU3 = values[i++];
        }

        /// <summary>
        /// Upper mask L3 
        /// </summary>
        public double UpperLimit10MHzMaskL3 { get; set; }

        /// <summary>
        /// Upper mask L2
        /// </summary>
        public double UpperLimit10MHzMaskL2 { get; set; }

        /// <summary>
        /// Upper mask L1
        /// </summary>
        public double UpperLimit10MHzMaskL1 { get; set; }

        /// <summary>
        /// Upper mask U1
        /// </summary>
        public double UpperLimit10MHzMaskU1 { get; set; }

        /// <summary>
        /// Upper mask U2
        /// </summary>
        public double UpperLimit10MHzMaskU2 { get; set; }

        /// <summary>
        /// Upper mask U3
        /// </summary>
        public double UpperLimit10MHzMaskU3 { get; set; }

    }
}
