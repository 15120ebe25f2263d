/*
 * Draws the FM RF spectrum monitor graph and lets the user narrow its frequency span without a new
 * measurement. A normal draw fetches a fresh point set, keeps a copy and remembers the panel. When
 * the span combo box changes, the relation object reports a property change and the graph is
 * redrawn from that kept copy. Spans below the 500 kHz sampling span keep a centred slice of the
 * points and renumber their X values from zero.
 */
using System.Linq;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Windows;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    /// <summary>
    /// Graph: FM RF spectrum monitor segment.<br/>
    /// </summary>
    internal class SegmentGraphSpMonitor : BaseSegment
    {
        #region data member

        /// <summary>
        /// FM RF spectrum monitor graph.
        /// </summary>
        public BaseCellularGraph GraphSpMonitor;

        /// <summary>
        /// Panel of the last measurement.
        /// </summary>
        private PanelFmAudio Panel;

        /// <summary>
        /// Frequency_Span
        /// </summary>
        public SpecificAnalysisControl FrequencySpanSelector { get; set; }

        /// <summary>
        /// FrequencySpanValue
        /// </summary>
        [DoNotDisplay]
        public double FrequencySpanValue
        {
            get
            {
                // SelectedValue returns an empty string when the combo box has no items, which
                // double.Parse rejects with FormatException. Because FillItems runs in the
                // constructor, the value starts at 500.
                string value = ((FmRfSpMonitorFrequencySpan)FrequencySpanSelector).SelectedValue();
                return double.Parse(value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        #endregion data member

        /// <summary>
        /// Copy of the last full-span measurement; span changes redraw from it.
        /// </summary>
        List<Point> AllMeasurementPoints = new List<Point>();
        /// <summary>
        /// Relation ship class.
        /// </summary>
        public FrequencySpanRealation _FrequencySpanRealation = new FrequencySpanRealation();

        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public SegmentGraphSpMonitor()
            : base("Graph: FM RF Spectrum Monitor")
        {
            FrequencySpanSelector = new FmRfSpMonitorFrequencySpan(_FrequencySpanRealation, "FM RF Spectrum Monitor Frequency Span(kHz)");
            ((FmRfSpMonitorFrequencySpan)FrequencySpanSelector).FillItems();

            // Span changes come back through the relation object, which the combo box is bound to
            // as its data context.
            _FrequencySpanRealation.PropertyChanged += new PropertyChangedEventHandler(_DataContextPropertyChanged);
         }
        #endregion constructor

        #region method - Draw graph
        /// <summary>
        /// Equals the widest span item, so at this span every point is drawn unchanged.
        /// </summary>
        private static readonly double SamplingSpan = 500;

        /// <summary>
        /// Draw the FM RF spectrum monitor graph.
        /// </summary>
        /// <param name="p">Panel</param>
        /// <param name="redrawFlag">Whether redraw by switch span.</param>
        public void DrawGraphs(PanelFmAudio p, bool redrawFlag=false)
        {
            if (null != GraphSpMonitor && !GraphSpMonitor.Enabled)
            {
                return;
            }

            GraphInfo graphInfo = GraphInfoFmAudio.GetRfSpMonitor(p, FrequencySpanValue);
            if (null == GraphSpMonitor)
            {
                GraphSpMonitor = new BaseCellularGraph(graphInfo, "Spectrum Monitor", "FM RF:Spectrum Monitor", "", false);
                GraphSpMonitor.AddMarker(2);
                Add(GraphSpMonitor);
            }
            else
            {
                GraphSpMonitor.ReSize(graphInfo);
            }
            // A false redrawFlag means a new measurement, and its points replace the kept copy. On
            // a span redraw nothing is fetched, and with no kept points the method returns after
            // the graph is resized.
            if (!redrawFlag)
            {
                GraphData graphData = new GraphData();
                List<Point> onePoints = graphData.GetFmRfSpMonitor();
                AllMeasurementPoints.Clear();
                foreach (var onepoint in onePoints)
                {
                    AllMeasurementPoints.Add(onepoint);
                }
                Panel=p;
            }
            else
            {
                if (AllMeasurementPoints.Count == 0)
                {
                    return;
                }
            }


            if (null == GraphSpMonitor.GraphDataPoints)
            {
                GraphSpMonitor.GraphDataPoints = new List<Point>();
            }
            if (FrequencySpanValue == SamplingSpan)
            {
                GraphSpMonitor.GraphDataPoints.Clear();
                GraphSpMonitor.GraphDataPoints.AddRange(AllMeasurementPoints);
            }
            else
            {
                if (AllMeasurementPoints.Count == 0)
                {
                    GraphSpMonitor.GraphDataPoints.Clear();
                }
                else
                {
                    // Keeps the centre of the trace: half the point count, scaled by the cut-off
                    // fraction of the span. With 1001 points and a 125 kHz span, half is 500 and
                    // startpoint is 500 / 500 × 375 = 375. Count is then (500 − 375) × 2 + 1 =
                    // 251, so points 375 to 625 are kept.
                    int startpoint=(int)(((AllMeasurementPoints.Count - 1) / 2) / SamplingSpan * (SamplingSpan - FrequencySpanValue));
                    int count = ((AllMeasurementPoints.Count - 1) / 2 - startpoint) * 2 + 1;
                    Point[] newPoints = new Point[count];
                    for (int i = 0; i < count; i++)
                    {
                        // Only Y is copied; X becomes the index within the slice.
                        newPoints[i] = new Point(i, AllMeasurementPoints[i+startpoint].Y);
                    }
                    GraphSpMonitor.GraphDataPoints.Clear();
                    GraphSpMonitor.GraphDataPoints.AddRange(newPoints);
                }
            }
            GraphSpMonitor.DrawLinePlot2("Frequency", "MHz", "Power", "dBm");
        }
        #endregion  method - Draw graph

        private void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes on the relation object are ignored.
            if (e.PropertyName == FmRfSpMonitorFrequencySpan.Name)
            {
                DrawGraphs(Panel, true);
            }

        }
    }

    /// <summary>
    /// Combo box control bound through its Text property to the FrequencySpan property of the given
    /// data context.
    /// </summary>
    public class FmRfSpMonitorFrequencySpan : SpecificAnalysisControl
    {
        /// <summary>
        ///  Property name
        /// </summary>
        public static readonly string Name = "FrequencySpan";

        private System.Windows.Controls.ComboBox _cb;
        public FmRfSpMonitorFrequencySpan(INotifyPropertyChanged dataContext, string label = "FM RF Spectrum Monitor Frequency Span(kHz)")
            : base(dataContext, FmRfSpMonitorFrequencySpan.Name, System.Windows.Controls.ComboBox.TextProperty)
        {

            //Label
            Label = new System.Windows.Controls.Label() { Content = label + ":" };
            //Entry
            _cb = new System.Windows.Controls.ComboBox();
            Entry = _cb;
        }


        public string SelectedValue()
        {
            // With no items an empty string is returned. With items but no selection,
            // SelectedIndex is -1 and the indexer throws.
            if (1 > _cb.Items.Count)
            {
                return "";
            }
            return _cb.Items[_cb.SelectedIndex].ToString();
        }
        /// <summary>
        /// Items
        /// </summary>
        public void FillItems()
        {
            // Span values in kHz, from widest to narrowest.
            string[] span = { "500", "125", "62.5", "31.25" };
            foreach (string value in span)
            {
                string item = value;
                _cb.Items.Add(item);
            }
            _cb.IsEnabled = !(0 == _cb.Items.Count);
            // Selecting the first item starts the span at 500, equal to SamplingSpan, so the first
            // draw shows all points.
            _cb.SelectedIndex = 0;
        }
    }
}
