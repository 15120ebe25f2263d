/*
 * Hosts one viewer. ViewerWindow fills the capture control and capture trace hosts, keeps one
 * expander pane per analysis settings in step with the viewer's collection, and opens results,
 * graph and error report windows in a dock site. When the viewer is a BaseViewer, it also builds
 * the menu and status bar and answers that viewer's requests. Events from the viewer may arrive on
 * other threads, so every handler passes its work to the Dispatcher before touching the UI.
 * Dictionaries keyed by settings or measurement track the open windows, and each window's Closed
 * handler removes its own entry. Dispose is the single teardown path, reached from OnClosed, from
 * the viewer's ViewerClosing event or directly.
 */
namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using Microsoft.Win32;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
    using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings;
    using Rendalor.SELNOVAN.CombiView.Viewer.CaptureProfile;
    using Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting;
    using Rendalor.SELNOVAN.CombiView.Viewer.Graphs;
    using Rendalor.SELNOVAN.CombiView.Viewer.PathLoss;
    using Rendalor.SELNOVAN.CombiView.Viewer.Printing;
    using Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters;
    using Rendalor.SELNOVAN.Instrument;

    /// <summary>
    /// The window a viewer is shown in: its menus and status bar, the capture controls and capture trace, a pane per
    /// analysis settings, and the result and graph windows in a dock site. It answers the viewer's requests for
    /// child windows, for the layout of its result windows and for closing.
    /// </summary>
    public partial class ViewerWindow : Window, IDisposable
    {
        /// <summary>
        /// Part of the names saved by RequestResultWindowsLayoutHandler and matched by
        /// RestoreResultWindowsLayoutHandler; changing the text stops layouts saved earlier from
        /// restoring.
        /// </summary>
        private const string ResultsWindowName = "results";
        private const string GraphWindowName = "graph";

        /// <summary>
        /// Owned by the window: Dispose disposes it.
        /// </summary>
        private readonly IViewer viewer;
        /// <summary>
        /// Null when the viewer is not a BaseViewer; then no menu, status bar items, error
        /// indicator or child window requests are wired.
        /// </summary>
        private readonly BaseViewer baseViewer;
        /// <summary>
        /// One pane per settings shown, keyed by the same objects the viewer's collection holds.
        /// </summary>
        private readonly Dictionary<IAnalysisSettings, AnalysisSettingsExpander> expanders = new Dictionary<IAnalysisSettings, AnalysisSettingsExpander>();
        /// <summary>
        /// At most one results window per settings; the window's Closed handler removes the entry.
        /// </summary>
        private readonly Dictionary<IAnalysisSettings, BaseResultsDocumentWindow> resultsWindows = new Dictionary<IAnalysisSettings, BaseResultsDocumentWindow>();
        /// <summary>
        /// At most one graph window per measurement; its Closed handler removes the entry.
        /// </summary>
        private readonly Dictionary<IMeasurementBase, GraphDocumentWindow> graphWindows = new Dictionary<IMeasurementBase, GraphDocumentWindow>();
        private CaptureControlPanel captureControlPanel;
        private Display captureTraceDisplay;
        /// <summary>
        /// Null while no error report window is open; its Closed handler sets it back to null.
        /// </summary>
        private ErrorReportDisplayWindow errorReportWindow;
        /// <summary>
        /// Undo actions for the handlers attached while building the menu. They run and are cleared
        /// before each rebuild and at disconnect, so rebuilt menus do not pile up handlers.
        /// </summary>
        private readonly List<Action> menuSubscriptions = new List<Action>();
        /// <summary>
        /// The same undo list for the status bar items' Weight handlers.
        /// </summary>
        private readonly List<Action> statusBarSubscriptions = new List<Action>();
        /// <summary>
        /// Kept for the Help About box; it stays null until SetAppletInstrument is called.
        /// </summary>
        private Identity instrument;
        /// <summary>
        /// Set in OnClosed, so that Dispose does not close a window that is already closed.
        /// </summary>
        private bool closed;
        /// <summary>
        /// Set at the start of teardown. It makes a second Dispose return early, lets OnClosing
        /// stop asking the viewer, and keeps closing graph windows from hiding their graphs.
        /// </summary>
        private bool disposed;

        public ViewerWindow(IViewer viewer)
        {
            // Must come first: every named element used below is created here.
            this.InitializeComponent();
            this.viewer = viewer;
            this.baseViewer = viewer as BaseViewer;

            if (viewer.CaptureControl != null)
            {
                this.captureControlPanel = new CaptureControlPanel(viewer.CaptureControl);
                this.captureControlHost.Content = this.captureControlPanel;
                // The capture control adds its own settings to the panel's stack panel.
                viewer.CaptureControl.HostingPanelReference(this.captureControlPanel.grid);
            }

            if (viewer.CaptureTrace != null)
            {
                this.captureTraceDisplay = new Display(viewer.CaptureTrace);
                this.captureTraceHost.Content = this.captureTraceDisplay;
            }
            else
            {
                // Without a trace, its host takes no space.
                this.captureTraceHost.Visibility = Visibility.Collapsed;
            }

            // Panes for settings that exist already are appended in collection order; later
            // changes arrive through the handler subscribed next.
            foreach (IAnalysisSettings settings in viewer.AnalysisSettingsCollection)
            {
                this.AddAnalysisSettings(settings, this.analysisSettingsPanel.Children.Count);
            }

            // Subscribed after the first fill, so no change is applied twice.
            viewer.AnalysisSettingsCollection.CollectionChanged += this.AnalysisSettingsCollectionChanged;
            this.AddCommandBindings();
            // The expanders raise these routed events and they bubble up to the window, so one
            // handler here serves every pane.
            this.AddHandler(AnalysisSettingsExpander.ExpandAllAnalysisSettingsEvent, new RoutedEventHandler(this.ExpandAllAnalysisSettingsHandler));
            this.AddHandler(AnalysisSettingsExpander.CloseAllAnalysisSettingsEvent, new RoutedEventHandler(this.CloseAllAnalysisSettingsHandler));
            this.AddHandler(AnalysisSettingsExpander.DeleteAllAnalysisSettingsEvent, new RoutedEventHandler(this.DeleteAllAnalysisSettingsHandler));
            this.errorIndicator.DisplayErrorReports += this.DisplayErrorReportsHandler;
            this.errorIndicator.ClearErrorReports += this.ClearErrorReportsHandler;

            if (viewer.TriggerIndicator != null)
            {
                viewer.TriggerIndicator.PropertyChanged += this.TriggerIndicatorPropertyChanged;
                // Called once now so the indicator shows the current state before the first change
                // arrives.
                this.UpdateTriggerIndicator();
            }
            else
            {
                this.triggerIndicatorItem.Visibility = Visibility.Collapsed;
            }

            if (viewer.PathLossConfiguration != null)
            {
                viewer.PathLossConfiguration.RequestDialog += this.PathLossRequestDialogHandler;
            }

            if (viewer.PathLossStatusIndicator != null)
            {
                viewer.PathLossStatusIndicator.PropertyChanged += this.PathLossStatusIndicatorPropertyChanged;
                // Shows the current applied state right away, as for the trigger indicator.
                this.UpdatePathLossIndicator();
            }
            else
            {
                this.pathLossIndicatorItem.Visibility = Visibility.Collapsed;
            }

            if (this.baseViewer != null)
            {
                this.ConnectBaseViewer();
            }
            else
            {
                // Error reports come only through a BaseViewer's ErrorReporter, so without one the
                // indicator is hidden.
                this.errorIndicatorItem.Visibility = Visibility.Collapsed;
            }

            IViewerClosureManagement closureManagement = viewer as IViewerClosureManagement;
            if (closureManagement != null)
            {
                // A viewer that can hold the window open signals through this event when it may
                // close; the handler runs Dispose.
                closureManagement.ViewerClosing += this.ViewerClosingHandler;
            }
        }

        /// <summary>
        /// The instrument the viewer runs on; it names the window and the Help About box.
        /// </summary>
        public void SetAppletInstrument(Identity instrument)
        {
            // Read later by RequestHelpAboutHandler.
            this.instrument = instrument;
            // The applet's name when a BaseViewer has applet info, otherwise the fixed default.
            string appletName = this.baseViewer != null && this.baseViewer.AppletNodeBaseInfo != null
                ? this.baseViewer.AppletNodeBaseInfo.Name
                : "CombiView";
            // With an instrument the title reads: applet name, " - ", company, model, and the
            // serial in parentheses; without one it is the name alone.
            this.Title = instrument == null
                ? appletName
                : string.Format("{0} - {1} {2} ({3})", appletName, instrument.Company, instrument.Model, instrument.Serial);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Calls after the first, and the finalizer path where disposing is false, do nothing.
            if (this.disposed || !disposing)
            {
                return;
            }

            // Set before anything is closed. The Close calls below, and Close at the end, go
            // through OnClosing and OnClosed, which call Dispose again; that call must return
            // early and must not be refused by the viewer.
            this.disposed = true;
            // A copy, because each window's Closed handler removes its entry from the dictionary
            // while the loop runs. With disposed already set, those handlers leave the graphs'
            // Visible flags as they are.
            foreach (GraphDocumentWindow window in this.graphWindows.Values.ToList())
            {
                window.Close();
            }

            foreach (BaseResultsDocumentWindow window in this.resultsWindows.Values.ToList())
            {
                window.Close();
            }

            // Its Closed handler disposes it and sets the field back to null.
            if (this.errorReportWindow != null)
            {
                this.errorReportWindow.Close();
            }

            // Every subscription made in the constructor is undone here, so the viewer holds no
            // references to the window once it is disposed.
            this.viewer.AnalysisSettingsCollection.CollectionChanged -= this.AnalysisSettingsCollectionChanged;
            foreach (AnalysisSettingsExpander expander in this.expanders.Values)
            {
                expander.Dispose();
            }

            this.expanders.Clear();
            if (this.viewer.TriggerIndicator != null)
            {
                this.viewer.TriggerIndicator.PropertyChanged -= this.TriggerIndicatorPropertyChanged;
            }

            if (this.viewer.PathLossConfiguration != null)
            {
                this.viewer.PathLossConfiguration.RequestDialog -= this.PathLossRequestDialogHandler;
            }

            if (this.viewer.PathLossStatusIndicator != null)
            {
                this.viewer.PathLossStatusIndicator.PropertyChanged -= this.PathLossStatusIndicatorPropertyChanged;
            }

            if (this.baseViewer != null)
            {
                this.DisconnectBaseViewer();
            }

            IViewerClosureManagement closureManagement = this.viewer as IViewerClosureManagement;
            if (closureManagement != null)
            {
                closureManagement.ViewerClosing -= this.ViewerClosingHandler;
            }

            if (this.captureTraceDisplay != null)
            {
                this.captureTraceDisplay.Dispose();
            }

            // The viewer is disposed only after all windows that show its data have closed and the
            // handlers are gone.
            this.viewer.Dispose();
            // Reached when Dispose came from ViewerClosing or from a direct call; after OnClosed
            // the window is already closed.
            if (!this.closed)
            {
                this.Close();
            }
        }

        /// <summary>
        /// A viewer that is still busy (a capture running) may hold the window open; it raises ViewerClosing once it
        /// is ready, and the window closes then.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            IViewerClosureManagement closureManagement = this.viewer as IViewerClosureManagement;
            // Once teardown has begun (disposed is set), closing is never refused. Otherwise a
            // viewer that cannot close yet cancels the close; it raises ViewerClosing later, and
            // the Dispose that follows closes the window.
            if (!this.disposed && closureManagement != null && !closureManagement.CanViewerClose())
            {
                e.Cancel = true;
            }

            base.OnClosing(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Set before Dispose so it does not call Close a second time.
            this.closed = true;
            base.OnClosed(e);
            this.Dispose();
        }

        #region Analysis settings

        private void AddAnalysisSettings(IAnalysisSettings settings, int index)
        {
            // Read by the pane's header (when it is made) and by the titles of the settings' graph windows.
            settings.HasIndexNumber = this.viewer.SettingsAreNumbered;
            AnalysisSettingsExpander expander = new AnalysisSettingsExpander(
                settings,
                this.viewer.CanDisableAnalysisSettings,
                this.viewer.CanDeleteAnalysisSettings);
            this.expanders.Add(settings, expander);
            // The index is clamped to the panel's end. For example, with 2 children and an index
            // of 5, the pane goes in at 2.
            this.analysisSettingsPanel.Children.Insert(Math.Min(index, this.analysisSettingsPanel.Children.Count), expander);
            // The settings add their own controls to the pane's stack panel, as its tests do to theirs.
            settings.HostingPanelReference(expander.stackPanel);
            if (this.viewer.SettingsAreNumbered)
            {
                // A 1-based position in the viewer's collection, so the third settings reads 3.
                expander.IndexNumber = this.viewer.AnalysisSettingsCollection.IndexOf(settings) + 1;
            }
        }

        private void RemoveAnalysisSettings(IAnalysisSettings settings)
        {
            AnalysisSettingsExpander expander;
            // A settings without a pane is skipped here, but its windows below are still closed.
            if (this.expanders.TryGetValue(settings, out expander))
            {
                this.expanders.Remove(settings);
                this.analysisSettingsPanel.Children.Remove(expander);
                expander.Dispose();
            }

            BaseResultsDocumentWindow resultsWindow;
            if (this.resultsWindows.TryGetValue(settings, out resultsWindow))
            {
                // The window's Closed handler removes it from resultsWindows and disposes it.
                resultsWindow.Close();
            }

            // A copy, because each Close removes its entry from graphWindows during the loop. Each
            // of these graph windows has its graph hidden, because disposed is not set yet.
            foreach (KeyValuePair<IMeasurementBase, GraphDocumentWindow> graphWindow in this.graphWindows.ToList())
            {
                if (graphWindow.Value.AnalysisSettings == settings)
                {
                    graphWindow.Value.Close();
                }
            }
        }

        private void AnalysisSettingsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Invoke runs on the UI thread and blocks the thread that raised the change until it
            // is done, so the panes always follow the collection in order.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // Removals run before additions. A Move or Replace carries both old and new items,
                // so a moved settings gets a new pane at its new index and its open windows close.
                if (e.OldItems != null)
                {
                    foreach (IAnalysisSettings settings in e.OldItems)
                    {
                        this.RemoveAnalysisSettings(settings);
                    }
                }

                // A Reset lists no old items, so every pane is removed and the panes are rebuilt
                // from the collection as it stands now.
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    foreach (IAnalysisSettings settings in this.expanders.Keys.ToList())
                    {
                        this.RemoveAnalysisSettings(settings);
                    }

                    foreach (IAnalysisSettings settings in this.viewer.AnalysisSettingsCollection)
                    {
                        this.AddAnalysisSettings(settings, this.analysisSettingsPanel.Children.Count);
                    }
                }

                if (e.NewItems != null)
                {
                    // A negative starting index means the position is unknown, and the new panes
                    // are appended. For example, a starting index of 1 with two new items puts
                    // them at panel positions 1 and 2.
                    int index = e.NewStartingIndex < 0 ? this.analysisSettingsPanel.Children.Count : e.NewStartingIndex;
                    foreach (IAnalysisSettings settings in e.NewItems)
                    {
                        this.AddAnalysisSettings(settings, index++);
                    }
                }

                // Any insert or removal moves later settings, so every pane is renumbered. For
                // example, removing the first of three gives the other two the numbers 1 and 2.
                if (this.viewer.SettingsAreNumbered)
                {
                    foreach (KeyValuePair<IAnalysisSettings, AnalysisSettingsExpander> pair in this.expanders)
                    {
                        pair.Value.IndexNumber = this.viewer.AnalysisSettingsCollection.IndexOf(pair.Key) + 1;
                    }
                }
            }));
        }

        private void ExpandAllAnalysisSettingsHandler(object sender, RoutedEventArgs e)
        {
            this.SetAllExpanded(true);
        }

        private void CloseAllAnalysisSettingsHandler(object sender, RoutedEventArgs e)
        {
            this.SetAllExpanded(false);
        }

        private void SetAllExpanded(bool isExpanded)
        {
            foreach (AnalysisSettingsExpander expander in this.expanders.Values)
            {
                // The pane's inner expander is the one that folds its content.
                expander.expander.IsExpanded = isExpanded;
            }
        }

        private void DeleteAllAnalysisSettingsHandler(object sender, RoutedEventArgs e)
        {
            // The routed event is ignored unless the viewer currently allows deleting.
            if (this.viewer.IsDeleteAnalysisSettingsEnabled)
            {
                this.viewer.DeleteAllAnalysisSettings();
            }
        }

        private void AddCommandBindings()
        {
            // The bindings sit on the window, so commands raised anywhere inside it bubble up to
            // them. Each CanExecute checks the parameter's type, which makes the casts in Executed
            // hold.
            this.AddCommandBinding(
                CombiViewUICommands.DeleteAnalysisSettings,
                (s, e) => this.viewer.DeleteAnalysisSettings(((AnalysisSettingsExpander)e.Parameter).Settings),
                (s, e) => e.CanExecute = e.Parameter is AnalysisSettingsExpander && this.viewer.IsDeleteAnalysisSettingsEnabled);
            // CanExecute does not check the parameter; EnableAnalysisSettingsExecuted finds its
            // pane from the button that was pressed.
            this.AddCommandBinding(
                CombiViewUICommands.EnableAnalysisSettings,
                this.EnableAnalysisSettingsExecuted,
                (s, e) => e.CanExecute = this.viewer.IsDisableAnalysisSettingsEnabled);
            this.AddCommandBinding(
                CombiViewUICommands.OpenResults,
                (s, e) => this.OpenResultsWindow((IAnalysisSettings)e.Parameter),
                (s, e) => e.CanExecute = e.Parameter is IAnalysisSettings);
            // Always enabled: DisplayGraph itself ignores anything that is not a graph.
            this.AddCommandBinding(
                CombiViewUICommands.DisplayGraph,
                (s, e) => this.DisplayGraph(e.Parameter as IMeasurementBase),
                (s, e) => e.CanExecute = true);
            // Packet and segment picks in the trace are passed on to the viewer unchanged.
            this.AddCommandBinding(
                CombiViewUICommands.SelectPacket,
                (s, e) => this.viewer.CaptureTracePacketSelected((IPacketInfo)e.Parameter),
                (s, e) => e.CanExecute = e.Parameter is IPacketInfo);
            this.AddCommandBinding(
                CombiViewUICommands.SelectSegment,
                (s, e) => this.viewer.CaptureTraceSegmentSelected((ISegmentInfo)e.Parameter),
                (s, e) => e.CanExecute = e.Parameter is ISegmentInfo);
        }

        private void AddCommandBinding(ICommand command, ExecutedRoutedEventHandler executed, CanExecuteRoutedEventHandler canExecute)
        {
            this.CommandBindings.Add(new CommandBinding(command, executed, canExecute));
        }

        /// <summary>
        /// The enable button in a pane's header toggles whether its settings take part in the analysis.
        /// </summary>
        private void EnableAnalysisSettingsExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The loop walks up from the pressed button, using the logical parent where the visual
            // tree ends, until it reaches a pane. When no toggle button is the source, element
            // starts as null and nothing changes.
            var toggleButton = e.OriginalSource as System.Windows.Controls.Primitives.ToggleButton;
            for (DependencyObject element = toggleButton; element != null; element = VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element))
            {
                AnalysisSettingsExpander expander = element as AnalysisSettingsExpander;
                if (expander != null)
                {
                    // A null IsChecked (indeterminate) counts as disabled.
                    expander.Settings.IsEnabled = toggleButton.IsChecked == true;
                    return;
                }
            }
        }

        #endregion

        #region Result and graph windows

        private void OpenResultsWindow(IAnalysisSettings settings)
        {
            BaseResultsDocumentWindow window;
            // A second request for the same settings reuses the open window and only brings it
            // forward below.
            if (!this.resultsWindows.TryGetValue(settings, out window))
            {
                window = new BaseResultsDocumentWindow(
                    CombiViewUICommands.SaveResultsData,
                    this.SaveResultsDataExecuted,
                    CombiViewUICommands.PrintResultsTables,
                    this.PrintResultsTablesExecuted);
                // Built from the settings' unique identity, so each settings' window gets its own
                // name.
                window.Name = "Results" + settings.UniqueIdentity.ToString("N");
                window.Title = settings.Name + " Results";
                // The save and print handlers read the settings back from here.
                window.Tag = settings;
                FlowDocumentScrollViewer documentViewer = new FlowDocumentScrollViewer { ContextMenu = new ContextMenu() };
                // The window's bindings take these commands, as they take the graph menu's save and print; routed from
                // the viewer, they reach them whatever has the focus.
                documentViewer.ContextMenu.Items.Add(new MenuItem { Command = CombiViewUICommands.SaveResultsData, CommandTarget = documentViewer });
                // CommandTarget sets the viewer as the element the command starts from, so it
                // bubbles up to the window's own bindings for these commands.
                documentViewer.ContextMenu.Items.Add(new MenuItem { Command = CombiViewUICommands.PrintResultsTables, CommandTarget = documentViewer });
                window.Content = documentViewer;

                // A capture updates the results in place (a numeric result's Current, ...), so the results shown are
                // watched besides the settings, tests and measurements; each rebuild takes them again and the
                // changes of one capture give one rebuild.
                List<INotifyPropertyChanged> watched = new List<INotifyPropertyChanged>();
                // Gathers a burst of changes into one rebuild. For example, 40 results updated by
                // one capture make 40 refresh calls but only one BeginInvoke, and so one rebuild.
                bool rebuildQueued = false;
                PropertyChangedEventHandler refresh = null;
                // Cleared first, so a change made during the rebuild queues another one. Sources
                // are taken afresh each time because tests, measurements and results may have come
                // or gone. Old handlers are removed before new ones are added so none is attached
                // twice. The ContainsValue check makes a rebuild queued before the window closed
                // do nothing.
                Action rebuild = () =>
                {
                    rebuildQueued = false;
                    if (this.resultsWindows.ContainsValue(window))
                    {
                        watched.ForEach(source => source.PropertyChanged -= refresh);
                        watched = ResultsSources(settings);
                        watched.ForEach(source => source.PropertyChanged += refresh);
                        this.UpdateResultsDocument(window);
                    }
                };
                // May be raised on any thread; the rebuild is sent to the UI thread at Background
                // priority, after pending input and rendering.
                refresh = (s, e) =>
                {
                    if (!rebuildQueued)
                    {
                        rebuildQueued = true;
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Background, rebuild);
                    }
                };

                // Unsubscribes from every watched source so they no longer hold the closed window,
                // then frees the dictionary slot so a later request builds a new window.
                window.Closed += (s, e) =>
                {
                    watched.ForEach(source => source.PropertyChanged -= refresh);
                    this.resultsWindows.Remove(settings);
                    window.Dispose();
                };
                // Registered before the first rebuild, whose ContainsValue check would otherwise
                // skip the work.
                this.resultsWindows.Add(settings, window);
                rebuild();
            }

            // Opens a new window in the dock site, or brings an existing one forward.
            this.dockSite.Open(window);
        }

        private void UpdateResultsDocument(BaseResultsDocumentWindow window)
        {
            FlowDocumentScrollViewer documentViewer = window.Content as FlowDocumentScrollViewer;
            if (documentViewer != null)
            {
                // The document is rebuilt from scratch. The page is 816 by 1056 device-independent
                // units at 96 per inch, that is 8.5 by 11 inches.
                documentViewer.Document = CreateResultsDocument((IAnalysisSettings)window.Tag, new Size(816, 1056));
            }
        }

        /// <summary>
        /// What a results document is made from: the settings, their tests and measurements, and the results they hold.
        /// </summary>
        private static List<INotifyPropertyChanged> ResultsSources(IAnalysisSettings settings)
        {
            // Gathered in order: the settings, then each test followed by its measurements, and
            // the results of each measurement that has any.
            List<INotifyPropertyChanged> sources = new List<INotifyPropertyChanged> { settings };
            foreach (ITestConfiguration test in settings.Tests)
            {
                sources.Add(test);
                foreach (IMeasurementBase measurement in test.Measurements)
                {
                    sources.Add(measurement);
                    if (measurement.HasResults)
                    {
                        // The results come back untyped; OfType keeps only those that raise
                        // PropertyChanged, because the others cannot signal an update.
                        sources.AddRange(((IEnumerable)ResultsTablesDocument.GetMeasurementResults(measurement)).OfType<INotifyPropertyChanged>());
                    }
                }
            }

            return sources;
        }

        private static ResultsTablesDocument CreateResultsDocument(IAnalysisSettings settings, Size pageSize)
        {
            // A margin of 48 units is half an inch on every side at 96 units per inch.
            return new ResultsTablesDocument(settings, new Typeface("Segoe UI"), 12.0, new Thickness(48.0), pageSize);
        }

        /// <summary>
        /// Opens the graph window of a graph measurement while its graph is to be visible, and closes it otherwise.
        /// </summary>
        private void DisplayGraph(IMeasurementBase measurement)
        {
            // A null or a measurement that is not a graph gets no window.
            IGraph graph = measurement as IGraph;
            if (graph == null)
            {
                return;
            }

            GraphDocumentWindow window;
            this.graphWindows.TryGetValue(measurement, out window);
            // The graph's Visible flag is the wanted state: a hidden graph closes its window, if
            // one is open, and then returns. That Closed handler leaves Visible alone because it
            // is already false.
            if (!graph.Visible)
            {
                if (window != null)
                {
                    window.Close();
                }

                return;
            }

            if (window == null)
            {
                IAnalysisSettings settings = this.FindAnalysisSettings(measurement);
                // A measurement that no settings holds gets no window, because the window needs
                // its settings.
                if (settings == null)
                {
                    return;
                }

                window = new GraphDocumentWindow(
                    graph,
                    settings,
                    CombiViewUICommands.SaveGraphData,
                    this.SaveGraphDataExecuted,
                    CombiViewUICommands.PrintGraphImage,
                    this.PrintGraphImageExecuted);
                // SaveGraphDataExecuted reads the graph back from here.
                window.Tag = graph;
                GraphDocumentWindow closingWindow = window;
                window.Closed += (s, e) =>
                {
                    this.graphWindows.Remove(measurement);
                    // Closed from its own header: the graph is hidden, so its toggle follows.
                    if (graph.Visible && !this.disposed)
                    {
                        graph.Visible = false;
                    }

                    closingWindow.Close();
                    closingWindow.Dispose();
                };
                // Registered so that a later request, removal of the settings or teardown can find
                // and close this window.
                this.graphWindows.Add(measurement, window);
            }

            this.dockSite.Open(window);
        }

        private IAnalysisSettings FindAnalysisSettings(IMeasurementBase measurement)
        {
            // Returns the first settings whose tests list this measurement, or null if none does.
            return this.viewer.AnalysisSettingsCollection.FirstOrDefault(
                settings => settings.Tests.Any(test => test.Measurements.Contains(measurement)));
        }

        private void SaveGraphDataExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // sender is the element whose command binding ran; the cast expects that element to be
            // the graph window.
            GraphDocumentWindow window = (GraphDocumentWindow)sender;
            IGraph graph = (IGraph)window.Tag;
            // A cancelled dialog gives null and nothing is written.
            string fileName = AskFileName(window.Title, "Comma separated values (*.csv)|*.csv");
            if (fileName == null)
            {
                return;
            }

            // Each trace writes its title, a header line of the form "X title (X units),Y title (Y
            // units)", one "x,y" line per point, and then a blank line.
            StringBuilder text = new StringBuilder();
            foreach (IDataTrace trace in graph.Traces)
            {
                text.AppendLine(trace.Title);
                text.AppendFormat("{0} ({1}),{2} ({3})", trace.XSeriesTitle, trace.XSeriesUnits, trace.YSeriesTitle, trace.YSeriesUnits).AppendLine();
                foreach (Point point in trace)
                {
                    // The invariant culture always writes a decimal point, so it never clashes
                    // with the comma separator. For example, the point (1.5, -3) gives "1.5,-3".
                    text.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", point.X, point.Y).AppendLine();
                }

                text.AppendLine();
            }

            File.WriteAllText(fileName, text.ToString());
        }

        private void PrintGraphImageExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            GraphDocumentWindow window = (GraphDocumentWindow)sender;
            PrintDialog dialog = new PrintDialog();
            if (dialog.ShowDialog() == true)
            {
                // Prints the window's content as it is drawn on screen, with the window title as
                // the print job's description.
                dialog.PrintVisual((Visual)window.Content, window.Title);
            }
        }

        private void SaveResultsDataExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            BaseResultsDocumentWindow window = (BaseResultsDocumentWindow)sender;
            string fileName = AskFileName(window.Title, "Text files (*.txt)|*.txt");
            if (fileName == null)
            {
                return;
            }

            // A new document is built instead of reading the one on screen, so the saved text
            // reflects the settings' results at the time of saving.
            FlowDocument document = CreateResultsDocument((IAnalysisSettings)window.Tag, new Size(816, 1056));
            using (FileStream stream = File.Create(fileName))
            {
                // Saving the range as DataFormats.Text keeps only the text, without formatting.
                new TextRange(document.ContentStart, document.ContentEnd).Save(stream, DataFormats.Text);
            }
        }

        private void PrintResultsTablesExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            BaseResultsDocumentWindow window = (BaseResultsDocumentWindow)sender;
            PrintDialog dialog = new PrintDialog();
            if (dialog.ShowDialog() == true)
            {
                // Unlike the screen's fixed page, the document is laid out for the printable area
                // of the chosen printer, so the tables fit its pages.
                FlowDocument document = CreateResultsDocument(
                    (IAnalysisSettings)window.Tag,
                    new Size(dialog.PrintableAreaWidth, dialog.PrintableAreaHeight));
                dialog.PrintDocument(((IDocumentPaginatorSource)document).DocumentPaginator, window.Title);
            }
        }

        private string AskFileName(string title, string filter)
        {
            SaveFileDialog dialog = new SaveFileDialog { Title = title, Filter = filter };
            // Returns the chosen path, or null when the dialog is cancelled; the dialog is modal
            // to this window.
            return dialog.ShowDialog(this) == true ? dialog.FileName : null;
        }

        #endregion

        #region Requests of the viewer

        private void ConnectBaseViewer()
        {
            // The menu and status bar are built from their current contents before the change
            // events are subscribed.
            this.BuildMenu();
            this.BuildStatusBar();
            this.errorIndicator.ErrorReporter = this.baseViewer.ErrorReporter;
            if (this.errorIndicator.ErrorReporter == null)
            {
                // The indicator is hidden when the viewer has no error reporter.
                this.errorIndicatorItem.Visibility = Visibility.Collapsed;
            }

            // NaN keeps the column width set in the markup.
            if (!double.IsNaN(this.baseViewer.InitialAnalysisSettingsWidth))
            {
                this.analysisSettingsColumn.Width = new GridLength(this.baseViewer.InitialAnalysisSettingsWidth);
            }

            this.baseViewer.MenuTree.CollectionChanged += this.MenuTreeCollectionChanged;
            this.baseViewer.StatusBar.CollectionChanged += this.StatusBarCollectionChanged;
            this.baseViewer.RequestClose += this.RequestCloseHandler;
            this.baseViewer.RequestHelpAbout += this.RequestHelpAboutHandler;
            this.baseViewer.RequestShowChild += this.RequestShowChildHandler;
            this.baseViewer.RequestShowChildDialog += this.RequestShowChildDialogHandler;
            this.baseViewer.RequestArrangeWindows += this.RequestArrangeWindowsHandler;
            this.baseViewer.RequestWindowCount += this.RequestWindowCountHandler;
            this.baseViewer.RequestResultWindowsLayout += this.RequestResultWindowsLayoutHandler;
            this.baseViewer.RestoreResultWindowsLayout += this.RestoreResultWindowsLayoutHandler;
        }

        private void DisconnectBaseViewer()
        {
            // The handlers attached to each menu and status bar item go first; the collection
            // handlers follow.
            Unsubscribe(this.menuSubscriptions);
            Unsubscribe(this.statusBarSubscriptions);
            this.baseViewer.MenuTree.CollectionChanged -= this.MenuTreeCollectionChanged;
            this.baseViewer.StatusBar.CollectionChanged -= this.StatusBarCollectionChanged;
            this.baseViewer.RequestClose -= this.RequestCloseHandler;
            this.baseViewer.RequestHelpAbout -= this.RequestHelpAboutHandler;
            this.baseViewer.RequestShowChild -= this.RequestShowChildHandler;
            this.baseViewer.RequestShowChildDialog -= this.RequestShowChildDialogHandler;
            this.baseViewer.RequestArrangeWindows -= this.RequestArrangeWindowsHandler;
            this.baseViewer.RequestWindowCount -= this.RequestWindowCountHandler;
            this.baseViewer.RequestResultWindowsLayout -= this.RequestResultWindowsLayoutHandler;
            this.baseViewer.RestoreResultWindowsLayout -= this.RestoreResultWindowsLayoutHandler;
        }

        private void RequestCloseHandler(object sender, EventArgs e)
        {
            // Goes through OnClosing, so a viewer that cannot close yet can still hold the window
            // open.
            this.Close();
        }

        private void ViewerClosingHandler(object sender, EventArgs e)
        {
            // Dispose closes the window. Because disposed is already set, OnClosing does not ask
            // the viewer again.
            this.Dispose();
        }

        private void RequestHelpAboutHandler(object sender, RequestHelpAboutEventArgs e)
        {
            // Modal. The instrument is null if SetAppletInstrument was never called.
            HelpAboutWindow helpAbout = new HelpAboutWindow(e.AppletNodeInfo, this.instrument) { Owner = this };
            helpAbout.ShowDialog();
        }

        private void RequestShowChildHandler(object sender, ChildWindowShowEventArgs e)
        {
            // An owned child stays above this window and is minimized together with it.
            e.Child.Owner = this;
            e.Child.Show();
        }

        private void RequestShowChildDialogHandler(object sender, ChildWindowShowDialogEventArgs e)
        {
            e.Child.Owner = this;
            // The child's result (true, false or null) is handed back to the viewer through the
            // event args.
            e.DialogResult = e.Child.ShowDialog();
        }

        private void RequestArrangeWindowsHandler(object sender, ResultWindowsArrangeLayoutEventArgs e)
        {
            switch (e.Request)
            {
                case WindowArrangementRequest.TileHorizontal:
                    // Any request other than the two tile layouts shows the documents as tabs.
                    this.dockSite.TileDocuments(Orientation.Horizontal);
                    break;
                case WindowArrangementRequest.TileVertical:
                    this.dockSite.TileDocuments(Orientation.Vertical);
                    break;
                default:
                    this.dockSite.ShowDocumentsAsTabs();
                    break;
            }
        }

        private void RequestWindowCountHandler(object sender, ResultWindowsCountEventArgs e)
        {
            // Counts every window the dock site holds as a document.
            e.Count = this.dockSite.DocumentWindows.Count;
        }

        /// <summary>
        /// Names the open result windows of the given settings by the settings' place in the list handed over and,
        /// for a graph, its measurement's name.
        /// </summary>
        private void RequestResultWindowsLayoutHandler(object sender, ResultWindowsLayoutEventArgs e)
        {
            // Names have the form "position|results" or "position|graph|measurement name", where
            // position is the zero-based index in the list handed over. For example, the second
            // settings with its results window and the graph of a measurement named M1 open gives
            // "1|results" and "1|graph|M1". Open windows of settings that are not in the list are
            // not recorded.
            ResultWindowsLayoutData layout = new ResultWindowsLayoutData();
            for (int index = 0; index < e.AnalysisSettings.Count; index++)
            {
                IAnalysisSettings settings = e.AnalysisSettings[index];
                if (this.resultsWindows.ContainsKey(settings))
                {
                    layout.OpenWindows.Add(LayoutName(index, ResultsWindowName, null));
                }

                foreach (KeyValuePair<IMeasurementBase, GraphDocumentWindow> graphWindow in this.graphWindows)
                {
                    if (graphWindow.Value.AnalysisSettings == settings)
                    {
                        layout.OpenWindows.Add(LayoutName(index, GraphWindowName, graphWindow.Key.Name));
                    }
                }
            }

            e.LayoutData = layout;
        }

        private void RestoreResultWindowsLayoutHandler(object sender, ResultWindowsLayoutEventArgs e)
        {
            // A request with no saved layout does nothing.
            if (e.LayoutData == null)
            {
                return;
            }

            // Names are matched by position, so the list must be in the same order as when the
            // layout was saved.
            for (int index = 0; index < e.AnalysisSettings.Count; index++)
            {
                IAnalysisSettings settings = e.AnalysisSettings[index];
                // OpenResultsWindow reuses a window that is already open, so restoring twice does
                // not duplicate it.
                if (e.LayoutData.OpenWindows.Contains(LayoutName(index, ResultsWindowName, null)))
                {
                    this.OpenResultsWindow(settings);
                }

                foreach (ITestConfiguration test in settings.Tests)
                {
                    foreach (IMeasurementBase measurement in test.Measurements)
                    {
                        IGraph graph = measurement as IGraph;
                        if (graph != null && e.LayoutData.OpenWindows.Contains(LayoutName(index, GraphWindowName, measurement.Name)))
                        {
                            // The measurement is enabled and its graph made visible before
                            // DisplayGraph runs, because DisplayGraph closes the window of a
                            // hidden graph. Graphs whose names are not in the layout are left as
                            // they are.
                            measurement.Enabled = true;
                            graph.Visible = true;
                            this.DisplayGraph(measurement);
                        }
                    }
                }
            }
        }

        private static string LayoutName(int settingsIndex, string kind, string measurementName)
        {
            // Without a measurement name there is no third part. For example, index 0 and
            // ResultsWindowName give "0|results".
            return measurementName == null
                ? string.Format("{0}|{1}", settingsIndex, kind)
                : string.Format("{0}|{1}|{2}", settingsIndex, kind, measurementName);
        }

        private void PathLossRequestDialogHandler(object sender, EventArgs e)
        {
            // Modal, and owned by this window.
            PathLossConfigurationWindow dialog = new PathLossConfigurationWindow(this.viewer.PathLossConfiguration) { Owner = this };
            dialog.ShowDialog();
        }

        private void DisplayErrorReportsHandler(object sender, RoutedEventArgs e)
        {
            // Only one error report window exists at a time; a second request brings it forward.
            if (this.errorReportWindow == null)
            {
                this.errorReportWindow = new ErrorReportDisplayWindow(this.errorIndicator.ErrorReporter);
                // Once the window is closed it is disposed, the field is cleared so the next
                // request builds a fresh one, and the indicator learns the reports are no longer
                // shown.
                this.errorReportWindow.Closed += (s, args) =>
                {
                    this.errorReportWindow.Dispose();
                    this.errorReportWindow = null;
                    this.errorIndicator.ErrorsAreDisplayed = false;
                };
                this.errorIndicator.ErrorsAreDisplayed = true;
            }

            this.dockSite.Open(this.errorReportWindow);
        }

        private void ClearErrorReportsHandler(object sender, RoutedEventArgs e)
        {
            this.errorIndicator.ErrorReporter.ClearReports();
        }

        private void TriggerIndicatorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change refreshes both icon and text; BeginInvoke moves the update to
            // the UI thread without blocking the sender.
            this.Dispatcher.BeginInvoke(new Action(this.UpdateTriggerIndicator));
        }

        private void UpdateTriggerIndicator()
        {
            ITriggerIndicator indicator = this.viewer.TriggerIndicator;
            // The converters are called directly in code, with no culture.
            string iconPath = (string)TriggerTypeToIconConverter.Instance.Convert(indicator.TriggerType, typeof(string), null, null);
            // The converted path is appended to the application pack URI base, so it must begin
            // with "/" and name a resource of the application.
            this.triggerIcon.Source = new BitmapImage(new Uri("pack://application:,,," + iconPath));
            string text = (string)TriggerTypeToTextConverter.Instance.Convert(indicator.TriggerType, typeof(string), null, null);
            // While the instrument waits for a trigger, the text says so after the trigger type's
            // name.
            this.triggerText.Text = indicator.IsWaiting ? text + " (waiting for trigger)" : text;
        }

        private void PathLossStatusIndicatorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Sent to the UI thread, as for the trigger indicator.
            this.Dispatcher.BeginInvoke(new Action(this.UpdatePathLossIndicator));
        }

        private void UpdatePathLossIndicator()
        {
            this.pathLossText.Text = this.viewer.PathLossStatusIndicator.IsApplied ? "Path Loss: Applied" : "Path Loss: Not Applied";
        }

        #endregion

        #region Menu and status bar

        private void MenuTreeCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Each change queues its own full rebuild; menu items' child collections are routed
            // here too.
            this.Dispatcher.BeginInvoke(new Action(this.BuildMenu));
        }

        /// <summary>
        /// One menu item per applet menu item, bound to it, with its children below it; key gestures become input
        /// bindings of the window.
        /// </summary>
        private void BuildMenu()
        {
            // Handlers from the last build are undone before the items they belong to are dropped.
            Unsubscribe(this.menuSubscriptions);
            // Every KeyBinding on the window is removed, not only those the last build made;
            // CreateMenuItem adds bindings back for the current tree.
            foreach (InputBinding binding in this.InputBindings.OfType<KeyBinding>().ToList())
            {
                this.InputBindings.Remove(binding);
            }

            this.mainMenu.Items.Clear();
            foreach (IAppletMenuItem item in this.baseViewer.MenuTree)
            {
                this.mainMenu.Items.Add(this.CreateMenuItem(item));
            }
        }

        private object CreateMenuItem(IAppletMenuItem item)
        {
            // A separator item gets no bindings and no handlers.
            if (item.IsSeparator)
            {
                return new Separator();
            }

            // The bindings below resolve against the applet item by property name, so they follow
            // its changes without more code.
            MenuItem menuItem = new MenuItem { DataContext = item };
            menuItem.SetBinding(HeaderedItemsControl.HeaderProperty, "Text");
            menuItem.SetBinding(MenuItem.CommandProperty, "Command");
            menuItem.SetBinding(MenuItem.CommandParameterProperty, "CommandParameter");
            menuItem.SetBinding(MenuItem.IsCheckableProperty, "IsCheckable");
            menuItem.SetBinding(MenuItem.IsCheckedProperty, "IsChecked");
            menuItem.SetBinding(MenuItem.InputGestureTextProperty, "InputGestureText");
            menuItem.SetBinding(FrameworkElement.ToolTipProperty, "ToolTip");
            menuItem.SetBinding(ToolTipService.ShowOnDisabledProperty, "TooltipShowOnDisabled");
            menuItem.SetBinding(MenuItem.IconProperty, "Icon");
            // IsEnabled is set here rather than bound; the handler below keeps it in step with the
            // item.
            if (!item.IsEnabled)
            {
                menuItem.IsEnabled = false;
            }

            // The item may change on any thread, so the update is sent to the UI thread.
            PropertyChangedEventHandler isEnabledChanged = (s, e) =>
            {
                if (e.PropertyName == "IsEnabled")
                {
                    this.Dispatcher.BeginInvoke(new Action(() => menuItem.IsEnabled = item.IsEnabled));
                }
            };
            item.PropertyChanged += isEnabledChanged;
            // Recorded so the next rebuild or the disconnect removes this handler.
            this.menuSubscriptions.Add(() => item.PropertyChanged -= isEnabledChanged);

            if (item.InputGesture != null && item.Command != null)
            {
                // A key binding is made only when the item has both a gesture and a command. Its
                // parameter is copied now, so a later change to the item's CommandParameter
                // reaches the key binding only on the next rebuild.
                this.InputBindings.Add(new KeyBinding(item.Command, item.InputGesture) { CommandParameter = item.CommandParameter });
            }

            // Recursion builds the whole submenu below this item.
            foreach (IAppletMenuItem child in item.Children)
            {
                menuItem.Items.Add(this.CreateMenuItem(child));
            }

            // A change anywhere in the tree rebuilds the whole menu.
            item.Children.CollectionChanged += this.MenuTreeCollectionChanged;
            this.menuSubscriptions.Add(() => item.Children.CollectionChanged -= this.MenuTreeCollectionChanged);
            return menuItem;
        }

        private void StatusBarCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(this.BuildStatusBar));
        }

        /// <summary>
        /// The applet's status bar items follow the viewer's own indicators, ordered by weight from left to right.
        /// </summary>
        private void BuildStatusBar()
        {
            Unsubscribe(this.statusBarSubscriptions);
            // Only items tagged with an applet item are removed, so the window's own indicators
            // stay in place and the applet's items are added after them.
            foreach (System.Windows.Controls.Primitives.StatusBarItem old in this.statusBar.Items.OfType<System.Windows.Controls.Primitives.StatusBarItem>().Where(i => i.Tag is IAppletStatusBarItem).ToList())
            {
                this.statusBar.Items.Remove(old);
            }

            // Items are sorted by ascending Weight. OrderBy is stable, so equal weights keep their
            // collection order.
            foreach (IAppletStatusBarItem item in this.baseViewer.StatusBar.OrderBy(i => i.Weight))
            {
                StackPanel content = new StackPanel { Orientation = Orientation.Horizontal, DataContext = item };
                Image icon = new Image { Stretch = Stretch.None, Margin = new Thickness(0, 0, 4, 0) };
                icon.SetBinding(Image.SourceProperty, "IconSource");
                TextBlock text = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
                text.SetBinding(TextBlock.TextProperty, "Text");
                text.SetBinding(TextBlock.ForegroundProperty, "TextColor");
                content.Children.Add(icon);
                content.Children.Add(text);
                this.statusBar.Items.Add(new System.Windows.Controls.Primitives.StatusBarItem { Content = content, Tag = item });
                // A Weight change re-sorts by rebuilding the whole bar; text, icon and color
                // changes reach the items through their bindings.
                PropertyChangedEventHandler weightChanged = (s, e) =>
                {
                    if (e.PropertyName == "Weight")
                    {
                        this.Dispatcher.BeginInvoke(new Action(this.BuildStatusBar));
                    }
                };
                item.PropertyChanged += weightChanged;
                this.statusBarSubscriptions.Add(() => item.PropertyChanged -= weightChanged);
            }
        }

        /// <summary>
        /// Each undo action runs once, then the list is cleared so it is never run again.
        /// </summary>
        private static void Unsubscribe(List<Action> subscriptions)
        {
            foreach (Action unsubscribe in subscriptions)
            {
                unsubscribe();
            }

            subscriptions.Clear();
        }

        #endregion
    }
}
