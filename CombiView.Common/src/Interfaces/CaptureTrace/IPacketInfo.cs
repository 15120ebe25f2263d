/*
 * Describes one capture-trace packet: its timing from ITimedObject, ramp-up and ramp-down times, a
 * settable selection flag, an index and the ISegmentInfo that holds it.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace
{
    public interface IPacketInfo : ITimedObject, INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        bool MeasurementsAvailable { get; }
        bool Selected { get; set; }

        double RampUpTime { get; }
        double RampDownTime { get; }

        ISegmentInfo SegmentContainer { get; }

        int Index { get; }
    }
}
