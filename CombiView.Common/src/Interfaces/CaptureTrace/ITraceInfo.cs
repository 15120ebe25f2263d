/*
 * Exposes a capture trace as an indexed, observable list of segment infos, with capture time,
 * offset, running state and multi-segment selection permission.
 */
namespace Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace
{
    public interface ITraceInfo : Data.IEnumerableIndexed<ISegmentInfo>, ITimedObject, System.ComponentModel.INotifyPropertyChanged
    {
        double CaptureTime { get; }

        double CaptureOffset { get; }

        bool CaptureIsRunning { get; }

        bool IsMultiSegmentSelectionAllowed { get; }
    }
}
