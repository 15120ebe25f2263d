using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>This segment is just used to supply timing information to allow the other segments to
    /// be placed correctly on the timeline.</summary>
    public class DummySegmentInfo : BaseSegmentInfo
    {
        #region Constructors

        /// <summary>This constructor is only used by the 'CreateItem' method.</summary>
        private DummySegmentInfo()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>Creates a data packet that can be used to produce an 'empty' segment that provides
        /// the timing information.</summary>
        /// <param name="startTime">The start time of the segment relative to its position in
        /// the thread.</param> 
        /// <param name="segmentTime">The duration of the segment in seconds.</param>
        /// <returns>A new <see cref="DummySegmentInfo"/>.</returns>
        public static DummySegmentInfo CreateEmptySegment(double startTime, double segmentTime)
        {
            DummyPacketInfo packetInformation = new DummyPacketInfo(startTime, segmentTime);
            // The collection initializer passes the packet to the segment's Add method, so the
            // returned segment holds exactly one timing packet. The private constructor is
            // reachable here because this factory is inside the class.
            DummySegmentInfo newSegment = new DummySegmentInfo
            {
                packetInformation
            };

            return newSegment;
        }

        #endregion
    }

}
