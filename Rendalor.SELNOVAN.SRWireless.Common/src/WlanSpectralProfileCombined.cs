using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Encapsulates the results for Spectral Profile measurements.
    /// </summary>
    public class WlanSpectralProfileCombined
    {
        /// <summary>
        /// Constructor used to created an instance from data returned
        /// by the command inteface.
        /// </summary>
        /// <param name="values"></param>
        internal WlanSpectralProfileCombined(double[] values)
        {
            // The header is segment, packet, extension code, and gate count; the extension code is
            // read past but not stored.
            int index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];

            // Skip past the extension code, it's just a simple count for Spectral profile.
            index++;

            NumberOfGates = (int)values[index++];
            // Each gate begins with its gate number, and the gate constructor moves index past
            // that gate's data. Gates may come in any order.
            for (int i = 0; i < NumberOfGates; i++)
            {
                int gateNumber = (int)values[index++];
                switch (gateNumber)
                {
                    // Gate numbers 1 to 8 map to the matching property. A repeated number
                    // overwrites the earlier profile.
                    case 1:
                        Gate1Profile = new WlanSpectralProfileCombinedGate(gateNumber, values, ref index);
                        break;
                    case 2:
                        Gate2Profile = new WlanSpectralProfileCombinedGate(gateNumber, values, ref index);
                        break;
                    case 3:
                        Gate3Profile = new WlanSpectralProfileCombinedGate(gateNumber, values, ref index);
                        break;
                    case 4:
                        Gate4Profile = new WlanSpectralProfileCombinedGate(gateNumber, values, ref index);
                        break;
                    case 5:
                        Gate5Profile = new WlanSpectralProfileCombinedGate(gateNumber, values, ref index);
                        break;
                    case 6:
                        Gate6Profile = new WlanSpectralProfileCombinedGate(gateNumber, values, ref index);
                        break;
                    case 7:
                        Gate7Profile = new WlanSpectralProfileCombinedGate(gateNumber, values, ref index);
                        break;
                    case 8:
                        Gate8Profile = new WlanSpectralProfileCombinedGate(gateNumber, values, ref index);
                        break;
                    // An unknown gate number reads no gate data, so index stays put and the next
                    // loop pass treats the following value as a gate number.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Constructor to generate performance test data for unit tests.
        /// </summary>
        internal WlanSpectralProfileCombined(int segmentIndex, int packetIndex, int numberOfGates, WlanSpectralProfileCombinedGate gate1Profile, WlanSpectralProfileCombinedGate gate2Profile, WlanSpectralProfileCombinedGate gate3Profile, WlanSpectralProfileCombinedGate gate4Profile, WlanSpectralProfileCombinedGate gate5Profile, WlanSpectralProfileCombinedGate gate6Profile, WlanSpectralProfileCombinedGate gate7Profile, WlanSpectralProfileCombinedGate gate8Profile)
        {
            // The test constructor stores the gate count as given, without checking it against how
            // many gate profiles are non-null.
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            NumberOfGates = numberOfGates;
            Gate1Profile = gate1Profile;
            Gate2Profile = gate2Profile;
            Gate3Profile = gate3Profile;
            Gate4Profile = gate4Profile;
            Gate5Profile = gate5Profile;
            Gate6Profile = gate6Profile;
            Gate7Profile = gate7Profile;
            Gate8Profile = gate8Profile;
        }

        #region Public Properties

        /// <summary>
        /// Gets the segment for the packet for this profile.
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the packet for this profile.
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the number of gates measured.
        /// </summary>
        public int NumberOfGates { get; private set; }

        /// <summary>
        /// Gets the type 1 gate profile (if it exists).
        /// </summary>
        public WlanSpectralProfileCombinedGate Gate1Profile { get; private set; }

        /// <summary>
        /// Gets the type 2 gate profile (if it exists).
        /// </summary>
        public WlanSpectralProfileCombinedGate Gate2Profile { get; private set; }

        /// <summary>
        /// Gets the type 3 gate profile (if it exists).
        /// </summary>
        public WlanSpectralProfileCombinedGate Gate3Profile { get; private set; }

        /// <summary>
        /// Gets the type 4 gate profile (if it exists).
        /// </summary>
        public WlanSpectralProfileCombinedGate Gate4Profile { get; private set; }

        /// <summary>
        /// Gets the type 5 gate profile (if it exists).
        /// </summary>
        public WlanSpectralProfileCombinedGate Gate5Profile { get; private set; }

        /// <summary>
        /// Gets the type 6 gate profile (if it exists).
        /// </summary>
        public WlanSpectralProfileCombinedGate Gate6Profile { get; private set; }

        /// <summary>
        /// Gets the type 7 gate profile (if it exists).
        /// </summary>
        public WlanSpectralProfileCombinedGate Gate7Profile { get; private set; }

        /// <summary>
        /// Gets the type 8 gate profile (if it exists).
        /// </summary>
        public WlanSpectralProfileCombinedGate Gate8Profile { get; private set; }

        #endregion
    }

    /// <summary>
    /// This class is here to provide a convienient way to convert
    /// the results for binary data retreival as well as adding
    /// debugging ability.
    /// </summary>
    [TypeConverter(typeof(WlanSpectralProfileCombinedBinaryTypeConverter))]
    public class WlanSpectralProfileCombinedBinary : WlanSpectralProfileCombined
    {
        /// <summary>
        /// Constructor to generate performance test data.
        /// </summary>
        internal WlanSpectralProfileCombinedBinary(int segmentIndex, int packetIndex, int numberOfGates, WlanSpectralProfileCombinedGate gate1Profile, WlanSpectralProfileCombinedGate gate2Profile, WlanSpectralProfileCombinedGate gate3Profile, WlanSpectralProfileCombinedGate gate4Profile, WlanSpectralProfileCombinedGate gate5Profile, WlanSpectralProfileCombinedGate gate6Profile, WlanSpectralProfileCombinedGate gate7Profile, WlanSpectralProfileCombinedGate gate8Profile)
            : base(segmentIndex, packetIndex, numberOfGates, gate1Profile, gate2Profile, gate3Profile, gate4Profile, gate5Profile, gate6Profile, gate7Profile, gate8Profile)
        {
        }
    }
}
