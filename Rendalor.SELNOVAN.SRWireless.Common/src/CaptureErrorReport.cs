using System;

using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Same error reports as found in CW division, but may deviate, so these are SR only error generation functions
    /// </summary>
    public static class CaptureErrorReport
    {
        /// <summary>
        /// Create Error Report for Empty Capture
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport EmptyCapture(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // An empty capture is reported only as a Warning and carries no detail lines. All
            // other capture reports are Error or HardwareFault.
            ErrorReport report = new ErrorReport(ErrorReportLevel.Warning, "Empty capture.",
                DateTime.Now, statusCode);
            return report;
        }

        /// <summary>
        /// Create Error Report for Configuration Error
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport ConfigurationError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Capture configuration error.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("An error was found in the configuration of the capture."));
            return report;
        }

        /// <summary>
        /// Create Error Report for Capture Hardware Fault
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport CaptureHardwareFault(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Capture hardware fault.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("The capture hardware has a fault."));
            report.AddErrorInformation(new ErrorInformationText("Please contact Rendalor Technical Support if this error persists."));
            return report;
        }

        /// <summary>
        /// Create Error Report for Power Range Error
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport PowerRangeError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The default text names no segment and is used for every level except Segment.
            // packetIndex is never included, even at packet level.
            string level = "Overrange condition detected.";
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // For segment 4 the summary becomes "Overrange condition detected in segment 4."
                level = string.Format("Overrange condition detected in segment {0}.", segmentIndex);
            }

            // The summary is chosen before the report is built because the ErrorReport constructor
            // takes it as an argument. This report is never changed after construction.
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, level, DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("The requested power setting for the selected port is out of range."));
            // This line tells the user that the allowed power range shifts when a path loss table
            // is applied. Without it, a setting that passes without the table can appear to fail
            // for no reason.
            report.AddErrorInformation(new ErrorInformationText("Note that the allowed range changes when a path loss table is applied."));
            return report;
        }

        /// <summary>
        /// Create Error Report for Levelling Error
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport LevellingError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Power leveling failed.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("The power could not be leveled for the selected port."));
            return report;
        }
        /// <summary>
        /// Create Error Report for Trigger Timeout
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport TriggerTimeout(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Trigger timeout.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("A timeout occurred while waiting for the measurement to trigger."));
            return report;
        }

        /// <summary>
        /// Create Error Report for Unsupported Feature
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport UnsupportedFeature(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported capture feature.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("The configuration of the capture uses a feature that is not currently supported."));
            return report;
        }

        /// <summary>
        /// Create Error Report for Out Of Capture Memory
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport OutOfCaptureMemory(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // This has the same summary and first detail line as CaptureMemoryFull and
            // CaptureOverflow. Only the status code and the extra hint in CaptureMemoryFull let a
            // reader tell the three apart.
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Out of capture memory.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("There is insufficient capture memory to support the current segment definitions."));
            return report;
        }

        /// <summary>
        /// Create Error Report for IQ Data Transfer Error
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport IQDataTransferError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "IQ data transfer error.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("There was an error transferring the IQ data."));
            return report;
        }

        // SR Specific functions to supplement those of the base CW code
        /// <summary>
        /// Create Error Report for Capture Memory Full
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport CaptureMemoryFull(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The summary is identical to OutOfCaptureMemory, and a second line suggests a cause
            // tied to Packet Count capture mode.
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Out of capture memory.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("There is insufficient capture memory to support the current segment definitions."));
            report.AddErrorInformation(new ErrorInformationText("A possible cause is too few packets being detected in a segment when 'Packet Count' capture mode is being used."));
            return report;
        }
        
        /// <summary>
        /// Create Error Report for Capture Overflow
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport CaptureOverflow(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The text is identical to OutOfCaptureMemory, so to the user an overflow reads as a
            // memory shortage. Only the status code differs.
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Out of capture memory.",
                DateTime.Now, statusCode);
            report.AddErrorInformation(new ErrorInformationText("There is insufficient capture memory to support the current segment definitions."));
            return report;
        }
    }
}
