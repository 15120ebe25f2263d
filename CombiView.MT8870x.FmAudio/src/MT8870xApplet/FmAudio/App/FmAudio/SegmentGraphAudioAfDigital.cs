/*
 * Holds the axis settings and the four graphs for digital audio AF: left and right time-domain
 * plots, and left and right spectrum monitor plots. Each axis property is range-checked against
 * one entry in ranges and ignores rejected values. The spectrum X limit follows the TX audio
 * sampling rate read from the panel. DrawGraphs creates each graph on its first call and resizes
 * it afterwards, filling it with data only in digital mode and, for the spectrum, only when the
 * DUT is not in transmitter mode.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using System.Collections.Generic;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    class SegmentGraphAudioAfDigital : BaseSegment
    {
        /// <summary>
        /// The panel whose TX audio and common settings segments supply the sampling rate and mode
        /// flags. It must be set before _GetSpStopX is called.
        /// </summary>
        PanelFmAudio _p;

        private double _TimeDomainXAxisRange;
        private double _TimeDomainYAxisScaleLeft;
        private double _TimeDomainYAxisScaleRight;

        private double _SpemoniXAxisRange;
        private double _SpemoniYAxisScaleLeft;
        private double _SpemoniYAxisScaleRight;

        public BaseCellularGraph GraphTimeDomainLeft;
        public BaseCellularGraph GraphTimeDomainRight;
        public BaseCellularGraph GraphSpMonitorLeft;
        public BaseCellularGraph GraphSpMonitorRight;

        private double _GetSpStopX()
        {
            // Maps a sampling rate in kHz to half that rate in Hz, the highest frequency the
            // spectrum can show; for example, 44.1 gives 22050. Keys are matched exactly, so a
            // rate not in the table makes the indexer throw KeyNotFoundException.
            Dictionary<double, double> map = new Dictionary<double, double>()
              {
                    {48,      24*1000},
                    {44.1, 22.05*1000},
                    {32,      16*1000},
                    {16,       8*1000},
              };

            return map[_p.SegTxAudio.SamplingRate];
        }

        #region MinMax
        /// <summary>
        /// Index order ties each entry to one property: 0 is the time X range in ms, 1 and 2 the
        /// time Y scales in FS, 3 the spectrum X range in Hz, and 4 and 5 the spectrum Y scales in
        /// dBFS. The Max of entry 3 is rewritten from the sampling rate before each check.
        /// </summary>
        List<MinMax> ranges = new List<MinMax>() 
        { 
            //Min, Max        
            new MinMax()  { Min = 0.100, Max = 100 },
            new MinMax()  { Min = 0.001, Max =   1 },
            new MinMax()  { Min = 0.001, Max =   1 },
            new MinMax()  { Min =   40, Max =  24000 },
            new MinMax()  { Min =   -50, Max =   20 },
            new MinMax()  { Min =   -50, Max =   20 },
        };
        #endregion

        public SegmentGraphAudioAfDigital(PanelFmAudio p)
            : base("Graph: Audio AF(Digital)")
        {
            // _p is assigned first because the spectrum X default below reads the sampling rate
            // through it.
            _p = p;

            TimeDomainXAxisRange = 2;
            // Both time-domain scales start at their maximum of 1 FS. The spectrum Y scales start
            // at 0 dBFS, inside the -50 to 20 range.
            TimeDomainYAxisScaleLeft  = ranges[1].Max; 
            TimeDomainYAxisScaleRight = ranges[2].Max; 

            SpemoniXAxisRange     = _GetSpStopX();
            SpemoniYAxisScaleLeft = 0;
            SpemoniYAxisScaleRight= 0;
        }

        /// <summary>
        /// Resets the spectrum X range to the full span for the current sampling rate, for example
        /// 16000 Hz at 32 kHz, going through the checking setter.
        /// </summary>
        public void InitSpemoniXAxisRange()
        {
           SpemoniXAxisRange     = _GetSpStopX();
        }

        #region Time Domain X-Axis Range(ms)
        [ReNaming(DisplayedText = "Time Domain X-Axis Range(ms)")]
        [NumericEntry(1)]
        public double TimeDomainXAxisRange
        {
            get { return _TimeDomainXAxisRange; }
            set {
                // A value outside 0.1 to 100 ms keeps the old value and raises no notification.
                // Each setter below follows the same pattern with its own range entry.
                if (!MinMax.Check(value, ranges[0])) return;
                _TimeDomainXAxisRange = value;
                this.OnPropertyChanged(() => TimeDomainXAxisRange);
            }
        }
        #endregion

        #region Time Domain Y-Axis Scale(Left)(FS)
        [ReNaming(DisplayedText = "Time Domain Y-Axis Scale(Left)(FS)")]
        [NumericEntry(3, 0.1)]
        public double TimeDomainYAxisScaleLeft
        {
            get { return _TimeDomainYAxisScaleLeft; }
            set
            {
                if (!MinMax.Check(value, ranges[1])) return;
                _TimeDomainYAxisScaleLeft = value;
                this.OnPropertyChanged(() => TimeDomainYAxisScaleLeft);

            }
        }
        #endregion

        #region Time Domain Y-Axis Scale(Right)(FS)
        [ReNaming(DisplayedText = "Time Domain Y-Axis Scale(Right)(FS)")]
        [NumericEntry(3, 0.1)]
        public double TimeDomainYAxisScaleRight
        {
            get { return _TimeDomainYAxisScaleRight; }
            set
            {
                if (!MinMax.Check(value, ranges[2])) return;
                _TimeDomainYAxisScaleRight= value;
                this.OnPropertyChanged(() => TimeDomainYAxisScaleRight);
            }
        }
        #endregion

        #region Spectrum Monitor X-Axis Range(Hz)
        [ReNaming(DisplayedText = "Spectrum Monitor X-Axis Range(Hz)")]
        [NumericEntry(1)]
        public double SpemoniXAxisRange
        {
            get { return _SpemoniXAxisRange; }
            set
            {
                // The limit is refreshed before the check. At a 16 kHz rate the Max becomes 8000,
                // so a value of 10000 is refused.
                ranges[3].Max = _GetSpStopX();

                if (!MinMax.Check(value, ranges[3])) return;

                _SpemoniXAxisRange = value;
                this.OnPropertyChanged(() => SpemoniXAxisRange);
            }
        }
        #endregion

        #region Spectrum Monitor Y-Axis Scale(Left)(dBFS)
        [ReNaming(DisplayedText = "Spectrum Monitor Y-Axis Scale(Left)(dBFS)")]
        [NumericEntry(1)]
        public double SpemoniYAxisScaleLeft
        {
            get { return _SpemoniYAxisScaleLeft; }
            set
            {
                if (!MinMax.Check(value, ranges[4])) return;
                _SpemoniYAxisScaleLeft = value;
                this.OnPropertyChanged(() => SpemoniYAxisScaleLeft);

            }
        }
        #endregion

        #region Spectrum Monitor Y-Axis Scale(Right)(dBFS)
        [ReNaming(DisplayedText = "Spectrum Monitor Y-Axis Scale(Right)(dBFS)")]
        [NumericEntry(1)]
        public double SpemoniYAxisScaleRight
        {
            get { return _SpemoniYAxisScaleRight; }
            set
            {
                if (!MinMax.Check(value, ranges[5])) return;
                _SpemoniYAxisScaleRight = value;
                this.OnPropertyChanged(() => SpemoniYAxisScaleRight);
            }
        }
        #endregion

        /*************************************************/
        private void _DrawTimeDomainLeft(PanelFmAudio p)
        {
            // A graph that exists but is disabled is skipped entirely. A graph not yet created is
            // always built.
            if ( null != GraphTimeDomainLeft && false == GraphTimeDomainLeft .Enabled ) return;

            // Graph Data
            List<Point> points   = new List<Point>();
            // In analog mode the list stays empty, so the graph is laid out and drawn with no data
            // points.
            if (!p.SegCommonSettings.IsAnalog)
            {
                GraphData graphData = new GraphData();

                points   = graphData.GetAudioAfDigitalTimeDomainLeft(p.SegTxAudio.SamplingRate, TimeDomainXAxisRange);
            }
            GraphInfo graph = GraphInfoFmAudio.GetAfAuidoTimeDomain(TimeDomainYAxisScaleLeft, TimeDomainXAxisRange, "[FS]", "F4");

            // The first call builds the graph, adds it to the segment and calls AddMarker(2).
            // Later calls only apply the new axis settings through ReSize.
            if (null == GraphTimeDomainLeft)
            {
                GraphTimeDomainLeft = new BaseCellularGraph(graph, "Time Domain(Left)", "Audio AF(Digital):Time Domain(Left)");
                Add(GraphTimeDomainLeft);

                GraphTimeDomainLeft.AddMarker(2);
            }
            else
            {
                GraphTimeDomainLeft.ReSize(graph);
            }

            GraphTimeDomainLeft.GraphDataPoints = points;
            GraphTimeDomainLeft.DrawLinePlot2("Time", "ms", "Level", "FS");
        }

        private void _DrawTimeDomainRight(PanelFmAudio p)
        {
            if (null != GraphTimeDomainRight && false == GraphTimeDomainRight.Enabled) return;

            // Graph Data
            List<Point> points   = new List<Point>();
            if (!p.SegCommonSettings.IsAnalog)
            {
                GraphData graphData = new GraphData();

                points   = graphData.GetAudioAfDigitalTimeDomainRight(p.SegTxAudio.SamplingRate, TimeDomainXAxisRange);
            }
            GraphInfo graph = GraphInfoFmAudio.GetAfAuidoTimeDomain(TimeDomainYAxisScaleRight, TimeDomainXAxisRange, "[FS]", "F4");

            if (null == GraphTimeDomainRight)
            {
                GraphTimeDomainRight = new BaseCellularGraph(graph, "Time Domain(Right)", "Audio AF(Digital):Time Domain(Right)");
                Add(GraphTimeDomainRight);

                GraphTimeDomainRight.AddMarker(2);
            }
            else
            {
                GraphTimeDomainRight.ReSize(graph);
            }

            GraphTimeDomainRight.GraphDataPoints = points;
            GraphTimeDomainRight.DrawLinePlot2("Time", "ms", "Level", "FS");
        }

        private void _DrawSpMonitorLeft(PanelFmAudio p)
        {
            if (null != GraphSpMonitorLeft && false == GraphSpMonitorLeft.Enabled) return;

            // Graph Data
            List<Point> points   = new List<Point>();
            // The spectrum gets data only for digital input with the DUT not in FM transmitter
            // mode; otherwise an empty list is plotted.
            if (!p.SegCommonSettings.IsFmTransmitter && !p.SegCommonSettings.IsAnalog)
            {
                GraphData graphData = new GraphData();

                points   = graphData.GetAudioAfDigitalSpMonitorLeft(p.SegTxAudio.SamplingRate, SpemoniXAxisRange);
            }

            // The Y scale and X range held in the properties set the spectrum axes.
            GraphInfo graph = GraphInfoFmAudio.GetAfAudioSpMonitor(SpemoniYAxisScaleLeft, SpemoniXAxisRange, "[dBFS]", "F3");
            if (null == GraphSpMonitorLeft)
            {
               GraphSpMonitorLeft = new BaseCellularGraph(graph, "Spectrum Monitor(Left)", "Audio AF(Digital):Spectrum Monitor(Left)");
               GraphSpMonitorLeft.AddMarker(2);
               Add(GraphSpMonitorLeft);
            }
            else
            {
                GraphSpMonitorLeft.ReSize(graph);
            }

            GraphSpMonitorLeft.GraphDataPoints = points;
            GraphSpMonitorLeft.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
        }

        private void _DrawSpMonitorRight(PanelFmAudio p)
        {
            if (null != GraphSpMonitorRight && false == GraphSpMonitorRight.Enabled) return;

            // Graph Data
            List<Point> points   = new List<Point>();
            if (!p.SegCommonSettings.IsFmTransmitter && !p.SegCommonSettings.IsAnalog)
            {
                GraphData graphData = new GraphData();

                points   = graphData.GetAudioAfDigitalSpMonitorRight(p.SegTxAudio.SamplingRate, SpemoniXAxisRange);
            }

            GraphInfo graph = GraphInfoFmAudio.GetAfAudioSpMonitor(SpemoniYAxisScaleRight, SpemoniXAxisRange, "[dBFS]", "F3");
            if (null == GraphSpMonitorRight)
            {
                GraphSpMonitorRight = new BaseCellularGraph(graph, "Spectrum Monitor(Right)", "Audio AF(Digital):Spectrum Monitor(Right)");
                GraphSpMonitorRight.AddMarker(2);
                Add(GraphSpMonitorRight);
            }
            else
            {
                GraphSpMonitorRight.ReSize(graph);
            }

            GraphSpMonitorRight.GraphDataPoints = points;
            GraphSpMonitorRight.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
        }

        #region CheckRangeFMAudio
        /// <summary>
        /// Checks the stored X range against the limit for the current sampling rate, which may
        /// have changed since the value was accepted. For example, 22050 Hz accepted at 44.1 kHz
        /// fails after a switch to 16 kHz, whose maximum is 8000. On failure it shows an error
        /// naming the rate, the minimum and the maximum.
        /// </summary>
        bool _CheckXAxisRange()
        {
            ranges[3].Max = _GetSpStopX();
            if (!MinMax.Check(SpemoniXAxisRange, ranges[3]))
            {
                string s1 = "Parameter Error\n[Graph:Audio AF(Digital) - Specturm Monitor X-Axis Range(Hz)]\nMin:{1}~Max:{2}(TX-Audio - Sampling Rate:{0})";
                // In the format, {0} is the sampling rate, {1} the minimum and {2} the maximum.
                s1 = ExString.FStr(s1, _p.SegTxAudio.SamplingRate, ranges[3].Min, ranges[3].Max);
                ErrMsgBox.Show(s1);

                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Returns true when the X range is within its limits, and false after the error box has
        /// been shown.
        /// </summary>
        public bool IsGraphAxisError()
        {
            return _CheckXAxisRange();
        }

        /// <summary>
        /// Graphs are drawn, and on the first call added to the segment, in this order: time left,
        /// time right, spectrum left, spectrum right.
        /// </summary>
        public void DrawGraphs(PanelFmAudio p)
        {
            _DrawTimeDomainLeft(p);
            _DrawTimeDomainRight(p);
            _DrawSpMonitorLeft(p);
            _DrawSpMonitorRight(p);                    

        }
  }
}
