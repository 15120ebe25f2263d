/*
 * Keeps a point collection in the ItemsSource dependency property and redraws the plot when
 * ItemsSource, Pen or Fill changes. Each change calls ClearVisuals and, when the new value is not
 * null, the subclass's ProcessNewCollection. If ItemsSource is an ObservableCollection<Point>, the
 * plot subscribes to its CollectionChanged event and routes each action to a virtual hook.
 * CollectionUpdated is raised after a non-null ItemsSource or a Reset has been processed. Dispose
 * detaches the collection handler and clears the visuals.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;


namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    /// <summary>
    /// Subclasses supply ProcessNewCollection to build their visuals from ItemsSource, Pen and
    /// Fill. They may override the hooks for add, remove, replace and move.
    /// </summary>
    public abstract class BaseCollectionPlot<TPlotItem> : ScaledVisualFrameworkElement, IDisposable
    {
        /// <summary>
        /// The property is registered with AffectsRender, so a change also invalidates rendering.
        /// Because the field is static on a generic type, each closed TPlotItem type registers its
        /// own ItemsSource property.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This member is necessary because the base classes need to share this dependency property.")]
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable<TPlotItem>), typeof(BaseCollectionPlot<TPlotItem>), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnItemsSourceChanged));
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This member is necessary because the base classes need to share this dependency property.")]
        public static readonly DependencyProperty PenProperty = DependencyProperty.Register("Pen", typeof(Pen), typeof(BaseCollectionPlot<TPlotItem>), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnPenChanged));
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This member is necessary because the base classes need to share this dependency property.")]
        public static readonly DependencyProperty FillProperty = DependencyProperty.Register("Fill", typeof(Brush), typeof(BaseCollectionPlot<TPlotItem>), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnFillChanged));

        /// <summary>
        /// Holds the observable collection this plot is subscribed to, or null. It lets the handler
        /// be detached before a new source is attached or when the plot is disposed.
        /// </summary>
        private ObservableCollection<Point> observableDataPointCollection;
        /// <summary>
        /// Tracks whether CollectionChangedHandler is attached to observableDataPointCollection, so
        /// the same collection is never subscribed twice.
        /// </summary>
        private bool handlerAdded;
        private bool disposed;



        /// <summary>
        /// Setting Pen here raises OnPenChanged, which calls ProcessNewCollection before the
        /// subclass constructor body runs. At that point ItemsSource is still null and subclass
        /// fields are unset, so an override must cope with both.
        /// </summary>
        protected BaseCollectionPlot(GraphSize graphSize)
            : base(graphSize)
        {
            Pen = new Pen(Brushes.Black, 1.0);

            handlerAdded = false;
        }

          /// <summary>
          /// Backing delegate for CollectionUpdated. It is read into a local before invocation and
          /// is replaced only through the compare-exchange loops below.
          /// </summary>
          private EventHandler CollectionUpdatedInternal;

          public event EventHandler CollectionUpdated
          {
              add
              {
                  // Lock-free subscribe: a combined delegate is built from the value read, and it
                  // is stored only if the field still holds that value. If another thread changed
                  // the field in between, CompareExchange returns the newer delegate and the loop
                  // retries with it.
                  EventHandler handler = CollectionUpdatedInternal;
                  EventHandler assumedHandler;

                  do
                  {
                      assumedHandler = handler;
                      EventHandler newHandler = (EventHandler)Delegate.Combine(assumedHandler, value);
                      handler = System.Threading.Interlocked.CompareExchange(ref CollectionUpdatedInternal, newHandler, assumedHandler);
                  } while (handler != assumedHandler);
              }
              remove
              {
                  // The same compare-exchange retry as in add, using Delegate.Remove. Removing a
                  // handler that was never added leaves the delegate unchanged.
                  EventHandler handler = CollectionUpdatedInternal;
                  EventHandler assumedHandler;

                  do
                  {
                      assumedHandler = handler;
                      EventHandler newHandler = (EventHandler)Delegate.Remove(assumedHandler, value);
                      handler = System.Threading.Interlocked.CompareExchange(ref CollectionUpdatedInternal, newHandler, assumedHandler);
                  } while (handler != assumedHandler);
              }
          }

        #region Public Properties (3)

        public IEnumerable<TPlotItem> ItemsSource
        {
            get { return (IEnumerable<TPlotItem>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public Pen Pen
        {
            get { return (Pen)GetValue(PenProperty); }
            // SetValue runs OnPenChanged, and so ProcessNewCollection, before the pen is frozen.
            // The freeze then applies to the stored pen, which makes it unmodifiable afterward;
            // pens that cannot be frozen are stored as they are.
            set
            {
                SetValue(PenProperty, value);

                if (Pen != null && !Pen.IsFrozen && Pen.CanFreeze)
                {
                    Pen.Freeze();
                }
            }
        }

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            // Same order as Pen: the redraw from OnFillChanged happens first, then the stored
            // brush is frozen if possible.
            set
            {
                SetValue(FillProperty, value);

                if (Fill != null && !Fill.IsFrozen && Fill.CanFreeze)
                {
                    Fill.Freeze();
                }
            }
        }

        #endregion Public Properties

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This member is necessary because the base classes need to share this dependency property.")]
        public static void OnItemsSourceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            (obj as BaseCollectionPlot<TPlotItem>).OnItemsSourceChanged(args);
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This member is necessary because the base classes need to share this dependency property.")]
        public static void OnPenChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            (obj as BaseCollectionPlot<TPlotItem>).OnPenChanged(args);
        }

        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This member is necessary because the base classes need to share this dependency property.")]
        public static void OnFillChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            (obj as BaseCollectionPlot<TPlotItem>).OnFillChanged(args);
        }

        #region IDisposable interface implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Only the disposing path detaches the
        /// collection handler and clears the visuals.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    if (observableDataPointCollection != null)
                    {
                        observableDataPointCollection.CollectionChanged -= CollectionChangedHandler;
                        handlerAdded = false;
                    }

                    ClearVisuals();
                }

                disposed = true;
            }
        }

        #endregion IDisposable interface implementation

        /// <summary>
        /// Visuals are cleared first in every case. For a non-null source the plot is rebuilt
        /// before the new collection is subscribed, and listeners are notified afterward. A null
        /// source still runs CheckForObservableCollectionType so that the old collection's handler
        /// is detached.
        /// </summary>
        protected void OnItemsSourceChanged(DependencyPropertyChangedEventArgs args)
        {
            ClearVisuals();

            if (args.Property == ItemsSourceProperty && args.NewValue != null)
            {
                ProcessNewCollection();
                CheckForObservableCollectionType();
                OnCollectionUpdated();
            }
            else
            {
                CheckForObservableCollectionType();
            }
        }

        /// <summary>
        /// Setting a null pen leaves the plot cleared and does not rebuild it. Any non-null pen
        /// triggers a full rebuild from ItemsSource.
        /// </summary>
        protected void OnPenChanged(DependencyPropertyChangedEventArgs args)
        {
            ClearVisuals();

            if (args.Property == PenProperty && args.NewValue != null)
            {
                ProcessNewCollection();
            }
        }

        protected void OnFillChanged(DependencyPropertyChangedEventArgs args)
        {
            ClearVisuals();

            // Same rule as Pen: a null Fill only clears the visuals, and a non-null Fill rebuilds
            // everything.
            if (args.Property == FillProperty && args.NewValue != null)
            {
                ProcessNewCollection();
            }
        }

        protected abstract void ProcessNewCollection();

        private void OnCollectionUpdated()
        {
            // Copying the delegate into a local keeps it from changing between the null check and
            // the call if another thread unsubscribes.
            EventHandler handler = CollectionUpdatedInternal;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void CheckForObservableCollectionType()
        {
            // The cast is to ObservableCollection<Point> whatever TPlotItem is. Any other source
            // type is drawn once and never tracked for changes.
            ObservableCollection<Point> tempObservableDataPointCollection = ItemsSource as ObservableCollection<Point>;

            // The previous subscription is always removed first, so replacing the source with the
            // same collection leaves exactly one handler attached.
            if (observableDataPointCollection != null)
            {
                observableDataPointCollection.CollectionChanged -= CollectionChangedHandler;
                observableDataPointCollection = null;
                handlerAdded = false;
            }

            if (tempObservableDataPointCollection != null)
            {
                observableDataPointCollection = tempObservableDataPointCollection;

                if (!handlerAdded)
                {
                    observableDataPointCollection.CollectionChanged += CollectionChangedHandler;
                    handlerAdded = true;
                }
            }
        }

        /// <summary>
        /// Dispatches each collection change to its virtual hook. Only Reset has a working default;
        /// the other actions rely on subclass overrides.
        /// </summary>
        private void CollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    AddDataPointToPlot(e);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    RemoveDataPointToPlot(e);
                    break;

                case NotifyCollectionChangedAction.Reset:
                    ResetPlotDataPoints(e);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    ReplaceDataPointInPlot(e);
                    break;

                case NotifyCollectionChangedAction.Move:
                    MoveDataPointInPlot(e);
                    break;
            }
        }

        #region New Virtuals and Other Members

        /// <summary>
        /// Unless a subclass overrides it, a Move in the tracked collection throws
        /// NotImplementedException out of the collection's change notification.
        /// </summary>
        protected virtual void MoveDataPointInPlot(NotifyCollectionChangedEventArgs e)
        {
            throw new NotImplementedException("Moving of data points is not supported");
        }

        protected virtual void ReplaceDataPointInPlot(NotifyCollectionChangedEventArgs e)
        {
            throw new NotImplementedException("Replacing data points is not supported");
        }

        /// <summary>
        /// A Reset, such as Clear on the collection, rebuilds the plot from the current ItemsSource
        /// contents and then raises CollectionUpdated. Unlike a new source, it does not clear
        /// visuals first, so ProcessNewCollection has to handle existing visuals itself.
        /// </summary>
        protected virtual void ResetPlotDataPoints(NotifyCollectionChangedEventArgs e)
        {
            ProcessNewCollection();
            OnCollectionUpdated();
        }

        protected virtual void RemoveDataPointToPlot(NotifyCollectionChangedEventArgs e)
        {
            throw new NotImplementedException("Removing data points is not supported");
        }

        /// <summary>
        /// With this default, Add on a tracked ObservableCollection&lt;Point&gt; throws, so a plot
        /// fed by incremental adds must override this hook.
        /// </summary>
        protected virtual void AddDataPointToPlot(NotifyCollectionChangedEventArgs e)
        {
            throw new NotImplementedException("Adding data points is not supported");
        }

        #endregion New Virtuals and Other Members
    }
}
