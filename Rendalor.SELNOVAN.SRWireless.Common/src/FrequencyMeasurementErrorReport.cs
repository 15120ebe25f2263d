/*
 * Builds a warning-level ErrorReport for a packet too short for frequency measurement. The report
 * is stamped with the current local time and the given status code, and two text lines are
 * attached to it.
 */
using System;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    public static class FrequencyMeasurementErrorReport
    {
        public static ErrorReport FrequencyMeasurementInsufficientData(
          ErrorReportingLevel reportLevel,
          int segmentIndex,
          int packetIndex,
          string statusCode)
        {
            ErrorReport report = new ErrorReport(
                Rendalor.SELNOVAN.CombiView.ErrorReporting.ErrorReportLevel.Warning,
                "Insufficient data.",
                DateTime.Now,
                statusCode);

            // The packet comes first in the text, so segment 2 and packet 5 give "Packet 5 in
            // segment 2 is too short for frequency measurement."
            string info = String.Format(
                "Packet {0} in segment {1} is too short for frequency measurement.",
                packetIndex,
                segmentIndex);
            report.AddErrorInformation(new ErrorInformationText(info));

            string info1 = String.Format("The minimum capture time for a frequency measurement is 80 μs.");
            report.AddErrorInformation(new ErrorInformationText(info1));

            return report;
        }
    }
}
