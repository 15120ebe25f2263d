#region Using directives

using System;

using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

#endregion Using directives




namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Error report factory for CCDF measurement errors.
    /// </summary>
    internal static class CcdfMeasurementErrorReport
    {
        /// <summary> ErrorReport for Insufficient gate width.</summary>
        /// <param name="reportLevel">Report level for this error report.</param>
        /// <param name="segmentIndex">Index of the associated segment.</param>
        /// <param name="packetIndex">Index of the associated packet.</param>
        /// <param name="statusCode">Status code value for this report.</param>
        /// <returns>The error report.</returns>
        public static ErrorReport InsufficientGateWidth(ErrorReportingLevel reportLevel,
                                                        int segmentIndex,
                                                        int packetIndex,
                                                        string statusCode)
        {
            // Always a Warning, whatever reportLevel is. The timestamp is the local time when this
            // report is built.
            ErrorReport report = new ErrorReport(ErrorReportLevel.Warning,
                                                 "Insufficient gate width for CCDF measurement.",
                                                 DateTime.Now,
                                                 statusCode);

            string packetDescription = string.Empty;

            // Segment-level reports name every packet in the segment and leave packetIndex out.
            // Any other level names one packet, e.g. segment 2, packet 5 gives "packet 5 in
            // segment 2".
            if (reportLevel == ErrorReportingLevel.Segment)
            {
                packetDescription = String.Format("the packets in segment {0}", segmentIndex);
            }
            else
            {
                packetDescription = String.Format("packet {0} in segment {1}", packetIndex, segmentIndex);
            }

            string informationLine1;

            informationLine1 = String.Format("The CCDF measurement for {0} could not be made as the measurement gate is not wide enough.", packetDescription);

            report.AddErrorInformation(new ErrorInformationText(informationLine1));
            // The 10 µs minimum appears only in this text. Nothing here compares a gate width
            // against it.
            report.AddErrorInformation(new ErrorInformationText("The gate width must be 10 µs or greater."));

            return report;
        }
    }
}
