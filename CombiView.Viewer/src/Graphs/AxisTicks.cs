using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    /// <summary>
    /// Draws an axis's tick marks, each labelled, at the values its TickMark holds: on the edge of the plot area
    /// (this element lies below it for a horizontal axis, left of it for a vertical one) or, placed centre, across
    /// the middle of the graph (this element then lies over the plot area). Ticks outside the graph's range are left
    /// out. The tick mark is read when drawing, so one set on the axis after it was added is drawn too.
    /// </summary>
    internal class AxisTicks : FrameworkElement
    {
        private const double TickLength = 5.0;

        private readonly AxisInfo axis;
        private readonly GraphSize graphSize;
        private readonly FrameworkElement plotArea;

        public AxisTicks(AxisInfo axis, GraphSize graphSize, FrameworkElement plotArea)
        {
            this.axis = axis;
            this.graphSize = graphSize;
            this.plotArea = plotArea;
            this.IsHitTestVisible = false;
            this.Loaded += (s, e) => this.plotArea.SizeChanged += this.PlotAreaSizeChanged;
            this.Unloaded += (s, e) => this.plotArea.SizeChanged -= this.PlotAreaSizeChanged;
        }

        private bool IsHorizontal
        {
            get { return this.axis.Orientation == Orientation.Horizontal; }
        }

        private bool IsCentred
        {
            get { return this.axis.TickMark.Placement == Placement.Center; }
        }

        /// <summary>
        /// Beside the plot area, room for the ticks and their longest label; over it, no room of its own.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (this.IsCentred)
            {
                return new Size();
            }

            FormattedText[] labels = this.axis.TickMark.Select(CreateLabel).ToArray();
            return this.IsHorizontal
                ? new Size(0, TickLength + labels.Select(l => l.Height).DefaultIfEmpty().Max())
                : new Size(TickLength + 2 + labels.Select(l => l.Width).DefaultIfEmpty().Max(), 0);
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            Size plotSize = this.plotArea.RenderSize;
            if (plotSize.Width == 0 || plotSize.Height == 0)
            {
                return;
            }

            TransformGroup toPlot = Helpers.GetTransformGroup(this.graphSize, plotSize);
            bool horizontal = this.IsHorizontal, centred = this.IsCentred;
            double low = horizontal ? this.graphSize.Left : this.graphSize.Bottom;
            double high = horizontal ? this.graphSize.Right : this.graphSize.Top;
            double slack = Math.Abs(high - low) * 1e-9;
            double across = horizontal
                ? (centred ? (this.graphSize.Top + this.graphSize.Bottom) / 2 : this.graphSize.Bottom)
                : (centred ? (this.graphSize.Left + this.graphSize.Right) / 2 : this.graphSize.Left);
            Vector outward = horizontal ? new Vector(0, TickLength) : new Vector(-TickLength, 0);
            Pen pen = new Pen(Brushes.Black, 1.0);

            if (centred)
            {
                Point from = toPlot.Transform(horizontal ? new Point(low, across) : new Point(across, low));
                Point to = toPlot.Transform(horizontal ? new Point(high, across) : new Point(across, high));
                dc.DrawLine(pen, this.plotArea.TranslatePoint(from, this), this.plotArea.TranslatePoint(to, this));
            }

            foreach (TickValue tick in this.axis.TickMark)
            {
                if (tick.Value < Math.Min(low, high) - slack || tick.Value > Math.Max(low, high) + slack)
                {
                    continue;
                }

                Point onAxis = toPlot.Transform(horizontal ? new Point(tick.Value, across) : new Point(across, tick.Value));
                Point anchor = this.plotArea.TranslatePoint(onAxis, this);
                Point end = anchor + outward;
                dc.DrawLine(pen, centred ? anchor - outward : anchor, end);

                FormattedText label = CreateLabel(tick);
                dc.DrawText(label, horizontal
                    ? new Point(end.X - (label.Width / 2), end.Y)
                    : new Point(end.X - label.Width - 2, end.Y - (label.Height / 2)));
            }
        }

        private static FormattedText CreateLabel(TickValue tick)
        {
            return new FormattedText(tick.ToString(), CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Segoe UI"), 10, Brushes.Black);
        }

        private void PlotAreaSizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.InvalidateVisual();
        }
    }
}
