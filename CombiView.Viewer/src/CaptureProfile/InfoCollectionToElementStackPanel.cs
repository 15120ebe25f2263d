using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.Viewer.CaptureProfile
{
    /// <summary>
    /// This class handles creating user interface elements based on the contents of an ordered collection 
    /// of CaptureTrace and CaptureStep derived objects.
    /// </summary>
    /// <typeparam name="TInfoObject">CaptureItem derived object that this class will use as a source to 
    /// dynamically generate a stack of visual elements.</typeparam>
    /// <typeparam name="TUIElement">WPF element to be created and added to this stack panel instance based on 
    /// items of the SourceInfoObject's CaptureItems collection.</typeparam>
    public class InfoCollectionToElementStackPanel<TInfoObject, TUIElement> :
        StackPanel, IScaleable, IDisposable, ITimedObject, INotifyPropertyChanged,
        IEnumerableIndexed<TInfoObject>
        where TInfoObject : ITimedObject
        where TUIElement : FrameworkElement, IDisposable, IScaleable
    {
        /// <summary>
        /// Handles all notification messages.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Used to relate TInfoObjects to their corresponding TUIElements.
        /// </summary>
        private Dictionary<TInfoObject, TUIElement> elementDictionary;

        /// <summary>
        /// The total running time of this instance.
        /// </summary>
        private double totalTime;

        /// <summary>
        /// Used as a factor to zoom into and out of the visual display on the Y axis.
        /// </summary>
        private double scaleFactor;

        /// <summary>
        /// Holds elements for generating the user interface.
        /// </summary>
        private IEnumerableIndexed<TInfoObject> timedItemCollection;

        /// <summary>
        /// Handles the CollecitonChanged event of this instance's internal collection.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged = (sender, eventArgs) => { };

        /// <summary>
        /// Initializes all instance variables, the StackPanel's orientation for this control,
        /// and the event handler for when the internal TInfoObjectCollection changes.
        /// </summary>
        public InfoCollectionToElementStackPanel()
        {
            // Horizontal orientation lays elements out left to right in time order, so total time
            // corresponds to overall width.
            this.Orientation = Orientation.Horizontal;
            elementDictionary = new Dictionary<TInfoObject, TUIElement>();
        }

        /// <summary>
        /// Initializes a new instance of this class with a user supplied collection of 
        /// TInfoObject instances and scale factor to be applied to this and all of the control's children.
        /// </summary>
        /// <param name="timedItemCollection">The user supplied collection of TInfoObject instances.</param>
        /// <param name="scaleFactor">Scale factor.</param>
        public InfoCollectionToElementStackPanel(
            IEnumerableIndexed<TInfoObject> timedItemCollection, double scaleFactor)
            : this()
        {
            this.timedItemCollection = timedItemCollection;
            this.scaleFactor = scaleFactor;

            // The subscription keeps this panel reachable from the collection until Dispose
            // removes it.
            timedItemCollection.CollectionChanged += InfoCollectionChanged;

            // Only the total is computed here; no elements exist until the collection raises Add
            // or Reset.
            totalTime = CalculateTotalTime();
        }

        #region Properties

        /// <summary>
        /// The end time in seconds of the items in this instance.
        /// </summary>
        public double EndTime
        {
            // EndTime assumes the items run back to back from the first item's start, e.g. a first
            // start of 2.0 and totals of 1.5 and 3.0 give 2.0 + 4.5 = 6.5.
            get { return StartTime + TotalTime; }
        }

        /// <summary>
        /// The start time in seconds of the items in this instance.
        /// </summary>
        public double StartTime
        {
            get
            {
                double startTime = 0.0;

                // An empty collection reports a start of 0.0, so EndTime is then 0.0 plus a total
                // of 0.0.
                if (timedItemCollection.Count > 0)
                {
                    startTime = timedItemCollection[0].StartTime;
                }

                return startTime;
            }
        }

        /// <summary>
        /// Gets the total running time, in seconds, of the collection of TInfoObject instances contained in this instance.
        /// Also serves as the visual element's calculated width in relation to the supplied scaling factor.
        /// </summary>
        public double TotalTime
        {
            get { return totalTime; }
            private set
            {
                totalTime = value;
                OnPropertyChanged("TotalTime");
            }
        }

        /// <summary>
        /// gets/sets the scale factor to be applied to this user control's children.
        /// </summary>
        public double ScaleFactor
        {
            get { return scaleFactor; }
            set
            {
                scaleFactor = value;

                // Each child is cast to TUIElement, so any other kind of child added to Children
                // makes this loop throw InvalidCastException.
                foreach (TUIElement curElement in this.Children)
                {
                    // scale each element.
                    curElement.ScaleFactor = scaleFactor;
                }
            }
        }


        /// <summary>
        /// Gets the number of elements in this instance.
        /// </summary>
        public int Count
        {
            // Count and the indexer read the source collection, not Children, so they can differ
            // from the number of displayed elements.
            get { return timedItemCollection.Count; }
        }

        /// <summary>
        /// Gets TInfoObject within this instance at the given index.
        /// </summary>
        /// <param name="index">The index of interest.</param>
        /// <returns>TInfoObject object.</returns>
        public TInfoObject this[int index]
        {
            get { return timedItemCollection[index]; }
        }

        /// <summary>
        /// Gets the TUIElement based upon the object.
        /// </summary>
        protected TUIElement this[TInfoObject key]
        {
            get { return elementDictionary[key]; }
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Returns an IEnumerator of the supplied TInfoObject IEnumerable.
        /// </summary>
        /// <returns>Enumerator.</returns>
        public IEnumerator<TInfoObject> GetEnumerator()
        {
            return timedItemCollection.GetEnumerator();
        }

        // Explicit implementation
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Disposes unmanaged and managed resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is shown, so suppressing finalization here only matters for a derived
            // type that adds one.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Handles the notification that a property value has changed.
        /// </summary>
        /// <param name="propertyName">Property value that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler observers = this.PropertyChanged;

            if (null != observers)
            {
                observers(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Hande the OutOfMemoryException event.
        /// </summary>
        /// <param name="e">OutOfMemoryException of interest.</param>
        protected virtual void HandleOutOfMemoryException(OutOfMemoryException e)
        {
            // clean up
            ClearElementDisplay();

            // rethrow
            throw e;
        }

        /// <summary>
        /// Creates a TUIElement for every TInfoObject in this instance's collection, in order.
        /// </summary>
        protected void DisplayElements()
        {
            try
            {
                int index = 0;
                foreach (TInfoObject curObject in timedItemCollection)
                {
                    AddNewElement(index++, curObject);
                }
            }
            catch (OutOfMemoryException e)
            {
                // Elements created before the failure are disposed and removed, then the exception
                // is rethrown.
                HandleOutOfMemoryException(e);
            }
        }

        /// <summary>
        /// Creates a new TUIElement based on the supplied TInfoObject and inserts it into this instance in the supplied index.
        /// </summary>
        /// <param name="index">Index to insert the new TUIElement.</param>
        /// <param name="infoObject">TInfoObject of interest.</param>
        protected void AddNewElement(int index, TInfoObject infoObject)
        {
            try
            {
                // TUIElement must have a public constructor taking (TInfoObject, double); the
                // generic constraints cannot enforce this, so a mismatch only fails here at run
                // time.
                TUIElement newElement = Activator.CreateInstance(typeof(TUIElement),
                  infoObject, ScaleFactor) as TUIElement;

                // insert the new TUIElement and add the pair to the dictionary.
                Children.Insert(index, newElement);
                // Dictionary.Add throws on a duplicate key, so the same info object can back only
                // one element; the child has already been inserted by then.
                elementDictionary.Add(infoObject, newElement);
            }
            catch (OutOfMemoryException)
            {
                throw;
            }
        }

        /// <summary>
        /// Clears any TUIElement instances from this instance that are derived from TInfoObject.
        /// This method allows the inheriting class to control the condition upon which the display 
        /// would be cleared.
        /// </summary>
        protected void ClearElementDisplay()
        {
            // all elements created by the supplied TInfoObjects need to be disposed and removed from the viewer container
            // because there is no way of knowing which ones were created by an TInfoObject versus another UIElement
            foreach (TUIElement curChild in Children)
            {
                // Elements are disposed before Children.Clear so each one releases its resources
                // while it is still attached.
                curChild.Dispose();
            }

            Children.Clear();
            // The dictionary is cleared with Children so that stale keys cannot block later adds
            // of the same objects.
            elementDictionary.Clear();
        }
        #endregion

        #region Eventing

        /// <summary>
        /// Handles the Disposing of unmanaged and managed resources.
        /// </summary>
        /// <param name="disposing">True to fully dispose.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the managed path clears children; the finalizer path would touch WPF
                // objects off the UI thread.
                if (timedItemCollection != null)
                {
                    timedItemCollection.CollectionChanged -= InfoCollectionChanged;
                }

                ClearElementDisplay();
            }
        }

        /// <summary>
        /// Handles all changes in this instance's collection of TInfoObject instances.
        /// </summary>
        private void InfoCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // TotalTime is recomputed before any element work, so listeners see the new total even
            // for actions that later throw.
            TotalTime = CalculateTotalTime();

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // The handler may run on the thread that raised CollectionChanged, so element
                    // creation is marshalled to the UI thread; Invoke blocks until it finishes, so
                    // the event propagated below always follows the visual update.
                    Dispatcher.Invoke(new Action(delegate { this.AddNewElements(e.NewStartingIndex, e.NewItems); }));
                    break;

                case NotifyCollectionChangedAction.Remove:
                    Dispatcher.Invoke(new Action(delegate { this.RemoveOldElements(e.OldItems); }));
                    break;

                case NotifyCollectionChangedAction.Reset:
                    Dispatcher.Invoke(new Action(delegate { this.ResetElementDisplay(); }));
                    break;

                default:
                    // Move and Replace land here; the exception stops CollectionChanged from being
                    // propagated to this instance's listeners.
                    throw new NotImplementedException(string.Format(
                      "{0} action is not supported in the CombiView Framework.",
                      e.Action.ToString()));
            }

            // propagate the event to any clients that are listening
            CollectionChanged(this, e);
        }

        private void ResetElementDisplay()
        {
            // A Reset gives no item list, so every element is discarded and rebuilt from the
            // collection's current contents in order.
            ClearElementDisplay();
            DisplayElements();
        }

        private void RemoveOldElements(IEnumerable oldInfoObjects)
        {
            TUIElement oldElement = default(TUIElement);
            foreach (TInfoObject curObject in oldInfoObjects)
            {
                // Items that never received an element are skipped rather than treated as an
                // error.
                if (elementDictionary.TryGetValue(curObject, out oldElement))
                {
                    // The element is removed from the visual tree before disposal so it is not
                    // rendered once disposed.
                    Children.Remove(oldElement);
                    elementDictionary.Remove(curObject);
                    oldElement.Dispose();
                }
            }
        }

        private void AddNewElements(int newStartingIndex, IEnumerable newinfoObjects)
        {
            try
            {
                foreach (TInfoObject curObject in newinfoObjects)
                {
                    // The index increases per item so a multi-item add keeps the source order,
                    // e.g. two items at index 3 go to positions 3 and 4.
                    AddNewElement(newStartingIndex++, curObject);
                }
            }
            catch (OutOfMemoryException e)
            {
                HandleOutOfMemoryException(e);
            }
        }
        #endregion

        #region InternalMethods

        private double CalculateTotalTime()
        {
            double totalTime = 0.0;
            ITimedObject curObject;

            foreach (TInfoObject curInfoObject in timedItemCollection)
            {
                // The as-cast cannot yield null here because TInfoObject is constrained to
                // ITimedObject, though a null item would still throw.
                curObject = curInfoObject as ITimedObject;
                totalTime += curObject.TotalTime;
            }

            return totalTime;
        }
        #endregion
    }
}
