using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class encapsulates the evm spectral flatness limits for the Wlan measurements
    /// </summary>
    /// <seealso cref="WlanOFDMEvmSpectralFlatnessPacketResult"/>
    [TypeConverter(typeof(Wlan80211nEvmSpectralFlatnessLimitsTypeConverter))]
    public class Wlan80211nEvmSpectralFlatnessLimits : WlanOfdmEvmSpectralFlatnessLimits
    {

        /// <summary>
        /// Requires at least 28 values. Changing the order here without changing the converter's
        /// count of 28 breaks parsing.
        /// </summary>
        internal Wlan80211nEvmSpectralFlatnessLimits(double[] values)
            : base(values)
        {

            // Starts at 8 because the base constructor has already used entries 0 to 7.
            int index = 8;

            // Eight 40 MHz limits at indices 8 to 15, as upper/lower pairs in the order L2, L1,
            // U1, U2.
            this.L2UpperLimit40MHz = values[index++];
            this.L2LowerLimit40MHz = values[index++];
            this.L1UpperLimit40MHz = values[index++];
            this.L1LowerLimit40MHz = values[index++];
            this.U1UpperLimit40MHz = values[index++];
            this.U1LowerLimit40MHz = values[index++];
            this.U2UpperLimit40MHz = values[index++];
            this.U2LowerLimit40MHz = values[index++];

            // Twelve MCS32 limits at indices 16 to 27, as upper/lower pairs L3 through U3.
            // Together with the base that makes the 28 values the type converter expects.
            this.L3UpperLimit40MHzMcs32 = values[index++];
            this.L3LowerLimit40MHzMcs32 = values[index++];
            this.L2UpperLimit40MHzMcs32 = values[index++];
            this.L2LowerLimit40MHzMcs32 = values[index++];
            this.L1UpperLimit40MHzMcs32 = values[index++];
            this.L1LowerLimit40MHzMcs32 = values[index++];
            this.U1UpperLimit40MHzMcs32 = values[index++];
            this.U1LowerLimit40MHzMcs32 = values[index++];
            this.U2UpperLimit40MHzMcs32 = values[index++];
            this.U2LowerLimit40MHzMcs32 = values[index++];
            this.U3UpperLimit40MHzMcs32 = values[index++];
            this.U3LowerLimit40MHzMcs32 = values[index++];

        }

        /// <summary>
        /// Gets the upper limit of subcarrier index -42 in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L2UpperLimit40MHz { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index -42 in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L2LowerLimit40MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index -26 in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L1UpperLimit40MHz { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index -26 in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L1LowerLimit40MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index +26 in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U1UpperLimit40MHz { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index +26 in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U1LowerLimit40MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index +42 in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U2UpperLimit40MHz { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index +42 in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U2LowerLimit40MHz { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index -56 (L3) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L3UpperLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index -56 (L3) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L3LowerLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index -42 (L2) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L2UpperLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index -42 (L2) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L2LowerLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index -26 (L1) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L1UpperLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index -26 (L1) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double L1LowerLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index +26 (U1) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U1UpperLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index +26 (U1) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U1LowerLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index +42 (U2) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U2UpperLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index +42 (U2) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U2LowerLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the upper limit of subcarrier index +56 (U3) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U3UpperLimit40MHzMcs32 { get; set; }
        /// <summary>
        /// Gets the lower limit of subcarrier index +56 (U3) in dB, only valid for 80211n Mcs32 packets with 40MHz bandwidth.
        /// </summary>
        public double U3LowerLimit40MHzMcs32 { get; set; }

    }
}
