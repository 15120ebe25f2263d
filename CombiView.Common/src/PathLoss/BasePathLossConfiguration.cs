using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.PathLoss
{
    /// <summary>
    /// The configuration details required for a particular measurement instrument type.
    /// Provides management of the individual loss tables for the instrument type
    /// and provides access to the underlying data.
    /// </summary>
    public abstract class BasePathLossConfiguration : BindableObject, IPathLossConfiguration
    {
        #region Member Variablels

        private ObservableCollection<IPathLossTable> tables;
        private ReadOnlyObservableCollection<IPathLossTable> readOnlyTables;
        private bool correctionApplied;
        /// <summary>
        /// Compared with table Name values, not with table references.
        /// </summary>
        private string selectedTableidentity;

        #endregion

        #region Events

        /// <summary>
        /// Notifies subscribers that a new dialog needs to be displayed.
        /// </summary>
        public event EventHandler RequestDialog = (s, e) => { };

        /// <summary>
        /// Occurs when the tables collection is changed.
        /// </summary>
        public event NotifyCollectionChangedEventHandler TablesCollectionChanged = (s, e) => { };

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the BasePathLossConfiguration class.
        /// </summary>
        protected BasePathLossConfiguration()
        {
            // The handler is attached before the read-only wrapper is made, and the field is never
            // reassigned, so every change to tables reaches TablesCollectionChanged.
            this.tables = new ObservableCollection<IPathLossTable>();
            this.tables.CollectionChanged += new NotifyCollectionChangedEventHandler(this.TablesCollectionChangedHandler);
            // The wrapper shows the live tables collection, so callers see additions and removals
            // without getting a new reference.
            this.readOnlyTables = new ReadOnlyObservableCollection<IPathLossTable>(this.tables);
            // Starts empty rather than null; an empty identity matches a table only if one has an
            // empty Name.
            this.selectedTableidentity = string.Empty;
            this.correctionApplied = false;
        }

        #endregion

        #region IPathLossConfiguration - Commands

        /// <summary>
        /// Gets the command to load a table from a file.
        /// </summary>
        public virtual ICommand LoadTableFromFileCommand
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the command to save a table to a file.
        /// </summary>
        public virtual ICommand SaveTableToFileCommand
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the command to transfer the selected table.
        /// </summary>
        public virtual ICommand TransferSelectedTableCommand
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the command to restore the selected table.
        /// </summary>
        public virtual ICommand RestoreSelectedTableCommand
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region IPathLossConfiguration - Properties

        /// <summary>
        /// Gets the read-only collection of tables.
        /// </summary>
        public ReadOnlyObservableCollection<IPathLossTable> Tables
        {
            get
            {
                return this.readOnlyTables;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether losses should be applied.
        /// </summary>
        public bool CorrectionApplied
        {
            get
            {
                return this.correctionApplied;
            }

            set
            {
                // Raises PropertyChanged only on a real change, so setting the same value again
                // does not trigger bindings.
                if (value != this.correctionApplied)
                {
                    this.correctionApplied = value;
                    this.OnPropertyChanged("CorrectionApplied");
                }
            }
        }

        /// <summary>
        /// Gets or sets the identity of the selected table.
        /// </summary>
        public string SelectedTableIdentity
        {
            get
            {
                return this.selectedTableidentity;
            }

            set
            {
                // String comparison here is by value, so assigning an equal string raises no
                // notification.
                if (value != this.selectedTableidentity)
                {
                    this.selectedTableidentity = value;
                    this.OnPropertyChanged("SelectedTableIdentity");
                }
            }
        }

        /// <summary>
        /// Gets the default extension.
        /// </summary>
        public virtual string DefaultFileExtension
        {
            get
            {
                return "*";
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the index of the selected table.
        /// </summary>
        public int IndexOfSelectedTable
        {
            get
            {
                // FirstOrDefault yields null when no table has the selected name, including when
                // the collection is empty, and IndexOf then returns -1.
                var selected = this.tables.FirstOrDefault(n => n.Name == this.selectedTableidentity);
                return this.tables.IndexOf(selected);
            }
        }

        #endregion

        #region IPathLossConfiguration - Public Method

        /// <summary>
        /// Notifies subscribers that a dialog should be shown.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        public void OnRequestDialog(object sender)
        {
            // The event starts with an empty handler, so it can be raised without a null check
            // even with no subscribers.
            this.RequestDialog(sender, EventArgs.Empty);
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Adds a new table to the collection.
        /// </summary>
        /// <param name="newTable">The new table to be added.</param>
        protected void AddTable(IPathLossTable newTable)
        {
            if (newTable == null)
            {
                throw new ArgumentNullException("newTable", "Cannot add a null table to the collection.");
            }

            // Names must be unique because selection and IndexOfSelectedTable find tables by Name;
            // the comparison is ordinal and case-sensitive.
            foreach (var table in this.tables)
            {
                if (newTable.Name == table.Name)
                {
                    var msg = string.Format("A table with the name '{0}' is already in the collection.", newTable.Name);
                    throw new ArgumentException(msg, "newTable");
                }
            }

            this.tables.Add(newTable);
        }

        /// <summary>
        /// Removes the specified table from the collection.
        /// </summary>
        /// <param name="table">The table to be removed from the collection.</param>
        /// <returns>True if the table was in the collection and removed, otherwise false.</returns>
        protected bool RemoveTable(IPathLossTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table", "Cannot remove a null table from the collection.");
            }

            // Removal uses the table's equality, not its Name; false means nothing was removed and
            // no change event is raised.
            return this.tables.Remove(table);
        }

        /// <summary>
        /// Replaces a table at the specified index with a different one.
        /// </summary>
        /// <param name="index">The index location of the table to be replaced.</param>
        /// <param name="newTable">The new table to be inserted into the collection.</param>
        protected void ReplaceTable(int index, IPathLossTable newTable)
        {
            if (newTable == null)
            {
                throw new ArgumentNullException("newTable", "Cannot replace with a null table.");
            }

            // Unlike AddTable this does not check name uniqueness, and an index outside the range
            // throws ArgumentOutOfRangeException.
            this.tables[index] = newTable;
        }

        #endregion

        #region Private Methods

        private void TablesCollectionChangedHandler(object source, NotifyCollectionChangedEventArgs e)
        {
            // Re-raised with this configuration as sender, so subscribers never see the inner
            // collection.
            this.TablesCollectionChanged(this, e);
        }

        #endregion
    }
}
