#region Using directives

using System;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

#endregion Using directives




namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Error report factory for capture errors.
    /// </summary>
    internal static class CaptureErrorReport
    {
        /// <summary>Error report for empty capture.</summary>
        /// <param name="reportLevel">Report level for this error report.</param>
        /// <param name="segmentIndex">Index of the associated segment.</param>
        /// <param name="packetIndex">Index of the associated packet.</param>
        /// <param name="statusCode">Status code value for this report.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport EmptyCaptureReport(ErrorReportingLevel reportLevel,
                                                     int segmentIndex,
                                                     int packetIndex,
                                                     string statusCode)
        {
            // Logged as NotSignificant with no information lines. It is the only capture report
            // with no detail text. All factories here share one four-argument signature, so any of
            // them fits the same delegate type.
            return new ErrorReport(ErrorReportLevel.Information, "Empty capture.", DateTime.Now, statusCode);
        }

        /// <summary>Error report for capture configuration error.</summary>
        /// <param name="reportLevel">Report level for this error report.</param>
        /// <param name="segmentIndex">Index of the associated segment.</param>
        /// <param name="packetIndex">Index of the associated packet.</param>
        /// <param name="statusCode">Status code value for this report.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport ConfigurationErrorReport(ErrorReportingLevel reportLevel,
                                                           int segmentIndex,
                                                           int packetIndex,
                                                           string statusCode)
        {
            // A configuration problem is only a Warning. The text does not say which setting was
            // wrong, and no segment or packet is named.
            ErrorReport report = new ErrorReport(ErrorReportLevel.Warning, "Capture configuration error.", DateTime.Now, statusCode);

            report.AddErrorInformation(new ErrorInformationText("An error was found in the configuration of the capture."));

            return report;
        }


        /// <summary>Error report for capture hardware fault.</summary>
        /// <param name="reportLevel">Report level for this error report.</param>
        /// <param name="segmentIndex">Index of the associated segment.</param>
        /// <param name="packetIndex">Index of the associated packet.</param>
        /// <param name="statusCode">Status code value for this report.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport CaptureHardwareFaultReport(ErrorReportingLevel reportLevel,
                                                             int segmentIndex,
                                                             int packetIndex,
                                                             string statusCode)
        {
            // This is the only Error-level report in this class. The other capture problems are
            // Warning or NotSignificant.
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError,
                                                 "Capture hardware fault.",
                                                 DateTime.Now,
                                                 statusCode);

            report.AddErrorInformation(new ErrorInformationText("The capture hardware has a fault."));
            // The support line is the only text here pointing the user beyond the instrument. Keep
            // it the last line, after the fault statement.
            report.AddErrorInformation(new ErrorInformationText("Please contact Rendalor Technical Support if this error persists."));

            return report;
        }

        /// <summary>Error report for capture power range error.</summary>
        /// <param name="reportLevel">Report level for this error report.</param>
        /// <param name="segmentIndex">Index of the associated segment.</param>
        /// <param name="packetIndex">Index of the associated packet.</param>
        /// <param name="statusCode">Status code value for this report.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport PowerRangeErrorReport(ErrorReportingLevel reportLevel,
                                                        int segmentIndex,
                                                        int packetIndex,
                                                        string statusCode)
        {
            // This default title is kept for every level except Segment. The packet index never
            // appears in it.
            string title = "Overrange condition detected.";

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // At Segment level the index goes into the title, e.g. segment 3 gives "Overrange
                // condition detected in segment 3."
                title = String.Format("Overrange condition detected in segment {0}.", segmentIndex);
            }

            ErrorReport report = new ErrorReport(ErrorReportLevel.Warning,
                                                 title,
                                                 DateTime.Now,
                                                 statusCode);

            report.AddErrorInformation(new ErrorInformationText("The requested power setting for the selected port is out of range."));
            // The allowed power range depends on whether a path loss table is applied. A setting
            // accepted without a table can be out of range with one.
            report.AddErrorInformation(new ErrorInformationText("Note that the allowed range changes when a path loss table is applied."));

            return report;
        }

        /// <summary>Error report for capture leveling error.</summary>
        /// <param name="reportLevel">Report level for this error report.</param>
        /// <param name="segmentIndex">Index of the associated segment.</param>
        /// <param name="packetIndex">Index of the associated packet.</param>
        /// <param name="statusCode">Status code value for this report.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport LevellingErrorReport(ErrorReportingLevel reportLevel,
                                                       int segmentIndex,
                                                       int packetIndex,
                                                       string statusCode)
        {
            // A leveling failure is a Warning, like the power range case. Neither the title nor
            // the text names the port, segment or packet.
            ErrorReport report = new ErrorReport(ErrorReportLevel.Warning,
                                                 "Power leveling failed.",
                                                 DateTime.Now,
                                                 statusCode);

            report.AddErrorInformation(new ErrorInformationText("The power could not be leveled for the selected port."));

            return report;
        }

        /// <summary>Error report for capture trigger timeout.</summary>
        /// <param name="reportLevel">Report level for this error report.</param>
        /// <param name="segmentIndex">Index of the associated segment.</param>
        /// <param name="packetIndex">Index of the associated packet.</param>
        /// <param name="statusCode">Status code value for this report.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport TriggerTimeoutReport(ErrorReportingLevel reportLevel,
                                                       int segmentIndex,
                                                       int packetIndex,
                                                       string statusCode)
        {
            // The title is the same at every report level. The text does not give the timeout
            // length.
            ErrorReport report = new ErrorReport(ErrorReportLevel.Warning,
                                                 "Trigger timeout.",
                                                 DateTime.Now,
                                                 statusCode);

            report.AddErrorInformation(new ErrorInformationText("A timeout occurred while waiting for the measurement to trigger."));

            return report;
        }

        /// <summary>Error report for unsupported feature.</summary>
        /// <param name="reportLevel">Report level for this error report.</param>
        /// <param name="segmentIndex">Index of the associated segment.</param>
        /// <param name="packetIndex">Index of the associated packet.</param>
        /// <param name="statusCode">Status code value for this report.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport UnsupportedFeatureReport(ErrorReportingLevel reportLevel,
                                                           int segmentIndex,
                                                           int packetIndex,
                                                           string statusCode)
        {
            // A Warning with a fixed title. The text does not say which feature was used.
            ErrorReport report = new ErrorReport(ErrorReportLevel.Warning,
                                                 "Unsupported capture feature.",
                                                 DateTime.Now,
                                                 statusCode);

            report.AddErrorInformation(new ErrorInformationText("The configuration of the capture uses a feature that is not currently supported."));

            return report;
        }
    }
}
