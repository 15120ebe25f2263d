/*
 * Lets a segment find its position and the total segment count.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public interface ISegmentContainer
    {
        int GetIndex(CaptureSegment captureSegment);
        int GetCount();
    }
}
