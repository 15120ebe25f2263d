/*
 * Start, end and total time, shared by packets and segments.
 */
namespace Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace
{
    public interface ITimedObject
    {
        double TotalTime { get; }
        double StartTime { get; }
        double EndTime { get; }
    }
}
