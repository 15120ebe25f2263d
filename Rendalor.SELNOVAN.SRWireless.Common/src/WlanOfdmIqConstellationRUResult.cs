using System.ComponentModel;


namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the IQ constellation 
    /// </summary>
    [TypeConverter(typeof(WlanOfdmIqConstellationRUResultTypeConverter))]
    public class WlanOfdmIqConstellationRUResult 
    {
        #region Constructors
        internal WlanOfdmIqConstellationRUResult(int segmentIndex, int packetIndex, int numberOfPoints,
            float[] iData, float[] qData, int pilotIndex)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;

            NumberOfPoints = numberOfPoints;
            IData = iData;
            QData = qData;

            PilotIndex = pilotIndex;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the SegmentIndex
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Gets the PacketIndex
        /// </summary>
        public int PacketIndex { get; private set; }


        /// <summary>
        /// Gets the number of iq points
        /// </summary>
        public int NumberOfPoints { get; private set; }

        /// <summary>
        /// Gets the I values representing the I/Q data points
        /// </summary>
        public float[] IData { get; private set; }

        /// <summary>
        /// Gets the Q values representing the I/Q data points
        /// </summary>
        public float[] QData { get; private set; }

        /// <summary>
        /// Gets the index of the first I/Q point
        /// </summary>
        public int PilotIndex { get; private set; }
        #endregion

    }
}
