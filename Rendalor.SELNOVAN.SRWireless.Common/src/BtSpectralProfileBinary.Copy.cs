using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a BtSpectralProfileBinary type.</summary>
    [TypeConverter(typeof(BtSpectralProfileBinaryTypeConverter))]
    public class BtSpectralProfileBinary : IndexedEnumerable<float>
    {
        #region Constructors

        /// <summary>
        /// The base is sized to numberOfPoints, and the response parser fills the values after the
        /// header.
        /// </summary>
        internal BtSpectralProfileBinary(int segmentIndex, int packetIndex, int numberOfPoints, float bandwidth) :
            base(numberOfPoints)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            // Bandwidth is a float read from the binary header, not an int.
            Bandwidth = bandwidth;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the SegmentIndex.
        /// </summary>
        /// <value>
        /// The SegmentIndex.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the PacketIndex.
        /// </summary>
        /// <value>
        /// The PacketIndex.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Gets the Bandwidth.
        /// </summary>
        /// <value>
        /// The Bandwidth.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public float Bandwidth { get; private set; }

        #endregion
    }
}
