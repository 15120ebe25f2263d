using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Converts a byte array into a BtFrequencyDeviationProfileBinary type.</summary>
    [TypeConverter(typeof(BtFrequencyDeviationProfileBinaryTypeConverter))]
    public class BtFrequencyDeviationProfileBinary : IndexedEnumerable<float>
    {
        #region Constructors

        /// <summary>
        /// The base is sized to numberOfPoints. The deviation statistics arrive with the header and
        /// are stored unchanged, and the profile values are filled afterwards.
        /// </summary>
        internal BtFrequencyDeviationProfileBinary(int segmentIndex, int packetIndex, int numberOfPoints, float samplesPerSymbol, float deltaF1Avg, float deltaF2Avg, float deltaF2OfDeltaF1, float deltaF1Max) :
            base(numberOfPoints)
        {
            // These values are fixed here and cannot be changed after construction.
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            SamplesPerSymbol = samplesPerSymbol;
            DeltaF1Avg = deltaF1Avg;
            DeltaF2Avg = deltaF2Avg;
            DeltaF2OfDeltaF1 = deltaF2OfDeltaF1;
            DeltaF1Max = deltaF1Max;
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
        /// Gets the SamplesPerSymbol.
        /// </summary>
        /// <value>
        /// The SamplesPerSymbol.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public float SamplesPerSymbol { get; private set; }

        /// <summary>
        /// Gets the DeltaF1Avg.
        /// </summary>
        /// <value>
        /// The DeltaF1Avg.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public float DeltaF1Avg { get; private set; }

        /// <summary>
        /// Gets the DeltaF2Avg.
        /// </summary>
        /// <value>
        /// The DeltaF2Avg.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public float DeltaF2Avg { get; private set; }

        /// <summary>
        /// Gets the DeltaF2OfDeltaF1.
        /// </summary>
        /// <value>
        /// The DeltaF2OfDeltaF1.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public float DeltaF2OfDeltaF1 { get; private set; }

        /// <summary>
        /// Gets the DeltaF1Max.
        /// </summary>
        /// <value>
        /// The DeltaF1Max.
        /// </value>
        /// <remarks>Creation Date: 05/05/2013</remarks>
        public float DeltaF1Max { get; private set; }

        #endregion
    }
}
