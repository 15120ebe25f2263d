/*
 * Builds user-facing error reports for status codes raised at capture, segment or packet level.
 * Each static method creates a critical-level ErrorReport stamped with the local time of the call.
 * It then appends one or more ErrorInformationText lines, whose wording depends on the
 * ErrorReportingLevel and on the segment and packet indices passed in. Most methods also pass the
 * raw status code string to the ErrorReport constructor, but a few leave it out. The methods share
 * no state, so they can be called in any order, and each call returns a new report.
 */
using System;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Every method except UnknownStatusCode takes the same four parameters (level, segment index,
    /// packet index, status code), so a caller can pick a factory for each status without changing
    /// the shape of the call.
    /// </summary>
    public static class GeneralErrorReport
    {
        /// <summary>
        /// Handles a numeric code that has no dedicated factory. The code is shown both in decimal
        /// and as hex; for example, Capture and 300 give "Capture error: 300 (0x012C).". No
        /// information text or status string is attached.
        /// </summary>
        public static ErrorReport UnknownStatusCode(ErrorReportingLevel reportLevel, int unknownCode)
        {
            // Any level other than Capture or Segment falls back to the word "Packet".
            string levelStr = "Packet";
            if (reportLevel == ErrorReportingLevel.Capture)
                levelStr = "Capture";
            else if (reportLevel == ErrorReportingLevel.Segment)
                levelStr = "Segment";
            // The format uses {1} twice, once as decimal and once with X4; X4 only sets a minimum
            // width, so a code wider than four hex digits prints more digits.
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError,
                string.Format("{0} error: {1} (0x{1:X4}).", levelStr, unknownCode),
                DateTime.Now);
            return retVal;
        }

        /// <summary>
        /// The message contains only the status code text. Neither the level nor the indices appear
        /// in it, and no information lines are added.
        /// </summary>
        public static ErrorReport IntenalError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError,
                string.Format("Internal error: {0}", statusCode),
                DateTime.Now);
            return retVal;
        }


        /// <summary>
        /// The packet-specific impact line is added only at Packet level and comes before the
        /// general memory line. A packet-level report therefore has two information lines, and a
        /// report at any other level has one.
        /// </summary>
        public static ErrorReport MemoryAllocationError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Insufficient memory.", DateTime.Now, statusCode);

            if (reportLevel == ErrorReportingLevel.Packet)
            {
                string impactStr = string.Format("Measurement results could not be generated for packet {0} in segment {1}.",
                    packetIndex, segmentIndex);
                ErrorInformationText infoText = new ErrorInformationText(impactStr);
                retVal.AddErrorInformation(infoText);
            }

            string info = "Not enough system memory was available in the instrument.";
            ErrorInformationText infoText2 = new ErrorInformationText(info);
            retVal.AddErrorInformation(infoText2);
            return retVal;
        }

        /// <summary>
        /// Only at Segment level does the report name the segment. At other levels it has just the
        /// headline and status code, with no information text.
        /// </summary>
        public static ErrorReport UnrecognizedSegmentType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Unrecognised segment.", DateTime.Now, statusCode);

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                string description = string.Format("The type of segment {0} is not currently supported.", segmentIndex);
                ErrorInformationText infoText = new ErrorInformationText(description);
                retVal.AddErrorInformation(infoText);
            }
            return retVal;
        }

        /// <summary>
        /// The description naming the packet and segment is added only at Packet level; at any
        /// other level the report has no information text.
        /// </summary>
        public static ErrorReport UnsupportedSamplingFrequency(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported sampling frequency.", DateTime.Now, statusCode);

            if (reportLevel == ErrorReportingLevel.Packet)
            {
                string description = string.Format("The measurement sampling frequency for packet {0} in segment {1} is not supported.",
                    packetIndex, segmentIndex);
                ErrorInformationText infoText = new ErrorInformationText(description);
                retVal.AddErrorInformation(infoText);
            }
            return retVal;
        }

        /// <summary>
        /// desc starts with the capture-wide wording and is replaced at Packet or Segment level, so
        /// exactly one information line is always added.
        /// </summary>
        public static ErrorReport InvalidSettings(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid settings.", DateTime.Now, statusCode);
            string desc = "The capture settings are invalid.";
            if (reportLevel == ErrorReportingLevel.Packet)
                desc = string.Format("The measurement settings used for packet {0} in segment {1} are invalid.", packetIndex, segmentIndex);
            else if (reportLevel == ErrorReportingLevel.Segment)
                desc = string.Format("The settings for segment {0} are invalid.", segmentIndex);

            ErrorInformationText infoText = new ErrorInformationText(desc);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Follows the same pattern as InvalidSettings: the capture wording is the default, it is
        /// replaced at Packet or Segment level, and one line is always added.
        /// </summary>
        public static ErrorReport UnrecognisedPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Unrecognised packet.", DateTime.Now, statusCode);

            string desc = "There was an unrecognised packet in the capture.";
            if (reportLevel == ErrorReportingLevel.Packet)
                desc = string.Format("The type of packet {0} in segment {1} was not recognised.", packetIndex, segmentIndex);
            else if (reportLevel == ErrorReportingLevel.Segment)
                desc = string.Format("There was an unrecognised packet in segment {0}", segmentIndex);

            ErrorInformationText infoText = new ErrorInformationText(desc);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Packet and Segment levels both describe a mismatch between the packet standard and the
        /// segment standard; any other level gets the generic sentence.
        /// </summary>
        public static ErrorReport InvalidWirelessStandard(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid wireless standard.", DateTime.Now, statusCode);
            string desc = "The wireless standard is invalid.";
            if (reportLevel == ErrorReportingLevel.Packet)
                desc = string.Format("The wireless standard of packet {0} in segment {1} is different to that defined for the segment.", packetIndex, segmentIndex);
            else if (reportLevel == ErrorReportingLevel.Segment)
                desc = string.Format("The packets in segment {0} are of a differenet wireless standard to the segment definition.", segmentIndex);

            ErrorInformationText infoText = new ErrorInformationText(desc);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// The shared prefix is completed with the packet, the segment or, at any other level, the
        /// capture. For example, Segment and 2 give "The measurement gate settings are invalid for
        /// segment 2."
        /// </summary>
        public static ErrorReport InvalidGateSettings(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid measurement gate settings.", DateTime.Now, statusCode);
            string desc = "The measurement gate settings are invalid for ";
            if (reportLevel == ErrorReportingLevel.Packet)
                desc += string.Format("packet {0} in segement {1}.", packetIndex, segmentIndex);
            else if (reportLevel == ErrorReportingLevel.Segment)
                desc += string.Format("segment {0}.", segmentIndex);
            else
                desc += "the capture.";

            ErrorInformationText infoText = new ErrorInformationText(desc);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Builds its sentence the same way as InvalidGateSettings, but with the offset prefix.
        /// </summary>
        public static ErrorReport InvalidGateOffset(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid measurement gate offset.", DateTime.Now, statusCode);
            string desc = "The measurement gate offset is invalid for ";
            if (reportLevel == ErrorReportingLevel.Packet)
                desc += string.Format("packet {0} in segment {1}.", packetIndex, segmentIndex);
            else if (reportLevel == ErrorReportingLevel.Segment)
                desc += string.Format("segment {0}.", segmentIndex);
            else
                desc += "the capture.";

            ErrorInformationText infoText = new ErrorInformationText(desc);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Only Segment level gets the plural segment wording. Packet and Capture levels both name
        /// a packet and a segment, so a caller at Capture level still needs meaningful indices. For
        /// Segment and 2 the line reads "The configuration for the packets in segment 2 have
        /// settings that are incompatible with the measurements being made."
        /// </summary>
        public static ErrorReport InvalidConfiguration(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid configuration.", DateTime.Now, statusCode);
            string desc = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
                desc = string.Format("packets in segment {0} have", segmentIndex);
            else
                desc = string.Format("packet {0} in segment {1} has", packetIndex, segmentIndex);
 
            string info = string.Format("The configuration for the {0} settings that are incompatible with the measurements being made.", desc);

            ErrorInformationText infoText = new ErrorInformationText(info);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Segment level names all packets in the segment, and every other level names a single
        /// packet. For example, Packet level with segment 1 and packet 4 gives "No results are
        /// available for the packet 4 in segment 1."
        /// </summary>
        public static ErrorReport NoResultsAvailable(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "No results available.", DateTime.Now, statusCode);
            string desc = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
                desc = string.Format("packets in segment {0}", segmentIndex);
            else
                desc = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);

            string info = string.Format("No results are available for the {0}.", desc);
            ErrorInformationText infoText = new ErrorInformationText(info);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// The level, the indices and the status code do not affect this report, and the status
        /// string is not passed to the constructor.
        /// </summary>
        public static ErrorReport NoSegments(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "No segments.", DateTime.Now);
            ErrorInformationText infoText = new ErrorInformationText("No segments have been defined or are enabled for the capture.");
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Always names segmentIndex whatever the level, and leaves the status code out of the
        /// report.
        /// </summary>
        public static ErrorReport SegmentConfigurationFailure(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid segment configuration", DateTime.Now);
            ErrorInformationText infoText = new ErrorInformationText(
                string.Format("The configuration of segment {0} is invalid.", segmentIndex));
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// The text is fixed at every level, and no status code is attached.
        /// </summary>
        public static ErrorReport CaptureTooLong(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Capture time is too long.", DateTime.Now);
            ErrorInformationText infoText = new ErrorInformationText("The total capture time required for the segments is too long.");
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// The capture-wide sentence is the default. Only Segment level names the segment, so
        /// Packet level also gets the capture wording.
        /// </summary>
        public static ErrorReport NoPackets(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "No packets found.", DateTime.Now, statusCode);
            string packetInfo = "No packets were found in the capture.";
            if (reportLevel == ErrorReportingLevel.Segment)
                packetInfo = string.Format("No packets were found in segment {0}", segmentIndex);
            ErrorInformationText infoText = new ErrorInformationText(packetInfo);

            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// The fragment ends in "are" or "is" so that the shared tail reads as one sentence.
        /// Segment level uses the plural form, and every other level names a packet.
        /// </summary>
        public static ErrorReport IncompatiblePacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Incompatible packet.", DateTime.Now, statusCode);

            string description = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
                description = string.Format("The packets in segment {0} are", segmentIndex);
            else
                description = string.Format("Packet {0} in segment {1} is", packetIndex, segmentIndex);

            string stdInfo = string.Format("{0} incompatible with the segment's wireless standard.", description);
            ErrorInformationText infoText = new ErrorInformationText(stdInfo);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Only segmentIndex is used in the text, whatever the level.
        /// </summary>
        public static ErrorReport NoCompositeMimoReferenceFile(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "No composite MIMO reference data.", DateTime.Now, statusCode);

            string infoStr = string.Format("The composite MIMO measurement for segment {0} could not be initiated because reference data has not been loaded.", segmentIndex);
            ErrorInformationText infoText = new ErrorInformationText(infoStr);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Adds three information lines in a fixed order: what failed for the segment, the likely
        /// cause, and then the suggested action.
        /// </summary>
        public static ErrorReport UnsupportedReferenceDataFormat(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported composite MIMO reference data format.", DateTime.Now, statusCode);

            string infoStr = string.Format("The data format of the composite MIMO reference for segment {0} is not supported.", segmentIndex);
            ErrorInformationText infoText = new ErrorInformationText(infoStr);
            retVal.AddErrorInformation(infoText);

            string reason = "The most likely reason for this error is that the reference data format is incompatible with the SRW Application firmware installed on the the instrument.";
            ErrorInformationText infoText2 = new ErrorInformationText(reason);
            retVal.AddErrorInformation(infoText2);

            string impact = "A firmware upgrade may be required.";
            ErrorInformationText infoText3 = new ErrorInformationText(impact);
            retVal.AddErrorInformation(infoText3);

            return retVal;
        }

        /// <summary>
        /// Adds two lines: which segment was given the reference data, and then the rule that such
        /// data needs a composite MIMO segment.
        /// </summary>
        public static ErrorReport NotACompositeMimoSegment(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "Composite MIMO reference data cannot be used.", DateTime.Now, statusCode);

            string infoStr = string.Format("Segment {0} is not a composite MIMO segment.", segmentIndex);
            ErrorInformationText infoText = new ErrorInformationText(infoStr);
            retVal.AddErrorInformation(infoText);

            string impact = "Composite MIMO reference data can only be used with a compsite MIMO segment.";
            ErrorInformationText infoText2 = new ErrorInformationText(impact);
            retVal.AddErrorInformation(infoText2);

            return retVal;
        }

        /// <summary>
        /// Reports a master segment that has no enabled slave segments, identified by segmentIndex
        /// alone.
        /// </summary>
        public static ErrorReport IllegalNumberOfMimoSegments(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "At least one slave segment is required.", DateTime.Now, statusCode);

            string infoStr = string.Format("Segment {0} is a MIMO master segment and has no slave segments enabled.", segmentIndex);
            ErrorInformationText infoText = new ErrorInformationText(infoStr);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }

        /// <summary>
        /// Names the segment whose standard lacks a license; neither the level nor the packet index
        /// is used.
        /// </summary>
        public static ErrorReport NoLicense(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "License required.", DateTime.Now, statusCode);

            string infoStr = string.Format("The license required for the wireless standard identified in segment {0} is not installed.", segmentIndex);
            ErrorInformationText infoText = new ErrorInformationText(infoStr);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }        


        /// <summary>
        /// Carries the status code and a single fixed support line, whatever the level and indices.
        /// </summary>
        public static ErrorReport IppOperationError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport retVal = new ErrorReport(ErrorReportLevel.CriticalError, "IPP operation error.", DateTime.Now, statusCode);

            string infoStr = "Please contact Rendalor Techical Support if this error persists.";
            ErrorInformationText infoText = new ErrorInformationText(infoStr);
            retVal.AddErrorInformation(infoText);
            return retVal;
        }
    }
}
