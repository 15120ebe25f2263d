namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Rendalor.SELNOVAN.CombiView.ErrorReporting;
    using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// The purpose of this class is to construct commonly used error reports for the Bluetooth Tx Test.
    /// </summary>
    internal static class BluetoothMeasurementErrorReport
    {
        /// <summary>
        /// Constructs the Could Not Find P0 In The GFSK Header Error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The GFSK header packet that has been detected in the current segment which the P0 error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport CouldNotFindP0InGfskHeader(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Every report built in this class is a Warning stamped with local time at the moment
            // of construction. The status code is passed through unchanged.
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "Could not find P0 in the GFSK header.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            // Only the Segment level gives the segment-wide wording, and packetIndex is then
            // ignored; every other level names the packet. Indices are printed exactly as passed,
            // with no offset added. For segment 2 and packet 5 the text is "the packets in segment
            // 2" or "packet 5 in segment 2".
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("Failed to find P0 (beginning of packet header) in {0}.", reportText);
            // The location sentence is added first and the general hint second, so the information
            // entries keep that order in the report.
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            error.AddErrorInformation(new ErrorInformationText("This can indicate that the Bluetooth packet is badly constructed or that it is some other kind of packet, such as WLAN."));
            return error;
        }

        /// <summary>
        /// Constructs the Incompatible Packet Type For Measurement Error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index the GFSK header has been detected in.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport IncompatiblePacketTypeForMeasurement(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "Incompatible packet type for requested measurement.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("The Packet Type that has been set for {0} is incompatible with one or more of the requested measurements.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            // This example sentence is fixed text and is added whatever packet type was actually
            // set.
            error.AddErrorInformation(new ErrorInformationText("For example it is not possible to return an eye diagram measurement result if it is an EDR packet type."));

            return error;
        }

        /// <summary>
        /// Constructs the Failed To Find Power Burst Error Report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The GFSK header packet that has been detected in the current segment which the power burst could not be found.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport FailedToFindPowerBurst(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "Failed to find power burst.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            // This report has a single information entry and no hint line.
            errorInformation = string.Format("Failed to find a power burst within the IQ data samples of {0}.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            return error;
        }

        /// <summary>
        /// Constructs the error report GFSK Header Synchronisation failure.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The GFSK header packet that has been detected in the current segment where the header synchronisation failure occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport GFSKHeaderSynchronisationFailure(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "GFSK header synchronisation failure.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            // These fragments start with "s" or a space because they are appended directly after
            // "header" with no separator. Segment 3 gives "Failed to synchronize to the GFSK
            // headers of the packets in segment 3."; packet 1 in segment 3 gives "Failed to
            // synchronize to the GFSK header packet 1 in segment 3."
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("s of the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format(" packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            // If this format string changes, keep the leading "s" or space in the fragments above,
            // or the words run together.
            errorInformation = string.Format("Failed to synchronize to the GFSK header{0}.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));
            // The two hint lines always follow the location sentence, in this order.
            error.AddErrorInformation(new ErrorInformationText("Header synchronisation occurred outside the expected bounds of the packet header."));
            error.AddErrorInformation(new ErrorInformationText("The packet may not be a Bluetooth packet or the packet’s Bluetooth address may not match the expected address."));

            return error;
        }

        /// <summary>
        /// Constructs the Failed To Decode EDR Packet Type(s) error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The GFSK header packet that has been detected in the current segment where the EDR packet type could not be decoded.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport FailedToDecodeEdrPacketType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "Failed to decode the EDR packet type.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("The EDR packet type of {0} could not be decoded.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            return error;
        }

        /// <summary>
        /// Constructs the EDR Header Correlation Error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the packet that has been detected in the current segment which the correlation error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport EdrHeaderCorrelationError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "EDR header correlation error.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            // As in the header synchronisation report, the fragment is joined straight onto
            // "header". Segment 0 reads "The EDR headers of the packets in segment 0 could not be
            // correlated."; packet 2 reads "The EDR header of packet 2 in segment 0 could not be
            // correlated."
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("s of the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format(" of packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("The EDR header{0} could not be correlated.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));
            error.AddErrorInformation(new ErrorInformationText("Failed to find start of the EDR payload. This can indicate that the packet is not an EDR packet."));

            return error;
        }

        /// <summary>
        /// Constructs the EDR Payload Length Mismatch error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the GFSK header packet that has been detected in the current segment which the EDR header correlation error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport EdrPayloadLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Shares its body text with the Basic Rate and BLE variants; only the rate name in the
            // title differs, giving "EDR payload length mismatch."
            return BluetoothMeasurementErrorReport.PayloadLengthMismatch("EDR", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Constructs the EDR Block Length Mismatch error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the EDR header packet that has been detected in the current segment which the EDR Block Length Mismatch occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mismatch", Justification = "This spelling is correct.")]
        public static ErrorReport EdrBlockLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "EDR block length mismatch.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            // Both branches here say "EDR packets", unlike the generic wording the other builders
            // use.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the EDR packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("EDR packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            // The 50 µs figure is fixed text in the message, not a value computed or checked here.
            errorInformation = string.Format("The number of 50 µs blocks for {0} could not be computed.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            return error;
        }

        /// <summary>
        /// Constructs the Basic Rate Invalid Packet Type error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the GFSK header has been detected in.</param>
        /// <param name="packetIndex">The GFSK header packet index which the Basic Rate Invalid Packet Type occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport BasicRateInvalidPacketType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The rate name appears both in the title ("Basic Rate invalid packet type.") and
            // after "a" in the body ("is not a Basic Rate type."), so it has to read naturally in
            // both places.
            return BluetoothMeasurementErrorReport.InvalidPacketType("Basic Rate", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Constructs the Basic Rate Mismatch Payload Length error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the GFSK header packet that has been detected in the current segment which the mismatch payload length warning error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mismatch", Justification = "This spelling is correct.")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mismatched", Justification = "This spelling is correct.")]
        public static ErrorReport BasicRatePayloadLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            return BluetoothMeasurementErrorReport.PayloadLengthMismatch("Basic Rate", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Constructs the Basic Rate Carrier Drift Invalid Payload Type error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The GFSK header packet that has been detected in the current segment which the Basic Rate Carrier Drift Invalid Payload Type error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport BasicRateCarrierDriftInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The payload pattern string is inserted verbatim after "must be", so the user sees it
            // exactly as written here.
            return BluetoothMeasurementErrorReport.InvalidPayloadType("Basic Rate carrier drift", "10101010", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Constructs the Basic Rate Modulation Index Invalid Payload Type error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the GFSK header packet that has been detected in the current segment which the Basic Rate Modulation Index Invalid Payload Type error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mismatch", Justification = "This spelling is correct.")]
        public static ErrorReport BasicRateModulationIndexInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Passing both patterns as one string lets a single sentence list the alternatives:
            // "To be compliant the payload type must be 10101010 or 11110000."
            return BluetoothMeasurementErrorReport.InvalidPayloadType(
                            "Basic Rate modulation index", 
                            "10101010 or 11110000", 
                            reportLevel, 
                            segmentIndex, 
                            packetIndex, 
                            statusCode);
        }

        /// <summary>
        /// Constructs the BLE Invalid Packet Type error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the GFSK header packet that has been detected in the current segment which the BLE Invalid Packet Type error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport BleInvalidPacketType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            return BluetoothMeasurementErrorReport.InvalidPacketType("BLE", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Constructs the BLE Payload Mismatch Length error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the GFSK header packet that has been detected in the current segment which the BluePayload Mismatch Length error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mismatch", Justification = "This spelling is correct.")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mismatched", Justification = "This spelling is correct.")]
        public static ErrorReport BlePayloadLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            return BluetoothMeasurementErrorReport.PayloadLengthMismatch("BLE", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Constructs the BLE Carrier Drift Invalid Payload Type error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the GFSK header packet that has been detected in the current segment which the BLE Carrier Drift Invalid Payload Type error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport BleCarrierOffsetAndDriftInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The measurement name feeds the title, "BLE carrier offset and drift - invalid
            // payload type.", and is repeated in the body sentence.
            return BluetoothMeasurementErrorReport.InvalidPayloadType("BLE carrier offset and drift", "10101010", reportLevel, segmentIndex, packetIndex, statusCode);
        }

        /// <summary>
        /// Constructs the BLE Modulation Index Invalid Payload Type error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index the header has been detected in.</param>
        /// <param name="packetIndex">The packet index of the GFSK header packet that has been detected in the current segment which the BLE Modulation Index Invalid Payload Type error occurred.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mismatch", Justification = "This spelling is correct.")]
        public static ErrorReport BleModulationIndexInvalidPayloadType(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            return BluetoothMeasurementErrorReport.InvalidPayloadType(
                            "BLE modulation index", 
                            "10101010 or 11110000", 
                            reportLevel, 
                            segmentIndex, 
                            packetIndex, 
                            statusCode);
        }

        /// <summary>
        /// Constructs the Insufficient Samples error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index of the current segment in question.</param>
        /// <param name="packetIndex">The packet index of the current segment in question.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport InsufficientSamples(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "Insufficient samples.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("The IQ data length is insufficient for analysis of {0}.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));
            // The hint line is added after the location sentence.
            error.AddErrorInformation(new ErrorInformationText("This could be caused by a packet fragment in the IQ data."));
            return error;
        }

        /// <summary>
        /// Constructs the Limit Checking error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index of the current segment in question.</param>
        /// <param name="packetIndex">The packet index of the current segment in question.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        public static ErrorReport LimitCheckingError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "Limit checking error.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            // The overflow cause is fixed text; this builder does not receive or check the value
            // that overflowed.
            errorInformation = string.Format("Could not perform limit checking on {0} because of a numeric overflow.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));
            return error;
        }

        /// <summary>
        /// Constructs the Basic Rate packet length mismatch error report.
        /// </summary>
        /// <param name="reportLevel">The reporting level.</param>
        /// <param name="segmentIndex">The segment index of the current segment in question.</param>
        /// <param name="packetIndex">The packet index of the current segment in question.</param>
        /// <param name="statusCode">The status code to assign to the error report.</param>
        /// <returns>Returns the constructed error report.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Mismatch", Justification = "This spelling is correct.")]
        public static ErrorReport BasicRatePacketLengthMismatch(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, "Basic Rate packet length mismatch.", DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // The fragment is joined onto "header" again. Segment 4 gives "The payload length
                // field in the packet headers of the packets in segment 4 does not match...";
                // packet 1 gives "...packet header of packet 1 in segment 4 does not match...".
                reportText = string.Format("s of the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format(" of packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("The payload length field in the packet header{0} does not match the actual length of the payload data.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            return error;
        }

        /// <summary>
        /// Shared by the EDR, Basic Rate and BLE payload length builders. bluetoothRate changes
        /// only the title; the body sentence is the same for all three.
        /// </summary>
        private static ErrorReport PayloadLengthMismatch(string bluetoothRate, ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, string.Format("{0} payload length mismatch.", bluetoothRate), DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("The Payload Length setting does not match that of {0}.", reportText);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            return error;
        }

        /// <summary>
        /// Shared by the Basic Rate and BLE invalid packet type builders. bluetoothRate is used in
        /// both the title and the body.
        /// </summary>
        private static ErrorReport InvalidPacketType(string bluetoothRate, ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, string.Format("{0} invalid packet type.", bluetoothRate), DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("The Packet Type set for {0} is not a {1} type.", reportText, bluetoothRate);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            return error;
        }

        /// <summary>
        /// Shared by the four invalid payload type builders. measurement goes into the title and
        /// the body sentence; payloadType goes only into the final compliance line.
        /// </summary>
        private static ErrorReport InvalidPayloadType(
            string measurement, 
            string payloadType, 
            ErrorReportingLevel reportLevel, 
            int segmentIndex, 
            int packetIndex,
            string statusCode)
        {
            ErrorReport error = new ErrorReport(ErrorReportLevel.Warning, string.Format("{0} - invalid payload type.", measurement), DateTime.Now, statusCode);

            string reportText = string.Empty;

            if (reportLevel == ErrorReportingLevel.Segment)
            {
                reportText = string.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                reportText = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorInformation = string.Empty;
            errorInformation = string.Format("The Payload Type set for {0} is invalid for making the {1} measurement.", reportText, measurement);
            error.AddErrorInformation(new ErrorInformationText(errorInformation));

            // The compliance line is always the last entry, after the location sentence.
            error.AddErrorInformation(new ErrorInformationText(string.Format("To be compliant the payload type must be {0}.", payloadType)));

            return error;
        }
    }
}
