/*
 * Builds the ErrorReport objects that describe measurement failures, with one static factory for
 * each kind of failure. Each factory creates a new report stamped with the local time from
 * DateTime.Now and a short message. Most factories also pass the caller's status code, and most
 * attach ErrorInformationText detail lines through AddErrorInformation. The ErrorReportingLevel
 * argument decides how specific a detail line is: Packet wording names the packet and segment
 * indices, Segment wording names only the segment, and other levels fall back to capture-wide text
 * where a method has such text. The factories share no state, so they can be called in any order.
 */
using System;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Stateless holder of the factories. Indices are printed exactly as they are passed, and no
    /// offset is applied to them.
    /// </summary>
    static class GeneralErrorReport
    {
        /// <summary>
        /// Builds a critical report from a raw numeric code rather than a status string. The text
        /// names the level and shows the code both in decimal and as at least four hex digits:
        /// Segment with 255 gives "Segment error: 255 (0x00FF).". A negative code prints the full
        /// two's-complement hex form, so -1 shows as 0xFFFFFFFF. The report gets no status code
        /// argument and no detail lines.
        /// </summary>
        public static ErrorReport UnknownStatusCode(
            ErrorReportingLevel reportLevel,
            int unknownCode
            )
        {
            // Check the report level
            var levelText = "Packet";
            // Packet is the default, so any level other than Capture or Segment is labelled
            // Packet.
            if (reportLevel == ErrorReportingLevel.Capture)
            {
                levelText = "Capture";
            }
            else if (reportLevel == ErrorReportingLevel.Segment)
            {
                levelText = "Segment";
            }

            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                string.Format("{0} error: {1} (0x{1:X4}).", levelText, unknownCode),
                DateTime.Now
                );

            return errorReport;
        }

        /// <summary>
        /// The status code goes into the message text itself as "Internal error: " followed by the
        /// code, and is not passed as a separate argument. A null code formats as empty text. The
        /// level and the indices do not change the result, and no detail lines are added.
        /// </summary>
        public static ErrorReport IntenalError(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                string.Format("Internal error: {0}", statusCode),
                DateTime.Now
                );

            return errorReport;
        }

        /// <summary>
        /// Of all the factories here, only this one raises a Warning; every other factory raises a
        /// CriticalError. At Packet level the report carries two detail lines in this order: first
        /// the packet and segment line, then the memory line. At any other level it carries only
        /// the memory line.
        /// </summary>
        public static ErrorReport MemoryAllocationError(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.Warning,
                "Insufficient memory.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            if (reportLevel == ErrorReportingLevel.Packet)
            {
                // The format arguments are packet first and segment second, which matches the {0}
                // and {1} order in the text.
                var errorMessage = string.Format(
                    "Measurement results could not be generated for packet {0} in segment {1}.",
                    packetIndex, segmentIndex
                    );
                var errorInformation = new ErrorInformationText(errorMessage);
                errorReport.AddErrorInformation(errorInformation);
            }

            // Add the remedial actions
            var remedialixed = "Not enough system memory was available in the instrument.";
            // This line is added at every level, after any packet line.
            var remedialItem = new ErrorInformationText(remedialixed);
            errorReport.AddErrorInformation(remedialItem);

            return errorReport;
        }

        /// <summary>
        /// A detail line is added only at Segment level. At Packet or Capture level the report
        /// holds the status code but no detail lines.
        /// </summary>
        public static ErrorReport UnrecognizedSegmentType(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Unrecognised segment.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // For segment 3 this gives "The type of segment 3 is not currently supported.".
                var errorMessage = string.Format(
                    "The type of segment {0} is not currently supported.",
                    segmentIndex
                    );

                var errorInformation = new ErrorInformationText(errorMessage);
                errorReport.AddErrorInformation(errorInformation);
            }

            return errorReport;
        }

        /// <summary>
        /// A detail line is added only at Packet level. For packet 3 in segment 1 it reads "The
        /// measurement sampling frequency for packet 3 in segment 1 is not supported.". Other
        /// levels get no detail lines.
        /// </summary>
        public static ErrorReport UnsupportedSamplingFrequency(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Unsupported sampling frequency.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            if (reportLevel == ErrorReportingLevel.Packet)
            {
                var errorMessage = string.Format(
                    "The measurement sampling frequency for packet {0} in segment {1} is not supported.",
                    packetIndex, segmentIndex
                    );

                var errorInformation = new ErrorInformationText(errorMessage);
                errorReport.AddErrorInformation(errorInformation);
            }

            return errorReport;
        }

        /// <summary>
        /// This factory always adds exactly one detail line. The capture-wide sentence is the
        /// default, and it is replaced only for Packet or Segment level.
        /// </summary>
        public static ErrorReport InvalidSettings(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Invalid settings.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            string errorMessage = "The capture settings are invalid.";
            if (reportLevel == ErrorReportingLevel.Packet)
            {
                errorMessage = string.Format(
                    "The measurement settings used for packet {0} in segment {1} are invalid.",
                    packetIndex, segmentIndex
                    );
            }
            else if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessage = string.Format(
                    "The settings for segment {0} are invalid.",
                    segmentIndex
                    );
            }

            var errorInformation = new ErrorInformationText(errorMessage);
            errorReport.AddErrorInformation(errorInformation);
            return errorReport;
        }

        /// <summary>
        /// This factory follows the same pattern as InvalidSettings and always adds one detail
        /// line. Packet text names both indices, Segment text names the segment, and any other
        /// level keeps the capture sentence.
        /// </summary>
        public static ErrorReport UnrecognisedPacket(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Unrecognised packet.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            string errorMessage = "There was an unrecognised packet in the capture.";
            if (reportLevel == ErrorReportingLevel.Packet)
            {
                errorMessage = string.Format(
                    "The type of packet {0} in segment {1} was not recognised.",
                    packetIndex, segmentIndex
                    );
            }
            else if (reportLevel == ErrorReportingLevel.Segment)
            {
                // For segment 2 this reads "There was an unrecognised packet in segment 2", with
                // no closing full stop.
                errorMessage = string.Format(
                    "There was an unrecognised packet in segment {0}",
                    segmentIndex
                    );
            }

            var errorInformation = new ErrorInformationText(errorMessage);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// This factory always adds one detail line. At Packet level the line says the packet's
        /// standard differs from its segment's definition. At Segment level it says the same of all
        /// the segment's packets. Any other level gets the generic sentence.
        /// </summary>
        public static ErrorReport InvalidWirelessStandard(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Invalid wireless standard.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            string errorMessage = "The wireless standard is invalid.";
            if (reportLevel == ErrorReportingLevel.Packet)
            {
                errorMessage = string.Format(
                    "The wireless standard of packet {0} in segment {1} is different to that defined for the segment.",
                    packetIndex, segmentIndex
                    );
            }
            else if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessage = string.Format(
                    "The packets in segment {0} are of a differenet wireless standard to the segment definition.",
                    segmentIndex
                    );
            }

            var errorInformation = new ErrorInformationText(errorMessage);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// The single detail line is built by appending a target to a shared prefix. Segment 2
        /// gives "The measurement gate settings are invalid for segment 2.". Levels other than
        /// Packet and Segment end with "the capture.", so the line is always a complete sentence.
        /// </summary>
        public static ErrorReport InvalidGateSettings(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Invalid measurement gate settings.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            var errorMessage = "The measurement gate settings are invalid for ";
            if (reportLevel == ErrorReportingLevel.Packet)
            {
                errorMessage += string.Format(
                    "packet {0} in segement {1}.",
                    packetIndex, segmentIndex
                    );
            }
            else if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessage += string.Format(
                    "segment {0}.",
                    segmentIndex
                    );
            }
            else
            {
                errorMessage += "the capture.";
            }

            var errorInformation = new ErrorInformationText(errorMessage);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// This factory has the same shape as InvalidGateSettings. Packet 0 in segment 1 gives "The
        /// measurement gate offset is invalid for packet 0 in segment 1.", and levels other than
        /// Packet and Segment end with "the capture.".
        /// </summary>
        public static ErrorReport InvalidGateOffset(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Invalid measurement gate offset.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            var errorMessage = "The measurement gate offset is invalid for ";
            if (reportLevel == ErrorReportingLevel.Packet)
            {
                errorMessage += string.Format(
                    "packet {0} in segment {1}.",
                    packetIndex, segmentIndex
                    );
            }
            else if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessage += string.Format(
                    "segment {0}.",
                    segmentIndex
                    );
            }
            else
            {
                errorMessage += "the capture.";
            }

            var errorInformation = new ErrorInformationText(errorMessage);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// Only Segment level gets the plural wording. Packet, Capture and any other level use the
        /// packet-and-segment wording, so both indices are always printed. Segment 2 gives "The
        /// configuration for the packets in segment 2 have settings that are incompatible with the
        /// measurements being made.".
        /// </summary>
        public static ErrorReport InvalidConfiguration(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Invalid configuration.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            string errorMessage = string.Empty;
            // The empty starting value is always overwritten, because one of the two branches
            // always runs.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessage = string.Format(
                    "packets in segment {0} have",
                    segmentIndex
                    );
            }
            else
                errorMessage = string.Format(
                    "packet {0} in segment {1} has",
                    packetIndex, segmentIndex
                    );

            // Add the description
            var description = string.Format(
                "The configuration for the {0} settings that are incompatible with the measurements being made.",
                errorMessage
                );

            var errorInformation = new ErrorInformationText(description);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// This factory builds its text the same way as InvalidConfiguration. Only Segment level is
        /// plural, so packet 5 in segment 0 at any other level gives "No results are available for
        /// the packet 5 in segment 0.".
        /// </summary>
        public static ErrorReport NoResultsAvailable(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            // Create the error report
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "No results available.",
                DateTime.Now,
                statusCode
                );

            // Add the packet information
            string errorMessage = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessage = string.Format(
                    "packets in segment {0}",
                    segmentIndex
                    );
            }
            else
                errorMessage = string.Format(
                    "packet {0} in segment {1}",
                    packetIndex, segmentIndex
                    );

            // Add the description
            var description = string.Format(
                "No results are available for the {0}.",
                errorMessage
                );

            var errorInformation = new ErrorInformationText(description);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// The report covers the whole capture and has a fixed detail line. The status code is not
        /// passed to the report, and the level and indices have no effect.
        /// </summary>
        public static ErrorReport NoSegments(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "No segments.",
                DateTime.Now
                );

            // Add the description
            var description = "No segments have been defined or are enabled for the capture.";
            var errorInformation = new ErrorInformationText(description);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// The segment is named whatever the level. Like NoSegments and CaptureTooLong, this report
        /// is built without the status code argument.
        /// </summary>
        public static ErrorReport SegmentConfigurationFailure(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Invalid segment configuration",
                DateTime.Now
                );

            // Add the description
            var description = string.Format(
                "The configuration of segment {0} is invalid.",
                segmentIndex
                );
            var errorInformation = new ErrorInformationText(description);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// The report has a fixed message and a fixed detail line. No status code is passed, and
        /// the level and indices do not affect the text.
        /// </summary>
        public static ErrorReport CaptureTooLong(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Capture time is too long.",
                DateTime.Now
                );

            // Add the description
            var description = "The total capture time required for the segments is too long.";

            var errorInformation = new ErrorInformationText(description);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// Only Segment level narrows the text. Packet and Capture both get the capture-wide
        /// sentence, so a packet index never appears in it.
        /// </summary>
        public static ErrorReport NoPackets(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "No packets found.",
                DateTime.Now,
                statusCode
                );

            // Add the description
            string description = "No packets were found in the capture.";
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                description = string.Format(
                    "No packets were found in segment {0}",
                    segmentIndex
                    );
            }

            var errorInformation = new ErrorInformationText(description);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// Segment level takes a plural subject and every other level a singular one. Packet 1 in
        /// segment 0 gives "Packet 1 in segment 0 is incompatible with the segment's wireless
        /// standard.".
        /// </summary>
        public static ErrorReport IncompatiblePacket(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Incompatible packet.",
                DateTime.Now,
                statusCode
                );

            string packet = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                packet = string.Format(
                    "The packets in segment {0} are",
                    segmentIndex
                    );
            }
            else
                packet = string.Format(
                    "Packet {0} in segment {1} is",
                    packetIndex, segmentIndex
                    );
            // Add the description
            var description = string.Format(
                "{0} incompatible with the segment's wireless standard.",
                packet);

            var errorInformation = new ErrorInformationText(description);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// The detail line is fixed whatever the level, and the status code is still attached to
        /// the report.
        /// </summary>
        public static ErrorReport NoCompositeMimoReferenceFile(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "No composite MIMO reference data.",
                DateTime.Now,
                statusCode
                );

            // Add the description
            var description = "The composite MIMO measurement could not be initiated because reference data has not been loaded.";

            var errorInformation = new ErrorInformationText(description);
            errorReport.AddErrorInformation(errorInformation);

            return errorReport;
        }

        /// <summary>
        /// The report carries the status code and one fixed remedial line, with no level-specific
        /// detail.
        /// </summary>
        public static ErrorReport IppOperationError(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode
            )
        {
            var errorReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "IPP operation error.",
                DateTime.Now,
                statusCode
                );

            // Add the remedial actions
            var remedialixed = "Please contact Rendalor Techical Support if this error persists.";
            var remedialItem = new ErrorInformationText(remedialixed);
            errorReport.AddErrorInformation(remedialItem);

            return errorReport;
        }
    }
}
