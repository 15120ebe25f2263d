using System.ComponentModel.Design;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// 802.11be spectral flatness limits for IEEE, defined for 40MHz, 80MHz, 160MHz and 320MHz
    /// </summary>
    /// <seealso cref="Wlan80211beEvmSpectralFlatnessLimitsTypeConverter"/>
    [TypeConverter(typeof(Wlan80211beEvmSpectralFlatnessLimitsTypeConverter))]
    public class Wlan80211beEvmSpectralFlatnessLimits : WlanOfdmEvmSpectralFlatnessLimits
    {
        /// <summary>
        /// Creates a new instance of the Wlan80211beEvmSpectralFlatnessLimits class
        /// </summary>
        /// <param name="values"></param>
        internal Wlan80211beEvmSpectralFlatnessLimits(double[] values) : base(values)
        {
            // Set the values
            int index = 8;

            // Reading starts at index 8 because the base constructor is given the same array and
            // takes the first eight entries; the 40 MHz block then fills indexes 8 to 15.
            L2UpperLimit40MHz = values[index++];
            L2LowerLimit40MHz = values[index++];
            L1UpperLimit40MHz = values[index++];
            L1LowerLimit40MHz = values[index++];
            U1UpperLimit40MHz = values[index++];
            U1LowerLimit40MHz = values[index++];
            U2UpperLimit40MHz = values[index++];
            U2LowerLimit40MHz = values[index++];

            // The 80 MHz block fills indexes 16 to 23, in the same L2, L1, U1, U2 order with the
            // upper limit before the lower one.
            L2UpperLimit80MHz = values[index++];
            L2LowerLimit80MHz = values[index++];
            L1UpperLimit80MHz = values[index++];
            L1LowerLimit80MHz = values[index++];
            U1UpperLimit80MHz = values[index++];
            U1LowerLimit80MHz = values[index++];
            U2UpperLimit80MHz = values[index++];
            U2LowerLimit80MHz = values[index++];

            // The 160 MHz block fills indexes 24 to 35, from L3 through U3, so the array must hold
            // at least 36 values. L4 and U4 at 160 MHz are never read from the reply and keep
            // their default of 0.
            L3UpperLimit160MHz = values[index++];
            L3LowerLimit160MHz = values[index++];
            L2UpperLimit160MHz = values[index++];
            L2LowerLimit160MHz = values[index++];
            L1UpperLimit160MHz = values[index++];
            L1LowerLimit160MHz = values[index++];
            U1UpperLimit160MHz = values[index++];
            U1LowerLimit160MHz = values[index++];
            U2UpperLimit160MHz = values[index++];
            U2LowerLimit160MHz = values[index++];
            U3UpperLimit160MHz = values[index++];
            U3LowerLimit160MHz = values[index++];

            // The 320 MHz limits never come from the reply. They are fixed here at an upper limit
            // of 4 for every band, with lower limits of -6 for the outer L5, L4, U4 and U5 bands
            // and -4 for the inner ones.
            L5UpperLimit320MHz = 4;
            L5LowerLimit320MHz = -6;
            L4UpperLimit320MHz = 4;
            L4LowerLimit320MHz = -6;
            L3UpperLimit320MHz = 4;
            L3LowerLimit320MHz = -4;
            L2UpperLimit320MHz = 4;
            L2LowerLimit320MHz = -4;
            L1UpperLimit320MHz = 4;
            L1LowerLimit320MHz = -4;
            U1UpperLimit320MHz = 4;
            U1LowerLimit320MHz = -4;
            U2UpperLimit320MHz = 4;
            U2LowerLimit320MHz = -4;
            U3UpperLimit320MHz = 4;
            U3LowerLimit320MHz = -4;
            U4UpperLimit320MHz = 4;
            U4LowerLimit320MHz = -6;
            U5UpperLimit320MHz = 4;
            U5LowerLimit320MHz = -6;
        }

        /// <summary>
        /// The 40 MHz upper limit for L2 IEEE  SF measurements
        /// </summary>
        public double L2UpperLimit40MHz{get; set;}

        /// <summary>
        /// The 40 MHz lower limit for L2 IEEE  SF measurements
        /// </summary>
        public double L2LowerLimit40MHz {get; set;}

        /// <summary>
        /// The 40 MHz upper limit for L1 IEEE  SF measurements
        /// </summary>
        public double L1UpperLimit40MHz {get; set;}

        /// <summary>
        /// The 40 MHz lower limit for L1 IEEE  SF measurements
        /// </summary>
        public double L1LowerLimit40MHz {get; set;}

        /// <summary>
        /// The 40 MHz upper limit for U1 IEEE  SF measurements
        /// </summary>
        public double U1UpperLimit40MHz {get; set;}

        /// <summary>
        /// The 40 MHz lower limit for U1 IEEE  SF measurements
        /// </summary>
        public double U1LowerLimit40MHz {get; set;}

        /// <summary>
        /// The 40 MHz upper limit for U2 IEEE  SF measurements
        /// </summary>
        public double U2UpperLimit40MHz {get; set;}

        /// <summary>
        /// The 40 MHz lower limit for U2 IEEE  SF measurements
        /// </summary>
        public double U2LowerLimit40MHz {get; set;}

        /// <summary>
        /// The 80 MHz upper limit for L2 IEEE  SF measurements
        /// </summary>
        public double L2UpperLimit80MHz {get; set;}

        /// <summary>
        /// The 80 MHz lower limit for L2 IEEE  SF measurements
        /// </summary>
        public double L2LowerLimit80MHz {get; set;}

        /// <summary>
        /// The 80 MHz upper limit for L1 IEEE  SF measurements
        /// </summary>
        public double L1UpperLimit80MHz {get; set;}

        /// <summary>
        /// The 80 MHz lower limit for L1 IEEE SF  measurements
        /// </summary>
        public double L1LowerLimit80MHz {get; set;}

        /// <summary>
        /// The 80 MHz upper limit for U1 IEEE  SF measurements
        /// </summary>
        public double U1UpperLimit80MHz {get; set;}

        /// <summary>
        /// The 80 MHz lower limit for U1 IEEE  SF measurements
        /// </summary>
        public double U1LowerLimit80MHz {get; set;}

        /// <summary>
        /// The 80 MHz upper limit for U2 IEEE  SF measurements
        /// </summary>
        public double U2UpperLimit80MHz {get; set;}

        /// <summary>
        /// The 80 MHz lower limit for U2 IEEE SF  measurements
        /// </summary>
        public double U2LowerLimit80MHz {get; set;}

        /// <summary>
        /// The 160 MHz upper limit for L4 IEEE SF  measurements
        /// </summary>
        public double L4UpperLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz lower limit for L4 IEEE SF  measurements
        /// </summary>
        public double L4LowerLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz upper limit for L3 IEEE  SF measurements
        /// </summary>
        public double L3UpperLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz lower limit for L3 IEEE SF  measurements
        /// </summary>
        public double L3LowerLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz upper limit for L2 IEEE  SF measurements
        /// </summary>
        public double L2UpperLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz lower limit for L2 IEEE  SF measurements
        /// </summary>
        public double L2LowerLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz upper limit for L1 IEEE  SF measurements
        /// </summary>
        public double L1UpperLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz lower limit for L1 IEEE SF  measurements
        /// </summary>
        public double L1LowerLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz upper limit for U1 IEEE  SF measurements
        /// </summary>
        public double U1UpperLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz lower limit for U1 IEEE SF  measurements
        /// </summary>
        public double U1LowerLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz upper limit for U2 IEEE  SF measurements
        /// </summary>
        public double U2UpperLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz lower limit for U2 IEEE SF  measurements
        /// </summary>
        public double U2LowerLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz upper limit for U3 IEEE  SF measurements
        /// </summary>
        public double U3UpperLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz lower limit for U3 IEEE SF  measurements
        /// </summary>
        public double U3LowerLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz upper limit for U4 IEEE SF  measurements
        /// </summary>
        public double U4UpperLimit160MHz {get; set;}

        /// <summary>
        /// The 160 MHz lower limit for U4 IEEE SF  measurements
        /// </summary>
        public double U4LowerLimit160MHz {get; set;}

        /// <summary>
        /// The 320 MHz upper limit for L5 IEEE SF  measurements
        /// </summary>
        public double L5UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for L5 IEEE SF  measurements
        /// </summary>
        public double L5LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for L4 IEEE SF  measurements
        /// </summary>
        public double L4UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for L4 IEEE SF  measurements
        /// </summary>
        public double L4LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for L3 IEEE SF  measurements
        /// </summary>
        public double L3UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for L3 IEEE SF  measurements
        /// </summary>
        public double L3LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for L2 IEEE SF  measurements
        /// </summary>
        public double L2UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for L2 IEEE SF  measurements
        /// </summary>
        public double L2LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for L1 IEEE SF  measurements
        /// </summary>
        public double L1UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for L1 IEEE SF  measurements
        /// </summary>
        public double L1LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for U1 IEEE SF  measurements
        /// </summary>
        public double U1UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for U1 IEEE SF  measurements
        /// </summary>
        public double U1LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for U2 IEEE SF  measurements
        /// </summary>
        public double U2UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for U2 IEEE SF  measurements
        /// </summary>
        public double U2LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for U3 IEEE SF  measurements
        /// </summary>
        public double U3UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for U3 IEEE SF  measurements
        /// </summary>
        public double U3LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for U4 IEEE SF  measurements
        /// </summary>
        public double U4UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for U4 IEEE SF  measurements
        /// </summary>
        public double U4LowerLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz upper limit for U5 IEEE SF  measurements
        /// </summary>
        public double U5UpperLimit320MHz { get; set; }

        /// <summary>
        /// The 320 MHz lower limit for U5 IEEE SF  measurements
        /// </summary>
        public double U5LowerLimit320MHz { get; set; }
    }
}
