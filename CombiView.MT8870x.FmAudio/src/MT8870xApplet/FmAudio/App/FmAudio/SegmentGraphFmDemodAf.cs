/*
 * A graph segment for the FM demodulation audio view. It holds seven axis settings and draws five
 * line plots: FM, left and right time-domain deviation, and left and right spectrum monitor. Each
 * setter checks its value against the matching entry of ranges, and the draw methods read these
 * settings to size their graphs. DrawGraphs calls the five draw methods in turn. Each one builds
 * its graph on the first call, only resizes it on later calls, then loads fresh points from
 * GraphData and redraws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
	internal class SegmentGraphFmDemodAf : BaseSegment
	{
        #region *** 変    数 ***
        /// <summary> Parent Panel </summary> 
		private PanelFmAudio _p;

        /// <summary>
        /// Each entry is tied by index to one setter below, so reordering or inserting entries
        /// changes which limits apply to which setting. For example, SpemoniXAxisRange reads index
        /// 4, whose limits are 40 to 76000 Hz.
        /// </summary>
        private List<MinMax> ranges = new List<MinMax>()
        { 
            new MinMax(){ Min = 0.1,       Max = 100.000 },  // [ 0]TimeDomainXAxisRange
            new MinMax(){ Min = 1.000,     Max = 100 },      // [ 1]Time Domain Y-Axis Scale(FM)(kHz),
            new MinMax(){ Min = 1.000,     Max = 100 },      // [ 2]Time Domain Y-Axis Scale(Left)(kHz),
            new MinMax(){ Min = 1.000,     Max = 100 },      // [ 3]Time Domain Y-Axis Scale(Right)(kHz),
            new MinMax(){ Min = 40,        Max = 76000 },    // [ 4]SpeMoni X-Axis Range(Hz),
            new MinMax(){ Min = -50.0,     Max = 20.0},      // [ 5]Spectrum Monitor Y-Axis Scale(Left)(dB),
            new MinMax(){ Min = -50.0,     Max = 20.0},      // [ 6]Spectrum Monitor Y-Axis Scale(Right)(dB),
        };
        #endregion

        #region *** グラフオブジェクト ***
        /// <summary>Graph of Time Domain(FM)</summary>
        public BaseCellularGraph   GraphTimeDomainFm;  

        /// <summary>Graph of Time Domain(Left)</summary>
        public BaseCellularGraph   GraphTimeDomainLeft;

        /// <summary>Graph of Time Domain(Right)</summary>
        public BaseCellularGraph   GraphTimeDomainRight;

        /// <summary>Graph of Spectrum Monitor(Left)</summary>
        public BaseCellularGraph   GraphSpMonitorLeft;

        /// <summary>Graph of Spectrum Monitor(Right)</summary>
        public BaseCellularGraph   GraphSpMonitorRight;
        #endregion

        #region *** セグメント設定項目：Time Domain X-Axis Range ***
        /// <summary>Pn.RDO2</summary>
        private double _TimeDomainXAxisRange;

        [NumericEntry(1)]
        [ReNaming(DisplayedText = "Time Domain X-Axis Range(ms)")]
        public double TimeDomainXAxisRange
		{
			get => _TimeDomainXAxisRange;
            set
            {
                // If MinMax.Check rejects the value, the setter returns early: the old value
                // stays, no notification is raised and no error reaches the caller. For example,
                // assigning 150 ms after the default of 2 leaves the setting at 2.
                if (MinMax.Check(value, ranges[0]) == false) return;
                _TimeDomainXAxisRange = value;
                OnPropertyChanged(() => TimeDomainXAxisRange);
            }
		}
        #endregion

        #region *** セグメント設定項目：Time Domain Y-Axis Scale(FM) ***
        /// <summary>
        /// This backing field starts at 0, below its lower limit of 1. The constructor replaces it
        /// through the setter.
        /// </summary>
        private double _TimeDomainYAxisScaleFm;
        [ReNaming(DisplayedText = "Time Domain Y-Axis Scale(FM)(kHz)")]
        [NumericEntry(1)]
        public double TimeDomainYAxisScaleFm
		{
			get => _TimeDomainYAxisScaleFm;
            set
            {
                if (MinMax.Check(value, ranges[1]) == false) return;
                _TimeDomainYAxisScaleFm = value;
                OnPropertyChanged(() => TimeDomainYAxisScaleFm);
            }
		}
        #endregion

        #region *** セグメント設定項目：Time Domain Y-Axis Scale(Left) ***
        private double _TimeDomainYAxisScaleLeft;
        [ReNaming(DisplayedText = "Time Domain Y-Axis Scale(Left)(kHz)")]
        [NumericEntry(1)]
        public double TimeDomainYAxisScaleLeft
		{
			get => _TimeDomainYAxisScaleLeft;
            set
            {
                if (MinMax.Check(value, ranges[2]) == false) return;
                _TimeDomainYAxisScaleLeft = value;
                OnPropertyChanged(() => TimeDomainYAxisScaleLeft);
            }
		}
        #endregion

        #region *** セグメント設定項目：Time Domain Y-Axis Scale(Right) ***
        private double _TimeDomainYAxisScaleRight;
        [NumericEntry(1)]
        [ReNaming(DisplayedText = "Time Domain Y-Axis Scale(Right)(kHz)")]
        public double TimeDomainYAxisScaleRight
		{
			get => _TimeDomainYAxisScaleRight;
            set
            {
                if (MinMax.Check(value, ranges[3]) == false) return;
                _TimeDomainYAxisScaleRight = value;
                OnPropertyChanged(() => TimeDomainYAxisScaleRight);
            }
		}
        #endregion

        #region *** セグメント設定項目：Spectrum Monitor X-Axis Range ***
        /// <summary>
        /// This initializer already matches the constructor default of 20000. The constructor still
        /// assigns it through the setter, which has no equality check, so a change notification
        /// fires anyway.
        /// </summary>
        private double _SpemoniXAxisRange = 20000;
        [NumericEntry(1)]
        [ReNaming(DisplayedText = "Spectrum Monitor X-Axis Range(Hz)")]
        public double SpemoniXAxisRange
		{
			get => _SpemoniXAxisRange;
            set
            {
                if (MinMax.Check(value, ranges[4]) == false) return;
                _SpemoniXAxisRange = value;
                OnPropertyChanged(() => SpemoniXAxisRange);
            }
		}
        #endregion

        #region *** セグメント設定項目：Spectrum Monitor Y-Axis Scale(Left) ***
        private double _SpemoniYAxisScaleLeft;
        [ReNaming(DisplayedText = "Spectrum Monitor Y-Axis Scale(Left)(dB)")]
        [NumericEntry(1)]
        public double SpemoniYAxisScaleLeft
		{
			get => _SpemoniYAxisScaleLeft;
            set
            {
                if (MinMax.Check(value, ranges[5]) == false) return;
                _SpemoniYAxisScaleLeft = value;
                OnPropertyChanged(() => SpemoniYAxisScaleLeft);
            }
		}
        #endregion

        #region *** セグメント設定項目：Spectrum Monitor Y-Axis Scale(Right) ***
        private double _SpemoniYAxisScaleRight;
        [ReNaming(DisplayedText = "Spectrum Monitor Y-Axis Scale(Right)(dB)")]
        [NumericEntry(1)]
        public double SpemoniYAxisScaleRight
		{
			get => _SpemoniYAxisScaleRight;
            set
            {
                if (MinMax.Check(value, ranges[6]) == false) return;
                _SpemoniYAxisScaleRight = value;
                OnPropertyChanged(() => SpemoniYAxisScaleRight);
            }
		}
        #endregion

        /// <summary>
        /// パラメータ・バリデーションチェック
        /// </summary>
        /// <returns> true：チェックOK/false：チェックNG</returns>
        private bool _ValidateGraphParameters()
        {
             // This check always reports success. Range enforcement happens only in the property
             // setters, through ranges.
             return true;
        }

        /// <summary>
        /// Constructor
        /// </summary>
		public SegmentGraphFmDemodAf(PanelFmAudio p)
            : base("Graph: FM Demod-AF")
            {
				_p = p;
                // デフォルト値を設定
                this.TimeDomainXAxisRange      = 2;         // [ms]
                this.TimeDomainYAxisScaleFm    = 100;       // [kHz]
                this.TimeDomainYAxisScaleLeft  = 100;       // [kHz]
                this.TimeDomainYAxisScaleRight = 100;       // [kHz]
                this.SpemoniXAxisRange         = 20000;     // [Hz]
                this.SpemoniYAxisScaleLeft     = 0;        // [dB]
                this.SpemoniYAxisScaleRight    = 0;        // [dB]
            }


        #region *** 垂直分布図：Draw TimeDomain FM ***
        /// <summary>
        /// Draw Function at TimeDomainFm 
        /// </summary>
        private void _DrawTimeDomainFm(PanelFmAudio p)
		{
            // The Enabled check applies only once the graph exists, so the first call always
            // builds it. After that, a disabled graph returns before any data is fetched and keeps
            // its previous points and scale.
            if (GraphTimeDomainFm != null)
                if (GraphTimeDomainFm.Enabled == false) return;

            var graphData = new GraphData();
            // A new GraphData is created on every draw. Points are requested for the current
            // X-axis range in ms.
            var gp        = graphData.GetDemodAfTimeDomainFm(
                                    TimeDomainXAxisRange);
            // The graph size information combines this plot's own Y scale with the X range shared
            // by all three time-domain plots.
            var segInfo = GraphInfoFmAudio.GetDemodAfTimeDomain(
                                    TimeDomainYAxisScaleFm, 
                                    TimeDomainXAxisRange);
            // On first use the graph is created, added to this segment and given a marker. Later
            // calls pass the new size information to ReSize, so changed axis settings take effect
            // without creating the graph again.
            if (GraphTimeDomainFm == null)
            {
                GraphTimeDomainFm = new BaseCellularGraph(segInfo,
                                         "Time Domain(FM)", 
                                         "FM Demod-AF:Time Domain(FM)", 
                                         "", false);
                this.Add(GraphTimeDomainFm);
                GraphTimeDomainFm.AddMarker(2);
            }
            else
            {
                GraphTimeDomainFm.ReSize(segInfo);
            }
            // Points are assigned after sizing so that the redraw uses both the new axes and the
            // new data.
            GraphTimeDomainFm.GraphDataPoints = gp;
            GraphTimeDomainFm.DrawLinePlot2("Time", "ms", "Deviation", "kHz");
        }
        #endregion


        #region *** 垂直分布図：Draw SpMonitor Left ***
        /// <summary>
        /// Draw Function at SpMonitor 
        /// </summary>
        private void _DrawSpMonitorLeft(PanelFmAudio p)
		{
            if (GraphSpMonitorLeft != null)
                if (GraphSpMonitorLeft.Enabled == false) return;

            // This follows the same create-or-resize pattern as the time-domain plots, except that
            // here the marker is added before the graph is added to the segment.
            var graphData = new GraphData();
            var gp        = graphData.GetDemodAfSpMonitorLeft(
                                    SpemoniXAxisRange);
            // Both spectrum plots share SpemoniXAxisRange but use their own Y scale, so left and
            // right can be scaled independently over the same frequency span.
            var segInfo   = GraphInfoFmAudio.GetDemodAfSpMonitor(
                                    SpemoniYAxisScaleLeft, 
                                    SpemoniXAxisRange);
            if (GraphSpMonitorLeft == null)
            {
                GraphSpMonitorLeft = new BaseCellularGraph(segInfo,
                                          "Spectrum Monitor(Left)", 
                                          "FM Demod-AF:Spectrum Monitor(Left)", 
                                     "", false);
                GraphSpMonitorLeft.AddMarker(2);
                this.Add(GraphSpMonitorLeft);
            }
            else
            {
                GraphSpMonitorLeft.ReSize(segInfo);
            }
            GraphSpMonitorLeft.GraphDataPoints = gp;
            GraphSpMonitorLeft.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
        }
        #endregion

        #region *** 垂直分布図：Draw SpMonitor Right ***
        /// <summary>
        /// Draw Function at SpMonitor 
        /// </summary>
        private void _DrawSpMonitorRight(PanelFmAudio p)
		{
            if (GraphSpMonitorRight != null)
                if (GraphSpMonitorRight.Enabled == false) return;

            var graphData = new GraphData();
            // The right-channel points come from GetDemodAfSpMonitorRitgh, called with the same X
            // range as the left plot.
            var gp        = graphData.GetDemodAfSpMonitorRitgh(
                                    SpemoniXAxisRange);
            var segInfo   = GraphInfoFmAudio.GetDemodAfSpMonitor(
                                    SpemoniYAxisScaleRight, 
                                    SpemoniXAxisRange);
            if (GraphSpMonitorRight == null)
            {
                GraphSpMonitorRight = new BaseCellularGraph(segInfo,
                                          "Spectrum Monitor(Right)", 
                                          "FM Demod-AF:Spectrum Monitor(Right)", 
                                     "", false);
                GraphSpMonitorRight.AddMarker(2);
                this.Add(GraphSpMonitorRight);
            }
            else
            {
                GraphSpMonitorRight.ReSize(segInfo);
            }
            // This graph is labelled in MHz and dBm, while its X-axis setting is entered in Hz.
            GraphSpMonitorRight.GraphDataPoints = gp;
            GraphSpMonitorRight.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
        }
        #endregion

        #region *** 垂直分布図：Draw TimeDomain Left ***
        /// <summary>
        /// Draw Function at TimeDomainLeft 
        /// </summary>
        private void _DrawTimeDomainLeft(PanelFmAudio p)
		{
            if (GraphTimeDomainLeft != null)
                if (GraphTimeDomainLeft.Enabled == false) return;

            var graphData = new GraphData();
            // The left time-domain plot differs from the FM plot only in its data source and in
            // reading TimeDomainYAxisScaleLeft for its vertical scale.
            var gp        = graphData.GetDemodAfTimeDomainLeft(
                                    TimeDomainXAxisRange);
            var segInfo   = GraphInfoFmAudio.GetDemodAfTimeDomain(
                                    TimeDomainYAxisScaleLeft, 
                                    TimeDomainXAxisRange);
            if (GraphTimeDomainLeft == null)
            {
                GraphTimeDomainLeft = new BaseCellularGraph(segInfo,
                                           "Time Domain(Left)", 
                                           "FM Demod-AF:Time Domain(Left)", 
                                            "", false);
                this.Add(GraphTimeDomainLeft);
                GraphTimeDomainLeft.AddMarker(2);
            }
            else
            {
                GraphTimeDomainLeft.ReSize(segInfo);
            }
            GraphTimeDomainLeft.GraphDataPoints = gp;
            GraphTimeDomainLeft.DrawLinePlot2("Time", "ms", "Deviation", "kHz");
        }
        #endregion


        #region *** 垂直分布図：Draw TimeDomain Right ***
        /// <summary>
        /// Draw Function at TimeDomainRight 
        /// </summary>
        private void _DrawTimeDomainRight(PanelFmAudio p)
		{
            if (GraphTimeDomainRight != null)
                if (GraphTimeDomainRight.Enabled == false) return;

            var graphData = new GraphData();
            // The right time-domain plot uses the shared X range with its own Y scale,
            // TimeDomainYAxisScaleRight.
            var gp = graphData.GetDemodAfTimeDomainRight(
                                    TimeDomainXAxisRange);
            var segInfo = GraphInfoFmAudio.GetDemodAfTimeDomain(
                                    TimeDomainYAxisScaleRight, 
                                    TimeDomainXAxisRange);
            if (GraphTimeDomainRight == null)
            {
                GraphTimeDomainRight = new BaseCellularGraph(segInfo,
                                           "Time Domain(Right)", 
                                           "FM Demod-AF:Time Domain(Right)", 
                                           "", false);
                this.Add(GraphTimeDomainRight);
                GraphTimeDomainRight.AddMarker(2);
            }
            else
            {
                GraphTimeDomainRight.ReSize(segInfo);
            }
            GraphTimeDomainRight.GraphDataPoints = gp;
            GraphTimeDomainRight.DrawLinePlot2("Time", "ms", "Deviation", "kHz");
        }
        #endregion



        #region <<< DrawGraph >>>
        /// <summary>
        /// Graph描画メソッド
        /// </summary>
        public void DrawGraphs(PanelFmAudio p)
        {
            // On the first call, graphs are added to the segment in this order: the FM, left and
            // right time-domain plots, then the left and right spectrum plots. Reordering these
            // calls changes the order in which the graphs are added.
            this._DrawTimeDomainFm(p);        // Plot:Time Domain(FM)     
            this._DrawTimeDomainLeft(p);      // Plot:Time Domain(Left)  
            this._DrawTimeDomainRight(p);     // Plot:Time Domain(Right) 
            this._DrawSpMonitorLeft(p);       // Plot:Spectrum Monitor(Left)
            this._DrawSpMonitorRight(p);      // Plot:Spectrum Monitor(Right)
        }
        #endregion
    }
}
