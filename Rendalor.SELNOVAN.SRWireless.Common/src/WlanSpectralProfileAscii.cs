using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the spectral profile results of the Transmit Spectrum tests
    /// It holds all the gate results and convenience properties for each gate.
    /// </summary>
    [TypeConverter(typeof(WlanSpectralProfileAsciiTypeConverter))]
    public class WlanSpectralProfileAscii
    {
        /// <summary>
        /// Create a SpectralProfileAscii from a double array of values
        /// </summary> 
        internal WlanSpectralProfileAscii(double[] values)
        {
            // Layout: segment, packet, gate count, then for each gate its number followed by its
            // profile.
            var index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            NumberOfGates = (int)values[index++];

            // pack the gate profile fields
            for (var gateIndex = 0; gateIndex < NumberOfGates; gateIndex++)
            {
                // The gate number is read before the profile, so the profile constructor starts at
                // the point count.
                var currGateNum = (int)values[index++];
                // A gate number outside 1-8 matches no case and index is not moved past its
                // profile, so the fields after it are misread.
                switch (currGateNum)
                {
                    case 1:
                        Gate1Profile = new WlanSpectralGateProfileAscii(currGateNum, values, ref index);
                        break;
                    case 2:
                        Gate2Profile = new WlanSpectralGateProfileAscii(currGateNum, values, ref index);
                        break;
                    case 3:
                        Gate3Profile = new WlanSpectralGateProfileAscii(currGateNum, values, ref index);
                        break;
                    case 4:
                        Gate4Profile = new WlanSpectralGateProfileAscii(currGateNum, values, ref index);
                        break;
                    case 5:
                        Gate5Profile = new WlanSpectralGateProfileAscii(currGateNum, values, ref index);
                        break;
                    case 6:
                        Gate6Profile = new WlanSpectralGateProfileAscii(currGateNum, values, ref index);
                        break;
                    case 7:
                        Gate7Profile = new WlanSpectralGateProfileAscii(currGateNum, values, ref index);
                        break;
                    case 8:
                        Gate8Profile = new WlanSpectralGateProfileAscii(currGateNum, values, ref index);
                        break;
                }
            }
        }

        /// <summary>
        /// Segment Index field
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Packet Index field
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Number of gates field
        /// </summary>
        public int NumberOfGates { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 1
        /// </summary>
        public WlanSpectralGateProfileAscii Gate1Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 2
        /// </summary>
        public WlanSpectralGateProfileAscii Gate2Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 3
        /// </summary>
        public WlanSpectralGateProfileAscii Gate3Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 4
        /// </summary>
        public WlanSpectralGateProfileAscii Gate4Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 5
        /// </summary>
        public WlanSpectralGateProfileAscii Gate5Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 6
        /// </summary>
        public WlanSpectralGateProfileAscii Gate6Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 7
        /// </summary>
        public WlanSpectralGateProfileAscii Gate7Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 8
        /// </summary>
        public WlanSpectralGateProfileAscii Gate8Profile { get; private set; }
    }
}
