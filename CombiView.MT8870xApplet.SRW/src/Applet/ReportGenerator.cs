using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Generate error report for a measurement
    /// </summary>
    static class ReportGenerator
    {
        /// <summary>
        /// Reference to function call to create a report
        /// </summary>
        /// <param name="reportLevel">Error reporting level</param>
        /// <param name="segmentIndex">Segment index</param>
        /// <param name="packetIndex">Packet index</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public delegate ErrorReport ReportForStatusCode(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode);

        
        /// <summary>Dictionary of report functions, one for each status code that can be reported</summary>
        private static readonly Dictionary<int, ReportForStatusCode> Reports = new Dictionary<int, ReportForStatusCode>
        {
            { 2, GeneralErrorReport.MemoryAllocationError },
            { 3, GeneralErrorReport.UnrecognizedSegmentType },
            { 4, GeneralErrorReport.UnsupportedSamplingFrequency },
            { 5, GeneralErrorReport.InvalidSettings },
            { 6, GeneralErrorReport.UnrecognisedPacket },
            { 7, GeneralErrorReport.InvalidWirelessStandard },
            { 8, GeneralErrorReport.InvalidGateSettings },
            { 9, GeneralErrorReport.InvalidGateOffset },
            { 10, GeneralErrorReport.IntenalError },
            { 11, GeneralErrorReport.InvalidConfiguration },
            { 12, GeneralErrorReport.NoResultsAvailable },
            { 13, GeneralErrorReport.NoSegments },
            { 14, GeneralErrorReport.SegmentConfigurationFailure },
            { 15, GeneralErrorReport.CaptureTooLong },
            { 16, GeneralErrorReport.NoPackets },
            { 17, DummyReport },
            { 18, GeneralErrorReport.IntenalError },
            { 19, GeneralErrorReport.UnrecognisedPacket },
            { 20, GeneralErrorReport.IncompatiblePacket },
            { 21, GeneralErrorReport.NoCompositeMimoReferenceFile },
            { 512, CaptureErrorReport.EmptyCaptureReport },
            { 513, CaptureErrorReport.ConfigurationErrorReport },
            { 514, CaptureErrorReport.CaptureHardwareFaultReport },
            { 515, CaptureErrorReport.PowerRangeErrorReport },
            { 516, CaptureErrorReport.LevellingErrorReport },
            { 517, CaptureErrorReport.TriggerTimeoutReport },
            { 518, CaptureErrorReport.UnsupportedFeatureReport },
            { 768, PowerMeasurementErrorReport.ZeroLengthPacket },
            { 1024, FrequencyMeasurementErrorReport.FrequencyMeasurementInsufficientData },
            { 1280, SpectrumMeasurementErrorReport.InsufficientData },
            { 1281, SpectrumMeasurementErrorReport.UnknownSpectralProfile },
            { 1282, SpectrumMeasurementErrorReport.FullSpanStitchingError },
            { 1283, SpectrumMeasurementErrorReport.FrequencyOffsetOutsideRange },
            { 1536, OfdmMeasurementErrorReport.PacketSynchronisationError },
            { 1537, OfdmMeasurementErrorReport.InvalidSetting },
            { 1538, OfdmMeasurementErrorReport.BandwidthDetectorFailed },
            { 1539, OfdmMeasurementErrorReport.PacketHeaderDetectionFailed },
            { 1540, OfdmMeasurementErrorReport.LSigParityCheckFailed },
            { 1541, OfdmMeasurementErrorReport.UnknownDataRate },
            { 1542, OfdmMeasurementErrorReport.HtSigCrcCheckFailed },
            { 1543, OfdmMeasurementErrorReport.VhtSigCrcCheckFailed },
            { 1544, DummyReport },
            { 1545, OfdmMeasurementErrorReport.UnknownHtBandwidth },
            { 1546, OfdmMeasurementErrorReport.Unsupported80211nPacket },
            { 1547, OfdmMeasurementErrorReport.Unsupported80211acPacket },
            { 1548, OfdmMeasurementErrorReport.Invalid80211nPacket },
            { 1549, OfdmMeasurementErrorReport.Invalid80211acPacket },
            { 1550, OfdmMeasurementErrorReport.UnsupportedMultiUser80211acPacket },
            { 1551, OfdmMeasurementErrorReport.UnsupportedStandardForCompositeMimo },
            { 1552, OfdmMeasurementErrorReport.UnsupportedNumberOfStreamsForCompositeMimo },
            { 1553, OfdmMeasurementErrorReport.CompositeMimoConstellationLengthError },
            { 1792, DsssMeasurementErrorReport.FailedToCorrelatePacketHeader },
            { 1793, DsssMeasurementErrorReport.CouldNotSyncToSofDelimiter },
            { 1794, DsssMeasurementErrorReport.EvmAnalysisLengthError },
            { 1795, DsssMeasurementErrorReport.PacketCrcFailure },
            { 1796, DsssMeasurementErrorReport.ChipClockAnalysisLengthError },
            { 1797, DsssMeasurementErrorReport.ExpectedPacketLengthMismatch },
            { 1798, DsssMeasurementErrorReport.InvalidConfigurationSetting },
            { 2048, BluetoothMeasurementErrorReport.CouldNotFindP0InGfskHeader },
            { 2049, BluetoothMeasurementErrorReport.IncompatiblePacketTypeForMeasurement },
            { 2050, BluetoothMeasurementErrorReport.FailedToFindPowerBurst },
            { 2051, BluetoothMeasurementErrorReport.GFSKHeaderSynchronisationFailure },
            { 2052, BluetoothMeasurementErrorReport.FailedToDecodeEdrPacketType },
            { 2053, BluetoothMeasurementErrorReport.EdrHeaderCorrelationError },
            { 2054, BluetoothMeasurementErrorReport.EdrPayloadLengthMismatch },
            { 2055, BluetoothMeasurementErrorReport.EdrBlockLengthMismatch },
            { 2056, BluetoothMeasurementErrorReport.BasicRateInvalidPacketType },
            { 2057, BluetoothMeasurementErrorReport.BasicRatePayloadLengthMismatch },
            { 2058, BluetoothMeasurementErrorReport.BasicRateCarrierDriftInvalidPayloadType },
            { 2059, BluetoothMeasurementErrorReport.BasicRateModulationIndexInvalidPayloadType },
            { 2060, BluetoothMeasurementErrorReport.BleInvalidPacketType },
            { 2061, BluetoothMeasurementErrorReport.BlePayloadLengthMismatch },
            { 2062, BluetoothMeasurementErrorReport.BleCarrierOffsetAndDriftInvalidPayloadType },
            { 2063, BluetoothMeasurementErrorReport.BleModulationIndexInvalidPayloadType },
            { 2064, BluetoothMeasurementErrorReport.InsufficientSamples },
            { 2065, BluetoothMeasurementErrorReport.LimitCheckingError },
            { 2066, BluetoothMeasurementErrorReport.BasicRatePacketLengthMismatch },
            { 2304, CcdfMeasurementErrorReport.InsufficientGateWidth },
            { 2560, PowerProfileMeasurementErrorReport.InsufficientDataForPowerProfile },
            { 2561, PowerProfileMeasurementErrorReport.InsufficientDataForPowerRamp },
            { 2816, GeneralErrorReport.IppOperationError }
        };


        /// <summary>
        /// Create an error report for the capture measurements
        /// </summary>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport CaptureErrorReportFor(int statusCode)
        {
            // A capture has no segment or packet, so both indices are 0. At this level, report
            // functions must not read 0 as a real location.
            return ErrorReportFor(ErrorReportingLevel.Capture, 0, 0, statusCode);
        }


        /// <summary>
        /// Create an error report for a segment error
        /// </summary>
        /// <param name="segmentIndex">Segment index of the segment with the error</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport SegmentErrorReportFor(int segmentIndex, int statusCode)
        {
            // The packet index is passed as 0 because a segment-level report concerns all packets
            // in the segment.
            return ErrorReportFor(ErrorReportingLevel.Segment, segmentIndex, 0, statusCode);
        }


        /// <summary>
        /// Create an error report for a packet error
        /// </summary>
        /// <param name="segmentIndex">Segment index of the segment with the error</param>
        /// <param name="packetIndex">Packet index of the packet with the error</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report</returns>
        public static ErrorReport PacketErrorReportFor(int segmentIndex, int packetIndex, int statusCode)
        {
            return ErrorReportFor(ErrorReportingLevel.Packet, segmentIndex, packetIndex, statusCode);
        }


        /// <summary>
        /// Convert a status code value into a string
        /// </summary>
        /// <param name="statusCode">The status code to be converted</param>
        /// <returns>The status code as a string</returns>
        public static string ConvertStatusCode(int statusCode)
        {
            // Example: 1537 gives "1537 (0x0601)". The hex form shows the block a code belongs to,
            // because the table groups codes in blocks of 0x100 per measurement kind (0x0600 is
            // OFDM, 0x0200 is capture). X4 pads to at least four hex digits. A negative code
            // prints its 32-bit two's-complement form, for example -1 gives FFFFFFFF.
            return string.Format("{0} (0x{0:X4})", statusCode);
        }


        /// <summary>
        /// Create an error report based on a given status code
        /// </summary>
        /// <param name="reportLevel">Report level</param>
        /// <param name="segmentIndex">Segment index</param>
        /// <param name="packetIndex">Packet index</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error report for a given status code or a 'Unknown error' report if the status code hasn't been seen before</returns>
        private static ErrorReport ErrorReportFor(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, int statusCode)
        {
            // Check first to see the status code is known.  If not return a general 'Unknown Error Code' report.
            if (!Reports.ContainsKey(statusCode))
            {
                // Unknown codes go to UnknownStatusCode as the raw int, without segment or packet
                // indices.
                return GeneralErrorReport.UnknownStatusCode(reportLevel, statusCode);
            }

            ReportForStatusCode statusCodeReport = Reports[statusCode];
            // Codes mapped to DummyReport (17 and 1544) are in the table but are reported as
            // unknown. The match is on the method name only, so renaming DummyReport stops this
            // check.
            if (statusCodeReport.Method.Name == "DummyReport")
            {
                return GeneralErrorReport.UnknownStatusCode(reportLevel, statusCode);
            }

            // Formatting happens here, so every report function receives the status code as text
            // rather than as an int.
            return statusCodeReport(reportLevel, segmentIndex, packetIndex, ConvertStatusCode(statusCode));
        }


        /// <summary>
        /// Dummy function for status codes we know exist but are just to be ignored
        /// </summary>
        /// <param name="reportLevel">Capture, segment or packet</param>
        /// <param name="segmentIndex">Index of the segment at which the report is to be produced</param>
        /// <param name="packetIndex">Index of the packet at which the report is to be produced</param>
        /// <param name="statusCode">Status code index for a given report</param>
        /// <returns>Example error report</returns>
        private static ErrorReport DummyReport(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // ErrorReportFor never returns this report, because the name check above intercepts it
            // first. It exists only to fill table entries. It does not carry the status code.
            return new ErrorReport(ErrorReportLevel.Information, "This is just a dummy report.", DateTime.Now);
        }
    }
}
