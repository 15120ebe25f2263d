/*
 * Describes a capture-trace segment as an indexed, change-notifying collection of IPacketInfo,
 * with timing, sample rate, index, a settable selection flag and a multi-packet-selection switch.
 */
using System;
using System.Collections.Specialized;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace
{
    public interface ISegmentInfo : IEnumerableIndexed<IPacketInfo>, ITimedObject, INotifyCollectionChanged, IDisposable
    {
        string Name { get; }
        double SampleRate { get; }
        int Index { get; }
        bool Selected { get; set; }

        bool IsMultiPacketSelectionAllowed { get; }
    }
}
