using Rendalor.SELNOVAN.CombiView.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureTrace
{
    /// <summary>
    /// A captured segment in the capture trace: its packet sections and the instrument segment it
    /// came from.
    /// </summary>
    public class SegmentTraceInfo : BaseSegmentInfo
    {
        public SegmentTraceInfo(string name, double sampleRate)
            : base(name, sampleRate)
        {
        }

        /// <summary>
        /// Gets or sets the instrument's (one-based) number of the segment.
        /// </summary>
        public int SegmentNumber { get; set; }

        public void AddPacket(PacketTraceSection packet)
        {
            Add(packet);
        }
    }
}
