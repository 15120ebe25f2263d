using System;
using System.Linq;

using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Builds one ErrorReport per DSSS packet-analysis fault. Every method returns a fresh report
    /// with severity CriticalError, stamped with the local time at the call, carrying the caller's status
    /// code unchanged. The reportLevel argument only changes the wording of the detail line:
    /// Segment names just the segment, any other level names the packet within the segment.
    /// </summary>
    public static class DsssMeasurementErrorReport
    {
        /// <summary>
        /// Create Error Report for Failed To Correlate Packet Header
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport FailedToCorrelatePacketHeader(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The summary text is fixed and does not depend on reportLevel. Only the detail line
            // added below names the segment or packet.
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Failed to correlate packet header.",
                DateTime.Now, statusCode);

            string levelString = string.Empty;
            // Any level other than Segment is worded as a single packet, so packetIndex is used
            // only on that branch. On the Segment branch it is ignored and may hold any value.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // The leading "s" turns "header" in the template below into "headers". For segment
                // 3 this gives "The headers for the packets in segment 3 could not be correlated."
                levelString = string.Format("s for the packets in segment {0}", segmentIndex);
            }
            else
            {
                // The leading space keeps "header" singular and separated from the rest. For
                // packet 5 in segment 2 this gives "The header for packet 5 in segment 2 could not
                // be correlated."
                levelString = string.Format(" for packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string topInformation = string.Empty;
            topInformation = string.Format("The header{0} could not be correlated.", levelString);

            // This is the only detail line. The report carries the summary and this one sentence.
            report.AddErrorInformation(new ErrorInformationText(topInformation));

            return report;
        }

        /// <summary>
        /// Create Error Report for Could Not Sync To Sof Delimiter
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport CouldNotSyncToSofDelimiter(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Could not synchronize to the Start of Frame delimiter.",
                DateTime.Now, statusCode);

            string levelString = string.Empty;
            // This follows the same split as the header report. Segment level names only the
            // segment, and every other level also names the packet.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // Both fragments start with text meant to follow the word "delimeter" directly,
                // with no space in the template. For segment 1 the segment form yields
                // "...delimeters for the packets in segment 1."
                levelString = string.Format("s for the packets in segment {0}", segmentIndex);
            }
            else
            {
                levelString = string.Format(" for packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string topInformation = string.Empty;
            // The final full stop comes from the template, so neither fragment may end with one.
            topInformation = string.Format("Could not synchronize to the Start of Frame delimeter{0}.", levelString);

            report.AddErrorInformation(new ErrorInformationText(topInformation));

            return report;
        }

        /// <summary>
        /// Create Error Report for EVM Analysis Length Error
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport EvmAnalysisLengthError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "User set EVM analysis length too long.",
                DateTime.Now, statusCode);

            string levelString = string.Empty;
            // From here on, the fragments are plain noun phrases without a leading "s" or space,
            // because these templates put "for " or "the " in front of the placeholder.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                levelString = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                levelString = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string topInformation = string.Empty;
            // For packet 4 in segment 0 this reads "The user set EVM analysis length for packet 4
            // in segment 0 is too long."
            topInformation = string.Format("The user set EVM analysis length for {0} is too long.", levelString);

            report.AddErrorInformation(new ErrorInformationText(topInformation));
            // This second line does not depend on the level and points the user at the setting to
            // change. The order of AddErrorInformation calls sets the order in which lines appear.
            report.AddErrorInformation(new ErrorInformationText("The length set in the EVM Anaylsis Settings for the Frequency/Modulation Measurements exceedsthe actual length available in the packet."));
            return report;
        }

        /// <summary>
        /// Create Error Report for Packet Crc Failure
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport PacketCrcFailure(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Packet CRC failure.",
                DateTime.Now, statusCode);

            string levelString = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                levelString = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                levelString = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string topInformation = string.Empty;
            // For segment 2 this reads "The CRC check for the packets in segment 2 failed." The
            // report says nothing about how many packets failed.
            topInformation = string.Format("The CRC check for {0} failed.", levelString);

            report.AddErrorInformation(new ErrorInformationText(topInformation));

            return report;
        }

        /// <summary>
        /// Create Error Report for Chip Clock Analysis Length Error
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport ChipClockAnalysisLengthError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "User set chip clock analysis length too long.",
                DateTime.Now, statusCode);

            string levelString = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                levelString = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                levelString = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string topInformation = string.Empty;
            topInformation = string.Format("The user set chip clock analysis length for {0} is too long.", levelString);

            report.AddErrorInformation(new ErrorInformationText(topInformation));
            // This has the same two-line layout as the EVM length report. The summary line comes
            // first, followed by a fixed hint about where the length is set.
            report.AddErrorInformation(new ErrorInformationText("The length set in the Chip Clock Anaylsis Settings for the Frequency/Modulation Measurements exceedsthe actual length available in the packet."));
            return report;
        }

        /// <summary>
        /// Create Error Report for Expected Packet Length Mismatch
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport ExpectedPacketLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Expected packet length mismatch.",
                DateTime.Now, statusCode);

            string levelString = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // The fragment here carries its own "header" wording because the template below
                // ends in "from the {0}". Packet level gives "...from the header of packet 1 in
                // segment 0 does not match...".
                levelString = string.Format("packet headers in segment {0}", segmentIndex);
            }
            else
            {
                levelString = string.Format("header of packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string topInformation = string.Empty;

            topInformation = string.Format("The packet length decoded from the {0} does not match the length of packet as determined by the analysis system.", levelString);

            report.AddErrorInformation(new ErrorInformationText(topInformation));

            return report;
        }

        /// <summary>
        /// Create Error Report for Invalid Setting
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Index of segment</param>
        /// <param name="packetIndex">Index of packet</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport InvalidConfigurationSetting(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport report = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid configuration setting.",
                DateTime.Now, statusCode);

            string levelString = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                levelString = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                levelString = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string topInformation = string.Empty;

            // A single settings fault is reported for the whole segment or packet. Which setting
            // is wrong is not named.
            topInformation = string.Format("One or more of the measurement settings for {0} is incorrect.", levelString);

            report.AddErrorInformation(new ErrorInformationText(topInformation));

            return report;
        }
    }
}
