/*
 * Builds ErrorReport objects for OFDM measurement failures, with one static factory per failure
 * kind: general packet decoding, MIMO, composite MIMO, 802.11ah, 80+80 pairing and 802.11ax cases.
 * Each factory creates a report with a fixed title, the current local time and the caller's
 * statusCode, then adds one or more ErrorInformationText detail lines in sequence. Most factories
 * choose between a segment-wide and a per-packet sentence by testing reportLevel against
 * ErrorReportingLevel.Segment, so every other level gets the per-packet sentence. The class holds
 * no state, so calls are independent and each one returns a new report.
 */
using System;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    public static class OfdmMeasurementErrorReport
    {
        #region Packet Error Reports

        /// <summary>
        /// Every report built here has ErrorReportLevel.CriticalError. statusCode is passed through
        /// unchanged so the instrument code stays attached to the report.
        /// </summary>
        public static ErrorReport PacketSynchronisationError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // DateTime.Now is read when the report is constructed, before any detail text is
            // attached, so the timestamp is the local time at which this factory ran.
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Could not synchronize to OFDM packet.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            // Only the Segment level selects the segment-wide sentence, which uses segmentIndex
            // alone. Every other ErrorReportingLevel value falls through to the else branch, which
            // names both indices.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("The measurement system could not synchonize to any of the OFDM packets in segment {0}.", segmentIndex);
            }
            else
            {
                // The format places packetIndex before segmentIndex. For example, packetIndex 5
                // and segmentIndex 2 produce a sentence ending "OFDM packet 5 in segment 2."
                errorMessageStr = string.Format("The measurement system could not synchronize to OFDM packet {0} in segment {1}.", packetIndex, segmentIndex);
            }
            // The sentence chosen above becomes the only detail line of this report.
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Uses the same segment/packet choice as the synchronisation report, then adds a second
        /// fixed line that gives an example of a disallowed setting combination.
        /// </summary>
        public static ErrorReport InvalidSetting(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid OFDM measurement setting.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("An OFDM measurement setting in segment {0} is invalid.", segmentIndex);
            }
            else
            {
                errorMessageStr = string.Format("An OFDM measurement setting for packet {0} in segment {1} is invalid.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));
            // This example line is added after the location sentence at both reporting levels, so
            // the report always carries two detail lines.
            errorReport.AddErrorInformation(new ErrorInformationText("For example, a short guard interval is not allowed with Greenfield."));

            return errorReport;
        }

        /// <summary>
        /// Unlike the factories above, this one builds only a location phrase per level and inserts
        /// it into one shared sentence, so the list of recognised bandwidths reads the same at both
        /// levels.
        /// </summary>
        public static ErrorReport BandwidthDetectorFailed(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "OFDM bandwidth detector failed.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                // For example, level Segment with segmentIndex 3 gives a final sentence ending
                // "for any packet in segment 3."
                locationStr = string.Format("any packet in segment {0}", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1}.", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            // Placeholder {0} receives the whole location phrase built above, not an index. The
            // sentence itself is fixed apart from that phrase.
            errorMessageStr = string.Format("The system failed to recognize the OFDM signal bandwidth as 20 MHz, 40 MHz, 80MHz or 160 MHz for {0}.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// At Segment level the sentence covers all packets of the segment. At any other level it
        /// names packetIndex first, then segmentIndex. There is one detail line in either case.
        /// </summary>
        public static ErrorReport PacketHeaderDetectionFailed(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "OFDM packet header detection failed.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("No headers could be detected for any of the OFDM packets in segment {0}", segmentIndex);
            }
            else
            {
                errorMessageStr = string.Format("The header for OFDM packet {0} in segment {1} could not be detected.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Reports an L-SIG parity failure with the usual split: segment-wide wording when
        /// reportLevel is Segment, per-packet wording otherwise, and a single detail line.
        /// </summary>
        public static ErrorReport LSigParityCheckFailed(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "OFDM packet L-SIG parity check failed.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("The L-SIG parity check failed for the OFDM packets in segment {0}", segmentIndex);
            }
            else
            {
                // Example: packetIndex 0, segmentIndex 1 gives "The L-SIG parity check for OFDM
                // packet 0 in segment 1 failed."
                errorMessageStr = string.Format("The L-SIG parity check for OFDM packet {0} in segment {1} failed.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// The segment-wide sentence speaks of the rates of all packets in the segment. The
        /// per-packet sentence speaks of one packet's rate. Only one of them is added.
        /// </summary>
        public static ErrorReport UnknownDataRate(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "OFDM packet data rate could not be determined.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("The date rates of the OFDM packets in segment {0} could not be determined.", segmentIndex);
            }
            else
            {
                errorMessageStr = string.Format("The data rate of OFDM packet {0} in segment {1} could not be determined.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// HT-SIG CRC failure report. The structure matches the VHT-SIG factory below, and only the
        /// title and the sentence text differ.
        /// </summary>
        public static ErrorReport HtSigCrcCheckFailed(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "OFDM packet HT-SIG CRC check failed.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("The HT-SIG CRC check failed for the OFDM packets in segment {0}.", segmentIndex);
            }
            else
            {
                errorMessageStr = string.Format("The HT-SIG CRC check for OFDM packet {0} in segment {1} failed.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// VHT-SIG counterpart of the HT-SIG report above. Segment level uses segmentIndex only,
        /// and other levels use packetIndex then segmentIndex.
        /// </summary>
        public static ErrorReport VhtSigCrcCheckFailed(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "OFDM packet VHT-SIG CRC check failed.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("The VHT-SIG CRC check failed for the OFDM packets in segment {0}.", segmentIndex);
            }
            else
            {
                errorMessageStr = string.Format("The VHT-SIG CRC check for OFDM packet {0} in segment {1} failed.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// After the location sentence, a fixed second line explains the condition: the header
        /// marks an HT packet while the measured bandwidth is neither 20 MHz nor 40 MHz.
        /// </summary>
        public static ErrorReport UnknownHtBandwidth(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unknown HT bandwidth for OFDM packet.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("The HT bandwidth of the OFDM packets in segment {0} is unknown.", segmentIndex);
            }
            else
            {
                errorMessageStr = string.Format("The HT bandwidth of OFDM packet {0} in segment {1} is unknown.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));
            errorReport.AddErrorInformation(new ErrorInformationText("The packet header indicates that it is an HT packet, but the measured signal bandwidth is other than 20 MHz or 40 MHz."));

            return errorReport;
        }

        /// <summary>
        /// Builds a location phrase and drops it into one shared sentence about the MCS index. The
        /// phrase is plural ("packets") at Segment level and singular otherwise.
        /// </summary>
        public static ErrorReport Unsupported80211nPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported 802.11n packet.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                locationStr = string.Format("packets in segment {0}", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            // Example: level Packet, packetIndex 4, segmentIndex 1 gives "The MCS index of the
            // 802.11n packet 4 in segment 1 is unsupported."
            errorMessageStr = string.Format("The MCS index of the 802.11n {0} is unsupported.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Same phrase-building pattern as the 802.11n report. The shared sentence states the
        /// condition as more than four MIMO spatial streams.
        /// </summary>
        public static ErrorReport Unsupported80211acPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported 802.11ac packet.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                locationStr = string.Format("packets in segment {0}", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            errorMessageStr = string.Format("The number of MIMO spatial streams for the 802.11ac {0} is greater than four.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// The location phrase carries its own verb ("are" for the segment form, "is" for the
        /// packet form), so the shared sentence agrees in number at both levels.
        /// </summary>
        public static ErrorReport Invalid80211nPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid 802.11n packet.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                locationStr = string.Format("packets in segment {0} are", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1} is", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            // Example: level Segment, segmentIndex 2 gives "The 802.11n packets in segment 2 are
            // invalid."
            errorMessageStr = string.Format("The 802.11n {0} invalid.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// 802.11ac counterpart of the invalid 802.11n report. The verb is again embedded in the
        /// location phrase so the sentence stays grammatical at either level.
        /// </summary>
        public static ErrorReport Invalid80211acPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid 802.11ac packet.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                locationStr = string.Format("packets in segment {0} are", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1} is", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            errorMessageStr = string.Format("The 802.11ac {0} invalid.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Uses the same verb-carrying location phrase as the invalid-packet reports, then a second
        /// fixed line saying the header marks a multi-user packet.
        /// </summary>
        public static ErrorReport UnsupportedMultiUser80211acPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported multi-user 802.11ac packet.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                locationStr = string.Format("packets in segment {0} are", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1} is", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            errorMessageStr = string.Format("The 802.11ac {0} unsupported.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));
            // This explanation is added at both levels, so the report always has two detail lines.
            errorReport.AddErrorInformation(new ErrorInformationText("The packet header indicates that it is a multi-user packet, which is not supported."));

            return errorReport;
        }

        /// <summary>
        /// The sentence refers to the composite MIMO reference file used for the segment. It names
        /// only segmentIndex and has the same wording whatever reportLevel is.
        /// </summary>
        public static ErrorReport UnsupportedStandardForCompositeMimo(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported standard for composite MIMO measurements.", DateTime.Now, statusCode);

            string errorMessageStr = string.Format("The standard set in the composite MIMO reference file used for segment {0} is not supported.", segmentIndex);

            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// As with the unsupported-standard report, the detail names only segmentIndex. It points
        /// at the stream count set in the segment's reference file.
        /// </summary>
        public static ErrorReport UnsupportedNumberOfStreamsForCompositeMimo(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported number of streams for composite MIMO measurements.", DateTime.Now, statusCode);

            string errorMessageStr = string.Format("The number of streams set in the composite MIMO reference file used for segment {0} is not supported.", segmentIndex);

            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// A single detail line, naming only segmentIndex, about constellation data length in the
        /// reference file not matching the standard and stream count.
        /// </summary>
        public static ErrorReport CompositeMimoConstellationLengthError(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Composite MIMO constellation length error.", DateTime.Now, statusCode);

            string errorMessageStr = string.Format("The length of the constellation data in the composite MIMO reference file used for segment {0} is not what is expected for the standard and number of spatial streams.", segmentIndex);

            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Always uses per-packet wording, with no branch on reportLevel. For example, packetIndex
        /// 3, segmentIndex 0 gives "Packet 3 in segment 0 did not match the reference file." A
        /// second fixed line suggests setup or file-selection causes.
        /// </summary>
        public static ErrorReport CompositeMimoMismatchedPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Composite MIMO - received packet and reference file mismatch.", DateTime.Now, statusCode);

            string errorMessageStr = string.Format("Packet {0} in segment {1} did not match the reference file.", packetIndex, segmentIndex);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));
            errorReport.AddErrorInformation(new ErrorInformationText("The DUT may have been set up incorrectly or the wrong reference file selected."));

            return errorReport;
        }

        /// <summary>
        /// Per-packet wording at every reporting level. The sentence compares the expected spatial
        /// stream count with the count decoded from that packet's header.
        /// </summary>
        public static ErrorReport MimoIncompatibleNumberOfSpatialStreams(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "MIMO - incompatible number of spatial streams.", DateTime.Now, statusCode);

            string errorMessageStr = string.Format("The number of spatial streams expected did not match the number decoded from the header of packet {0} in segment {1}.", packetIndex, segmentIndex);

            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// A single per-packet sentence at every reporting level. For example, packetIndex 1,
        /// segmentIndex 2 gives "Packet 1 in segment 2 is not a MIMO packet."
        /// </summary>
        public static ErrorReport MimoNotMimoPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "MIMO - Not a MIMO packet.", DateTime.Now, statusCode);

            string errorMessageStr = string.Format("Packet {0} in segment {1} is not a MIMO packet.", packetIndex, segmentIndex);

            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Location phrase is just "segment N" at Segment level, or "packet P in segment N"
        /// otherwise. Three detail lines follow: the location sentence, an MCS-mismatch example,
        /// and a note on simulated MIMO devices.
        /// </summary>
        public static ErrorReport MimoIncompatibleStreams(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "MIMO - incompatible streams.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                locationStr = string.Format("segment {0}", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            // Example: level Segment, segmentIndex 4 gives "The detected streams in segment 4 are
            // incompatible."
            errorMessageStr = string.Format("The detected streams in {0} are incompatible.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));
            errorReport.AddErrorInformation(new ErrorInformationText("For example there may be a mismatch in MCS number between streams."));
            errorReport.AddErrorInformation(new ErrorInformationText("(This can happen when a MIMO device is simulated using signal generators.)"));

            return errorReport;
        }

        /// <summary>
        /// Shares the location-phrase pattern of the incompatible-streams report but adds only one
        /// sentence, about spatial stream bandwidths differing.
        /// </summary>
        public static ErrorReport MimoInconsistentBandwidth(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "MIMO - inconsistent bandwidth.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                locationStr = string.Format("segment {0}", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            errorMessageStr = string.Format("Not all spatial stream signals in {0} have the same bandwidth.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Same location-phrase pattern. The sentence states that one spatial stream appeared on
        /// more than one input port for the given segment or packet.
        /// </summary>
        public static ErrorReport MimoDuplicateStreams(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "MIMO - duplicate streams.", DateTime.Now, statusCode);

            string locationStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                locationStr = string.Format("segment {0}", segmentIndex);
            }
            else
            {
                locationStr = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorMessageStr = string.Empty;
            errorMessageStr = string.Format("The same spatial stream has been detected on more than one input port for {0}.", locationStr);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Always per-packet wording. A second fixed line states the rule behind the failure: at
        /// least two symbols are needed to measure symbol clock error.
        /// </summary>
        public static ErrorReport InsufficientNumberOfSymbolsToMeasureSymbolClock(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "MIMO - insufficient symbols in packet to measure symbol clock error.", DateTime.Now, statusCode);

            string errorMessageStr = string.Format("There are insufficient symbols in packet {0} in segment {1} to measure the symbol clock error.", packetIndex, segmentIndex);
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));
            errorReport.AddErrorInformation(new ErrorInformationText("There must be at least two symbols in a packet to measure the symbol clock error."));

            return errorReport;
        }

        /// <summary>
        /// For use when a segment's originating instrument cannot be identified
        /// </summary>
        public static ErrorReport OneOrMoreStreamsFailed(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The report carries no segment or packet number. Both detail lines are fixed text,
            // and the second directs the reader to reports for the other segments of the MIMO
            // group.
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "MIMO - one or more of the spatial streams has an error.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText("One or more of the MIMO spatial streams has generated an error."));
            errorReport.AddErrorInformation(new ErrorInformationText("Check for errors reported for the other segments in this MIMO group."));

            return errorReport;
        }

        #endregion

        #region Packet Error Reports - 802.11ah

        /// <summary>
        /// Despite the CRC in the method name, the title and both sentences describe a SIG parity
        /// check for 802.11ah packets. Segment level uses segmentIndex only, and other levels add
        /// packetIndex.
        /// </summary>
        public static ErrorReport AhSigCrcCheckFailed(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "802.11ah packet SIG parity check failed.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("The SIG parity check failed for the 802.11ah packets in segment {0}", segmentIndex);
            }
            else
            {
                errorMessageStr = string.Format("The SIG parity check for 802.11ah packet {0} in segment {1} failed.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        /// <summary>
        /// Chooses a plural sentence ("packets ... indicate") at Segment level and a singular one
        /// ("packet ... indicates") at any other level. There is one detail line.
        /// </summary>
        public static ErrorReport AhNotSupportedFeature(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Upsupported 802.11ah feature detected.", DateTime.Now, statusCode);

            string errorMessageStr = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                errorMessageStr = string.Format("The 802.11ah packets in segment {0} indicate a feature that is not yet supported.", segmentIndex);
            }
            else
            {
                errorMessageStr = string.Format("The 802.11ah packet {0} in segment {1} indicates a feature that is not yet supported.", packetIndex, segmentIndex);
            }
            errorReport.AddErrorInformation(new ErrorInformationText(errorMessageStr));

            return errorReport;
        }

        #endregion Packet Error Reports - 802.11ah

        #region Packet Error Reports - 802.11 80p80

        /// <summary>
        /// Both detail lines are added directly, with no level branch. The first names
        /// segmentIndex, and the second states that combined EVM needs equal packet counts in the
        /// two paired 80+80 segments.
        /// </summary>
        public static ErrorReport Uneven80_80Results(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Mismatched number of 80+80 packets.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("The number of measured packets in segment {0} is not the same as its 80+80 pair.", segmentIndex)));
            errorReport.AddErrorInformation(new ErrorInformationText("Combined EVM measurements require that the number of measured packets in the paired 80+80 segments are the same."));

            return errorReport;
        }

        /// <summary>
        /// A single detail line naming segmentIndex. It cannot say which of the two paired segments
        /// is not 80+80, so it names the given segment and "its 80+80 pair".
        /// </summary>
        public static ErrorReport OneSegmentNot80_80Type(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Non-80+80 signal detected.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("Either segment {0} or its 80+80 pair is not an 80+80 signal.", segmentIndex)));

            return errorReport;
        }

        /// <summary>
        /// Names the segment that conflicts with its paired 80+80 segment, then adds a fixed line
        /// pointing to the auto-ID information for both segments.
        /// </summary>
        public static ErrorReport Incompatible80_80Segments(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Incompatible 80+80 segments detected.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("Segment {0} is incompatible with its paired 80+80 segment.", segmentIndex)));
            errorReport.AddErrorInformation(new ErrorInformationText("Check the auto-ID information for the 80+80 segments."));

            return errorReport;
        }

        /// <summary>
        /// Two detail lines: which segment pair lacks EVM results, and the rule that combined EVM
        /// needs EVM measurements from both paired segments.
        /// </summary>
        public static ErrorReport OneOf80_80SegmentFailed(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Cannot make 80+80 combined EVM measurement.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("Unable to make the EVM measurements for either segment {0} or its *0+80 pair.", segmentIndex)));
            errorReport.AddErrorInformation(new ErrorInformationText("Combined EVM measurements require EVM measurements for both of the paired 80+80 segments."));

            return errorReport;
        }

        #endregion Packet Error Reports - 802.11 80p80

        #region Additional 802.11ax Packet Error Reports
        /// <summary>
        /// The 802.11ax reports give the segment as "(#N)" at the end of the sentence. For example,
        /// segmentIndex 4 gives "...Occurred in this Segment (#4)."
        /// </summary>
        public static ErrorReport Unsupported11axPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid 802.11ax packet.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("The captured packet could not be analyzed as a 802.11ax packet. Occurred in this Segment (#{0}).", segmentIndex)));

            return errorReport;
        }
        /// <summary>
        /// Shares the title "Unsupported Packet." with the MU, ER SU and TB factories below, so the
        /// detail line alone tells which 802.11ax PPDU type was rejected.
        /// </summary>
        public static ErrorReport Unsupported11axSuPpduPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported Packet.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("11ax SU PPDU packet is not supported in this Segment (#{0}).", segmentIndex)));

            return errorReport;
        }

        /// <summary>
        /// MU PPDU variant. Its detail line names the packet type and segmentIndex in "(#N)" form.
        /// </summary>
        public static ErrorReport Unsupported11axMuPpduPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported Packet.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("11ax MU PPDU packet is not supported in this Segment (#{0}).", segmentIndex)));

            return errorReport;
        }

        /// <summary>
        /// ER SU PPDU variant. Same title as the other unsupported-packet reports, with the type
        /// given only in the detail line.
        /// </summary>
        public static ErrorReport Unsupported11axErSuPpduPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported Packet.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("11ax ERSU PPDU packet is not supported in this Segment (#{0}).", segmentIndex)));

            return errorReport;
        }

        /// <summary>
        /// TB PPDU variant. Example: segmentIndex 7 gives "11ax TB PPDU packet is not supported in
        /// this Segment (#7)."
        /// </summary>
        public static ErrorReport Unsupported11axTbPppduPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Unsupported Packet.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("11ax TB PPDU packet is not supported in this Segment (#{0}).", segmentIndex)));

            return errorReport;
        }

        /// <summary>
        /// A header-parameter report with one detail line. It says the guard interval and HE-LTF
        /// size combination in the 802.11ax header is unsupported and tags the segment as "(#N)".
        /// </summary>
        public static ErrorReport Unsupported11axGiAndLtfSizeCombination(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid Header Parameters.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("This combination of GI and HE-LTF Size for a 802.11ax packet header is not supported. Occurred in this Segment (#{0}).", segmentIndex)));

            return errorReport;
        }

        /// <summary>
        /// One detail line saying the pilot subcarrier information differs from what the 802.11ax
        /// standard defines, with the segment tagged in "(#N)" form.
        /// </summary>
        public static ErrorReport Unsupported11axPilotMismatchAxPacket(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Incorrect Pilot Subcarrier information.", DateTime.Now, statusCode);

            errorReport.AddErrorInformation(new ErrorInformationText(string.Format("Pilot Subcarrier information does not match with the IEEE802.11ax standard.Occurred in this Segment (#{0}).", segmentIndex)));

            return errorReport;
        }
        #endregion Additional 802.11ax Packet Error Reports
    }
}
