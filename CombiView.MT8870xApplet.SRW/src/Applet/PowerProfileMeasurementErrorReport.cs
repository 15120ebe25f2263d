using System;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Report error relating to the power profile measurement
    /// </summary>
    static class PowerProfileMeasurementErrorReport
    {
        /// <summary>
        /// General error report for insufficient data for power profile measurement
        /// </summary>
        /// <param name="reportLevel">Report level</param>
        /// <param name="segmentIndex">Segment index</param>
        /// <param name="packetIndex">Packet index</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error string for failed measurements</returns>
        public static ErrorReport InsufficientDataForPowerProfile(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Severity is always Low, whatever reportLevel is. statusCode arrives already
            // formatted as text, for example "2560 (0x0A00)".
            ErrorReport report = new ErrorReport(ErrorReportLevel.Information, "Insufficient data for power profile measurement.", DateTime.Now, statusCode);

            // Create a string indexing where the error resides
            string portion = string.Empty;
            // Only a segment-level report names every packet in the segment. Packet and capture
            // levels name one packet. Capture-level calls pass 0 for both indices, giving "packet
            // 0 in segment 0".
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                portion = string.Format(CultureInfo.CurrentCulture, "packets in segment {0}", segmentIndex);
            }
            else
            {
                portion = string.Format(CultureInfo.CurrentCulture, "packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            // Provide a user friendlier error message that is specific to where the error resides
            string message = string.Empty;
            // Example at packet level with packet 3, segment 1: "There is insufficient data in the
            // packet 3 in segment 1 to perform the power profile measurement."
            message = string.Format(CultureInfo.CurrentCulture, "There is insufficient data in the {0} to perform the power profile measurement.", portion);

            // Hints are listed in the order they are added, so the location message comes first,
            // before the general advice.
            report.AddErrorInformation(new ErrorInformationText(message));
            // The 1µs minimum here differs from the 20µs minimum of the power ramp report below.
            report.AddErrorInformation(new ErrorInformationText("The packet length must be at least 1µs."));
            report.AddErrorInformation(new ErrorInformationText("Short noise spikes may be being misinterpreted as packets."));
            report.AddErrorInformation(new ErrorInformationText("Try raising the packet detector threshold by a few dB (for example from -20 dB to -17 dB)."));

            return report;
        }

        /// <summary>
        /// General error report for insufficient data for power ramp measurement
        /// </summary>
        /// <param name="reportLevel">Report level</param>
        /// <param name="segmentIndex">Segment index</param>
        /// <param name="packetIndex">Packet index</param>
        /// <param name="statusCode">Status code</param>
        /// <returns>Error string for failed measurements</returns>
        public static ErrorReport InsufficientDataForPowerRamp(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // Has the same structure and severity as InsufficientDataForPowerProfile. Only the
            // measurement name, minimum length and noise hint differ.
            ErrorReport report = new ErrorReport(ErrorReportLevel.Information, "Insufficient data for power ramp measurement.", DateTime.Now, statusCode);

            // Create a string indexing where the error resides
            string portion = string.Empty;
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                portion = string.Format(CultureInfo.CurrentCulture, "packets in segment {0}", segmentIndex);
            }
            else
            {
                portion = string.Format(CultureInfo.CurrentCulture, "packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            // Provide a user friendlier error message that is specific to where the error resides
            string message = string.Empty;
            message = string.Format(CultureInfo.CurrentCulture, "There is insufficient data in the {0} to perform the power ramp measurement.", portion);

            report.AddErrorInformation(new ErrorInformationText(message));
            // The power ramp needs at least 20µs of packet, against 1µs for the power profile.
            report.AddErrorInformation(new ErrorInformationText("The packet length must be at least 20µs."));
            report.AddErrorInformation(new ErrorInformationText("This error may indicate that the packet detector is misinterpreting short noise bursts as a valid packet."));
            report.AddErrorInformation(new ErrorInformationText("Try raising the packet detector threshold by a few dB (for example from -20 dB to -17 dB)."));

            return report;
        }
    }
}
