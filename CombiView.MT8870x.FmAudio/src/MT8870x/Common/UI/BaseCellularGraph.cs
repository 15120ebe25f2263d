/*
 * Builds a cartesian graph from a GraphInfo (axes, tick marks, markers) and draws line, bar or
 * scatter traces from GraphDataPoints. Info is the shared state: the constructor and the ReSize
 * methods store it, and CreateAxes, the draw methods and the marker methods read it. A single
 * cached DataTrace in GraphTracer is created on the first draw and reused. Later draws only
 * replace its points. ReSize variants rebuild the axes only when the requested range (and for most
 * variants the Y label) differs from the current one.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;

    public class BaseCellularGraph : BaseGraph
    {
        /// <summary>
        /// Shared by the line, bar and scatter paths; whichever creates it first fixes its kind.
        /// </summary>
        protected DataTrace GraphTracer;

        public AxisInfo AxisInfoX { get; set; }

        public AxisInfo AxisInfoY { get; set; }

        public double NumberOfPoints { get; set; }

        public GraphInfo Info { get; set; }

        public string SaveName { get; set; }

        #region 座標系を作るメソッド......................................

        /// <summary>
        /// Static because the constructor needs it before the instance exists. The start corner is
        /// (StartX, StartY) and the stop corner is (StopX, StopY).
        /// </summary>
        private static GraphSize _CreateGraphSize(GraphInfo graphInfo)
        {
            Point p1 = new Point(graphInfo.StartX, graphInfo.StartY);
            Point p2 = new Point(graphInfo.StopX, graphInfo.StopY);
            return new GraphSize(p1, p2);
        }

        public virtual void ReSize(GraphInfo gi)
        {
            // The graph's Bottom/Top are compared with StartY/StopY and Left/Right with
            // StartX/StopX. An unchanged range leaves the axes and markers untouched.
            if (this.GraphSize.Bottom == gi.StartY
                && this.GraphSize.Top == gi.StopY
                && this.GraphSize.Left == gi.StartX
                && this.GraphSize.Right == gi.StopX)
            {
                return;
            }

            // Info must be updated before CreateAxes, which reads every axis setting from it.
            this.Info = gi;
            // Cleared first because CreateAxes appends two axes; without this the old axes would
            // stay alongside the new ones.
            this.AxisCollection.Clear();
            this.GraphSize = _CreateGraphSize(this.Info);
            CreateAxes();

            // Markers are moved to the new center so they are not left outside the new X range.
            this.ResetMarkers();

        }

        /// <summary>
        /// Same rebuild as ReSize, but a change of LabelY alone also forces a rebuild.
        /// </summary>
        public virtual void ReSizeNbIot(GraphInfo gi)
        {
            if (this.GraphSize.Bottom == gi.StartY
                && this.GraphSize.Top == gi.StopY
                && this.GraphSize.Left == gi.StartX
                && this.GraphSize.Right == gi.StopX
                && this.Info.LabelY == gi.LabelY)
            {
                return;
            }

            this.Info = gi;
            this.AxisCollection.Clear();
            this.GraphSize = _CreateGraphSize(this.Info);
            CreateAxes();

            this.ResetMarkers();

        }

        /// <summary>
        /// Same checks and steps as ReSizeNbIot.
        /// </summary>
        public virtual void ReSizeCatM1(GraphInfo gi)
        {
            if (this.GraphSize.Bottom == gi.StartY
                && this.GraphSize.Top == gi.StopY
                && this.GraphSize.Left == gi.StartX
                && this.GraphSize.Right == gi.StopX
                && this.Info.LabelY == gi.LabelY)
            {
                return;
            }

            this.Info = gi;
            this.AxisCollection.Clear();
            this.GraphSize = _CreateGraphSize(this.Info);
            CreateAxes();

            this.ResetMarkers();

        }

        /// <summary>
        /// Same checks and steps as ReSizeNbIot.
        /// </summary>
        public virtual void ReSizeNR(GraphInfo gi)
        {
            if (this.GraphSize.Bottom == gi.StartY
                && this.GraphSize.Top == gi.StopY
                && this.GraphSize.Left == gi.StartX
                && this.GraphSize.Right == gi.StopX
                && this.Info.LabelY == gi.LabelY)
            {
                return;
            }

            this.Info = gi;
            this.AxisCollection.Clear();
            this.GraphSize = _CreateGraphSize(this.Info);
            CreateAxes();

            this.ResetMarkers();
        }


        /// <summary>
        /// Same checks and steps as ReSizeNbIot.
        /// </summary>
        public virtual void ReSizeLtev2x(GraphInfo gi)
        {
            if (this.GraphSize.Bottom == gi.StartY
                && this.GraphSize.Top == gi.StopY
                && this.GraphSize.Left == gi.StartX
                && this.GraphSize.Right == gi.StopX
                && this.Info.LabelY == gi.LabelY)
            {
                return;
            }

            this.Info = gi;
            this.AxisCollection.Clear();
            this.GraphSize = _CreateGraphSize(this.Info);
            CreateAxes();

            this.ResetMarkers();
        }

        public BaseCellularGraph(GraphInfo graphInfo, string buttonText, string tabText = "", string saveName = "", bool isShow = true)
            : base(_CreateGraphSize(graphInfo))
        {
            this.Name = buttonText;
            // An empty tabText makes the title fall back to buttonText.
            this.Title = tabText.Length > 0 ? tabText : buttonText;
            this.SaveName = saveName;
            this.Info = graphInfo;

            this.CreateAxes();

            // isShow false also disables drawing, because every Draw method returns early when
            // Enabled is false.
            this.Enabled = isShow;
            this.Visible = isShow;
        }

        #endregion 座標系を作るメソッド........................

        #region ＴｉｃｋＭａｒｋｓ作成....................................

        private TickMark CreateTickMark(double step, double start, double stop, string labelFormat)
        {
            // A zero step gives labels at the two ends only; for example, 0 and 100 for a 0 to 100
            // axis.
            if (step == 0.0d)
            {
                TickMarkCollection tmc = new TickMarkCollection(labelFormat);
                tmc.Add(start);
                tmc.Add(stop);
                return tmc;
            }
            // Any other step gives evenly repeated ticks every step units.
            Consequtive result = new Consequtive(labelFormat);
            result.TickMarkStep = step;
            return result;
        }
        #endregion ＴｉｃｋＭａｒｋｓ作成..........................

        #region グラフデータ....................................
        private List<Point> _GraphDataPoints;

        public List<Point> GraphDataPoints
        {
            get { return _GraphDataPoints; }
            // The previous list is emptied in place, so any other holder of that list, such as a
            // caller's input to DrawLinePlot2, sees it empty afterwards.
            set
            {
                if (this._GraphDataPoints != null)
                {
                    this._GraphDataPoints.Clear();
                    this._GraphDataPoints = null;
                }

                this._GraphDataPoints = value;
            }
        }
        #endregion グラフデータ..................................

        public void CreateAxes()
        {
            // Reapplied here because ReSize replaces GraphSize, which is where IsSquare is stored.
            this.IsSquare = Info.IsSquare;
            this.AxisInfoX = new AxisInfo(
                new Point(Info.StartX, Info.StartY), 
                Info.StartX, Info.StopX, 
                Orientation.Horizontal, Info.LabelX, Info.LabelOrientationX)
            {
                TickMark = this.CreateTickMark(Info.TickMarkStepX, Info.StartX, Info.StopX, Info.LabelFormatX)
            };
            this.AxisInfoX.TickMark.Placement = Placement.Inside;

            // The Y axis shares the X axis origin at (StartX, StartY), so both axes meet at the
            // lower-left of the range.
            AxisInfo axisInfoY = new AxisInfo(AxisInfoX.Origin, Info.StartY, Info.StopY,
                                              Orientation.Vertical, Info.LabelY, Info.LabelOrientationY);

            axisInfoY.TickMark = this.CreateTickMark(Info.TickMarkStepY, Info.StartY, Info.StopY, Info.LabelFormatY);

            // X is added before Y.
            this.AxisCollection.Add(AxisInfoX);
            this.AxisCollection.Add(axisInfoY);
        }

        /// <summary>
        /// Ignores the incoming X values and spreads the points evenly from StartX to StopX before
        /// drawing.
        /// </summary>
        public void DrawLinePlot2(string xTitle = "Frequency", string xUnit = "MHz", 
                                  string yTitle = "Power", string yUnit = "dBm")
        {
            // With 5 points on a 0 to 100 axis, the step is 25 and the X values are 0, 25, 50, 75,
            // 100.
            double stepSize = (Info.StopX - Info.StartX) / (GraphDataPoints.Count - 1);
            List<Point> tmp = new List<Point>();

            for (int i = 0; i < GraphDataPoints.Count; ++i)
            {
                Point p = GraphDataPoints[i];
                // The last point is set exactly to StopX so rounding cannot leave it short. A
                // single point is placed at StopX.
                if (i != GraphDataPoints.Count - 1)
                {
                    p.X = Info.StartX + (i * stepSize);
                }else p.X = Info.StopX;
                tmp.Add(p);
            }
            GraphDataPoints = tmp;

            this.DrawLinePlot(xTitle, xUnit, yTitle, yUnit);
        }

        /// <summary>
        /// Like DrawLinePlot2 but with a fixed step of the span divided by 2199. The last point is
        /// not pinned, so only a list of 2200 points ends exactly at StopX. Shorter lists cover
        /// part of the axis; for example, 1100 points end about halfway.
        /// </summary>
        public void DrawLinePlot3(string xTitle = "Frequency", string xUnit = "MHz",
                          string yTitle = "Power", string yUnit = "dBm")
        {
            double stepSize = (Info.StopX - Info.StartX) / 2199d;
            List<Point> tmp = new List<Point>();

            for (int i = 0; i < GraphDataPoints.Count; ++i)
            {
                Point p = GraphDataPoints[i];
                if (i != GraphDataPoints.Count - 1)
                {
                    p.X = Info.StartX + (i * stepSize);
                }
                else p.X = Info.StartX + (i * stepSize);
                tmp.Add(p);
            }
            GraphDataPoints = tmp;

            this.DrawLinePlot(xTitle, xUnit, yTitle, yUnit);
        }

        #region LinePlot, BarPlot
        private DataTrace _GetDataTrace(string traceType, string xTitle = "", string xUnit = "", string yTitle = "", string yUnit = "")
        {
            // The trace type matters only on the first call. After that the cached trace is
            // returned whatever type is asked for.
            if (this.GraphTracer == null)
            {
                if (traceType.Equals("LinePlot"))
                {
                    this.GraphTracer = new DataTrace(string.Format("Gate{0}", 1), xTitle, xUnit, yTitle, yUnit, traceType);
                }
                else
                {
                    // Any type other than "LinePlot" produces a yellow bar trace whose bar width
                    // comes from Info.BarWidth.
                    this.GraphTracer = new DataTrace("Power bars", traceType);
                    BarGraphSettings bgs = new BarGraphSettings(Info.BarWidth);
                    bgs.Fill = Brushes.Yellow;
                    this.GraphTracer.Settings = bgs;
                    ((BarGraphSettings)this.GraphTracer.Settings).BarWidth = Info.BarWidth;
                }
            }
            return this.GraphTracer;
        }

        protected virtual void DrawGraph(DataTrace graphWriter)
        {
            graphWriter.Replace(this.GraphDataPoints);
            // The trace is added only while Traces is empty, so repeated draws refresh the same
            // trace rather than stacking copies.
            if (this.Traces.Count == 0)
                this.TraceCollection.Add(graphWriter);
        }

        public void DrawLinePlot(string xTitle = "Frequency", string xUnit = "MHz", string yTitle = "Power", string yUnit = "dBm")
        {
            if (!this.Enabled)
                return;
            this.DrawGraph(this._GetDataTrace("LinePlot", xTitle, xUnit, yTitle, yUnit));
        }

        /// <summary>
        /// Builds one polyline limit from the given points and adds it to the limits already
        /// present.
        /// </summary>
        public void AddLimitLine(List<Point> limitData)
        {
            // Fewer than two points cannot form a line and are ignored.
            if (limitData.Count < 2) return;
            int cnt = this.LimitCollection.Count;
            // Names follow the current count; for example, the third line added is "limitLine2".
            LimitLine ll = new LimitLine("limitLine" + cnt.ToString(),
                                         new Point(limitData[0].X, limitData[0].Y),
                                         new Point(limitData[1].X, limitData[1].Y));
            for (int i = 2; i < limitData.Count; i++)
            {
                ll.Add(new Point(limitData[i].X, limitData[i].Y));
            }
            this.LimitCollection.Add(ll);
        }

        public void ClearLimitLine()
        {
            this.LimitCollection.Clear();
        }

        public void DrawBarPlot()
        {
            if (!this.Enabled)
                return;
            this.DrawGraph(this._GetDataTrace("BarPlot"));
        }
        #endregion

        #region ScatterPlot

        /// <summary>
        /// Shares GraphTracer with the line and bar paths, so it returns a scatter trace only if
        /// nothing else created the trace first.
        /// </summary>
        private DataTrace _GetScatterDataTrace()
        {
            if (GraphTracer == null)
            {
                GraphTracer = new DataTrace("IQ Constellation", "ScatterPlot");
            }

            return this.GraphTracer;
        }

        /// <summary>
        /// Same even X respacing as DrawLinePlot2, then draws as a scatter plot.
        /// </summary>
        public void DrawScatterPlot2()
        {
            double stepSize = (this.Info.StopX - this.Info.StartX) / (this.GraphDataPoints.Count - 1);
            List<Point> tmp = new List<Point>();

            for (int i = 0; i < this.GraphDataPoints.Count; ++i)
            {
                Point p = this.GraphDataPoints[i];
                if (i != this.GraphDataPoints.Count - 1)
                {
                    p.X = this.Info.StartX + (i * stepSize);
                }
                else p.X = this.Info.StopX;

                tmp.Add(p);
            }
            this.GraphDataPoints = tmp;

            this.DrawScatterPlot();
        }

        public void DrawScatterPlot()
        {
            if (!this.Enabled)
                return;

            this.DrawGraph(this._GetScatterDataTrace());
        }

        #endregion

        /// <summary>
        /// Shows a single status text in the given color, replacing any earlier label.
        /// </summary>
        public void DrawStaus(Brush color, string statusText)
        {
            if (this.LabelCollection.Count > 0)
            {
                this.LabelCollection.Clear();
            }

            const int textSize = 12;

            FormattedText t = new FormattedText(
                string.Format("{0}", statusText),
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface("Tahoma"),
                textSize,
                color);
            // Placed at (StartX, StopY), which is the top-left corner of the data range.
            Point statusPosition = new Point(Info.StartX, Info.StopY);
            this.LabelCollection.Add(new GraphLabelInfo(t, statusPosition));
        }

        #region マーカー
        /// <summary>
        /// Stored on GraphSize rather than on this object, so it follows whichever GraphSize is
        /// current.
        /// </summary>
        public bool IsSquare
        {
            get
            {
                return this.GraphSize.IsSquare;
            }
            set
            {
                this.GraphSize.IsSquare = value;
            }
        }

        /// <summary>
        /// Position text uses the Y label format and value text uses the X label format. For
        /// example, a LabelFormatY of "F2" gives "{0:F2} {1}".
        /// </summary>
        public void AddMarkers(MarkerInfo m)
        {
            m.PositionFormat = "{0:" + Info.LabelFormatY + "} {1}";
            m.ValueFormat = "{0:" + Info.LabelFormatX + "} {1}";
            this.MarkerCollection.Add(m);
        }

        public void AddMarker(int markerMax = 1)
        {
            double middle = Info.GetCenterX();
            // Markers start at the center and step by half the center value. With a center of 100
            // and markerMax 3, they sit at 100, 150 and 200.
            for (int cnt = 0; cnt < markerMax; cnt++)
                this.AddMarkers(new MarkerInfo(middle + ((middle / 2) * cnt), Info.LabelX, Info.LabelY));
        }

        /// <summary>
        /// Every marker is moved to the same center position, so any spread made by AddMarker is
        /// lost.
        /// </summary>
        public void ResetMarkers()
        {
            double middle = Info.GetCenterX();
            foreach (MarkerInfo mark in this.MarkerCollection)
            {
                mark.Position = middle;
            }
        }
        #endregion マーカー..................................................

    }
}
