using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class encapsulates the evm spectral flatness limits for the Wlan measurements
    /// </summary>
    /// <seealso cref="WlanOFDMEvmSpectralFlatnessPacketResult"/>
    [TypeConverter(typeof(WlanOfdmEvmSpectralFlatnessLimitsTypeConverter))]
    public class WlanOfdmEvmSpectralFlatnessLimits
    {
       
        /// <summary>
        /// The 802.11n subclass passes its full array here and reads on from index 8.
        /// </summary>
        internal WlanOfdmEvmSpectralFlatnessLimits(double[] values)
        {


            int index = 0;

            // Values come in pairs, upper then lower, ordered L2, L1, U1, U2. The first eight
            // entries are always read, so callers must supply at least eight.
            this.UpperLimitL2 = values[index++];
            this.LowerLimitL2 = values[index++];
            this.UpperLimitL1 = values[index++];
            this.LowerLimitL1 = values[index++];
            this.UpperLimitU1 = values[index++];
            this.LowerLimitU1 = values[index++];
            this.UpperLimitU2 = values[index++];
            this.LowerLimitU2 = values[index++];
        }

        /// <summary>
        /// Gets the upper limit of subcarrier index -16 (L2) in dB.
        /// </summary>
        public double UpperLimitL2 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index -16 (L2) in dB.
        /// </summary>
        public double LowerLimitL2 { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index -8 (L1) in dB.
        /// </summary>
        public double UpperLimitL1 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index -8 (L1) in dB.
        /// </summary>
        public double LowerLimitL1 { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index +8 (U1) in dB.
        /// </summary>
        public double UpperLimitU1 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index +8 (U1) in dB.
        /// </summary>
        public double LowerLimitU1 { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index +16 (U2) in dB.
        /// </summary>
        public double UpperLimitU2 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index +16 (U2) in dB.
        /// </summary>
        public double LowerLimitU2 { get; set; }
    }
}
