/*
 * Builds the 802.11ac EVM spectral flatness limits from a flat array of doubles on top of the OFDM
 * limits base class. The constructor hands the whole array to the base constructor first, then
 * reads its own entries in a fixed order starting at position 8. Those entries are upper and lower
 * limit pairs for the 40 MHz, 80 MHz and 160 MHz band groups. Position is the only link between
 * array entries and properties, so the read order must match the response layout exactly.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Limits for EVM spectral flatness of 802.11ac in wireless LAN
    /// </summary>
    [TypeConverter(typeof(Wlan80211acEvmSpectralFlatnessLimitsTypeConverter))]
    public class Wlan80211acEvmSpectralFlatnessLimits : WlanOfdmEvmSpectralFlatnessLimits
    {
        /// <summary>
        /// Needs at least 40 values: positions 8 to 15 for 40 MHz, 16 to 23 for 80 MHz and 24 to 39
        /// for 160 MHz. A shorter array throws IndexOutOfRangeException part way through, and no
        /// object is returned.
        /// </summary>
        internal Wlan80211acEvmSpectralFlatnessLimits(double[] values)
            : base(values)
        {
            // Skips the first eight entries. Each read advances the counter by one, so the 40 MHz
            // group ends at 15 and the next group starts at 16.
            int counter = 8;
            L2UpperLimit40MHz = values[counter++];
            L2LowerLimit40MHz = values[counter++];
            L1UpperLimit40MHz = values[counter++];
            L1LowerLimit40MHz = values[counter++];
            U1UpperLimit40MHz = values[counter++];
            U1LowerLimit40MHz = values[counter++];
            U2UpperLimit40MHz = values[counter++];
            U2LowerLimit40MHz = values[counter++];

            // The 80 MHz group repeats the 40 MHz band order L2, L1, U1, U2, each as upper then
            // lower, at positions 16 to 23.
            L2UpperLimit80MHz = values[counter++];
            L2LowerLimit80MHz = values[counter++];
            L1UpperLimit80MHz = values[counter++];
            L1LowerLimit80MHz = values[counter++];
            U1UpperLimit80MHz = values[counter++];
            U1LowerLimit80MHz = values[counter++];
            U2UpperLimit80MHz = values[counter++];
            U2LowerLimit80MHz = values[counter++];

            // The 160 MHz group covers eight bands, L4 through U4, at positions 24 to 39. For
            // example, L4UpperLimit160MHz is values[24] and U4LowerLimit160MHz is values[39].
            L4UpperLimit160MHz = values[counter++];
            L4LowerLimit160MHz = values[counter++];
            L3UpperLimit160MHz = values[counter++];
            L3LowerLimit160MHz = values[counter++];
            L2UpperLimit160MHz = values[counter++];
            L2LowerLimit160MHz = values[counter++];
            L1UpperLimit160MHz = values[counter++];
            L1LowerLimit160MHz = values[counter++];
            U1UpperLimit160MHz = values[counter++];
            U1LowerLimit160MHz = values[counter++];
            U2UpperLimit160MHz = values[counter++];
            U2LowerLimit160MHz = values[counter++];
            U3UpperLimit160MHz = values[counter++];
            U3LowerLimit160MHz = values[counter++];
            U4UpperLimit160MHz = values[counter++];
            U4LowerLimit160MHz = values[counter++];
        }

        /// <summary>
        /// Setters are public, so a caller may overwrite any limit after parsing. The doubles are
        /// copied out of the array, so later changes to the array do not reach these properties.
        /// </summary>
        public double L2UpperLimit40MHz { get; set; }
        public double L2LowerLimit40MHz { get; set; }
        public double L1UpperLimit40MHz { get; set; }
        public double L1LowerLimit40MHz { get; set; }
        public double U1UpperLimit40MHz { get; set; }
        public double U1LowerLimit40MHz { get; set; }
        public double U2UpperLimit40MHz { get; set; }
        public double U2LowerLimit40MHz { get; set; }

        public double L2UpperLimit80MHz { get; set; }
        public double L2LowerLimit80MHz { get; set; }
        public double L1UpperLimit80MHz { get; set; }
        public double L1LowerLimit80MHz { get; set; }
        public double U1UpperLimit80MHz { get; set; }
        public double U1LowerLimit80MHz { get; set; }
        public double U2UpperLimit80MHz { get; set; }
        public double U2LowerLimit80MHz { get; set; }

        public double L4UpperLimit160MHz { get; set; }
        public double L4LowerLimit160MHz { get; set; }
        public double L3UpperLimit160MHz { get; set; }
        public double L3LowerLimit160MHz { get; set; }
        public double L2UpperLimit160MHz { get; set; }
        public double L2LowerLimit160MHz { get; set; }
        public double L1UpperLimit160MHz { get; set; }
        public double L1LowerLimit160MHz { get; set; }
        public double U1UpperLimit160MHz { get; set; }
        public double U1LowerLimit160MHz { get; set; }
        public double U2UpperLimit160MHz { get; set; }
        public double U2LowerLimit160MHz { get; set; }
        public double U3UpperLimit160MHz { get; set; }
        public double U3LowerLimit160MHz { get; set; }
        public double U4UpperLimit160MHz { get; set; }
        public double U4LowerLimit160MHz { get; set; }

    }
}
