using System.Collections.Generic;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureTrace;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// This class provides the interface used by the UI tests to verify capture information in the trace view.
    /// </summary>
    public class CaptureTraceView : BaseTraceInfo
    {
        /// <summary>
        /// A segment with this status still gets a trace, but its packets are marked as having no
        /// measurements.
        /// </summary>
        private const int CaptureStatusFail = 25;

        private SRWApplet srwApplet;

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureTraceView"/> class.
        /// </summary>
        /// <param name="applet">The applet.</param>
        public CaptureTraceView(SRWApplet applet)
            : base(true)
        {
            this.srwApplet = applet;

            // Both handlers are attached here and the applet keeps this view alive while it holds
            // them.
            this.srwApplet.CaptureControl.PropertyChanged += this.CaptureControlPropertyChanged;
            this.srwApplet.CaptureControl.CaptureComplete += this.CaptureControlCaptureComplete;

            this.CaptureTime = this.srwApplet.CaptureConfig.CaptureTime;
            this.CaptureOffset = this.srwApplet.CaptureConfig.TriggerDelay;
        }

        /// <summary>
        /// Clears the trace.
        /// </summary>
        public void ClearTrace()
        {
            this.Clear();
        }

        private static int GetMaxPackets(CaptureSegment captureSegment, int segmentInfoPackets)
        {
            // A packet segment limits the count to its configured NumberOfPackets; any other
            // segment uses the count reported by the capture.
            if (captureSegment is CapturePacketSegment)
            {
                var captureSegmentInfo = captureSegment as CapturePacketSegment;
                return captureSegmentInfo.NumberOfPackets;
            }

            return segmentInfoPackets;
        }

        private void CaptureControlCaptureComplete(object sender, System.EventArgs e)
        {
            // Convert throws if CaptureInfo is null, and GetSegment throws for an unknown segment
            // index.
            var segments = this.Convert(this.srwApplet.CaptureControl.CaptureInfo);

            if (segments.Count == 0)
            {
                this.ClearTrace();
                return;
            }

            // Dummy segments are left unselected so only real segments show as selected.
            foreach (var segment in segments)
            {
                // Dummy segments do not get selected so that plots appear selected when active segments are captured
                // when plot is set to Multiple Segments or Selected.
                segment.Selected = !(segment is DummySegmentInfo);
            }

            var isSetToMultipleSegments = true;
            // One enabled segment in Segment capture mode is enough to switch from the fixed
            // capture time to the sum of segment times.
            foreach (CaptureSegment segment in this.srwApplet.CaptureConfig.Segments)
            {
                if (segment.Enabled && (segment.Capture == CaptureModeSettings.Packet))
                {
                    isSetToMultipleSegments = false;
                    break;
                }
            }

            if (isSetToMultipleSegments == false)
            {
                // In segment mode, the capture time should be the capture time of all active segments, not just the main capture time.
                // This will make the long running packet continuous wave test on Bluetooth LR and Bluetooth BR/EDR show the correct time.
                var captureTime = 0.0;
                // For example, segments of 2 ms and 3 ms give a capture time of 5 ms.
                foreach (var segment in segments)
                {
                    captureTime = captureTime + segment.TotalTime;
                }

                this.CaptureTime = captureTime;
            }
            else
            {
                this.CaptureTime = this.srwApplet.CaptureConfig.CaptureTime;
            }

            this.CaptureOffset = this.srwApplet.CaptureConfig.TriggerDelay;

            this.Replace(segments);
        }

        private void CaptureControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Running")
            {
                this.CaptureIsRunning = this.srwApplet.CaptureControl.Running;
            }
        }

        private List<ISegmentInfo> Convert(CaptureInfoExtended captureInfo)
        {
            this.CheckIfValidToConvert(captureInfo);

            // Create a List for all segments
            var captureData = new List<ISegmentInfo>();

            // Go through each segment on the current board
            foreach (SegmentInfo segmentInfo in captureInfo.SegmentInfo)
            {
                ISegmentInfo captureTraceSegment = null;

                if (segmentInfo.PacketInfo.Count > 0)
                {
                    // SegmentInfo.Index counts from 1 while the config list counts from 0.
                    CaptureSegment captureSegment = this.GetSegment(segmentInfo.Index - 1);

                    int maxPackets = GetMaxPackets(captureSegment, segmentInfo.NumberOfPackets);

                    var displayName = string.Format("[{0}] {1}", captureSegment.SegmentNumber, captureSegment.DisplayName);

                    // Add segment info.
                    SegmentTraceInfo segmentTraceInfo = new SegmentTraceInfo(displayName, segmentInfo.SamplingRateMHz * 1000000);
                    segmentTraceInfo.SegmentNumber = segmentInfo.Index;

                    // Create the trace sections within the segment
                    this.CreateSegmentTraceSection(captureSegment.Capture, segmentInfo, segmentTraceInfo, maxPackets);

                    captureTraceSegment = segmentTraceInfo;
                }
                else
                {
                    // The segment might have no packet if dummy segment is received.
                    // A 200Msps sample rate will be used if it is less than 0. This is only required to test for unknown sample rates.
                    var dummySegmentSamplingRateMHz = segmentInfo.SamplingRateMHz > 0 ? segmentInfo.SamplingRateMHz : 200;
                    // The fallback assumes 200 Msps when the reported rate is zero or negative;
                    // for example, a width of 2000 samples is then 10 µs.
                    var dummySegmentSamplingRateHz = dummySegmentSamplingRateMHz * 1e6;

                    // A negative offset places the dummy segment right after the last trace
                    // segment already held, or at 0 if there are none.
                    var startTime = segmentInfo.Offset < 0 ? (this.Count > 0 ? this[this.Count - 1].EndTime : 0) : (segmentInfo.Offset / dummySegmentSamplingRateHz);
                    var totalTime = segmentInfo.Width > 0 ? segmentInfo.Width / dummySegmentSamplingRateHz : 0;

                    captureTraceSegment = DummySegmentInfo.CreateEmptySegment(startTime, totalTime);
                }

                captureData.Add(captureTraceSegment);
            }

            return captureData;
        }

        private void CreateSegmentTraceSection(CaptureModeSettings captureMode, SegmentInfo segmentInfo, SegmentTraceInfo segmentTraceInfo, int maxPackets)
        {
            var measurementsAvailable = segmentInfo.Status != CaptureStatusFail;
            // Assumes NumberOfPackets is at least 1 and no more than PacketInfo.Count; the caller
            // only checks that PacketInfo is not empty.
            var lastPacketIndex = segmentInfo.PacketInfo[segmentInfo.NumberOfPackets - 1].Index;

            var resampledPacketEndPosition = 0;
            foreach (var packetInfo in segmentInfo.PacketInfo)
            {
                // In Segment mode the loop stops at the first packet past maxPackets; in other
                // modes those packets are still drawn but without measurements.
                if (captureMode == CaptureModeSettings.Packet && packetInfo.Index > maxPackets)
                {
                    return;
                }

                var hasMeasurements = measurementsAvailable && !(packetInfo.Index > maxPackets);

                // Some packets have non-zero start offsets, need to account for the space between packets since the packet can vary in length.
                // This is the amount to offset the downsampled trace from the raw trace.
                int downsampledPacketStartOffset = (packetInfo.Offset + packetInfo.Width) - resampledPacketEndPosition;

                // Number of downsampled data points in this trace
                int adjustment = 0;
                // The last packet is stretched to the segment width; for example, with width 1000,
                // the previous end at 800 and a step of 150, the adjustment is 50.
                if (packetInfo.Index == lastPacketIndex)
                {
                    if (resampledPacketEndPosition + downsampledPacketStartOffset < segmentInfo.Width)
                    {
                        adjustment = segmentInfo.Width - (resampledPacketEndPosition + downsampledPacketStartOffset);
                    }
                }

                var packet = this.CreatePacketTraceSection(segmentTraceInfo.SampleRate, packetInfo, resampledPacketEndPosition, adjustment, hasMeasurements);
                segmentTraceInfo.AddPacket(packet);

                // Positions build up across packets, so the order of PacketInfo decides where each
                // section starts.
                resampledPacketEndPosition = resampledPacketEndPosition + downsampledPacketStartOffset;
            }
        }

        private PacketTraceSection CreatePacketTraceSection(double packetSampleRateHz, PacketInfo packetInfo, int previousPacketEndPosition, int adjustment, bool measurementsAvailable)
        {
            // The width includes the gap before the packet, and the start position inside it
            // points past that gap to the packet's own data.
            var residualWidth = (packetInfo.Offset + packetInfo.Width) - previousPacketEndPosition + adjustment;
            var rawPacketStartTime = previousPacketEndPosition / packetSampleRateHz;
            var startRawDataPosition = packetInfo.Offset - previousPacketEndPosition;

            return new PacketTraceSection(residualWidth, rawPacketStartTime, startRawDataPosition, packetInfo, packetSampleRateHz, measurementsAvailable);
        }

        private CaptureSegment GetSegment(int segmentIndex)
        {
            if (this.srwApplet.CaptureConfig.Count > segmentIndex)
            {
                return this.srwApplet.CaptureConfig[segmentIndex];
            }

            throw new System.InvalidOperationException(string.Format("Unable to get CaptureSegment object for segment index {0}.", segmentIndex));
        }

        private void CheckIfValidToConvert(CaptureInfoExtended captureInfo)
        {
            if (captureInfo == null)
            {
                throw new System.InvalidOperationException("Capture Info is null");
            }

            // The return value is not used here.
            this.srwApplet.CaptureConfig.IsCwOnly();
        }
    }
}
