using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the spectral measurements associated with the power frequency test
    /// </summary>
    [TypeConverter(typeof(CwSpectralProfileBinaryTypeConverter))]
    public class CwSpectralProfileBinary : IndexedEnumerable<float>
    {
        /// <summary>
        /// Create a CWSpectralProfileBinary from its parts
        /// </summary>
        internal CwSpectralProfileBinary(int segmentIndex, int packetIndex, int numberOfPoints)
            : base(numberOfPoints)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
        }

        /// <summary>
        /// Segment Index field
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Packet Index field
        /// </summary>
        public int PacketIndex { get; private set; }
    }
    /// <summary>
    /// BinaryResponseParser subclass to handle parsing the data from the QSPF result
    /// </summary>
    internal class CwSpectralProfileBinaryResponseParser : BinaryResponseParser<float>
    {
        /// <summary>
        /// This is the CwSpectralProfileBinary object that was returned from the query response
        /// </summary>
        private CwSpectralProfileBinary spectralProfile;

        /// <summary>
        /// This constructor will pass the byte array into the base BinaryResponseParser to parse the header information.
        /// Then it will convert the data into a CwSpectralProfileBinary object.
        /// </summary>
        /// <param name="response">Complete byte array returned from QSPF or not from the instrument</param>
        internal CwSpectralProfileBinaryResponseParser(byte[] response)
            : base(response)
        {
            // The header must be read first: it gives the point count that sizes the profile the
            // array fill writes into.
            InitializeProfileWithIndexesAndSize();
            // Each point is read as a 32-bit float in sequence after the three header integers.
            ParseArray(spectralProfile, () => GetNextFloat32());
        }

        /// <summary>
        /// This returns a CWSpectralProfileBinary object that contains the parsed data. If the data contained
        ///       in the response isn't right then it may be invalid.
        /// </summary>
        public override object ParsedObject
        {
            get
            {
                // Null only if construction failed before the profile was created; otherwise it is
                // set in the constructor.
                return spectralProfile;
            }
        }

        /// <summary>
        /// Helper function that will initialize the spectralProfile so the
        /// rest of the class can just call the base class function to populate
        /// the data into the profile and wave form arrays
        /// </summary>
        private void InitializeProfileWithIndexesAndSize()
        {
            // Order is fixed: segment index, packet index, then point count, each a 32-bit
            // integer.
            var segmentIndex = GetNextInt32();
            var packetIndex = GetNextInt32();
            var numberOfPoints = GetNextInt32();

            spectralProfile = new CwSpectralProfileBinary(segmentIndex, packetIndex, numberOfPoints);
        }
    }
}
