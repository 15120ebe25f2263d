/*
 * Builds a WPF grid that shows an IGraph: a title row, an axes grid around a clipped plot area,
 * and a markers viewer beside it. The plot area's plot layer holds the background, the trace and
 * limit plotters, labels, gates and markers, and the drop-down panels lie over that layer. The
 * constructor lays out the grids, builds the plot layer and axes, and subscribes to the graph's
 * property and collection events. Any change to traces, limits, gates or markers tears down and
 * rebuilds the whole plot layer on the dispatcher, while axis and GraphSize changes rebuild the
 * axes. A left-drag becomes a rubber band whose corners are converted to graph units for
 * IGraphZoom.ZoomTo, and the context menu commands call the optional IGraphYScale, IGraphZoom and
 * IGraphPan interfaces.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Viewer.Graphs.DropDownWindowCanvas;
using Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Gates;
using Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Markers;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    /// <summary>
    /// Shows an IGraph measurement: its title, axes, traces (each drawn by the plotter its TracePlotterTypeName
    /// names), limit lines, labels, gates, markers and drop-down panels. A left-drag zooms to the dragged area,
    /// the context menu scales, autoscales, restores and pans the graph.
    /// </summary>
    public class Graph : Grid, IDisposable
    {
        /// <summary>
        /// Prefix joined to a trace's TracePlotterTypeName to find a plotter type by its full name
        /// in this assembly. For example, "LinePlot" gives the full name of Plotters.LinePlot.
        /// </summary>
        private const string PlottersNamespace = "Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters.";

        /// <summary>
        /// The shown measurement. Its events are subscribed in the constructor and released only by
        /// Dispose.
        /// </summary>
        private readonly IGraph graph;
        /// <summary>
        /// Clipping keeps plots drawn outside the graph range off the axes. The transparent
        /// background makes empty parts of the area hit-testable, so a press anywhere in it can
        /// start a drag.
        /// </summary>
        private readonly Grid plotArea = new Grid { ClipToBounds = true, Background = Brushes.Transparent };
        private readonly Grid axesArea = new Grid();
        /// <summary>
        /// Holds everything that ClearPlotLayer removes and CreatePlotLayer rebuilds. It is kept
        /// apart from dropDownPanels so a rebuild never touches the panels.
        /// </summary>
        private readonly Grid plotLayer = new Grid();
        private readonly SurfaceAreaController dropDownPanels = new SurfaceAreaController();
        private readonly MarkersViewer markersViewer = new MarkersViewer();
        /// <summary>
        /// These lists record what was put into plotLayer, so ClearPlotLayer can dispose, detach or
        /// unregister exactly those items. markedTraces holds the traces registered with
        /// markersViewer.
        /// </summary>
        private readonly List<FrameworkElement> plots = new List<FrameworkElement>();
        private readonly List<Gate> gates = new List<Gate>();
        private readonly List<Marker> markers = new List<Marker>();
        private readonly List<IDataTrace> markedTraces = new List<IDataTrace>();
        private GraphBackground background;
        private GraphLabels labels;
        private GraphYScalingDialog scalingDialog;
        private PanningAdorner panningAdorner;
        /// <summary>
        /// Set on a left press only when the graph supports zoom. It is cleared by the first move
        /// with the button down, which starts a rubber band, or by the release, so one press starts
        /// at most one rubber band.
        /// </summary>
        private Point? dragStart;
        /// <summary>
        /// Keeps Dispose from unsubscribing and disposing twice.
        /// </summary>
        private bool disposed;

        public Graph(IGraph graph)
        {
            this.graph = graph;
            // Row 0 holds the title and row 1 the axes area. Column 1 sizes itself to the markers
            // viewer.
            this.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            this.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            this.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            this.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            TextBlock title = new TextBlock { Text = graph.Title, FontWeight = FontWeights.Bold, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(2) };
            // Spanning both columns centres the title over the axes area and the markers viewer
            // together.
            Grid.SetColumnSpan(title, 2);
            this.Children.Add(title);

            // The axes frame the plot area: values and titles below and to the left of it.
            this.axesArea.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            // The auto row and auto column take the horizontal and vertical axis scales, which
            // leaves the star cell at row 0, column 1 to the plot area.
            this.axesArea.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            this.axesArea.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            this.axesArea.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            Grid.SetRow(this.axesArea, 1);
            this.Children.Add(this.axesArea);

            this.plotArea.Children.Add(this.plotLayer);
            // Added after the plot layer, so the drop-down panels are drawn above the plots.
            this.plotArea.Children.Add(this.dropDownPanels);
            Grid.SetColumn(this.plotArea, 1);
            this.axesArea.Children.Add(this.plotArea);

            // The markers viewer sits right of the axes area, outside the clipped plot area.
            Grid.SetRow(this.markersViewer, 1);
            Grid.SetColumn(this.markersViewer, 1);
            this.Children.Add(this.markersViewer);

            // The plot layer and the axes are built once here; later changes rebuild them through
            // the handlers subscribed below.
            this.CreatePlotLayer();
            this.CreateAxes();
            // These are the panels present now; later ones arrive through
            // DropDownPanelsCollectionChanged.
            foreach (object dropDownPanel in graph.DropDownPanels)
            {
                this.AddDropDownPanel(dropDownPanel);
            }

            // Each collection is cast to INotifyCollectionChanged, so the graph's collections must
            // implement it or the cast throws InvalidCastException. Dispose removes the same
            // handlers, because until then the graph keeps this control referenced.
            this.graph.PropertyChanged += this.GraphPropertyChanged;
            ((INotifyCollectionChanged)graph.Traces).CollectionChanged += this.PlotCollectionChanged;
            ((INotifyCollectionChanged)graph.Limits).CollectionChanged += this.PlotCollectionChanged;
            ((INotifyCollectionChanged)graph.Gates).CollectionChanged += this.PlotCollectionChanged;
            ((INotifyCollectionChanged)graph.Markers).CollectionChanged += this.PlotCollectionChanged;
            ((INotifyCollectionChanged)graph.Axes).CollectionChanged += this.AxesCollectionChanged;
            ((INotifyCollectionChanged)graph.DropDownPanels).CollectionChanged += this.DropDownPanelsCollectionChanged;

            // Only the plot area starts drags, so presses on the title, axes or markers viewer
            // never zoom.
            this.plotArea.MouseLeftButtonDown += this.PlotAreaMouseLeftButtonDown;
            this.plotArea.MouseMove += this.PlotAreaMouseMove;
            this.plotArea.MouseLeftButtonUp += this.PlotAreaMouseLeftButtonUp;
            this.CreateContextMenu();
        }

        /// <summary>
        /// Closes what the graph has opened over itself (its scaling dialog and panning).
        /// </summary>
        public void Close()
        {
            // Clearing the field enables the Scale command again, because its CanExecute requires
            // that no dialog is open.
            if (this.scalingDialog != null)
            {
                this.scalingDialog.Close();
                this.scalingDialog = null;
            }

            // Does nothing when panning is off.
            this.EndPanning();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Removes exactly the handlers that the constructor added.
                    this.graph.PropertyChanged -= this.GraphPropertyChanged;
                    ((INotifyCollectionChanged)this.graph.Traces).CollectionChanged -= this.PlotCollectionChanged;
                    ((INotifyCollectionChanged)this.graph.Limits).CollectionChanged -= this.PlotCollectionChanged;
                    ((INotifyCollectionChanged)this.graph.Gates).CollectionChanged -= this.PlotCollectionChanged;
                    ((INotifyCollectionChanged)this.graph.Markers).CollectionChanged -= this.PlotCollectionChanged;
                    ((INotifyCollectionChanged)this.graph.Axes).CollectionChanged -= this.AxesCollectionChanged;
                    ((INotifyCollectionChanged)this.graph.DropDownPanels).CollectionChanged -= this.DropDownPanelsCollectionChanged;
                    // Disposes the plotters, gates and labels, unregisters traces and markers from
                    // the markers viewer, and detaches markers from their MarkerInfo events.
                    this.ClearPlotLayer();
                    this.dropDownPanels.Dispose();
                }

                // The flag is set whether or not disposing is true, so a second call does nothing.
                this.disposed = true;
            }
        }

        /// <summary>
        /// Makes the plotter a trace names, from this assembly's plotters; a name with no plotter gets a line plot.
        /// </summary>
        private static FrameworkElement CreatePlotter(IDataTrace trace, GraphSize graphSize)
        {
            // Passing false makes GetType return null instead of throwing when no type has that
            // name.
            Type plotterType = typeof(Graph).Assembly.GetType(PlottersNamespace + trace.TracePlotterTypeName, false);
            // A type that exists but does not derive from BaseCollectionPlot<Point> also falls
            // back to LinePlot, so the cast below always succeeds.
            if (plotterType == null || !typeof(BaseCollectionPlot<Point>).IsAssignableFrom(plotterType))
            {
                plotterType = typeof(Plotters.LinePlot);
            }

            // CreateInstance looks for a public constructor taking one GraphSize; a plotter type
            // without one makes it throw MissingMethodException.
            BaseCollectionPlot<Point> plotter = (BaseCollectionPlot<Point>)Activator.CreateInstance(plotterType, graphSize);
            plotter.DataContext = trace;
            // A trace without a pen keeps the plotter's default pen.
            if (trace.Pen != null)
            {
                plotter.Pen = trace.Pen;
            }

            // The trace itself is the item source, so the plotter draws the trace's points.
            plotter.ItemsSource = trace;
            return plotter;
        }

        private void CreatePlotLayer()
        {
            // Every element built here gets this one GraphSize snapshot; later size changes are
            // pushed to them by GraphPropertyChanged.
            GraphSize graphSize = this.graph.GraphSize;
            // The background goes in first so everything after it draws on top. Each gate is also
            // given a reference to it.
            this.background = new GraphBackground(graphSize, this.graph.Background, this.graph.Border, this.graph.BorderThickness);
            this.plotLayer.Children.Add(this.background);

            // Only traces, not limits, are registered with the markers viewer, and they are
            // recorded in markedTraces so ClearPlotLayer can remove exactly these.
            foreach (IDataTrace trace in this.graph.Traces)
            {
                this.AddPlot(CreatePlotter(trace, graphSize));
                this.markersViewer.AddDataTrace(trace);
                this.markedTraces.Add(trace);
            }

            foreach (IDataTrace limit in this.graph.Limits)
            {
                this.AddPlot(CreatePlotter(limit, graphSize));
            }

            // Children order is drawing order: labels go above traces and limits, and gates and
            // markers go above the labels.
            this.labels = new GraphLabels(graphSize, this.graph.Labels);
            this.plotLayer.Children.Add(this.labels);

            foreach (GateInfo gateInfo in this.graph.Gates)
            {
                Gate gate = new Gate(graphSize, gateInfo, this.background);
                this.gates.Add(gate);
                this.plotLayer.Children.Add(gate);
            }

            foreach (MarkerInfo markerInfo in this.graph.Markers)
            {
                Marker marker = new Marker(markerInfo, graphSize);
                this.markers.Add(marker);
                this.plotLayer.Children.Add(marker);
                this.markersViewer.AddMarker(marker);
            }

            // With no markers the viewer collapses, so column 1 of this grid shrinks to nothing.
            this.markersViewer.Visibility = this.markers.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        private void AddPlot(FrameworkElement plot)
        {
            this.plots.Add(plot);
            this.plotLayer.Children.Add(plot);
        }

        private void ClearPlotLayer()
        {
            // Each plot is cast to IDisposable, so every plotter added through AddPlot must
            // implement it or the cast throws.
            foreach (FrameworkElement plot in this.plots)
            {
                ((IDisposable)plot).Dispose();
            }

            foreach (IDataTrace trace in this.markedTraces)
            {
                this.markersViewer.RemoveDataTrace(trace);
            }

            foreach (Gate gate in this.gates)
            {
                gate.Dispose();
            }

            foreach (Marker marker in this.markers)
            {
                this.markersViewer.RemoveMarker(marker);
                marker.Detach();
            }

            // Labels are null only if CreatePlotLayer has never run.
            if (this.labels != null)
            {
                this.labels.Dispose();
            }

            this.plots.Clear();
            this.markedTraces.Clear();
            this.gates.Clear();
            this.markers.Clear();
            // This also removes the background; CreatePlotLayer makes a new one.
            this.plotLayer.Children.Clear();
        }

        /// <summary>
        /// Each axis shows its tick marks (see AxisTicks) and its title; an axis whose ticks are not on its edge shows
        /// its start and stop values at its ends instead.
        /// </summary>
        private void CreateAxes()
        {
            // Walks backwards so RemoveAt does not shift entries still to be visited. Everything
            // except the plot area is removed, including centre-placed tick rows, so repeated
            // calls do not stack scales.
            for (int i = this.axesArea.Children.Count - 1; i >= 0; i--)
            {
                if (this.axesArea.Children[i] != this.plotArea)
                {
                    this.axesArea.Children.RemoveAt(i);
                }
            }

            foreach (AxisInfo axis in this.graph.Axes)
            {
                DockPanel scale = new DockPanel { LastChildFill = true, Margin = new Thickness(2) };
                // An axis with no TickMark counts as Placement.None and gets no AxisTicks.
                Placement placement = axis.TickMark != null ? axis.TickMark.Placement : Placement.None;
                AxisTicks ticks = placement != Placement.None ? new AxisTicks(axis, this.graph.GraphSize, this.plotArea) : null;
                // Centre ticks go into the plot area's cell, at row 0, column 1, after it, so they
                // are drawn over the plot rather than beside it.
                if (placement == Placement.Center)
                {
                    Grid.SetColumn(ticks, 1);
                    this.axesArea.Children.Add(ticks);
                }
                else if (ticks != null)
                {
                    // Edge ticks dock on the side that faces the plot: the top of a horizontal
                    // scale below the plot, or the right of a vertical scale to its left.
                    DockPanel.SetDock(ticks, axis.Orientation == Orientation.Horizontal ? Dock.Top : Dock.Right);
                    scale.Children.Add(ticks);
                }

                // G4 keeps at most four significant digits; for example, 1234567 shows as
                // 1.235E+06.
                TextBlock start = new TextBlock { Text = axis.StartValue.ToString("G4", CultureInfo.CurrentCulture) };
                TextBlock stop = new TextBlock { Text = axis.StopValue.ToString("G4", CultureInfo.CurrentCulture) };
                TextBlock title = new TextBlock { Text = axis.Title, HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
                if (axis.Orientation == Orientation.Horizontal)
                {
                    DockPanel.SetDock(start, Dock.Left);
                    DockPanel.SetDock(stop, Dock.Right);
                    // A horizontal scale goes under the plot. A vertical scale keeps the default
                    // cell, row 0, column 0, left of the plot.
                    Grid.SetRow(scale, 1);
                    Grid.SetColumn(scale, 1);
                }
                else
                {
                    // On a vertical scale the start value is at the bottom because graph Y grows
                    // upward, and the -90 degree rotation makes the title read from bottom to top.
                    DockPanel.SetDock(start, Dock.Bottom);
                    DockPanel.SetDock(stop, Dock.Top);
                    title.LayoutTransform = new RotateTransform(-90);
                }

                // Start and stop values appear only when no ticks lie on the scale's edge: either
                // there are no ticks, or the ticks are in the plot's centre.
                if (placement == Placement.None || placement == Placement.Center)
                {
                    scale.Children.Add(start);
                    scale.Children.Add(stop);
                }

                // Added last, so LastChildFill gives the title the space left between the start
                // and stop values.
                scale.Children.Add(title);
                this.axesArea.Children.Add(scale);
            }
        }

        private void AddDropDownPanel(object dropDownPanel)
        {
            // An object that raises PropertyChanged is shown through a DataGridPanel, even if it
            // is also a UIElement. Otherwise it is used only if it is a UIElement, and anything
            // else is skipped. Its ToString text is passed along with the content.
            INotifyPropertyChanged dataObject = dropDownPanel as INotifyPropertyChanged;
            UIElement content = dataObject != null ? new DataGridPanel(dataObject) : dropDownPanel as UIElement;
            if (content != null)
            {
                this.dropDownPanels.CreateAndAddDropDownPanel(content, dropDownPanel.ToString());
            }
        }

        private void GraphPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only GraphSize is acted on. The new size is pushed to every element, and the axes
            // are rebuilt so their values and ticks match.
            if (e.PropertyName == "GraphSize")
            {
                GraphSize graphSize = this.graph.GraphSize;
                this.background.UpdateGraphSize(graphSize);
                foreach (FrameworkElement plot in this.plots)
                {
                    ((ScaledVisualFrameworkElement)plot).GraphSize = graphSize;
                }

                foreach (Gate gate in this.gates)
                {
                    gate.UpdateGraphSize(graphSize);
                }

                foreach (Marker marker in this.markers)
                {
                    marker.GraphSize = graphSize;
                }

                this.labels.GraphSize = graphSize;
                this.CreateAxes();
            }
        }

        private void PlotCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to traces, limits, gates or markers rebuilds the whole plot layer instead
            // of updating one item. Dispatcher.Invoke runs the rebuild on the UI thread and blocks
            // the raising thread until it finishes.
            this.Dispatcher.Invoke(new Action(() =>
            {
                this.ClearPlotLayer();
                this.CreatePlotLayer();
            }));
        }

        private void AxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The axes are always rebuilt in full, whatever changed.
            this.Dispatcher.Invoke(new Action(this.CreateAxes));
        }

        private void DropDownPanelsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only added items are acted on; removals and resets change nothing here. Each added
            // panel is created in its own dispatcher call.
            if (e.NewItems != null)
            {
                foreach (object dropDownPanel in e.NewItems)
                {
                    this.Dispatcher.Invoke(new Action(() => this.AddDropDownPanel(dropDownPanel)));
                }
            }
        }

        /// <summary>
        /// Converts a point of the plot area into graph units.
        /// </summary>
        private Point ToGraphPoint(Point pixel)
        {
            // Example: with a plot area 200 px wide and 100 px high, Left 0, Width 10, Top 5 and
            // Height 10, pixel (50, 25) maps to (2.5, 2.5). Pixel Y grows downward, so it is
            // subtracted from Top. A plot area of zero size divides by zero.
            GraphSize graphSize = this.graph.GraphSize;
            return new Point(
                graphSize.Left + (pixel.X / this.plotArea.ActualWidth * graphSize.Width),
                graphSize.Top - (pixel.Y / this.plotArea.ActualHeight * graphSize.Height));
        }

        private void CreateContextMenu()
        {
            // Each as-cast gives null when the graph lacks that interface. Every CanExecute checks
            // for null first, so the item stays disabled and its execute lambda is never reached
            // on null.
            IGraphYScale yScale = this.graph as IGraphYScale;
            IGraphZoom zoom = this.graph as IGraphZoom;
            IGraphPan pan = this.graph as IGraphPan;
            ContextMenu menu = new ContextMenu();

            AddMenuCommand(menu, CombiViewUICommands.AutoscaleGraph,
                () => yScale.Autoscale(), () => yScale != null && yScale.ScalingEnabled && yScale.CanAutoscale);
            // The Scale command is disabled while a dialog is open, so at most one scaling dialog
            // exists.
            AddMenuCommand(menu, CombiViewUICommands.ScaleGraph,
                this.ShowScalingDialog, () => yScale != null && yScale.ScalingEnabled && this.scalingDialog == null);
            AddMenuCommand(menu, CombiViewUICommands.RestoreGraphView,
                () => zoom.RestoreFullView(), () => zoom != null && zoom.CanRestore);
            // The same command starts and ends panning.
            AddMenuCommand(menu, CombiViewUICommands.ToggleGraphPanning,
                this.TogglePanning, () => pan != null && pan.PanningEnabled);
            menu.Items.Add(new Separator());
            // These two items get no binding here, so their routed commands travel up the element
            // tree to whichever ancestor binds them.
            menu.Items.Add(new MenuItem { Command = CombiViewUICommands.SaveGraphData });
            menu.Items.Add(new MenuItem { Command = CombiViewUICommands.PrintGraphImage });
            this.ContextMenu = menu;
        }

        private void AddMenuCommand(ContextMenu menu, RoutedUICommand command, Action execute, Func<bool> canExecute)
        {
            menu.Items.Add(new MenuItem { Command = command });
            // Each command is bound on this control, so its handlers run with the closures that
            // belong to this graph's interfaces.
            CommandBinding binding = new CommandBinding(command);
            binding.Executed += (s, e) => execute();
            binding.CanExecute += (s, e) => e.CanExecute = canExecute();
            this.CommandBindings.Add(binding);
        }

        private void ShowScalingDialog()
        {
            // Without a window, Window.GetWindow returns null and the dialog has no owner. The
            // dialog is modeless, and its Closed handler clears the field so the Scale command is
            // enabled again.
            this.scalingDialog = new GraphYScalingDialog(this.graph) { Owner = Window.GetWindow(this) };
            this.scalingDialog.Closed += (s, e) => this.scalingDialog = null;
            this.scalingDialog.Show();
        }

        private void TogglePanning()
        {
            // A second toggle ends panning.
            if (this.panningAdorner != null)
            {
                this.EndPanning();
                return;
            }

            // Without an adorner layer nothing is added, and panning stays off.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
            if (layer != null)
            {
                this.panningAdorner = new PanningAdorner(this, Mouse.GetPosition(this));
                this.panningAdorner.Panning += this.PanningHandler;
                layer.Add(this.panningAdorner);
            }
        }

        private void PanningHandler(object sender, PanningEventArgs e)
        {
            // The IGraphPan cast holds because an adorner exists only after the Toggle command's
            // CanExecute confirmed panning support.
            this.Dispatcher.Invoke(new Action(() =>
            {
                IGraphPan pan = (IGraphPan)this.graph;
                // Converts the pixel delta into graph units. With a plot area 400 px wide and a
                // graph width of 20, a delta of 10 pans by 0.5. Math.Max keeps a zero-size plot
                // area from dividing by zero.
                double dx = e.Delta / Math.Max(1.0, this.plotArea.ActualWidth) * this.graph.GraphSize.Width;
                double dy = e.Delta / Math.Max(1.0, this.plotArea.ActualHeight) * this.graph.GraphSize.Height;
                switch (e.Action)
                {
                    case PanningAction.PanLeft:
                        pan.PanBy(-dx, 0.0);
                        break;
                    case PanningAction.PanRight:
                        pan.PanBy(dx, 0.0);
                        break;
                    case PanningAction.PanUp:
                        // Up adds to Y because graph Y grows upward.
                        pan.PanBy(0.0, dy);
                        break;
                    case PanningAction.PanDown:
                        pan.PanBy(0.0, -dy);
                        break;
                    default:
                        // Any other action ends panning.
                        this.EndPanning();
                        break;
                }
            }));
        }

        private void EndPanning()
        {
            if (this.panningAdorner != null)
            {
                // The handler is removed before the adorner, and the field is cleared even when no
                // adorner layer is found.
                this.panningAdorner.Panning -= this.PanningHandler;
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
                if (layer != null)
                {
                    layer.Remove(this.panningAdorner);
                }

                this.panningAdorner = null;
            }
        }

        private void PlotAreaMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A drag is recorded only when the graph supports zoom, so the IGraphZoom cast in
            // RubberBandUpdated holds. The position is relative to this whole control, where the
            // adorner is placed.
            this.dragStart = this.graph is IGraphZoom ? e.GetPosition(this) : (Point?)null;
        }

        /// <summary>
        /// A drag over the plot area puts a rubber band over the graph; releasing it zooms to the band.
        /// </summary>
        private void PlotAreaMouseMove(object sender, MouseEventArgs e)
        {
            // The first move with the button down hands the start point to a new rubber band and
            // clears dragStart, so later moves do not create more rubber bands.
            if (this.dragStart.HasValue && e.LeftButton == MouseButtonState.Pressed)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(this);
                if (layer != null)
                {
                    RubberBandAdorner rubberBand = new RubberBandAdorner(this, this.dragStart);
                    rubberBand.RubberBandUpdated += this.RubberBandUpdated;
                    layer.Add(rubberBand);
                }

                this.dragStart = null;
            }
        }

        private void PlotAreaMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.dragStart = null;
        }

        private void RubberBandUpdated(object sender, RubberBandEventArgs e)
        {
            ((RubberBandAdorner)sender).RubberBandUpdated -= this.RubberBandUpdated;
            // The band's corners come in this control's coordinates and are moved into plot-area
            // coordinates before ToGraphPoint.
            GeneralTransform toPlotArea = this.TransformToDescendant(this.plotArea);
            Point topLeft = this.ToGraphPoint(toPlotArea.Transform(e.TopLeft));
            Point bottomRight = this.ToGraphPoint(toPlotArea.Transform(e.BottomRight));
            // A band with zero width or height in graph units, such as a click without movement,
            // does not zoom.
            if (topLeft.X != bottomRight.X && topLeft.Y != bottomRight.Y)
            {
                ((IGraphZoom)this.graph).ZoomTo(topLeft, bottomRight);
            }
        }
    }
}
