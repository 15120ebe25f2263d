using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a WlanCcdfProfileBinary type.</summary>
    [TypeConverter(typeof(WlanCcdfProfileBinaryTypeConverter))]
    public class WlanCcdfProfileBinary : IndexedEnumerable<float>
    {
        #region Constructors

        /// <summary>
        /// Defaults to zero points, because the CCDF header carries no point count.
        /// </summary>
        internal WlanCcdfProfileBinary(int segmentIndex, int packetIndex, int numberOfPoints = 0) :
            base(numberOfPoints)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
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
        #endregion
    }
}
