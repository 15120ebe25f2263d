/*
 * Keeps a combo box of data traces and a list of marker info items, and points every marker info
 * item at whichever trace is selected. Each trace is wrapped in a TraceItem label that follows the
 * trace's pen brush and collapses while the trace is empty. Visibility changes of these labels
 * re-run CheckTraceSelection, which shows the combo box only when more than one trace is visible
 * and moves the selection off hidden traces. Changing the selection retargets all markers and
 * copies the item's colour onto the combo box. The control's minimum width only ever grows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Markers
{
    /// <summary>
    /// Interaction logic for MarkersViewer.xaml
    /// </summary>
    public partial class MarkersViewer
    {
        #region Fields (1)

        /// <summary>
        /// Owned here. AddMarker adds items, RemoveMarker removes and closes them, and
        /// MarkerInfoItems hands out copies.
        /// </summary>
        ICollection<MarkerInfoItem> markerInfoItems;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkersViewer" /> class.
        /// </summary>
        public MarkersViewer()
        {
            this.InitializeComponent();

            // Width changes raise MinWidth, so the viewer is never laid out narrower than the
            // widest width it has had.
            this.SizeChanged += this.HandleSizeChanged;
            this.traceSelectionComboBox.SelectionChanged += this.HandleTraceSelectionChanged;

            this.markerInfoItems = new Collection<MarkerInfoItem>();
        }

        #endregion Constructors

        #region Delegates and Events (1)

        /// <summary>
        /// Combo box entry for one trace. The constructor casts the trace to INotifyPropertyChanged
        /// and INotifyCollectionChanged, so the trace must implement both or an
        /// InvalidCastException follows. Dispose must be called to detach those handlers.
        /// </summary>
        private class TraceItem : Label, IDisposable
        {
            #region Events (1)
            /// <summary>
            /// Starts with an empty handler, so OnForegroundUpdated can raise it without a null
            /// check.
            /// </summary>
            public event EventHandler ForegroundUpdated = (s, e) => { };
            #endregion Events

            #region Constructors (1)

            public TraceItem(IDataTrace trace)
            {
                this.Trace = trace;
                this.Content = trace.ToString();
                this.Foreground = trace.Pen.Brush;

                ((INotifyPropertyChanged)this.Trace).PropertyChanged += this.TracePropertyChangedHandler;

                ((System.Collections.Specialized.INotifyCollectionChanged)this.Trace).CollectionChanged +=
                    this.CollectionChangedHandler;

                // Visibility starts out bound to the trace's Count through
                // VisibilityOnCountConverter. CollectionChangedHandler later sets Visibility
                // directly.
                var visibilityBinding = new Binding("Count")
                {
                    Source = this.Trace,
                    Converter = VisibilityOnCountConverter.Instance,
                };
                this.SetBinding(VisibilityProperty, visibilityBinding);
            }

        #endregion Constructors

            #region Properties (1)

            public IDataTrace Trace { get; private set; }

            #endregion Properties

            #region Methods (5)

            // Public Methods (1)

            public void Dispose()
            {
                // Detaches both trace handlers. The disposing flag is not consulted.
                this.Dispose(true);
            }

            // Protected Methods (1)

            protected virtual void Dispose(bool disposing)
            {
                ((INotifyPropertyChanged)this.Trace).PropertyChanged -= this.TracePropertyChangedHandler;

                ((System.Collections.Specialized.INotifyCollectionChanged)this.Trace).CollectionChanged -=
                    this.CollectionChangedHandler;
            }

            // Private Methods (3)

            private void TracePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
            {
                var t = sender as IDataTrace;
                // Only Pen changes matter. The new brush recolours the label, and
                // ForegroundUpdated lets the viewer recolour the combo box if this item is
                // selected.
                if (t != null && e.PropertyName.Equals("Pen"))
                {
                    this.Foreground = t.Pen.Brush;
                    this.OnForegroundUpdated();
                }
            }

            private void CollectionChangedHandler(
                object sender,
                System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
            {
                // Acts only on transitions between empty and non-empty, and leaves Hidden
                // untouched. For example, a first sample added to a collapsed trace makes Count 1
                // and the label Visible. That change fires the viewer's value-changed handler.
                if (this.Visibility == Visibility.Collapsed && this.Trace.Count > 0)
                {
                    this.Visibility = Visibility.Visible;
                }
                else if (this.Visibility == Visibility.Visible && this.Trace.Count == 0)
                {
                    this.Visibility = Visibility.Collapsed;
                }
            }

            private void OnForegroundUpdated()
            {
                this.ForegroundUpdated(this, EventArgs.Empty);
            }

            #endregion Methods
        }

        #endregion Delegates and Events

        #region Properties (1)

        /// <summary>
        /// Gets the marker info items.
        /// </summary>
        /// <value>The marker info items.</value>
        public ReadOnlyCollection<MarkerInfoItem> MarkerInfoItems
        {
            get
            {
                // ToList makes a snapshot, so later AddMarker and RemoveMarker calls do not alter
                // what callers hold.
                return this.markerInfoItems.ToList().AsReadOnly();
            }
        }

        #endregion Properties

        #region Methods (14)

        // Public Methods (1)

        /// <summary>
        /// Updates the marker on trace.
        /// </summary>
        /// <param name="trace">The trace.</param>
        public void UpdateMarkerOnTrace(IDataTrace trace)
        {
            // Null traces and traces other than the selected one are ignored, because the markers
            // only follow the selected trace.
            if (trace != null)
            {
                var selectedItem = this.traceSelectionComboBox.SelectedItem as TraceItem;
                if (selectedItem != null && selectedItem.Trace == trace)
                {
                    this.UpdateMarkers();
                }
            }
        }

        // Protected Methods (1)

        /// <summary>
        /// Updates the markers.
        /// </summary>
        protected void UpdateMarkers()
        {
            foreach (MarkerInfoItem mkr in this.markerInfoItems)
            {
                mkr.UpdateMarkerInfo();
            }
        }

        // Internal Methods (3)

        /// <summary>
        /// Adds the marker.
        /// </summary>
        /// <param name="marker">The marker.</param>
        internal void AddMarker(Marker marker)
        {
            // A new marker starts on the selected trace. With no selection it gets no trace until
            // HandleTraceSelectionChanged runs.
            var mkrInfo = new MarkerInfoItem(marker);
            var traceItem = this.traceSelectionComboBox.SelectedItem as TraceItem;
            if (traceItem != null)
            {
                mkrInfo.ChangeTrace(traceItem.Trace);
            }

            this.markerInfoItems.Add(mkrInfo);
        }

        /// <summary>
        /// Removes the marker.
        /// </summary>
        /// <param name="marker">The marker.</param>
        internal void RemoveMarker(Marker marker)
        {
            var data = from mkr in this.markerInfoItems
                       where mkr.ActualMarker == marker
                       select mkr;

            // First throws InvalidOperationException when the marker was never added, so callers
            // must only remove markers they added. The item is closed after it leaves the list.
            var info = data.First();
            this.markerInfoItems.Remove(info);
            info.Close();
        }

        /// <summary>
        /// Adds the data trace to this instance.
        /// </summary>
        /// <param name="trace">The trace.</param>
        internal void AddDataTrace(IDataTrace trace)
        {
            var traceItem = new TraceItem(trace);
            traceItem.ForegroundUpdated += this.TraceItemForegroundUpdatedHandler;

            // Piggyback on DependencyProperty to get notified when the visiblity was changed.
            DependencyPropertyDescriptor descriptor =
                DependencyPropertyDescriptor.FromProperty(VisibilityProperty, typeof(TraceItem));
            // The descriptor reports Visibility changes whether they come from the binding or from
            // CollectionChangedHandler. RemoveDataTrace has to remove exactly this registration.
            descriptor.AddValueChanged(traceItem, this.TraceItemVisibilityChangedHandler);

            int index = this.traceSelectionComboBox.Items.Add(traceItem);
            // The first trace added becomes selected. Setting SelectedItem raises
            // HandleTraceSelectionChanged, which retargets the markers, and UpdateMarkerOnTrace
            // then refreshes them.
            if (this.traceSelectionComboBox.SelectedItem == null)
            {
                this.traceSelectionComboBox.SelectedItem = this.traceSelectionComboBox.Items[index];
                this.UpdateMarkerOnTrace(trace);
            }

            // Recount after adding. For example, a second visible trace brings the count to 2 and
            // reveals the combo box.
            this.CheckTraceSelection();
        }

        /// <summary>
        /// Removes the data trace from this instance.
        /// </summary>
        /// <param name="trace">The trace.</param>
        internal void RemoveDataTrace(IDataTrace trace)
        {
            TraceItem itemToRemove = null;

            // If the same trace was added twice, the last matching item wins and only that one is
            // removed.
            foreach (TraceItem item in this.traceSelectionComboBox.Items)
            {
                if (item.Trace == trace)
                {
                    itemToRemove = item;
                }
            }

            if (itemToRemove != null)
            {
                // The handlers are detached before Dispose, so a removed item can no longer
                // trigger CheckTraceSelection or recolour the combo box.
                itemToRemove.ForegroundUpdated -= this.TraceItemForegroundUpdatedHandler;

                DependencyPropertyDescriptor descriptor =
                    DependencyPropertyDescriptor.FromProperty(VisibilityProperty, typeof(TraceItem));
                descriptor.RemoveValueChanged(itemToRemove, this.TraceItemVisibilityChangedHandler);

                this.traceSelectionComboBox.Items.Remove(itemToRemove);
                itemToRemove.Dispose();
            }

            // Runs even when nothing matched. It hides the selector and re-picks a visible trace
            // if the selection is now empty or hidden.
            this.CheckTraceSelection();
        }

        // Private Methods (7)

        private void CheckTraceSelection()
        {
            // Only Visibility.Visible counts. For example, with three traces of which one is
            // empty, the count is 2 and the selector is shown.
            int visibleCount =
                this.traceSelectionComboBox.Items.Cast<TraceItem>().Where(
                    n => n.Visibility == System.Windows.Visibility.Visible).ToList().Count;
            this.UpdateTraceSelectionVisibility(visibleCount);
            this.UpdateSelectedTrace(visibleCount);
        }

        private void UpdateTraceSelectionVisibility(int visibleCount)
        {
            // The selector appears only when there is a choice; 0 or 1 visible traces collapse it.
            if (visibleCount > 1)
            {
                this.traceSelectionComboBox.Visibility = Visibility.Visible;
            }
            else
            {
                this.traceSelectionComboBox.Visibility = Visibility.Collapsed;
            }
        }

        private void UpdateSelectedTrace(int visibleCount)
        {
            // With no visible trace the selection is kept. A missing selection, or one that became
            // hidden, moves to the first visible trace.
            if (visibleCount > 0)
            {
                var currentSelection = this.traceSelectionComboBox.SelectedItem as TraceItem;
                if (currentSelection == null || currentSelection.Visibility != Visibility.Visible)
                {
                    // Picks the earliest visible item in combo box order, and setting it raises
                    // HandleTraceSelectionChanged.
                    this.traceSelectionComboBox.SelectedItem =
                        this.traceSelectionComboBox.Items.Cast<TraceItem>().Where(
                            n => n.Visibility == System.Windows.Visibility.Visible).First();
                }
            }
        }

        private void HandleTraceSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var traceItem = this.traceSelectionComboBox.SelectedItem as TraceItem;
            if (traceItem != null)
            {
                // The combo box text takes the selected trace's brush, so it matches the trace's
                // pen.
                this.traceSelectionComboBox.Foreground = traceItem.Foreground;

                foreach (MarkerInfoItem mkr in this.markerInfoItems)
                {
                    mkr.ChangeTrace(traceItem.Trace);
                }
            }
        }

        private void TraceItemForegroundUpdatedHandler(object sender, EventArgs e)
        {
            var senderItem = sender as TraceItem;
            var currentSelection = this.traceSelectionComboBox.SelectedItem as TraceItem;
            // Only the selected item recolours the combo box. Colour changes of other items show
            // once they are selected.
            if (senderItem != null && currentSelection != null && currentSelection.Equals(senderItem))
            {
                this.traceSelectionComboBox.Foreground = senderItem.Foreground;
            }
        }

        private void TraceItemVisibilityChangedHandler(object sender, EventArgs e)
        {
            // Any label's visibility change recounts, which may hide the selector or move the
            // selection.
            this.CheckTraceSelection();
        }

        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                // Math.Max keeps MinWidth from falling. For example, widths 200, 300 and then 250
                // leave MinWidth at 300.
                this.MinWidth = Math.Max(this.MinWidth, e.NewSize.Width);
            }
        }

        #endregion Methods
    }
}
