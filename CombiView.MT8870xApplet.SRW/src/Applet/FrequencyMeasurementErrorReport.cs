using System;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Report error relating to frequency measurements
    /// </summary>
    static class FrequencyMeasurementErrorReport
    {
        /// <summary>
        /// Frequency measurement insufficient data
        /// </summary>
        /// <param name="reportLevel">Report level</param>
        /// <param name="segmentIndex">Segment index</param>
        /// <param name="packetIndex">Packet index</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report for failed measurements</returns>
        public static ErrorReport FrequencyMeasurementInsufficientData(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // reportLevel does not change the text here. The message always names a packet and a
            // segment, so a segment-level call shows packet 0.
            ErrorReport report = new ErrorReport(ErrorReportLevel.Information, "Insufficient data.", DateTime.Now, statusCode);

            string message = string.Format(CultureInfo.CurrentCulture, "Packet {0} in segment {1} is too short for frequency measurement.", packetIndex, segmentIndex);

            report.AddErrorInformation(new ErrorInformationText(message));
            // The limit here is a minimum capture time, not a packet length as in the power
            // profile reports.
            report.AddErrorInformation(new ErrorInformationText("The minimum capture time for a frequency measurement is 80 μs."));

            return report;
        }
    }
}
