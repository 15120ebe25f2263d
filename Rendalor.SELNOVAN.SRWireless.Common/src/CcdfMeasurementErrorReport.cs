using System;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;


namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Static methods for errors and notifications that are related to CCDF measurements.
    /// </summary>
    public static class CcdfMeasurementErrorReport
    {
        #region Public Methods
        /// <summary>
        /// Create a standardized error report to indicate that the measurement could not be made because the
        /// gate width was too narrow.
        /// </summary>
        /// <param name="reportLevel">Segment or packet level error</param>
        /// <param name="segmentIndex">Segment that could not be measured</param>
        /// <param name="packetIndex">Packet that could not be measured</param>
        /// <param name="statusCode">Status code returned by the firmware</param>
        /// <returns></returns>
        public static CombiView.ErrorReporting.ErrorReport InsufficientGateWidth(ErrorReportingLevel reportLevel,
            int segmentIndex, int packetIndex, string statusCode)
        {
            // The report is a warning rather than an error, and it is time-stamped when it is
            // built.
            ErrorReport report = new ErrorReport(CombiView.ErrorReporting.ErrorReportLevel.Warning,
                "Insufficient gate width for CCDF measurement.", DateTime.Now, statusCode);

            string measureTarget = string.Empty;
            // A segment-level report names the whole segment. Any other level names the single
            // packet within it.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                measureTarget = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                measureTarget = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string message = string.Empty;
            message = string.Format("The CCDF measurement for {0} could not be made as the measurement gate is not wide enough.", measureTarget);
            report.AddErrorInformation(new CombiView.ErrorReporting.ErrorInformationText(message));

            // States the minimum gate width that the CCDF measurement needs.
            report.AddErrorInformation(new CombiView.ErrorReporting.ErrorInformationText("The gate width must be 10 µs or greater."));
            return report;
        }
        #endregion
    }
}
