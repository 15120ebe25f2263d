using System;
using System.Collections.Generic;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.BlrOverlayGenerator;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Helper class for adding a BLR overlay template.
    /// </summary>
    public static class BLROverlayTemplateHelper
    {
        /// <summary>
        /// Updates the template overlay data trace.
        /// </summary>
        /// <param name="packetType">The packet type.</param>
        /// <param name="startTimems">The start time in ms.</param>
        /// <param name="stopTimems">The stop time in ms.</param>
        /// <param name="numberOfmeasurementPoints">The number of measurement points.</param>
        /// <param name="pZeroPosition">The packet zero position.</param>
        /// <param name="payloadLength">Length of the payload.</param>
        /// <param name="payloadType">Type of the payload.</param>
        /// <param name="blrCodingScheme">The blr coding scheme.</param>
        /// <param name="profileTemplateOverlayTrace">The profile template overlay trace to update.</param>
        /// <param name="errorReporter">The error reporter.</param>
        public static void UpdateTemplateTrace(
            BlePacketType packetType,
            double startTimems,
            double stopTimems,
            int numberOfmeasurementPoints,
            int pZeroPosition,
            int payloadLength,
            BluetoothPayloadType payloadType,
            BleLRCodingScheme blrCodingScheme,
            DataTrace profileTemplateOverlayTrace,
            ErrorReporter errorReporter)
        {
            // Only LE GFSK packets get a template, and zero points would make the interval in
            // GetTemplateTraceData divide by zero, so both cases leave an empty overlay.
            if (packetType != BlePacketType.BLR || numberOfmeasurementPoints == 0)
            {
                profileTemplateOverlayTrace.Clear();
                return;
            }

            // Rounding to three decimals in ms keeps times that differ only in far digits equal,
            // for example 1.23449999 ms becomes 1.234 ms.
            startTimems = RoundTo1Microsecond(startTimems);
            stopTimems = RoundTo1Microsecond(stopTimems);

            // Any failure clears the overlay and files an error report instead of throwing, so a
            // stale template is never left on screen.
            try
            {
                profileTemplateOverlayTrace.Replace(
                    GetTemplateTraceData(
                        GenerateProfileTemplateOverlayData(payloadLength, payloadType, blrCodingScheme),
                        startTimems,
                        stopTimems,
                        numberOfmeasurementPoints,
                        pZeroPosition));
            }
            catch (Exception e)
            {
                const string Message = "Could not update the BLR profile template overlay.";
                SRWApplet.LogException(Message, e);
                profileTemplateOverlayTrace.Clear();
                var errorReport = new ErrorReport(ErrorReportLevel.CriticalError, Message, DateTime.Now);
                errorReporter.AddErrorReport(errorReport);
            }
        }

        private static List<Point> GetTemplateTraceData(
            List<double> templateData,
            double startTime,
            double stopTime,
            int numberOfmeasurementPoints,
            int pZeroPosition)
        {
            var traceData = new List<Point>();
            var range = stopTime - startTime;
            // With n points the span has n - 1 gaps; for example 0 to 2 ms with 5 points gives a
            // 0.5 ms step.
            var interval = range / (numberOfmeasurementPoints - 1);
            if (interval <= 0)
            {
                return traceData;
            }

            var templateDataIndex = 0;
            // The template starts pZeroPosition steps after startTime; with 0.5 ms steps and
            // pZeroPosition 2, the first point is at startTime + 1 ms.
            var x = startTime + (pZeroPosition * interval);
            // Points stop at stopTime or when the template runs out, whichever comes first, so a
            // long template is cut off and a short one leaves the tail empty.
            while (x <= stopTime)
            {
                if (templateDataIndex < templateData.Count)
                {
                    // Each template value is divided by 1000 before it is plotted.
                    traceData.Add(new Point(x, (templateData[templateDataIndex] / 1000)));
                    templateDataIndex++;
                }

                x += interval;
            }

            return traceData;
        }

        private static List<double> GenerateProfileTemplateOverlayData(
            int payloadLength,
            BluetoothPayloadType payloadType,
            BleLRCodingScheme blrCodingScheme)
        {
            // Only the packet type, payload length, payload type and coding scheme come from the
            // caller; the address is always this fixed value.
            var format = new PacketFormat()
            {
                PacketType = BlePacketType.BLR,
                PayloadLength = payloadLength,
                PayloadType = payloadType,
                CodingIndicator = blrCodingScheme,

                // Not sure how to obtain the template trace until this value becomes
                // the DUT bd address, however, it doesn't appear to impact the bit sequence
                BluetoothAddress = 1903575337L
            };

            // Every failure leaves as BlrOverlayException; ones already of that type are rethrown
            // unchanged so they are not wrapped twice.
            try
            {
                return BlrOverlayGenerator.BLROverlayGenerator.GenerateBlrOverlay(format);
            }
            catch (BlrOverlayException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new BlrOverlayException("An exception occured while generating the BLR profile template overlay.", e);
            }
        }

        private static double RoundTo1Microsecond(double time)
        {
            // times in Ms will come back with many decimal places. It will trigger the trace
            // redraw since there is no comparing times which are extremely close so it just
            // redraws. This will happen every time. So we round to get a more correct equality
            return Math.Round(time, 3);
        }
    }
}
