/*
 * WPF graph base for cellular measurement displays that turns a GraphInfo description into a graph
 * size and X and Y axes with tick marks. It then draws the measured points as a line, bar or
 * scatter trace, and it also handles limit lines, markers and a status label. GraphDataPoints
 * holds the current points, and DrawGraph pushes them into the single cached trace in GraphTracer,
 * which is created on first use with the kind requested at that time. The ReSize family rebuilds
 * size, axes and marker positions only when the requested ranges (and, for most variants, the Y
 * label) differ from the current ones. The numbered draw variants respace X values across the axis
 * range before drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class BaseCellularGraph : BaseGraph
    {
        //
        // Members
        //

        private List<Point> _GraphDataPoints;

        /// <summary>
        /// Created once by _GetDataTrace or _GetScatterDataTrace and reused by every later draw,
        /// whatever plot kind is then requested.
        /// </summary>
        protected DataTrace GraphTracer;

        /// <summary>
        /// X軸の情報
        /// </summary>
        public AxisInfo AxisInfoX { get; set; }

        /// <summary>
        /// Y軸の情報
        /// </summary>
        public AxisInfo AxisInfoY { get; set; }

        /// <summary>
        /// Point numbers
        /// </summary>
        public double NumberOfPoints { get; set; }

        /// <summary>
        /// グラフの情報
        /// </summary>
        public GraphInfo Info { get; set; }

        public string SaveName { get; set; }

        /// <summary>
        /// The GraphInfo start values become the lower-left point and the stop values the
        /// upper-right point; ReSize compares against these same edges.
        /// </summary>
        private static GraphSize _CreateGraphSize( GraphInfo graphInfo )
        {
            return new GraphSize( new Point( graphInfo.StartX, graphInfo.StartY ) , new Point( graphInfo.StopX, graphInfo.StopY ) );
        }

        public virtual void ReSize( GraphInfo gi)
        {
            // When all four edges already match the new ranges, nothing is rebuilt. Unlike the
            // other variants, a change of the Y label alone is ignored here.
            if ( ( this.GraphSize.Bottom != gi.StartY ) || ( this.GraphSize.Top != gi.StopY ) ||( this.GraphSize.Left != gi.StartX ) || ( this.GraphSize.Right != gi.StopX ) )
            {
                this.Info = gi;
                // Axes are cleared first because CreateAxes appends two new axes; without this,
                // each resize would add another pair.
                this.AxisCollection.Clear();

                this.GraphSize = _CreateGraphSize( this.Info );

                this.CreateAxes();
                // Every existing marker is moved to the centre of the new X range.
                this.ResetMarkers();
            }
        }

        public virtual void ReSizeNbIot(GraphInfo gi)
        {
            // Same rebuild as ReSize, but a change of the Y axis label alone also triggers it.
            // Info must already be set, which the constructor ensures.
            if (( this.GraphSize.Bottom != gi.StartY ) ||
                 ( this.GraphSize.Top != gi.StopY ) ||
                 ( this.GraphSize.Left != gi.StartX ) ||
                 ( this.GraphSize.Right != gi.StopX )||
                 ( Info.LabelY!=gi.LabelY)
               )
            {
                this.Info = gi;
                this.AxisCollection.Clear();

                this.GraphSize = _CreateGraphSize(this.Info);

                this.CreateAxes();
                this.ResetMarkers();
            }
        }

        /// <summary>
        /// Same condition and steps as ReSizeNbIot.
        /// </summary>
        public virtual void ReSizeCatM1(GraphInfo gi)
        {
            if ((this.GraphSize.Bottom != gi.StartY) ||
                (this.GraphSize.Top != gi.StopY) ||
                (this.GraphSize.Left != gi.StartX) ||
                (this.GraphSize.Right != gi.StopX) ||
                (Info.LabelY != gi.LabelY)
              )
            {
                this.Info = gi;
                this.AxisCollection.Clear();

                this.GraphSize = _CreateGraphSize(this.Info);

                this.CreateAxes();
                this.ResetMarkers();
            }
        }
      
        /// <summary>
        /// Same condition and steps as ReSizeNbIot.
        /// </summary>
        public virtual void ReSizeNR(GraphInfo gi)
        {
            if ((this.GraphSize.Bottom != gi.StartY) ||
                (this.GraphSize.Top != gi.StopY) ||
                (this.GraphSize.Left != gi.StartX) ||
                (this.GraphSize.Right != gi.StopX) ||
                (Info.LabelY != gi.LabelY)
              )
            {
                this.Info = gi;
                this.AxisCollection.Clear();

                this.GraphSize = _CreateGraphSize(this.Info);

                this.CreateAxes();
                this.ResetMarkers();
            }
        }
        /// <summary>
        /// Same condition and steps as ReSizeNbIot.
        /// </summary>
        public virtual void ReSizeLtev2x(GraphInfo gi)
        {
            if ((this.GraphSize.Bottom != gi.StartY) ||
                (this.GraphSize.Top != gi.StopY) ||
                (this.GraphSize.Left != gi.StartX) ||
                (this.GraphSize.Right != gi.StopX) ||
                (Info.LabelY != gi.LabelY)
              )
            {
                this.Info = gi;
                this.AxisCollection.Clear();

                this.GraphSize = _CreateGraphSize(this.Info);

                this.CreateAxes();
                this.ResetMarkers();
            }
        }

        //
        // Methods
        //

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="graphInfo"></param> 
        /// <param name="buttonText"></param>
        /// <param name="tabText"></param>
        /// <param name="saveName"></param>
        /// <param name="isShow"></param>
        public BaseCellularGraph( GraphInfo graphInfo, string buttonText, string tabText = "", string saveName = "", bool isShow = true)
            // グラフのGridサイズを指定して初期化
            : base( _CreateGraphSize( graphInfo ) )
        {
            this.Name = buttonText;
           

            //tabtextがあったら,タブに表示するテキストを設定
            this.Title = (0 < tabText.Length) ? tabText : buttonText;

            this.SaveName = saveName;


            // Info must be assigned before CreateAxes, which reads every axis setting from it.
            this.Info = graphInfo;

        
            CreateAxes();

            // With isShow false the graph is disabled, and DrawLinePlot, DrawBarPlot and
            // DrawScatterPlot then return without drawing.
            this.Enabled = isShow;
            Visible = isShow;
        }

        /// <summary>
        /// 目盛を作成する。
        /// </summary>
        /// <param name="step"></param>
        /// <param name="stop"></param>
        /// <param name="start"></param>
        /// <returns>目盛</returns>
        private TickMark CreateTickMark(double step, double start, double stop, string labelFormat )
        {
            //ステップがなかったらTickMarkCollectionクラスのTickMarkを作る
            if (0 == step)
            {
                // With step 0 only the two end values get ticks; for example, start -80 and stop
                // 20 give ticks at -80 and 20 only.
                var tickMarks = new TickMarkCollection(labelFormat);
                tickMarks.Add(start);
                tickMarks.Add(stop);
                return tickMarks;
            }


            //ステップがあったらConsequtiveクラスのTickMarkを作る
            return new Consequtive(labelFormat) { TickMarkStep = step };
        }

        #endregion

        #region GraphDataPoints

        /// <summary>
        /// The draw methods read this list directly, so it must be set before any draw call.
        /// </summary>
        public List<System.Windows.Point> GraphDataPoints
        {
            get { return _GraphDataPoints; }
            set
            {
                // The outgoing list is cleared before it is dropped, so any other holder of that
                // list sees it emptied. Assigning the current list back to itself therefore leaves
                // it empty.
                if (null != _GraphDataPoints)
                {
                    _GraphDataPoints.Clear();
                    _GraphDataPoints = null;
                }
                _GraphDataPoints = value;
            }
        }
        #endregion

        #region Axes
        /// <summary>
        /// グラフに軸を作成する。
        /// </summary>
        public void CreateAxes()
        {
            // 四角いグラフに設定
            IsSquare = Info.IsSquare;
            // X軸を作成
            AxisInfoX = new AxisInfo(new Point(Info.StartX, Info.StartY), Info.StartX, Info.StopX, Orientation.Horizontal, Info.LabelX, Info.LabelOrientationX);
            AxisInfoX.TickMark = CreateTickMark(Info.TickMarkStepX, Info.StartX, Info.StopX, Info.LabelFormatX); // 目盛を設定
            AxisInfoX.TickMark.Placement = Rendalor.SELNOVAN.CombiView.Graph.TickMarks.Placement.Center;   // XAxisはTickMark表示を真ん中にする

            // Y軸を作成
            var axisY = new AxisInfo(AxisInfoX.Origin, Info.StartY, Info.StopY, Orientation.Vertical, Info.LabelY, Info.LabelOrientationY);
            // The Y axis starts at the X axis origin (StartX, StartY), so both axes meet at the
            // lower-left corner of the range.
            axisY.TickMark = CreateTickMark(Info.TickMarkStepY, Info.StartY, Info.StopY, Info.LabelFormatY);

            // グラフの軸集合体に作成した軸情報を追加する
            this.AxisCollection.Add(AxisInfoX);
            // Appends without clearing, so any caller other than the constructor must clear
            // AxisCollection first, as the ReSize methods do.
            this.AxisCollection.Add(axisY);
        }
        #endregion

        /// <summary>
        /// Replaces each point's X with an even spacing from StartX to StopX, keeps Y, and then
        /// draws a line plot; five points over 0..100 get X values 0, 25, 50, 75 and 100. The last
        /// point is pinned to StopX, and a single point lands on StopX.
        /// </summary>
        public void DrawLinePlot2(string xTitle = "Frequency", string xUnit = "MHz", string yTitle = "Power", string yUnit = "dBm")
        {
            //Calcurate the StartX for points
            double StartXForPoint = (this.Info.StopX - this.Info.StartX) / (this.GraphDataPoints.Count -1);

            List<Point> points = new List<Point>();
            for (int i = 0; i < this.GraphDataPoints.Count; i++)
            {
                Point p = this.GraphDataPoints[i];

                if (i != this.GraphDataPoints.Count - 1)
                {
                    p.X = this.Info.StartX + i * StartXForPoint;
                }
                else
                {
                    p.X = this.Info.StopX;
                }
                points.Add(p);

            }
            // Assigning through the property clears the previous list; points is a new list, so
            // only the old data is discarded.
            GraphDataPoints = points;

            DrawLinePlot(xTitle, xUnit, yTitle, yUnit);

        }
        /// <summary>
        /// Same respacing as DrawLinePlot2, but the spacing is fixed at one 2199th of the range
        /// whatever the point count. Only the last point is pinned to StopX; over 0..2199, for
        /// example, the X values run 0, 1, 2 and so on, and the final point is placed at 2199.
        /// </summary>
        public void DrawLinePlot3(string xTitle = "Frequency", string xUnit = "MHz", string yTitle = "Power", string yUnit = "dBm")
        {
            //Calcurate the StartX for points
            double StartXForPoint = (this.Info.StopX - this.Info.StartX) / 2199;

            List<Point> points = new List<Point>();
            for (int i = 0; i < this.GraphDataPoints.Count; i++)
            {
                Point p = this.GraphDataPoints[i];

                if (i != this.GraphDataPoints.Count - 1)
                {
                    p.X = this.Info.StartX + i * StartXForPoint;
                }
                else
                {
                    p.X = this.Info.StopX;
                }
                points.Add(p);

            }
            GraphDataPoints = points;

            DrawLinePlot(xTitle, xUnit, yTitle, yUnit);

        }

        private DataTrace _GetDataTrace( string traceType, string xTitle = "", string xUnit = "", string yTitle = "", string yUnit = "" )
        {
            // The trace kind is fixed by the first call: later calls return the cached trace even
            // when traceType differs, and the axis titles apply only at creation.
            if ( null == GraphTracer)
            {
                if ( traceType.Equals("LinePlot"))
                {
                    GraphTracer = new DataTrace( string.Format("Gate{0}",1),xTitle,xUnit,yTitle,yUnit, traceType );

                }
                //Barの場合
                else
                {
                    // Any traceType other than "LinePlot" yields a yellow bar trace whose bar
                    // width comes from Info.BarWidth.
                    GraphTracer = new DataTrace("Power bars", traceType);
                    var barGraphSettings = new BarGraphSettings( Info.BarWidth );
                    barGraphSettings.Fill = Brushes.Yellow;
                    GraphTracer.Settings = barGraphSettings;
                    ((BarGraphSettings)GraphTracer.Settings).BarWidth = Info.BarWidth;
                }
            }

            return GraphTracer;
        }
        protected virtual void DrawGraph( DataTrace graphWriter )
        {
            graphWriter.Replace( GraphDataPoints );

            // The trace receives the current points on every call, but it is added to
            // TraceCollection only while Traces is empty, so repeated draws do not add it again.
            if (0 == Traces.Count)
            {
                TraceCollection.Add(graphWriter);
            }
        }

        public void DrawLinePlot(string xTitle = "Frequency", string xUnit = "MHz", string yTitle = "Power", string yUnit = "dBm")
        {
            if (!Enabled) return;

            DrawGraph(_GetDataTrace("LinePlot", xTitle, xUnit, yTitle, yUnit ));
        }

        public void AddLimitLine(List<System.Windows.Point> limitData)
        {
            // Fewer than two points cannot form a line, so the call is ignored.
            if (limitData.Count < 2) return;

            // The name suffix is the count before adding, giving limitLine0, limitLine1 and so on,
            // restarting at 0 after ClearLimitLine.
            int num = LimitCollection.Count;

            var limitLine = new LimitLine("limitLine" + num.ToString(),
            new System.Windows.Point(limitData[0].X, limitData[0].Y),
            new System.Windows.Point(limitData[1].X, limitData[1].Y));
            for (int i = 2; i < limitData.Count; i++)
            {
                limitLine.Add(new System.Windows.Point(limitData[i].X, limitData[i].Y));
            }
          
                LimitCollection.Add(limitLine);

        }

        public void ClearLimitLine()
        {
            LimitCollection.Clear();
        }

        public void DrawBarPlot()
        {
            if (!Enabled) return;

            DrawGraph( _GetDataTrace( "BarPlot" ) );
        }

        private DataTrace _GetScatterDataTrace()
        {
            // Shares GraphTracer with the line and bar paths, so a scatter trace is created only
            // if no trace exists yet.
            if ((null == GraphTracer) && ( null == GraphTracer ) )
                GraphTracer = new DataTrace("IQ Constellation", "ScatterPlot");

            return GraphTracer;
        }

        /// <summary>
        /// Same even X respacing as DrawLinePlot2, followed by a scatter draw.
        /// </summary>
        public void DrawScatterPlot2()
        {
            //Calcurate the StartX for points
            double StartXForPoint = (this.Info.StopX - this.Info.StartX) / (this.GraphDataPoints.Count - 1);

            List<Point> points = new List<Point>();
            for (int i = 0; i < this.GraphDataPoints.Count; i++)
            {
                Point p = this.GraphDataPoints[i];

                if (i != this.GraphDataPoints.Count - 1)
                {
                    p.X = this.Info.StartX + i * StartXForPoint;
                }
                else
                {
                    p.X = this.Info.StopX;
                }
                points.Add(p);

            }
            GraphDataPoints = points;

            DrawScatterPlot();

        }
        public void DrawScatterPlot()
        {
            if (!Enabled) return;

            DrawGraph(_GetScatterDataTrace());
        }

        // ステータスを描画する 
        public void DrawStaus(System.Windows.Media.Brush color, string statusText)
        {
            // Clearing first keeps a single status label on the graph.
            if (LabelCollection.Count > 0)
                LabelCollection.Clear();
            int fontHeight = 12;

            //start
            var text = new System.Windows.Media.FormattedText(
                              string.Format("{0}", statusText),
                              System.Globalization.CultureInfo.CurrentCulture,
                              FlowDirection.LeftToRight,
                              new Typeface("Tahoma"),
                              fontHeight,
                              color
                              );
            // The label is anchored at (StartX, StopY), the top-left corner of the axis range in
            // graph coordinates.
            var point = new Point(Info.StartX, Info.StopY);
            LabelCollection.Add(new GraphLabelInfo(text, point));

        }

        /// <summary>
        /// グラフエリアをグラフ用に最適な大きさに拡大できるように
        /// 目盛の座標を計算して四角い形にするか決める。
        /// </summary>
        public bool IsSquare
        {
            get { return GraphSize.IsSquare; }
            set { GraphSize.IsSquare = value; }
        }

        //
        // Methods
        //

        public void AddMarkers(MarkerInfo m)
        {
            // Position is double type. Add label prefix and postfix
            m.PositionFormat = "{0:" + Info.LabelFormatY + "} {1}"; // {0} indicates a relative position in y, {1} indicates the unit value
            m.ValueFormat = "{0:" + Info.LabelFormatX + "} {1}"; // {0} indicates a value in x, {1} indicates the unit value
            MarkerCollection.Add(m);
        }

        public void AddMarker(int markerMax = 1)
        {
            var centerX = Info.GetCenterX();
            for (int i = 0; i < markerMax; i++)
            {
                // Markers are spaced by half the centre value: with StartX 0 and StopX 100 the
                // centre is 50, so three markers sit at 50, 75 and 100.
                AddMarkers(new MarkerInfo(centerX + (centerX / 2 * i), Info.LabelX, Info.LabelY));
            }
        }

        public void ResetMarkers()
        {
            var centerX = Info.GetCenterX();
            foreach (var m in MarkerCollection)
            {
                // Every marker returns to the centre of the current X range, and the marker
                // objects themselves are kept.
                m.Position = centerX;
            }
        }
    }
}
