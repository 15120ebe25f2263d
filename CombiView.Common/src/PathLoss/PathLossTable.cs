using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.PathLoss
{
    /// <summary>
    /// Defines a specific loss table.
    /// </summary>
    public abstract class PathLossTable : IPathLossTable
    {
        #region Member Variablels

        private string name;
        private ObservableCollection<IPathLossTableEntry> entries;
        private ReadOnlyObservableCollection<IPathLossTableEntry> readOnlyEntries;
        /// <summary>
        /// Stored and exposed only; this class does not limit entries to this count.
        /// </summary>
        private int maxNumberOfEntries;

        #endregion

        #region Events

        /// <summary>
        /// Raised when the entries in the table are changed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler EntriesCollectionChanged = (s, e) => { };

        /// <summary>
        /// Notifies that a table entry has been changed.
        /// </summary>
        public event EventHandler TableEntryChanged = (s, e) => { };

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PathLossTable class.
        /// </summary>
        /// <param name="name">The name of the table.</param>
        /// <param name="maxNumberOfEntries">The maximum number of entries in the table.</param>
        protected PathLossTable(string name, int maxNumberOfEntries)
        {
            this.name = name;
            this.maxNumberOfEntries = maxNumberOfEntries;

            this.entries = new ObservableCollection<IPathLossTableEntry>();
            // This subscription is moved over to the new collection by ReplaceEntries, which also
            // replaces both fields.
            this.entries.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EntriesCollectionChangedHandler);
            this.readOnlyEntries = new ReadOnlyObservableCollection<IPathLossTableEntry>(this.entries);
        }

        #endregion

        #region IPathLossTable - Properties

        /// <summary>
        /// Gets the name of the loss table.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets the maximum number of entries in the table.
        /// </summary>
        public int MaxNumberOfEntries
        {
            get
            {
                return this.maxNumberOfEntries;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the table contains a single loss.
        /// </summary>
        public bool IsSingleLoss
        {
            get
            {
                // An empty table counts as not single loss.
                if (this.entries.Count == 0)
                {
                    return false;
                }

                // Only the first entry is checked, on the assumption that all entries in a table
                // share the same kind.
                return this.entries[0].IsSingleLoss;
            }
        }

        /// <summary>
        /// Gets a containing the table entries.
        /// </summary>
        public ReadOnlyObservableCollection<IPathLossTableEntry> Entries
        {
            get
            {
                return this.readOnlyEntries;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the table has any 'bad' data.
        /// </summary>
        public bool HasInvalidData
        {
            get
            {
                foreach (var entry in this.entries)
                {
                    // Returns at the first error found, at either entry level or loss level.
                    if (!string.IsNullOrEmpty(entry.Error))
                    {
                        return true;
                    }

                    foreach (var loss in entry.Losses)
                    {
                        if (!string.IsNullOrEmpty(loss.Error))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
        #endregion

        #region IPathLossTable - Methods

        /// <summary>
        /// Creates a default entry for the table.
        /// </summary>
        /// <returns>A new default entry.</returns>
        public abstract IPathLossTableEntry CreateDefaultEntry();

        /// <summary>
        /// Adds a new entry to the table.
        /// </summary>
        /// <param name="item">The entry to be added to the table.</param>
        public void AddEntry(IPathLossTableEntry item)
        {
            // Null is rejected before any subscription is made, so no handler is left attached to
            // a rejected item.
            if (item == null)
            {
                throw new ArgumentNullException("item", "The entry cannot be null.");
            }

            // Ensure we are subscribed to Entry property change events.
            item.PropertyChanged += new PropertyChangedEventHandler(this.EntryPropertyChangedHandler);

            // Ensure we are subscribed to loss property change events.
            item.EntryLossValueChanged += new EventHandler(this.EntryLossValueChangedHandler);

            // If the collection is empty then there is nothing to do.
            if (this.entries.Count == 0)
            {
                // A single entry cannot be a duplicate, so no duplicate check is needed.
                this.entries.Add(item);
                return;
            }

            // If it is less than the first entry then insert before first entry.
            if (item.Frequency <= this.entries[0].Frequency)
            {
                this.entries.Insert(0, item);
                this.CheckForDuplicateFrequencies();
                return;
            }

            // if it is greater than the last entry then insert after last entry.
            if (item.Frequency >= this.entries[this.entries.Count - 1].Frequency)
            {
                this.entries.Add(item);
                this.CheckForDuplicateFrequencies();
                return;
            }

            // Find the correct insertion point
            var index = 0;
            // Reached only when first < item < last, so at least two entries exist and pivotIndex
            // ± 1 always stays in range.
            var last = this.entries.Count - 1;
            var hasFoundLocation = false;
            while (!hasFoundLocation)
            {
                // Binary search for the gap where item fits. For example, with [1, 3, 5, 7] and
                // item 4, the first pivot is 1 (value 3 < 4) and the next value is 5 ≥ 4, so the
                // item is inserted at index 2.
                var pivotIndex = index + ((last - index) / 2);
                if (this.entries[pivotIndex].Frequency < item.Frequency)
                {
                    if (this.entries[pivotIndex + 1].Frequency >= item.Frequency)
                    {
                        this.entries.Insert(pivotIndex + 1, item);
                        hasFoundLocation = true;
                    }
                    else
                    {
                        index = pivotIndex + 1;
                    }
                }
                else
                {
                    // In this branch pivot ≥ item > entries[0], so pivotIndex is above 0 and
                    // pivotIndex - 1 is valid.
                    if (this.entries[pivotIndex - 1].Frequency <= item.Frequency)
                    {
                        this.entries.Insert(pivotIndex, item);
                        hasFoundLocation = true;
                    }
                    else
                    {
                        last = pivotIndex - 1;
                    }
                }
            }

            // Every insertion path re-flags duplicates, because adding one entry can change the
            // flag on an existing entry.
            this.CheckForDuplicateFrequencies();
        }

        /// <summary>
        /// Deletes an entry from the table.
        /// </summary>
        /// <param name="item">The entry to be deleted from the table.</param>
        public void DeleteEntry(IPathLossTableEntry item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item", "The entry cannot be null.");
            }

            if (!this.entries.Contains(item))
            {
                throw new ArgumentException("The table does not contain the entry.", "item");
            }

            // Contains was checked just before, so a false here means the collection and its
            // equality did not agree.
            if (!this.entries.Remove(item))
            {
                throw new ArgumentException("Could not delete the entry");
            }

            // Unsubscribing with new delegate instances still works because delegates with the
            // same target and method are equal.
            item.PropertyChanged -= new PropertyChangedEventHandler(this.EntryPropertyChangedHandler);
            item.EntryLossValueChanged -= new EventHandler(this.EntryLossValueChangedHandler);

            // A table is never left empty: deleting the last entry puts a default entry in its
            // place, which AddEntry subscribes to.
            if (this.entries.Count == 0)
            {
                this.AddEntry(this.CreateDefaultEntry());
            }

            this.CheckForDuplicateFrequencies();
        }

        /// <summary>
        /// Deletes an entry from the table at the specified index.
        /// </summary>
        /// <param name="index">Index of the entry to be deleted.</param>
        public void DeleteEntryAt(int index)
        {
            // An out-of-range index throws from the indexer before DeleteEntry runs.
            this.DeleteEntry(this.entries[index]);
        }

        /// <summary>
        /// Replaces the current set of entries with another set.
        /// </summary>
        /// <param name="newEntries">The collection of the new entries.</param>
        public void ReplaceEntries(ObservableCollection<IPathLossTableEntry> newEntries)
        {
            if (newEntries == null)
            {
                throw new ArgumentNullException("newEntries", "The collection of entries cannot be null.");
            }
            else if (newEntries.Count == 0)
            {
                // Empty input is rejected, which keeps the rule that a table always has at least
                // one entry.
                throw new ArgumentException("The collection of entries cannot be empty.", "newEntries");
            }

            // Create a copy of the collection and sort it.
            var sortedEntries = new ObservableCollection<IPathLossTableEntry>(newEntries.OrderBy(x => x.Frequency));

            // Wire-up events for new entries.
            foreach (var entry in sortedEntries)
            {
                // Both PropertyChanged and EntryLossValueChanged are wired here, and handlers on
                // the old entries are not removed.
                entry.PropertyChanged += new PropertyChangedEventHandler(this.EntryPropertyChangedHandler);
                entry.EntryLossValueChanged += new EventHandler(this.EntryLossValueChangedHandler);
            }

            // Unregister existing event handler.
            this.entries.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.EntriesCollectionChangedHandler);

            this.entries = sortedEntries;

            // Register with the new collection.
            this.entries.CollectionChanged += new NotifyCollectionChangedEventHandler(this.EntriesCollectionChangedHandler);

            this.CheckForDuplicateFrequencies();
            // A new read-only wrapper is needed because the old one still wraps the replaced
            // collection. Anyone holding the old Entries reference sees stale data.
            this.readOnlyEntries = new ReadOnlyObservableCollection<IPathLossTableEntry>(this.entries);

            // Notify that the entries have changed.
            var eventArgs = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            // A Reset is raised by hand because swapping the field produces no change event from
            // either collection.
            this.EntriesCollectionChanged(this, eventArgs);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Event handler used when the entries collection has been changed.
        /// </summary>
        /// <param name="source">The entries collection that was modified.</param>
        /// <param name="e">The event args.</param>
        private void EntriesCollectionChangedHandler(object source, NotifyCollectionChangedEventArgs e)
        {
            this.EntriesCollectionChanged(this, e);
        }
        
        /// <summary>
        /// Event handler used when something other than the frequency property for
        /// a loss entry is changed.
        /// </summary>
        /// <param name="source">The entry whose loss value has been changed.</param>
        /// <param name="e">Event arguments.</param>
        private void EntryLossValueChangedHandler(object source, EventArgs e)
        {
            this.TableEntryChanged(this, EventArgs.Empty);
        }
        
        /// <summary>
        /// Event handler used when a loss entry property changes.
        /// </summary>
        /// <param name="source">The entry whose property h changed.</param>
        /// <param name="e">Event args.</param>
        private void EntryPropertyChangedHandler(object source, PropertyChangedEventArgs e)
        {
            var entry = source as IPathLossTableEntry;
            if (entry == null)
            {
                return;
            }

            if (e.PropertyName == "Frequency")
            {
                // With one entry no reordering is possible, so only the change is reported and the
                // duplicate check is skipped.
                if (this.entries.Count == 1)
                {
                    this.TableEntryChanged(this, EventArgs.Empty);
                    return;
                }

                // Determine where in the collection the entry currently is.
                var indexOfEntry = this.entries.IndexOf(entry);

                // Determine where the entry should be after resorting.
                var newLocation = this.FindNewLocationFor(entry);

                // It's possible that the entry is in the correct location.
                if (indexOfEntry == newLocation)
                {
                    // When the entry moves, no TableEntryChanged is raised here; the Move raises a
                    // Move collection change through EntriesCollectionChanged instead.
                    this.TableEntryChanged(this, EventArgs.Empty);
                }
                else
                {
                    this.entries.Move(indexOfEntry, newLocation);
                }

                this.CheckForDuplicateFrequencies();
            }
        }
        
        /// <summary>
        /// Determines if there are duplicate frequencies in the collection.
        /// </summary>
        private void CheckForDuplicateFrequencies()
        {
            foreach (var entry in this.entries)
            {
                // The check is quadratic in the number of entries. Every entry is rewritten each
                // time, so flags that no longer apply are cleared.
                var query = from tableEntry in this.entries where tableEntry.Frequency == entry.Frequency select tableEntry;
                entry.IsDuplicateFrequency = query.Count() > 1;
            }
        }

        /// <summary>
        /// Finds a new position for an entry that may have had its frequency changed.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <returns>The location for the entry that keeps the frequencies in ascending order.</returns>
        private int FindNewLocationFor(IPathLossTableEntry entry)
        {
            // Can't be before zero.
            if (entry.Frequency < this.entries[0].Frequency)
            {
                return 0;
            }

            // Can't be at or after the end.
            if (entry.Frequency > this.entries[this.entries.Count - 1].Frequency)
            {
                // This is the last valid index, which Move expects because the entry is already
                // counted in the collection.
                return this.entries.Count - 1;
            }

            // Determine where this entry is currently.
            var currentLocation = this.entries.IndexOf(entry);

            // Initially assume it's moving up.
            var isMovingUp = true;

            // Entry is the last one so cannot be moving forward so it's
            // going backwards. Must be either before or after the second last one.
            if (currentLocation == this.entries.Count - 1)
            {
                // If it's less than the second last one, then we need to move it backward.
                if (entry.Frequency < this.entries[currentLocation - 1].Frequency)
                {
                    isMovingUp = false;
                }
                else
                {
                    // Otherwise it can stay where it is.
                    return this.entries.Count - 1;
                }
            }
            else if (currentLocation == 0)
            {
                // If it's greater than the second one, then we need to move it forward.
                if (entry.Frequency > this.entries[1].Frequency)
                {
                    isMovingUp = true;
                }
                else
                {
                    // Otherwise it can stay where it is.
                    return 0;
                }
            }
            else
            {
                // A frequency equal to a neighbour's stays in place, and the duplicate check then
                // flags both.
                if (entry.Frequency > this.entries[currentLocation + 1].Frequency)
                {
                    // Moving up
                    isMovingUp = true;
                }
                else if (entry.Frequency < this.entries[currentLocation - 1].Frequency)
                {
                    // Moving down
                    isMovingUp = false;
                }
                else
                {
                    // Stay put.
                    return currentLocation;
                }
            }

            // Find the new location.
            var nextLocation = currentLocation;
            var foundLocation = false;
            // Each step moves one position, so finding the spot takes linear time; the ends stop
            // the search, so it cannot run past the bounds.
            while (!foundLocation)
            {
                if (isMovingUp)
                {
                    // Move the one after us up one.
                    nextLocation += 1;

                    // if the one after us is the last one in the list then we
                    // have found our location.
                    if (nextLocation == this.entries.Count - 1)
                    {
                        foundLocation = true;
                    }
                    else
                    {
                        // If we are less than the one after that then we have found the new location.
                        // If not then we need to continue over.
                        if (entry.Frequency < this.entries[nextLocation + 1].Frequency)
                        {
                            foundLocation = true;
                        }
                    }
                }
                else
                {
                    // Move the one before us up one.
                    nextLocation -= 1;

                    // If the one before us is the first one in the list then we
                    // have found our location.
                    if (nextLocation == 0)
                    {
                        foundLocation = true;
                    }
                    else
                    {
                        // If we are greater than the one before that then we have found the new location.
                        // If not then we need to continue over.
                        if (entry.Frequency > this.entries[nextLocation - 1].Frequency)
                        {
                            foundLocation = true;
                        }
                    }
                }
            }

            return nextLocation;
        }
        #endregion
    }
}
