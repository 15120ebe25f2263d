using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System;
using System.Linq;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Factory for creating Spectrum Measurement Error Reports
    /// </summary>
    public static class SpectrumMeasurementErrorReport
    {
        /// <summary>
        /// Creates insufficient data error
        /// </summary>
        /// <param name="reportLevel">The report level.</param>
        /// <param name="segmentIndex">The index for the segment being reported on, 1 for the 1st, 0 being reserved for the summary segment.</param>
        /// <param name="packetIndex">The packet index of the segment being reported on or the 1st packet in the summary segment, 0 indicates a segment report.</param>
        /// <param name="statusCode">The status returned for the measurements lacking sufficient data.</param>
        /// <returns>The 'Insufficient Data' message</returns>
        public static ErrorReport InsufficientData(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,             // pass in 0 for an overall(Segment) 'insufficeient data' message , 1 for 1st packet on
            string statusCode)
        {
            // Each call takes its own timestamp, so the time shows when the report was built
            // rather than when the measurement ran.
            var er = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Insufficient data.",
                DateTime.Now,
                statusCode);

            string text = string.Empty;

            // Only the Packet level names the packet. Every other level, Summary included, reports
            // the whole segment.
            if (reportLevel == ErrorReportingLevel.Packet)
            {
                text = $"Packet {packetIndex} in segment {segmentIndex} is too short for spectrum measurements.";
            }
            else
            {
                text = $"The packets in segment {segmentIndex} are too short for spectrum measurements.";
            }

            er.AddErrorInformation(new ErrorInformationText(text));
            // This minimum-length note is added at every report level.
            er.AddErrorInformation(new ErrorInformationText("A spectrum measurement requires a sample " +
                "data length of at least 50 μs."));
            return er;
        }



        /// <summary>
        /// Creates unknown spectral profile error
        /// </summary>
        /// <param name="reportLevel">The report level.</param>
        /// <param name="segmentIndex">The segment index.</param>
        /// <param name="packetIndex">The packet index.</param>
        /// <param name="statusCode">The status code.</param>
        /// <returns>The 'Unknown Spectral Profile' message</returns>
        public static ErrorReport UnknownSpectralProfile(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,             // pass in 0 for an overall(Segment) 'insufficeient data' message , 1 for 1st packet on
            string statusCode)
        {
            var er = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Unknown spectral profile.",
                DateTime.Now,
                statusCode);

            // At Capture level only the generic line is added, with no segment or packet text.
            if (reportLevel != ErrorReportingLevel.Capture)
            {
                string text = string.Empty;

                // Any level other than Segment or Capture is reported against a packet.
                if (reportLevel == ErrorReportingLevel.Segment)
                {
                    text = $"segment {segmentIndex}";
                }
                else
                {
                    text = $"packet {packetIndex} in segment {segmentIndex}";
                }

                string spectralProfileText = $"The spectral profile of {text} could not be determined.";
                er.AddErrorInformation(new ErrorInformationText(spectralProfileText));
            }

            // This line is added at every level and lists only 20, 40, 80 and 160 MHz.
            er.AddErrorInformation(new ErrorInformationText("The system failed to identify a signal of 20 MHz, 40 MHz, 80 MHz or 160 MHz."));
            return er;
        }

        /// <summary>
        /// Creates full span stitching error
        /// </summary>
        /// <param name="reportLevel">The report level.</param>
        /// <param name="segmentIndex">The index for the segment being reported on, 1 for the 1st, 0 being reserved for the summary segment.</param>
        /// <param name="packetIndex">The packet index of the segment being reported on or the 1st packet in the summary segment, 0 indicates a segment report.</param>
        /// <param name="statusCode">The status returned for the measurements lacking sufficient data.</param>
        /// <returns>The 'Unable to make full span measurements' message</returns>
        public static ErrorReport FullSpanStitchingError(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,             // pass in 0 for an overall(Segment) 'insufficeient data' message , 1 for 1st packet on
            string statusCode)
        {
            var er = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Unable to make full span measurements.",
                DateTime.Now,
                statusCode);

            // This message names only the segment; reportLevel and packetIndex do not change it.
            string text = $"The full frequency span of segment {segmentIndex} could not be determined.";
            er.AddErrorInformation(new ErrorInformationText(text));

            return er;
        }

        /// <summary>
        /// Creates frequency offset outside range error
        /// </summary>
        /// <param name="reportLevel">The report level.</param>
        /// <param name="segmentIndex">The index for the segment being reported on, 1 for the 1st, 0 being reserved for the summary segment.</param>
        /// <param name="packetIndex">The packet index of the segment being reported on or the 1st packet in the summary segment, 0 indicates a segment report.</param>
        /// <param name="statusCode">The status returned for the measurements lacking sufficient data.</param>
        /// <returns>The 'Frequency Offset Outside Range' message</returns>
        public static ErrorReport FrequencyOffsetOutsideRange(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode)
        {
            ErrorReport eReport = new ErrorReport(
                ErrorReportLevel.CriticalError,
                "Frequency offset outside range.",
                DateTime.Now,
                statusCode);

            string text = string.Empty;

            // Only the Segment level gives segment-wide text; every other level, Summary included,
            // names the packet.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                text = $"The frequency offset used for the measurements in segment {segmentIndex} was out of range.";
            }
            else
            {
                text = $"The frequency offset used for the measurement of packet {packetIndex} in segment {segmentIndex} was out of range.";
            }

            eReport.AddErrorInformation(new ErrorInformationText(text));
            // The explanation is the same for every level.
            eReport.AddErrorInformation(new ErrorInformationText("A spot frequency reading was attempted with the offset from the carrier exceeding the frequency span of the measurement."));
            return eReport;
        }

        /// <summary>
        /// Creates unsupported sampling frequency error
        /// </summary>
        /// <param name="reportLevel">The report level.</param>
        /// <param name="segmentIndex">The index for the segment being reported on, 1 for the 1st, 0 being reserved for the summary segment.</param>
        /// <param name="packetIndex">The packet index of the segment being reported on or the 1st packet in the summary segment, 0 indicates a segment report.</param>
        /// <param name="statusCode">The status returned for the measurements lacking sufficient data.</param>
        /// <returns>The 'Unsupported Sampling Frequency' message</returns>
        public static ErrorReport UnsupportedSamplingFrequency(
            ErrorReportingLevel reportLevel,
            int segmentIndex,
            int packetIndex,
            string statusCode)
        {
            ErrorReport eReport = new ErrorReport(
                ErrorReportLevel.CriticalError, 
                "Unsupported sampling frequency.",
                DateTime.Now,
                statusCode);

            string text = string.Empty;

            // As above, any level except Segment names the packet.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                text = $"The sampling frequency used for segment {segmentIndex} was out of range.";
            }
            else
            {
                text = $"The sampling frequency used for packet {packetIndex} in segment {segmentIndex} was out of range.";
            }

            eReport.AddErrorInformation(new ErrorInformationText(text));
            return eReport;
        }
    }
}
