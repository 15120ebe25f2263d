/*
 * Holds one CCDF profile result made of a segment index, a packet index and eight gate profiles.
 * The internal constructor sets every value once, and afterwards the values can only be read
 * because every setter is private. The TypeConverter attribute tells the component model to use
 * WlanCcdfProfileBinaryTypeConverter for this type.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel;

    /// <summary>
    /// <note type="caution">Not intended for direct use.</note>
    /// </summary>
    [TypeConverter(typeof(WlanCcdfProfileBinaryTypeConverter))]
    public class WlanCcdfProfileBinary
    {
        /// <summary>
        /// Don't use this constructor directly; it is intended for internal use only.
        /// </summary>
        internal WlanCcdfProfileBinary(
                                int segmentIndex,
                                int packetIndex,
                                WlanCcdfGateProfileBinary gate1Profile,
                                WlanCcdfGateProfileBinary gate2Profile,
                                WlanCcdfGateProfileBinary gate3Profile,
                                WlanCcdfGateProfileBinary gate4Profile,
                                WlanCcdfGateProfileBinary gate5Profile,
                                WlanCcdfGateProfileBinary gate6Profile,
                                WlanCcdfGateProfileBinary gate7Profile,
                                WlanCcdfGateProfileBinary gate8Profile)
		{
            // Each argument is stored as given, with no range or null check.
            this.SegmentIndex = segmentIndex;
            this.PacketIndex = packetIndex;
            // Gate arguments are kept by reference in the order given, so swapping two arguments
            // swaps which gate each property reports.
            this.Gate1Profile = gate1Profile;
            this.Gate2Profile = gate2Profile;
            this.Gate3Profile = gate3Profile;
            this.Gate4Profile = gate4Profile;
            this.Gate5Profile = gate5Profile;
            this.Gate6Profile = gate6Profile;
            this.Gate7Profile = gate7Profile;
            this.Gate8Profile = gate8Profile;
		}

        public int SegmentIndex { get; private set; }

        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gate1Profile through Gate8Profile map one to one to the constructor's gate1Profile
        /// through gate8Profile arguments, and a gate passed as null reads back as null.
        /// </summary>
        public WlanCcdfGateProfileBinary Gate1Profile { get; private set; }

        public WlanCcdfGateProfileBinary Gate2Profile { get; private set; }

        public WlanCcdfGateProfileBinary Gate3Profile { get; private set; }

        public WlanCcdfGateProfileBinary Gate4Profile { get; private set; }

        public WlanCcdfGateProfileBinary Gate5Profile { get; private set; }

        public WlanCcdfGateProfileBinary Gate6Profile { get; private set; }

        public WlanCcdfGateProfileBinary Gate7Profile { get; private set; }

        public WlanCcdfGateProfileBinary Gate8Profile { get; private set; }
	}
}
