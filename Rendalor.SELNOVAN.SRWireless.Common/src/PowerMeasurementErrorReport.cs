/*
 * Builds a warning-level error report for a zero-length packet, stamped with local time and the
 * given status code.
 */
using System;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common {
    public static class PowerMeasurementErrorReport {
        public static ErrorReport ZeroLengthPacket(ErrorReportingLevel reportLevel, int segmentIndex,
            int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.Warning, "Packet of zero length.",
                DateTime.Now, statusCode);
            // For packet 3 in segment 1 the text reads: Packet 3 in segment 1 is too short for
            // power measurement.
            string reason = string.Format("Packet {0} in segment {1} is too short for power measurement.",
                packetIndex, segmentIndex);
            report.AddErrorInformation(new ErrorInformationText(reason));
            return report;
        }
    }
}
