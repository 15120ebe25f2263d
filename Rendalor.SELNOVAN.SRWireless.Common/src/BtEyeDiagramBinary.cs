using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a BtEyeDiagramBinary type.</summary>
    [TypeConverter(typeof(BtEyeDiagramBinaryTypeConverter))]
    public class BtEyeDiagramBinary : IndexedEnumerable<float>
    {
        #region Constructors

        /// <summary>
        /// The base is sized to numberOfPoints, and the point values are filled in afterwards by
        /// the binary parser. The GFSK start and stop indexes are stored as given and are not
        /// checked against the point count.
        /// </summary>
        internal BtEyeDiagramBinary(int segmentIndex, int packetIndex, int numberOfPoints, int symbolLength, int gfskDataStartIndex, int gfskDataStopIndex) :
            base(numberOfPoints)
        {
            // SegmentIndex, PacketIndex, SymbolLength and the GFSK bounds are fixed here and
            // cannot be changed afterwards.
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            SymbolLength = symbolLength;
            GfskDataStartIndex = gfskDataStartIndex;
            GfskDataStopIndex = gfskDataStopIndex;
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
        /// Gets the SymbolLength.
        /// </summary>
        /// <value>
        /// The SymbolLength.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public int SymbolLength { get; private set; }

        /// <summary>
        /// Gets the GFskDataStartIndex.
        /// </summary>
        /// <value>
        /// The GFskDataStartIndex.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public int GfskDataStartIndex { get; private set; }

        /// <summary>
        /// Gets the GFskDataStopIndex.
        /// </summary>
        /// <value>
        /// The GFskDataStopIndex.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public int GfskDataStopIndex { get; private set; }

        #endregion
    }
}
