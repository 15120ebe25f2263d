/*
 * Settings and drawing for the analog audio AF graph segment: time-domain and spectrum-monitor
 * graphs for left and right channels. Each axis setter checks its value against a fixed entry in
 * ranges and ignores rejected values without notifying. DrawGraphs draws the four graphs in a
 * fixed order. Each draw step skips a graph that exists but is disabled, and fetches points only
 * when the panel's common settings are analog. It then builds axis info from the current settings,
 * creates and adds the graph on the first draw or resizes it later, and finally plots the points.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;

using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio {
    using System.Windows;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

    class SegmentGraphAudioAfAnalog : BaseSegment {
        /// <summary>
        /// Stored at construction; the draw methods use the panel passed to DrawGraphs instead.
        /// </summary>
        PanelFmAudio _p = null;
        // データ
        private System.Collections.Generic.List<MinMax> ranges =
            new List<MinMax>() {
                    new MinMax() { Min = 0.1, Max = 100},       //Time
                    new MinMax() { Min = 10, Max = 10000},    //TD LEFT
                    new MinMax() { Min = 10, Max = 10000},    //TD RIGHT
                    new MinMax() { Min = 40, Max = 96000},         //SpM X
                    new MinMax() { Min = -50, Max = 20},      //SpM LEFT
                    new MinMax() { Min = -50, Max = 20},      //SpM RIGHT
            };

        /// <summary>
        /// Null until the first DrawGraphs call creates them.
        /// </summary>
        public BaseCellularGraph GraphTimeDomainLeft;
        public BaseCellularGraph GraphTimeDomainRight;
        public BaseCellularGraph GraphSpMonitorLeft;
        public BaseCellularGraph GraphSpMonitorRight;

        private double _TimeDomainXAxisRange = 0.0;
        [ReNaming(DisplayedText = "Time Domain X-Axis Range(ms)")]
        [NumericEntry(1)]
        public double TimeDomainXAxisRange {
            get { return this._TimeDomainXAxisRange; }
            set {
                // A value rejected against ranges[0] (0.1 to 100) leaves the field unchanged and
                // raises no notification or error.
                if (!MinMax.Check(value, ranges[0])) return;
                _TimeDomainXAxisRange = value;
                OnPropertyChanged(() => this.TimeDomainXAxisRange);
            }
        }

        private double _TimeDomainYAxisScaleLeft = 0.0;
        [ReNaming(DisplayedText = "Time Domain Y-Axis Scale(Left)(mV)")]
        [NumericEntry(0)]
        public double TimeDomainYAxisScaleLeft {
            get { return this._TimeDomainYAxisScaleLeft; }
            set {
                if (!MinMax.Check( value,ranges[1])) return;
                _TimeDomainYAxisScaleLeft = value;
                OnPropertyChanged(() => this.TimeDomainYAxisScaleLeft);
            }
        }

        private double _TimeDomainYAxisScaleRight = 0.0;
        [ReNaming(DisplayedText = "Time Domain Y-Axis Scale(Right)(mV)")]
        [NumericEntry(0)]
        public double TimeDomainYAxisScaleRight {
            get { return this._TimeDomainYAxisScaleRight; }
            set {
                if (!MinMax.Check( value,ranges[2])) return;
                _TimeDomainYAxisScaleRight = value;
                OnPropertyChanged(() => this.TimeDomainYAxisScaleRight);
            }
        }

        private double _SpemoniXAxisRange = 0.0;
        [ReNaming(DisplayedText = "Spectrum Monitor X-Axis Range(Hz)")]
        [NumericEntry(1)]
        public double SpemoniXAxisRange {
            get { return this._SpemoniXAxisRange; }
            set {
                // Checked against 40 to 96000 (ranges[3]).
                if (!MinMax.Check( value,ranges[3])) return;
                _SpemoniXAxisRange = value;
                OnPropertyChanged(() => this.SpemoniXAxisRange);
            }
        }

        private double _SpemoniYAxisScaleLeft = 0.0;
        [ReNaming(DisplayedText = "Spectrum Monitor Y-Axis Scale(Left)(dBV)")]
        [NumericEntry(1)]
        public double SpemoniYAxisScaleLeft {
            get { return this._SpemoniYAxisScaleLeft; }
            set {
                // Checked against -50 to 20 (ranges[4]); the right channel uses the same limits.
                if (!MinMax.Check( value,ranges[4])) return;
                _SpemoniYAxisScaleLeft = value;
                OnPropertyChanged(() => this.SpemoniYAxisScaleLeft);
            }
        }

        private double _SpemoniYAxisScaleRight = 0.0;
        [ReNaming(DisplayedText = "Spectrum Monitor Y-Axis Scale(Right)(dBV)")]
        [NumericEntry(1)]
        public double SpemoniYAxisScaleRight {
            get { return this._SpemoniYAxisScaleRight; }
            set {
                if (!MinMax.Check( value,ranges[5])) return;
                _SpemoniYAxisScaleRight = value;
                OnPropertyChanged(() => this.SpemoniYAxisScaleRight);
            }
        }

        /// <summary>
        /// Defaults go through the setters, so each must pass its range check or the field stays at
        /// 0.0. Here 2 ms, 5000 mV, 20000 Hz and 0 dBV all lie within their ranges.
        /// </summary>
        public SegmentGraphAudioAfAnalog(PanelFmAudio p)
          : base("Graph: Audio AF(Analog)") {
            _p = p;

            TimeDomainXAxisRange = 2.0;
            TimeDomainYAxisScaleLeft = 5000.0;
            TimeDomainYAxisScaleRight = 5000.0;

            SpemoniXAxisRange = 20000.0;
            SpemoniYAxisScaleLeft = 0;
            SpemoniYAxisScaleRight = 0;
        }
        private void _DrawTimeDomainLeft(PanelFmAudio p) {
            // Only an existing, disabled graph is skipped; a null graph always falls through and
            // is created.
            if ((this.GraphTimeDomainLeft != null) &&
               (this.GraphTimeDomainLeft.Enabled == false)) {
                return;
            }
            // Stays empty when the input is not analog, so the graph is still sized and drawn,
            // just without points.
            List<System.Windows.Point> graphData = new List<System.Windows.Point>();

            if (p.SegCommonSettings.IsAnalog) {
                GraphData d = new GraphData();
                graphData = d.GetAudioAfAnalogTimeDomainLeft(this.TimeDomainXAxisRange);
            }

            // Y scale first, then X range, with the unit label and "F2" number format.
            var info = GraphInfoFmAudio.GetAfAuidoTimeDomain(
              this.TimeDomainYAxisScaleLeft,
              this.TimeDomainXAxisRange,
              "[mV]", "F2");

            if (this.GraphTimeDomainLeft == null) {
                this.GraphTimeDomainLeft
                  = new BaseCellularGraph(
                    info,
                    "Time Domain(Left)",
                    "Audio AF(Analog):Time Domain(Left)", "", false);
                // Added to the segment and given its marker only on creation; later draws just
                // resize, so no second marker is added.
                this.Add(this.GraphTimeDomainLeft);
                this.GraphTimeDomainLeft.AddMarker(2);
            } else {
                // Applies the latest axis settings, so a changed scale takes effect on the next
                // DrawGraphs call.
                this.GraphTimeDomainLeft.ReSize(info);
            }

            // Points must be assigned before DrawLinePlot2, which plots the current
            // GraphDataPoints.
            this.GraphTimeDomainLeft.GraphDataPoints = graphData;
            this.GraphTimeDomainLeft.DrawLinePlot2("Time", "ms", "Level", "mV");
        }

        private void _DrawTimeDomainRight(PanelFmAudio p) {
            if ((this.GraphTimeDomainRight != null) &&
                (this.GraphTimeDomainRight.Enabled == false)) {
                return;
            }
            List<System.Windows.Point> graphData = new List<System.Windows.Point>();

            if (p.SegCommonSettings.IsAnalog) {
                GraphData d = new GraphData();
                graphData = d.GetAudioAfAnalogTimeDomainRight(this.TimeDomainXAxisRange);
            }

            var info = GraphInfoFmAudio.GetAfAuidoTimeDomain(
              this.TimeDomainYAxisScaleRight,
              this.TimeDomainXAxisRange,
              "[mV]", "F2");

            if (this.GraphTimeDomainRight == null) {
                this.GraphTimeDomainRight
                  = new BaseCellularGraph(
                    info,
                    "Time Domain(Right)",
                    "Audio AF(Analog):Time Domain(Right)", "", false);
                this.Add(this.GraphTimeDomainRight);
                this.GraphTimeDomainRight.AddMarker(2);
            } else {
                this.GraphTimeDomainRight.ReSize(info);
            }

            this.GraphTimeDomainRight.GraphDataPoints = graphData;
            this.GraphTimeDomainRight.DrawLinePlot2("Time", "ms", "Level", "mV");
        }

        private void _DrawSpMonitorLeft(PanelFmAudio p) {
            if ((this.GraphSpMonitorLeft != null) &&
                (this.GraphSpMonitorLeft.Enabled == false)) {
                return;
            }
            List<System.Windows.Point> graphData = new List<System.Windows.Point>();

            if (p.SegCommonSettings.IsAnalog) {
                GraphData d = new GraphData();
                graphData = d.GetAudioAfAnalogSpMonitorLeft(this.SpemoniXAxisRange);
            }

            // Spectrum graphs use the spectrum Y scale and X range with "F3" formatting.
            var info = GraphInfoFmAudio.GetAfAudioSpMonitor(
              this.SpemoniYAxisScaleLeft,
              this.SpemoniXAxisRange,
              "[dBV]", "F3");

            if (this.GraphSpMonitorLeft == null) {
                this.GraphSpMonitorLeft
                  = new BaseCellularGraph(
                    info,
                    "Spectrum Monitor(Left)",
                    "Audio AF(Analog):Spectrum Monitor(Left)", "", false);

                this.GraphSpMonitorLeft.AddMarker(2);
                this.Add(this.GraphSpMonitorLeft);
            } else {
                this.GraphSpMonitorLeft.ReSize(info);
            }
            this.GraphSpMonitorLeft.GraphDataPoints = graphData;
            this.GraphSpMonitorLeft.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
        }

        private void _DrawSpMonitorRight(PanelFmAudio p) {
            if ((this.GraphSpMonitorRight != null) &&
                (this.GraphSpMonitorRight.Enabled == false)) {
                return;
            }
            List<System.Windows.Point> graphData = new List<System.Windows.Point>();

            if (p.SegCommonSettings.IsAnalog) {
                GraphData d = new GraphData();  
                graphData = d.GetAudioAfAnalogSpMonitorRight(this.SpemoniXAxisRange);
            }

            var info = GraphInfoFmAudio.GetAfAudioSpMonitor(
              this.SpemoniYAxisScaleRight,
              this.SpemoniXAxisRange,
              "[dBV]", "F3");

            if (this.GraphSpMonitorRight == null) {
                this.GraphSpMonitorRight
                  = new BaseCellularGraph(
                    info,
                    "Spectrum Monitor(Right)",
                    "Audio AF(Analog):Spectrum Monitor(Right)", "", false);

                this.GraphSpMonitorRight.AddMarker(2);
                this.Add(this.GraphSpMonitorRight);
            } else {
                this.GraphSpMonitorRight.ReSize(info);
            }
            this.GraphSpMonitorRight.GraphDataPoints = graphData;
            this.GraphSpMonitorRight.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
        }

        /// <summary>
        /// Draws time-domain left and right, then spectrum-monitor left and right. Each step is
        /// independent of the others.
        /// </summary>
        public void DrawGraphs(PanelFmAudio p) {
            this._DrawTimeDomainLeft(p);
            this._DrawTimeDomainRight(p);
            this._DrawSpMonitorLeft(p);
            this._DrawSpMonitorRight(p);
        }
    }
}
