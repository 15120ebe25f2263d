/*
 * Turns numeric instrument status codes into ErrorReport objects for display. The three public
 * entry points fix the reporting level and the segment and packet indices, then all pass through
 * ErrorReportFor, which looks the code up in the static Reports table built once when the type is
 * first used. A code with a real factory gets a report built by that factory, along with the code
 * text made by ConvertStatusCode. A code missing from the table, or mapped to DummyReport, falls
 * back to GeneralErrorReport.UnknownStatusCode with the raw integer. Nothing is written after
 * initialisation; every call only reads the table.
 */
using System;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Maps instrument status codes to error report factories; codes are grouped in blocks of 256
	/// per measurement area.
	/// </summary>
	public static class ReportGenerator
	{
		/// <summary>
		/// Codes mapped to DummyReport are recognised but still produce an unknown status code
		/// report, the same as codes missing from the table. Codes 10 and 18 share one report, as
		/// do 6 and 19. Adding a duplicate key throws when the type is initialised.
		/// </summary>
		private static readonly Dictionary<Int32, ReportForStatusCode> Reports = new Dictionary<Int32, ReportForStatusCode>
		{
			// VSS Status Codes
			{ 2		, GeneralErrorReport.MemoryAllocationError },
			{ 3		, GeneralErrorReport.UnrecognizedSegmentType },
			{ 4		, GeneralErrorReport.UnsupportedSamplingFrequency },

			{ 5		, GeneralErrorReport.InvalidSettings },
			{ 6		, GeneralErrorReport.UnrecognisedPacket },
			{ 7		, GeneralErrorReport.InvalidWirelessStandard },
			{ 8		, GeneralErrorReport.InvalidGateSettings },
			{ 9		, GeneralErrorReport.InvalidGateOffset },
			{ 10	, GeneralErrorReport.IntenalError },
			{ 11	, GeneralErrorReport.InvalidConfiguration },
			{ 12	, GeneralErrorReport.NoResultsAvailable },
			{ 13	, GeneralErrorReport.NoSegments },
			{ 14	, GeneralErrorReport.SegmentConfigurationFailure },
			{ 15	, GeneralErrorReport.CaptureTooLong },
			{ 16	, GeneralErrorReport.NoPackets },
			{ 17	, DummyReport },
			{ 18	, GeneralErrorReport.IntenalError },
			{ 19	, GeneralErrorReport.UnrecognisedPacket},
			{ 20	, GeneralErrorReport.IncompatiblePacket},
			{ 21	, GeneralErrorReport.NoCompositeMimoReferenceFile},
			{ 22	, GeneralErrorReport.UnsupportedReferenceDataFormat},
			{ 23	, GeneralErrorReport.NotACompositeMimoSegment},
			{ 24	, GeneralErrorReport.IllegalNumberOfMimoSegments},
			{ 25	, GeneralErrorReport.NoLicense},

			// Capture Level
			{ 512	, CaptureErrorReport.EmptyCapture },
			{ 513	, CaptureErrorReport.ConfigurationError },
			{ 514	, CaptureErrorReport.CaptureHardwareFault },
			{ 515	, CaptureErrorReport.PowerRangeError },
			{ 516	, CaptureErrorReport.LevellingError },
			{ 517	, CaptureErrorReport.TriggerTimeout },
			{ 518	, CaptureErrorReport.UnsupportedFeature },
			{ 519	, CaptureErrorReport.OutOfCaptureMemory },
			{ 520	, CaptureErrorReport.IQDataTransferError },
			{ 521	, CaptureErrorReport.CaptureMemoryFull },
			{ 522	, CaptureErrorReport.CaptureOverflow },
			
			// PowerMeasurement
			{ 768	, PowerMeasurementErrorReport.ZeroLengthPacket },

			// FrequencyMeasurement
			{ 1024	, FrequencyMeasurementErrorReport.FrequencyMeasurementInsufficientData },

			// SpectrumMeasurement
			{ 1280	, SpectrumMeasurementErrorReport.InsufficientData },
			{ 1281	, SpectrumMeasurementErrorReport.UnknownSpectralProfile },
			{ 1282	, SpectrumMeasurementErrorReport.FullSpanStitchingError },
			{ 1283	, SpectrumMeasurementErrorReport.FrequencyOffsetOutsideRange },
			{ 1284	, SpectrumMeasurementErrorReport.UnsupportedSamplingFrequency },
			
			// OfdmMeasurement
			{ 1536	, OfdmMeasurementErrorReport.PacketSynchronisationError },
			{ 1537	, OfdmMeasurementErrorReport.InvalidSetting },
			{ 1538	, OfdmMeasurementErrorReport.BandwidthDetectorFailed },
			{ 1539	, OfdmMeasurementErrorReport.PacketHeaderDetectionFailed },
			{ 1540	, OfdmMeasurementErrorReport.LSigParityCheckFailed },
			{ 1541	, OfdmMeasurementErrorReport.UnknownDataRate },
			{ 1542	, OfdmMeasurementErrorReport.HtSigCrcCheckFailed },
			{ 1543	, OfdmMeasurementErrorReport.VhtSigCrcCheckFailed },

			{ 1544	, DummyReport },

			{ 1545	, OfdmMeasurementErrorReport.UnknownHtBandwidth },
			{ 1546	, OfdmMeasurementErrorReport.Unsupported80211nPacket },
			{ 1547	, OfdmMeasurementErrorReport.Unsupported80211acPacket },
			{ 1548	, OfdmMeasurementErrorReport.Invalid80211nPacket },
			{ 1549	, OfdmMeasurementErrorReport.Invalid80211acPacket },
			{ 1550	, OfdmMeasurementErrorReport.UnsupportedMultiUser80211acPacket },
			{ 1551	, OfdmMeasurementErrorReport.UnsupportedStandardForCompositeMimo },
			{ 1552	, OfdmMeasurementErrorReport.UnsupportedNumberOfStreamsForCompositeMimo },
			{ 1553	, OfdmMeasurementErrorReport.CompositeMimoConstellationLengthError },
			{ 1554	, OfdmMeasurementErrorReport.CompositeMimoMismatchedPacket },
			{ 1555	, OfdmMeasurementErrorReport.MimoIncompatibleNumberOfSpatialStreams },
			{ 1556	, OfdmMeasurementErrorReport.MimoNotMimoPacket },
			{ 1557	, OfdmMeasurementErrorReport.MimoIncompatibleStreams },
			{ 1558	, OfdmMeasurementErrorReport.MimoInconsistentBandwidth },
			{ 1559	, OfdmMeasurementErrorReport.MimoDuplicateStreams },
			{ 1560	, OfdmMeasurementErrorReport.InsufficientNumberOfSymbolsToMeasureSymbolClock },
			{ 1561	, OfdmMeasurementErrorReport.OneOrMoreStreamsFailed },
			{ 1562	, OfdmMeasurementErrorReport.AhSigCrcCheckFailed },
			{ 1563	, OfdmMeasurementErrorReport.AhNotSupportedFeature },
			{ 1564	, OfdmMeasurementErrorReport.Uneven80_80Results },
			{ 1565	, OfdmMeasurementErrorReport.OneSegmentNot80_80Type },
			{ 1566	, OfdmMeasurementErrorReport.Incompatible80_80Segments },
			{ 1567	, OfdmMeasurementErrorReport.OneOf80_80SegmentFailed },

			{ 1569	, OfdmMeasurementErrorReport.Unsupported11axPacket },
			{ 1570	, OfdmMeasurementErrorReport.Unsupported11axSuPpduPacket },
			{ 1571	, OfdmMeasurementErrorReport.Unsupported11axMuPpduPacket },
			{ 1572	, OfdmMeasurementErrorReport.Unsupported11axErSuPpduPacket },
			{ 1573	, OfdmMeasurementErrorReport.Unsupported11axTbPppduPacket },
			{ 1574	, OfdmMeasurementErrorReport.Unsupported11axGiAndLtfSizeCombination },
			{ 1575	, OfdmMeasurementErrorReport.Unsupported11axPilotMismatchAxPacket },

			// DSSS Measurements
			{ 1792	, DsssMeasurementErrorReport.FailedToCorrelatePacketHeader },
			{ 1793	, DsssMeasurementErrorReport.CouldNotSyncToSofDelimiter },
			{ 1794	, DsssMeasurementErrorReport.EvmAnalysisLengthError },
			{ 1795	, DsssMeasurementErrorReport.PacketCrcFailure },
			{ 1796	, DsssMeasurementErrorReport.ChipClockAnalysisLengthError },
			{ 1797	, DsssMeasurementErrorReport.ExpectedPacketLengthMismatch },
			{ 1798	, DsssMeasurementErrorReport.InvalidConfigurationSetting },

			// Bluetooth Measurements
			{ 2048	, BluetoothMeasurementErrorReport.CouldNotFindP0InGfskHeader },
			{ 2049	, BluetoothMeasurementErrorReport.IncompatiblePacketTypeForMeasurement },
			{ 2050	, BluetoothMeasurementErrorReport.FailedToFindPowerBurst },
			{ 2051	, BluetoothMeasurementErrorReport.GFSKHeaderSynchronisationFailure },
			{ 2052	, BluetoothMeasurementErrorReport.FailedToDecodeEdrPacketType },
			{ 2053	, BluetoothMeasurementErrorReport.EdrHeaderCorrelationError },
			{ 2054	, BluetoothMeasurementErrorReport.EdrPayloadLengthMismatch },
			{ 2055	, BluetoothMeasurementErrorReport.EdrBlockLengthMismatch },
			{ 2056	, BluetoothMeasurementErrorReport.BasicRateInvalidPacketType },
			{ 2057	, BluetoothMeasurementErrorReport.BasicRatePayloadLengthMismatch },
			{ 2058	, BluetoothMeasurementErrorReport.BasicRateCarrierDriftInvalidPayloadType },
			{ 2059	, BluetoothMeasurementErrorReport.BasicRateModulationIndexInvalidPayloadType },
			{ 2060	, BluetoothMeasurementErrorReport.BleInvalidPacketType },
			{ 2061	, BluetoothMeasurementErrorReport.BlePayloadLengthMismatch },
			{ 2062	, BluetoothMeasurementErrorReport.BleCarrierOffsetAndDriftInvalidPayloadType },
			{ 2063	, BluetoothMeasurementErrorReport.BleModulationIndexInvalidPayloadType },
			{ 2064	, BluetoothMeasurementErrorReport.InsufficientSamples },
			{ 2065	, BluetoothMeasurementErrorReport.LimitCheckingError },
			{ 2066	, BluetoothMeasurementErrorReport.BasicRatePacketLengthMismatch },
			{ 2067	, BluetoothMeasurementErrorReport.BleCTETypeMismatch },
			{ 2068	, BluetoothMeasurementErrorReport.BleCTELengthMismatch },
			{ 2069	, BluetoothMeasurementErrorReport.BlecCarrierOffsetAndDriftInvalidPayloadType },

			{ 2304	, CcdfMeasurementErrorReport.InsufficientGateWidth },

			// IPP API
			{ 2816	, GeneralErrorReport.IppOperationError },

			// Power Profile
			{ 2560	, PowerProfileMeasurementErrorReport.InsufficientDataForPowerProfile },
			{ 2561	, PowerProfileMeasurementErrorReport.InsufficientDataForPowerRamp },

			// True MIMO Control error codes
			{ 3072	, MimoControlErrorReport.AllDevicesUsed },
			{ 3073	, MimoControlErrorReport.ConnectionError },
			{ 3074	, MimoControlErrorReport.AlreadyConnected },
			{ 3075	, MimoControlErrorReport.IllegalSegmentType },
			{ 3076	, MimoControlErrorReport.CommunicationsError },
			{ 3077	, MimoControlErrorReport.IllegalIpAddress },
			{ 3078	, MimoControlErrorReport.IpAddressAlreadyUsed },
			{ 3079	, MimoControlErrorReport.InsufficientDataError },


			{ 32768	, DummyReport },
		};

		/// <summary>
		/// Every factory receives the status code already formatted by ConvertStatusCode.
		/// </summary>
		public delegate ErrorReport ReportForStatusCode(ErrorReportingLevel reportLevel, Int32 segmentIndex, Int32 packetIndex, String statusCode);

		/// <summary>
		/// Entry point for problems that affect the whole capture. The lookup does not check the
		/// level, so any code in the table is accepted here, not only the capture block from 512 to
		/// 522.
		/// </summary>
		public static ErrorReport CaptureErrorReportFor(Int32 statusCode)
		{
			// Capture-level reports carry no segment or packet, so both indices are passed as 0.
			return ErrorReportFor(ErrorReportingLevel.Capture, 0, 0, statusCode);
		}
		/// <summary>
		/// For example, SegmentErrorReportFor(2, 1280) reaches
		/// SpectrumMeasurementErrorReport.InsufficientData with segment 2, packet 0 and the text
		/// "1280 (0x0500)". That factory then uses its segment-wide wording, because the level is
		/// Segment.
		/// </summary>
		public static ErrorReport SegmentErrorReportFor(Int32 segmentIndex, Int32 statusCode)
		{
			// Segment-level reports pass 0 as the packet index.
			return ErrorReportFor(ErrorReportingLevel.Segment, segmentIndex, 0, statusCode);
		}
		/// <summary>
		/// Both indices are passed through unchanged and are not range-checked. Zero or negative
		/// values reach the chosen factory exactly as given.
		/// </summary>
		public static ErrorReport PacketErrorReportFor(Int32 segmentIndex, Int32 packetIndex, Int32 statusCode)
		{
			// The Packet level passed here is what makes factories such as
			// SpectrumMeasurementErrorReport.InsufficientData name the packet as well as the
			// segment, instead of using their segment-wide wording.
			return ErrorReportFor(ErrorReportingLevel.Packet, segmentIndex, packetIndex, statusCode);
		}
		/// <summary>
		/// Public so that callers can format a code the same way as the reports do. X4 sets a
		/// minimum of four hex digits, so codes above 0xFFFF print more digits. A negative code
		/// prints its 32-bit two's complement, so -1 becomes "-1 (0xFFFFFFFF)".
		/// </summary>
		public static String ConvertStatusCode(Int32 statusCode)
		{
			// Prints the code in decimal and in four-digit hex; for example 1536 becomes "1536
			// (0x0600)", so the hex shows the measurement block.
			return string.Format("{0} (0x{0:X4})", statusCode); 
		}
		/// <summary>
		/// There are three outcomes. A code not in the table gets the unknown code report. A code
		/// mapped to DummyReport gets the same unknown code report. Any other code is passed to its
		/// factory with the indices and the formatted code string.
		/// </summary>
		private static ErrorReport ErrorReportFor(ErrorReportingLevel reportLevel, Int32 segmentIndex, Int32 packetIndex, Int32 statusCode)
		{
			// Unmapped codes still produce a report rather than throwing.
			if (Reports.ContainsKey(statusCode) == false)
			{
				// Unlike the mapped path, this path passes the raw integer and no segment or
				// packet index. For example, 1568, which lies inside the OFDM block but has no
				// entry, ends up here.
				return GeneralErrorReport.UnknownStatusCode(reportLevel, statusCode);
			}
			else
			{
				// One delegate can serve several codes; 10 and 18 both map to IntenalError, and 6
				// and 19 both map to UnrecognisedPacket. Only the status code string passed on
				// below tells those reports apart.
				ReportForStatusCode reportFor = Reports[statusCode];
				// DummyReport entries are detected by method name, so renaming that method would
				// send their codes to it instead of to the unknown code report.
				if (reportFor.Method.Name == "DummyReport")
					return GeneralErrorReport.UnknownStatusCode(reportLevel, statusCode);
				// The factory gets the formatted string rather than the number, so 1536 arrives at
				// PacketSynchronisationError as "1536 (0x0600)".
				return reportFor(reportLevel, segmentIndex, packetIndex, ConvertStatusCode(statusCode));
			}
		}

		/// <summary>
		/// Placeholder target for reserved codes; ErrorReportFor never invokes it.
		/// </summary>
		private static ErrorReport DummyReport(ErrorReportingLevel reportLevel, Int32 segmentIndex, Int32 packetIndex, String statusCode)
		{
			// The name check in ErrorReportFor stops this body from running for any table entry.
			// Changing its text therefore changes nothing returned by the public methods; only the
			// method's name matters.
			return new ErrorReport(ErrorReportLevel.CriticalError, "This is just a dummy report.", System.DateTime.Now);
		}
	}
}
