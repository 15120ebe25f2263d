using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Error report creator for Bluetooth measurements.
    /// </summary>
    public static class BluetoothMeasurementErrorReport
    {
        /// <summary>
        /// Creates an error report for a situation where it could not find P0 in the GFSK header.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport CouldNotFindP0InGfskHeader(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The report is always at CriticalError level, stamped with the local clock at the moment it
            // is built, and carries the caller's status code unchanged.
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "Could not find P0 in the GFSK header.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            // Any level other than Segment takes the per-packet branch, so packetIndex is only
            // read there and is ignored for segment-level reports.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // Segment 2 gives "the packets in segment 2", which reads as the object of the
                // sentence built below.
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                // Packet 1 in segment 0 gives "packet 1 in segment 0".
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            // A segment-level report for segment 2 reads "Failed to find P0 (beginning of packet
            // header) in the packets in segment 2."
            part0 = string.Format("Failed to find P0 (beginning of packet header) in {0}.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            // Text entries appear in the order they are added, so this hint always follows the
            // sentence that names the segment or packet.
            result.AddErrorInformation(new ErrorInformationText("This can indicate that the Bluetooth packet is badly constructed or that it is some other kind of packet, such as WLAN."));


            return result;
        }

        /// <summary>
        /// Creates an error report for a situation where a packet type set is incompatible with a measurement.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport IncompatiblePacketTypeForMeasurement(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The title is fixed; only the body text below varies with the level and indices.
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "Incompatible packet type for requested measurement.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            // Non-Segment levels fall to the per-packet wording, so packetIndex only matters
            // there.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            // Packet 3 in segment 1 reads "The Packet Type that has been set for packet 3 in
            // segment 1 is incompatible with one or more of the requested measurements."
            part0 = string.Format("The Packet Type that has been set for {0} is incompatible with one or more of the requested measurements.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            // This example entry is always added second, after the sentence that names the segment
            // or packet.
            result.AddErrorInformation(new ErrorInformationText("For example it is not possible to return an eye diagram measurement result if it is an EDR packet type."));


            return result;
        }

        /// <summary>
        /// Creates an error report for a situation where a power burst was not found.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport FailedToFindPowerBurst(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Only one text entry is added to this report, unlike the P0 and header reports, which
            // add a hint as well.
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "Failed to find power burst.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            // Segment 4 reads "Failed to find a power burst within the IQ data samples of the
            // packets in segment 4."
            part0 = string.Format("Failed to find a power burst within the IQ data samples of {0}.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            return result;
        }

        /// <summary>
        /// Creates an error report for a situation where the the GFSK header synchronisation failed.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport GFSKHeaderSynchronisationFailure(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // In this report the identifier is appended directly to the word "header", so its two
            // forms differ in their leading characters.
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "GFSK header synchronisation failure.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            // The identifier follows "header" with no space between them, so the segment form
            // starts with "s" to make the plural and the packet form starts with a space.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // Segment 3 gives "Failed to synchronize to the GFSK headers of the packets in
                // segment 3."
                errorIdentifier = string.Format("s of the packets in segment {0}", segmentIndex);
            }
            else
            {
                // Packet 1 in segment 0 gives "Failed to synchronize to the GFSK header packet 1
                // in segment 0." The leading space is required here.
                errorIdentifier = string.Format(" packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            part0 = string.Format("Failed to synchronize to the GFSK header{0}.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            // The two hint lines are added in this order, after the main sentence.
            result.AddErrorInformation(new ErrorInformationText("Header synchronisation occurred outside the expected bounds of the packet header."));
            result.AddErrorInformation(new ErrorInformationText("The packet may not be a Bluetooth packet or the packet’s Bluetooth address may not match the expected address."));


            return result;
        }
        
        /// <summary>
        /// Creates an error report for a situation where the the EDR packet type could not be decoded.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport FailedToDecodeEdrPacketType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "Failed to decode the EDR packet type.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // Segment 5 reads "The EDR packet type of the packets in segment 5 could not be
                // decoded."
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            part0 = string.Format("The EDR packet type of {0} could not be decoded.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));


            return result;
        }
        
        /// <summary>
        /// Creates an error report for a situation where the the EDR header could not be correlated.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport EdrHeaderCorrelationError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // As in the GFSK header report, the identifier here is glued onto "header", so each
            // form carries its own leading characters.
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "EDR header correlation error.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // Segment 3 gives "The EDR headers of the packets in segment 3 could not be
                // correlated."
                errorIdentifier = string.Format("s of the packets in segment {0}", segmentIndex);
            }
            else
            {
                // Packet 1 in segment 0 gives "The EDR header of packet 1 in segment 0 could not
                // be correlated." The leading space separates the identifier from "header".
                errorIdentifier = string.Format(" of packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            part0 = string.Format("The EDR header{0} could not be correlated.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            // This hint is always the second text entry.
            result.AddErrorInformation(new ErrorInformationText("Failed to find start of the EDR payload. This can indicate that the packet is not an EDR packet."));


            return result;
        }

        /// <summary>
        /// Creates an error report for a situation where there is an EDR payload length mismatch.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport EdrPayloadLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The title becomes "EDR payload length mismatch." The body text comes from the shared
            // builder.
            return PayloadLengthMismatch("EDR", reportLevel, segmentIndex, packetIndex, statusCode);
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is an EDR block length mismatch.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport EdrBlockLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "EDR block length mismatch.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            // Unlike the other reports, this wording names EDR packets explicitly.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("the EDR packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("EDR packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            // Packet 2 in segment 0 reads "The number of 50 µs blocks for EDR packet 2 in segment
            // 0 could not be computed."
            part0 = string.Format("The number of 50 µs blocks for {0} could not be computed.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            return result;
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is an invalid basic rate packet type.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BasicRateInvalidPacketType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The title becomes "Basic Rate invalid packet type." The same label is also reused
            // inside the body sentence.
            return InvalidPacketType("Basic Rate", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Creates an error report for a situation where there is a basic rate payload length mismatch.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BasicRatePayloadLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The title becomes "Basic Rate payload length mismatch."
            return PayloadLengthMismatch("Basic Rate", reportLevel, segmentIndex, packetIndex, statusCode);
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is an invalid basic rate carrier drift payload type.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BasicRateCarrierDriftInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The bit pattern is passed as plain text and is shown only in the closing "must be"
            // line of the report.
            return InvalidPayloadType("Basic Rate carrier drift", "10101010", reportLevel, segmentIndex, packetIndex, statusCode);
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is an invalid basic rate modulation index payload type.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BasicRateModulationIndexInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Either of two patterns is accepted, so both are listed in a single string joined by
            // "or".
            return InvalidPayloadType("Basic Rate modulation index", "10101010 or 11110000", reportLevel, segmentIndex, packetIndex, statusCode);
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is an invalid BLE packet type.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BleInvalidPacketType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The title becomes "BLE invalid packet type.", and the body ends with "is not a BLE
            // type."
            return InvalidPacketType("BLE", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Creates an error report for a situation where there is a BLE payload length mismatch.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BlePayloadLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The title becomes "BLE payload length mismatch."
            return PayloadLengthMismatch("BLE", reportLevel, segmentIndex, packetIndex, statusCode);
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is an invalid BLE carrier offset and drift payload type.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BleCarrierOffsetAndDriftInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The label and the pattern string are both copied verbatim into the report text.
            return InvalidPayloadType("BLE carrier offset and drift", "10101010", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Creates an error report for a situation where there is an invalid BLEC carrier offset and drift payload type.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BlecCarrierOffsetAndDriftInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // This label uses a different required pattern from the BLE carrier offset and drift
            // report above.
            return InvalidPayloadType("BLEC carrier offset and drift", "11110000", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Creates an error report for a situation where there is an invalid BLE modulation index payload type.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BleModulationIndexInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The label appears in both the title and the body sentence of the report.
            return InvalidPayloadType("BLE modulation index", "10101010 or 11110000", reportLevel, segmentIndex, packetIndex, statusCode);
        }
        
        /// <summary>
        /// Creates an error report for a situation where there are insufficient samples to compute the measurements.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport InsufficientSamples(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Segment 0 reads "The IQ data length is insufficient for analysis of the packets in
            // segment 0."
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "Insufficient samples.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            part0 = string.Format("The IQ data length is insufficient for analysis of {0}.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            // This hint always follows the sentence that names the segment or packet.
            result.AddErrorInformation(new ErrorInformationText("This could be caused by a packet fragment in the IQ data."));


            return result;
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is a limit checking error.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport LimitCheckingError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "Limit checking error.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            // Packet 4 in segment 2 reads "Could not perform limit checking on packet 4 in segment
            // 2 because of a numeric overflow."
            part0 = string.Format("Could not perform limit checking on {0} because of a numeric overflow.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            return result;
        }

        /// <summary>
        /// Creates an error report for a situation where there is a Bluetooth basic rate packet length mismatch.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BasicRatePacketLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Despite the packet-length title, the body text describes the payload length field in
            // the header.
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "Basic Rate packet length mismatch.", System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            // The identifier is appended to "header" with no space, so the segment form supplies
            // the plural "s".
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("s of the packets in segment {0}", segmentIndex);
            }
            else
            {
                // Packet 1 in segment 0 gives "...in the packet header of packet 1 in segment 0
                // does not match..." The leading space is needed here.
                errorIdentifier = string.Format(" of packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            part0 = string.Format("The payload length field in the packet header{0} does not match the actual length of the payload data.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));


            return result;
        }
        
        /// <summary>
        /// This is the shared builder for the EDR, Basic Rate and BLE payload mismatch reports.
        /// bluetoothRate is only used as the title prefix.
        /// </summary>
        static ErrorReport PayloadLengthMismatch(string bluetoothRate, ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, string.Format("{0} payload length mismatch.", bluetoothRate), System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            // Segment 1 reads "The Payload Length setting does not match that of the packets in
            // segment 1."
            part0 = string.Format("The Payload Length setting does not match that of {0}.", errorIdentifier);

            result.AddErrorInformation(new ErrorInformationText(part0));

            return result;
        }

        /// <summary>
        /// bluetoothRate appears twice, once in the title and once at the end of the body sentence,
        /// so it must read naturally in both places.
        /// </summary>
        static ErrorReport InvalidPacketType(string bluetoothRate, ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, string.Format("{0} invalid packet type.", bluetoothRate), System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            // Packet 0 in segment 3 with "BLE" reads "The Packet Type set for packet 0 in segment
            // 3 is not a BLE type."
            part0 = string.Format("The Packet Type set for {0} is not a {1} type.", errorIdentifier, bluetoothRate);

            result.AddErrorInformation(new ErrorInformationText(part0));

            return result;
        }

        /// <summary>
        /// measurement is used in both the title and the body. payloadType is used only in the
        /// final compliance line.
        /// </summary>
        static ErrorReport InvalidPayloadType(string measurement, string payloadType, ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, string.Format("{0} - invalid payload type.", measurement), System.DateTime.Now, statusCode);

            string errorIdentifier = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorIdentifier = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                errorIdentifier = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string part0 = string.Empty;

            // "BLE modulation index" with segment 1 reads "The Payload Type set for the packets in
            // segment 1 is invalid for making the BLE modulation index measurement."
            part0 = string.Format("The Payload Type set for {0} is invalid for making the {1} measurement.", errorIdentifier, measurement);

            result.AddErrorInformation(new ErrorInformationText(part0));

            // The compliance line is always the last text entry.
            result.AddErrorInformation(new ErrorInformationText(string.Format("To be compliant the payload type must be {0}.", payloadType)));


            return result;
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is a BLE CTE type mismatch.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BleCTETypeMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Only the title carries information in this report. The level and index parameters
            // are not read, and a single empty text entry is added.
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "CTE type mismatch.", System.DateTime.Now, statusCode);

            result.AddErrorInformation(new ErrorInformationText(""));

            return result;
        }
        
        /// <summary>
        /// Creates an error report for a situation where there is a BLE CTE length mismatch.
        /// </summary>
        /// <param name="reportLevel">Specifies whether the error message should be reported per
        /// segment or per packet.</param>
        /// <param name="segmentIndex">If reportLevel is per packet, specifies the segment
        /// containing the packet to be included in the report message.</param>
        /// <param name="packetIndex">If reportLevel is per packet, specifies the packet index which
        /// is to be included in the report message. The packet to be reported on will be in that
        /// position within segment referenced by segmentIndex when counting packets from the start
        /// of the segment.
        /// The index numbering starts from 0.</param>
        /// <param name="statusCode">The error report status code.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport BleCTELengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // This report follows the same shape as the CTE type report: a fixed title, unread
            // parameters and one empty text entry.
            ErrorReport result = new ErrorReport(ErrorReportLevel.CriticalError, "CTE length mismatch.", System.DateTime.Now, statusCode);

            result.AddErrorInformation(new ErrorInformationText(""));

            return result;
        }
    }
}
