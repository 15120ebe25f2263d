using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// A captured segment of the power profile, with its packets; packet offsets count from the
    /// start of the segment.
    /// </summary>
    public class SegmentViewModel : CaptureInfoViewModel
    {
        public SegmentViewModel(SegmentIqInfo segmentIqInfo, IEnumerable<PacketInfo> packets)
            : base(segmentIqInfo.Offset, segmentIqInfo.Offset + segmentIqInfo.Width)
        {
            this.Index = segmentIqInfo.Index;
            this.Packets = new ReadOnlyCollection<CaptureInfoViewModel>(
                packets.Select(packet => new CaptureInfoViewModel(this.StartSample + packet.Offset, this.StartSample + packet.Offset + packet.Width)).ToList());
        }

        public int Index { get; private set; }

        public ReadOnlyCollection<CaptureInfoViewModel> Packets { get; private set; }
    }
}
