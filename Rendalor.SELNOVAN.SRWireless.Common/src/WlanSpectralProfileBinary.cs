using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the spectral profile results of the Transmit Spectrum tests
    /// It holds all the gate results and convenience properties for each gate.
    /// </summary>
    [TypeConverter(typeof(WlanSpectralProfileBinaryTypeConverter))]
    public class WlanSpectralProfileBinary
    {
        /// <summary>
        /// Create a SpectralProfileBinary from its parts
        /// </summary>
        internal WlanSpectralProfileBinary(int segmentIndex, int packetIndex, WlanSpectralGateProfileBinary gate1Profile,
                                       WlanSpectralGateProfileBinary gate2Profile, WlanSpectralGateProfileBinary gate3Profile,
                                       WlanSpectralGateProfileBinary gate4Profile, WlanSpectralGateProfileBinary gate5Profile,
                                       WlanSpectralGateProfileBinary gate6Profile, WlanSpectralGateProfileBinary gate7Profile,
                                       WlanSpectralGateProfileBinary gate8Profile)
        {
            // Any gate profile may be null; nothing here checks the values passed in.
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            Gate1Profile = gate1Profile;
            Gate2Profile = gate2Profile;
            Gate3Profile = gate3Profile;
            Gate4Profile = gate4Profile;
            Gate5Profile = gate5Profile;
            Gate6Profile = gate6Profile;
            Gate7Profile = gate7Profile;
            Gate8Profile = gate8Profile;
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
        /// Gate Profile for Gate 1
        /// </summary>
        public WlanSpectralGateProfileBinary Gate1Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 2
        /// </summary>
        public WlanSpectralGateProfileBinary Gate2Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 3
        /// </summary>
        public WlanSpectralGateProfileBinary Gate3Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 4
        /// </summary>
        public WlanSpectralGateProfileBinary Gate4Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 5
        /// </summary>
        public WlanSpectralGateProfileBinary Gate5Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 6
        /// </summary>
        public WlanSpectralGateProfileBinary Gate6Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 7
        /// </summary>
        public WlanSpectralGateProfileBinary Gate7Profile { get; private set; }

        /// <summary>
        /// Gate Profile for Gate 8
        /// </summary>
        public WlanSpectralGateProfileBinary Gate8Profile { get; private set; }
    }

    /// <summary>
    /// This helper class holds the data collected from the CCDF profile of a gate.
    /// It contains the profile, number of points, and gate number.
    /// </summary>
    public class WlanCcdfGateProfileAscii
    {
        /// <summary>
        /// Create a WlanCcdfGateProfileAscii from its gate number and double array of values
        /// </summary> 
        internal WlanCcdfGateProfileAscii(int gateNumber, double[] values, ref int index)
        {
            // Reads a point count and then that many values, starting at index and leaving index
            // just past the profile.
            GateNumber = gateNumber;
            // The count is cast from a double; a negative count makes the array allocation throw.
            NumberOfPoints = (int)values[index++];
            Profile = new double[NumberOfPoints];
            for (int i = 0; i < NumberOfPoints; i++)
            {
                Profile[i] = values[index++];
            }
        }

        /// <summary>
        /// Gate Number accessor
        /// </summary> 
        public int GateNumber { get; private set; }

        /// <summary>
        /// Profile Number of points accessor
        /// </summary> 
        public int NumberOfPoints { get; private set; }

        /// <summary>
        /// Profile accessor
        /// </summary>
        public double[] Profile { get; private set; }
    }
}
