using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result for a single WLAN spectral profile combined mask measurement
    /// </summary>
    public class WlanSpectralProfileCombinedMask
    {
        #region Create Objects

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanSpectralProfileCombinedMask"/> class.
        /// </summary>
        /// <param name="values">The values.</param>
        internal WlanSpectralProfileCombinedMask(double[] values)
        {
            // The layout is five header values followed by the profiles. counter is passed by ref
            // so each profile continues where the previous one stopped.
            int counter = 0;
            SegmentIndex = (int)values[counter++];
            PacketIndex = (int)values[counter++];
            // The extension code is read only to step past its position and is not stored.
            int extensionCode = (int)values[counter++];
            GateNumber = (int)values[counter++];
            // Zero profiles gives an empty array. A negative value throws when the array is
            // created.
            NumberOfProfiles = (int)values[counter++];

            MaskProfiles = new WlanSpectralProfileCombinedMaskProfile[NumberOfProfiles];

            for (int index = 0; index < NumberOfProfiles; index++)
            {
                // Each profile advances counter by its own length, so the profiles must be read in
                // order.
                MaskProfiles[index] = new WlanSpectralProfileCombinedMaskProfile(values, ref counter);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanSpectralProfileCombinedMask"/> class.
        /// </summary>
        /// <param name="segmentIndex">Index of the segment.</param>
        /// <param name="packetIndex">Index of the packet.</param>
        /// <param name="gateNumber">The gate number.</param>
        /// <param name="numberOfProfiles">The number of profiles.</param>
        /// <param name="maskProfiles">The mask profiles.</param>
        internal WlanSpectralProfileCombinedMask(int segmentIndex, int packetIndex, int gateNumber, int numberOfProfiles, WlanSpectralProfileCombinedMaskProfile[] maskProfiles)
        {
            // This constructor does not check that numberOfProfiles matches the length of
            // maskProfiles.
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            GateNumber = gateNumber;
            NumberOfProfiles = numberOfProfiles;
            MaskProfiles = maskProfiles;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the index of the segment.
        /// </summary>
        /// <value>
        /// The index of the segment.
        /// </value>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the index of the packet.
        /// </summary>
        /// <value>
        /// The index of the packet.
        /// </value>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the gate number.
        /// </summary>
        /// <value>
        /// The gate number.
        /// </value>
        public int GateNumber { get; private set; }

        /// <summary>
        /// Gets the number of profiles.
        /// </summary>
        /// <value>
        /// The number of profiles.
        /// </value>
        public int NumberOfProfiles { get; private set; }

        /// <summary>
        /// Gets the mask profiles.
        /// </summary>
        /// <value>
        /// The mask profiles.
        /// </value>
        public WlanSpectralProfileCombinedMaskProfile[] MaskProfiles { get; private set; }

        #endregion
    }
}
