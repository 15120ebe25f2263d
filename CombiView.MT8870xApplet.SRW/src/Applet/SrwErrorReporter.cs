/*
 * Turns the status codes of a finished capture into error reports. The constructor subscribes to
 * the capture control's CaptureComplete event, and Dispose removes that subscription. On each
 * completion the handler walks CaptureInfo from the capture, to each segment, to each packet,
 * adding a report through ReportGenerator for every capture or segment status other than 0 or 1,
 * and every packet status other than 0. Status 0 on a capture or segment stops the walk below it;
 * status 1 adds no report but still checks the level beneath.
 */
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    public class SrwErrorReporter : ErrorReporter, IDisposable
    {
        private CaptureConfig appletCaptureConfig;
        private CaptureControl appletCaptureControl;

        public SrwErrorReporter(CaptureConfig appletCaptureConfig, CaptureControl appletCaptureControl)
        {
            this.appletCaptureConfig = appletCaptureConfig;
            this.appletCaptureControl = appletCaptureControl;
            // The handler stays attached until Dispose is called.
            this.appletCaptureControl.CaptureComplete += CaptureCompleteHandler;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path detaches the handler.
            if (disposing)
                appletCaptureControl.CaptureComplete -= CaptureCompleteHandler;
        }

        private void CaptureCompleteHandler(object sender, CaptureCompleteEventArgs e)
        {
            CaptureInfoExtended captureInfo = appletCaptureControl.CaptureInfo;
            // For example, status 3 adds CaptureErrorReportFor(3) and then checks segments, while
            // status 1 checks segments without adding a capture report.
            if (captureInfo.Status == 0)
            {
                return;
            }
            else if (captureInfo.Status == 1)
            {
                HandleSegmentOrPacketErrors();
            }
            else
            {
                HandleCaptureError(captureInfo.Status);
                HandleSegmentOrPacketErrors();
            }
        }

        private void HandleCaptureError(int captureStatus)
        {
            AddErrorReport(ReportGenerator.CaptureErrorReportFor(captureStatus));
        }

        private void HandleSegmentOrPacketErrors()
        {
            foreach (SegmentInfo segment in appletCaptureControl.CaptureInfo.SegmentInfo)
            {
                if (segment.Status == 0)
                {
                    continue;
                }
                else if (segment.Status == 1)
                {
                    HandlePacketErrors(segment);
                }
                else
                {
                    HandleSegmentError(segment);
                    HandlePacketErrors(segment);
                }
            }
        }

        private void HandleSegmentError(SegmentInfo segment)
        {
            AddErrorReport(ReportGenerator.SegmentErrorReportFor(segment.Index, segment.Status));
        }

        private void HandlePacketErrors(SegmentInfo segment)
        {
            foreach (PacketInfo packet in segment.PacketInfo)
            {
                // Packets have no pass-through status, so any nonzero status, including 1, adds a
                // report.
                if (packet.Status != 0)
                    HandlePacketError(segment.Index, packet);
            }
        }

        private void HandlePacketError(int segmentIndex, PacketInfo packet)
        {
            // The segment index is passed in because a PacketInfo is not shown carrying its own
            // segment.
            AddErrorReport(ReportGenerator.PacketErrorReportFor(segmentIndex, packet.Index, packet.Status));
        }
    }
}
