/*
 * Static factories, each returning a GraphInfo with axis ranges, unit labels and label formats for
 * one FM-audio plot. Every factory sets each axis's tick step to a tenth of its range, giving ten
 * divisions. The RF spectrum plot reads its top level from the panel's SegTxFm segment and centres
 * X on zero. The time-domain plots are symmetric about zero on Y. The audio spectrum plots span
 * 150 dB below maxY and run X from 0 to the sampling rate.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    class GraphInfoFmAudio
    {
        internal static GraphInfo GetRfSpMonitor(PanelFmAudio p, double freqSpan)
        {
            double maxY;
            double center;

            var seg = p.SegTxFm;
            // The span text is upper-cased and "MHZ" is removed before conversion, so "0.2MHz"
            // becomes "0.2".
            double freqBand = seg.Span.ToUpper().Replace("MHZ", "").ToDouble();
            // The segment's input level becomes the top of the Y axis.
            maxY = seg.InputLevel;
            center = seg.Frequency;
            // X width comes from the freqSpan argument rather than from the segment's span text.
            double freqMax = freqSpan;

            // The X axis is centred on zero, so a 200 kHz span runs from -100 to +100 kHz, and Y
            // covers 100 dB below the input level.
            var g = new GraphInfo
            {
                StartY = maxY - 100,
                StopY = maxY,
                StartX = -freqMax / 2.0,
                StopX = +freqMax / 2.0,
                LabelY = "[dBm]",
                LabelX = "[kHz]",
            };
            {
                g.LabelFormatY = "F0";
                g.LabelFormatX = "F3";
                // For an input level of 10 the Y axis runs from -90 to 10 with a step of 10; a
                // span of 200 gives X from -100 to 100 with a step of 20.
                g.TickMarkStepY = (g.StopY - g.StartY) / 10.0;
                g.TickMarkStepX = (g.StopX - g.StartX) / 10.0;

                return g;
            }
        }

        /// <summary>
        /// For frequencyMax 75 and stopX 20, Y runs from -75 to 75 with a step of 15, and X runs
        /// from 0 to 20 with a step of 2.
        /// </summary>
        internal static GraphInfo GetDemodAfTimeDomain(double frequencyMax, double stopX)
        {
            var g = new GraphInfo
            {
                StartY = -frequencyMax,
                StopY = frequencyMax,
                StartX = 0.0,
                StopX = stopX,
                LabelY = "[kHz]",
                LabelX = "[ms]",
                LabelFormatY = "F2",
                LabelFormatX = "F3"
            };
            g.TickMarkStepY = (g.StopY - g.StartY) / 10.0;
            g.TickMarkStepX = (g.StopX - g.StartX) / 10.0;
            return g;
        }

        /// <summary>
        /// For maxY 0 and samplingRate 48000, Y runs from -150 to 0 with a step of 15, and X runs
        /// from 0 to 48000 with a step of 4800.
        /// </summary>
        internal static GraphInfo GetDemodAfSpMonitor(double maxY, double samplingRate)
        {
            var g = new GraphInfo
            {
                StartY = maxY - 150,
                StopY = maxY,
                StartX = 0,
                StopX = samplingRate,
                LabelY = "[dB]",
                LabelX = "[Hz]",
                LabelFormatY = "F2",
                LabelFormatX = "F2"
            };
            g.TickMarkStepY = (g.StopY - g.StartY) / 10.0;
            g.TickMarkStepX = (g.StopX - g.StartX) / 10.0;
            return g;
        }

        /// <summary>
        /// Same layout as GetDemodAfTimeDomain, but the caller supplies the Y label and format, and
        /// X labels use two decimals instead of three.
        /// </summary>
        internal static GraphInfo GetAfAuidoTimeDomain(double frequencyMax, double stopX, String yLabel, String yLabelFormat)
        {
            var g = new GraphInfo
            {
                StartY = -frequencyMax,
                StopY = frequencyMax,
                StartX = 0,
                StopX = stopX,
                LabelY = yLabel,
                LabelFormatY = yLabelFormat,
                LabelX = "[ms]",
                LabelFormatX = "F2",
            };
            g.TickMarkStepY = (g.StopY - g.StartY) / 10.0;
            g.TickMarkStepX = (g.StopX - g.StartX) / 10.0;
            return g;
        }

        /// <summary>
        /// Same ranges as GetDemodAfSpMonitor; only the Y label and its format come from the
        /// caller.
        /// </summary>
        internal static GraphInfo GetAfAudioSpMonitor(double maxY, double samplingRate, String yLabel, String yFormat)
        {
            var g = new GraphInfo
            {
                StartY = maxY - 150,
                StopY = maxY,
                StartX = 0,
                StopX = samplingRate,
                LabelY = yLabel,
                LabelFormatY = yFormat,
                LabelX = "[Hz]",
                LabelFormatX = "F2"
            };
            g.TickMarkStepY = (g.StopY - g.StartY) / 10.0;
            g.TickMarkStepX = (g.StopX - g.StartX) / 10.0;
            return g;
        }
    }
}
