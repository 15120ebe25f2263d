/*
 * Builds critical error reports for power profile and power ramp measurements that lack enough
 * data. Each method first creates the report with the current time and the caller's status code.
 * It then picks a location phrase from the reporting level and appends four text entries in a
 * fixed order: the issue sentence, the minimum packet length, the likely cause and a suggested
 * threshold change.
 */
using System;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Creates error reports for signal analyzer power profile errors.
    /// </summary>
    /// <remarks>Creation Date: 22/06/2015</remarks>
    public static class PowerProfileMeasurementErrorReport
    {
        #region Public Methods

        /// <summary>        
        /// Creates error report for insufficient data in packets in a segment.       
        /// </summary>
        /// <param name="segmentIndex">Current segment index.</param> 
        /// <param name="statusCode">Status code for the power profile measurement.</param> 
        /// <returns>Generated error report.</returns>
        /// <remarks>Creation Date: 22/06/2015</remarks>
        public static ErrorReport InsufficientDataForPowerProfile(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // The severity is always CriticalError, whatever reportLevel is passed. The status
            // code is carried into the report unchanged.
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Insufficient data for power profile measurement.", DateTime.Now, statusCode);

            string atPhrase = string.Empty;

            // Only the Segment level gives the segment-wide phrase, and packetIndex is ignored
            // there. With segmentIndex 3 the text reads "in the packets in segment 3".
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                atPhrase = string.Format("packets in segment {0}", segmentIndex);
            }
            else
            {
                // Every level other than Segment names the single packet. For example, packetIndex
                // 2 and segmentIndex 3 give "packet 2 in segment 3".
                atPhrase = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorReportIssue = string.Empty;
            // The phrase is embedded mid-sentence, so it must read correctly after "in the".
            errorReportIssue = string.Format("There is insufficient data in the " +
                                             "{0} to perform the power profile measurement.",
                                             atPhrase);

            // The entries are added in display order, so this issue sentence must come first and
            // the advice last.
            errorReport.AddErrorInformation(new ErrorInformationText(errorReportIssue));
            errorReport.AddErrorInformation(new ErrorInformationText("The packet length must be at least 1µs."));
            errorReport.AddErrorInformation(new ErrorInformationText("Short noise spikes may be being misinterpreted as packets."));
            errorReport.AddErrorInformation(new ErrorInformationText("Try raising the packet detector threshold by a few dB (for example from -20 dB to -17 dB)."));

            return errorReport;
        }

        /// <summary>        
        /// Creates error report for insufficient data in packets in a segment.       
        /// </summary>
        /// <param name="segmentIndex">Current segment index.</param> 
        /// <param name="statusCode">Status code for the power profile measurement.</param> 
        /// <returns>Generated error report.</returns>
        /// <remarks>Creation Date: 22/06/2015</remarks>
        public static ErrorReport InsufficientDataForPowerRamp(ErrorReportingLevel reportLevel, int segmentIndex, int packetIndex, string statusCode)
        {
            // This method mirrors InsufficientDataForPowerProfile; only the title, the measurement
            // name and the explanatory text differ.
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Insufficient data for power ramp measurement.", DateTime.Now, statusCode);

            string atPhrase = string.Empty;

            // The location phrase is chosen by the same rule as the profile report: Segment names
            // all packets in the segment, and any other level names one packet.
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                atPhrase = string.Format("packets in segment {0}", segmentIndex);
            }
            else
            {
                atPhrase = string.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string errorReportIssue = string.Empty;
            errorReportIssue = string.Format("There is insufficient data in the " +
                                             "{0} to perform the power ramp measurement.",
                                             atPhrase);

            errorReport.AddErrorInformation(new ErrorInformationText(errorReportIssue));
            // The power ramp minimum is 20µs, against 1µs for the power profile, so the two texts
            // are not interchangeable.
            errorReport.AddErrorInformation(new ErrorInformationText("The packet length must be at least 20µs."));
            errorReport.AddErrorInformation(new ErrorInformationText("This error may indicate that the packet detector is misinterpreting short noise bursts as a valid packet."));
            errorReport.AddErrorInformation(new ErrorInformationText("Try raising the packet detector threshold by a few dB (for example from -20 dB to -17 dB)."));

            return errorReport;
        }

        #endregion
    }
}
