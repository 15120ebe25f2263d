namespace Rendalor.SELNOVAN.Mt8870x.Functions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Text;

    using Mt8870x = Rendalor.SELNOVAN.Mt8870x.Driver.Mt8870x;

    /// <summary>
    /// One path loss table of the 8870x: its number and its frequency points.
    /// </summary>
    [Serializable]
    public class PathLossTable : IEnumerable<PathLossTableItem>
    {
        #region Members

        /// <summary>
        /// The instance of the 8870x driver.
        /// </summary>
        [NonSerialized]
        private Mt8870x mt8870x;

        /// <summary>
        /// The frequency points of this table.
        /// </summary>
        private ObservableCollection<PathLossTableItem> items;

        /// <summary>
        /// The path loss table number on the 8870x (1 based).
        /// </summary>
        private int tableNumber;

        /// <summary>
        /// The flag to indicate if the 8870x uses legacy (port pair) path loss tables.
        /// </summary>
        private bool isLegacy;

        /// <summary>
        /// The flag to indicate if the table has changed since it was last read or applied.
        /// </summary>
        [NonSerialized]
        private bool changed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PathLossTable"/> class with no driver and no entries.
        /// </summary>
        public PathLossTable()
        {
            this.items = new ObservableCollection<PathLossTableItem>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathLossTable"/> class.
        /// </summary>
        /// <param name="mt8870x">The 8870x driver instance.</param>
        /// <param name="tableNumber">The path loss table number.</param>
        public PathLossTable(Mt8870x mt8870x, int tableNumber)
            : this(mt8870x, tableNumber, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathLossTable"/> class.
        /// </summary>
        /// <param name="mt8870x">The 8870x driver instance.</param>
        /// <param name="tableNumber">The path loss table number.</param>
        /// <param name="isLegacy">if set to <c>true</c> the 8870x is using legacy path loss tables.</param>
        public PathLossTable(Mt8870x mt8870x, int tableNumber, bool isLegacy)
            : this()
        {
            this.tableNumber = tableNumber;
            this.isLegacy = isLegacy;
            this.Initialize(mt8870x);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the path loss table number.
        /// </summary>
        public int TableNumber
        {
            get { return this.tableNumber; }
        }

        /// <summary>
        /// Gets the number of entries in the table.
        /// </summary>
        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>
        /// Gets the entry at the specified index.
        /// </summary>
        /// <param name="index">The zero based index of the entry.</param>
        /// <returns>The entry at <paramref name="index"/>.</returns>
        public PathLossTableItem this[int index]
        {
            get { return this.items[index]; }
        }

        /// <summary>
        /// Gets the error messages of the entries, one line each, or an empty string.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder errorBuilder = new StringBuilder();
                foreach (var item in this.items)
                {
                    string error = item.Error;
                    if (!string.IsNullOrEmpty(error))
                    {
                        errorBuilder.Append(string.Format("Table {0}, {1} MHz: {2}\r\n", this.tableNumber, item.Frequency, error));
                    }
                }

                return errorBuilder.ToString().TrimEnd(new char[] { '\r', '\n' });
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Attaches the driver, for example after the table was restored by serialization.
        /// </summary>
        /// <param name="mt8870x">The 8870x driver instance.</param>
        public void Initialize(Mt8870x mt8870x)
        {
            this.mt8870x = mt8870x;
        }

        /// <summary>
        /// Adds an entry at the end of the table. The 8870x is only updated by <see cref="ApplySettings"/>.
        /// </summary>
        /// <param name="item">The entry to add.</param>
        public void Add(PathLossTableItem item)
        {
            item.PropertyChanged += this.ItemPropertyChanged;
            this.items.Add(item);
            this.changed = true;
        }

        /// <summary>
        /// Removes all entries. The 8870x is only updated by <see cref="ApplySettings"/>.
        /// </summary>
        public void Clear()
        {
            foreach (var item in this.items)
            {
                item.PropertyChanged -= this.ItemPropertyChanged;
            }

            this.items.Clear();
            this.changed = true;
        }

        /// <summary>
        /// Reads the entries of this table from the 8870x, replacing the local ones.
        /// </summary>
        public void ReadSettings()
        {
            this.Clear();
            int count = this.mt8870x.PathLoss.GetNumberOfEntries(this.tableNumber);
            if (count > 0)
            {
                // Entries are read from the selected table, so this table is selected for the read and the
                // instrument's selection is put back afterwards.
                int selectedTable = this.mt8870x.PathLoss.SelectedTable;
                this.mt8870x.PathLoss.SelectedTable = this.tableNumber;
                for (int entryNumber = 1; entryNumber <= count; entryNumber++)
                {
                    PathLossTableItem item = new PathLossTableItem();
                    item.IsLegacy = this.isLegacy;
                    item.ReadEntry(this.mt8870x, entryNumber);
                    this.Add(item);
                }

                this.mt8870x.PathLoss.SelectedTable = selectedTable;
            }

            this.changed = false;
        }

        /// <summary>
        /// Writes the entries of this table to the 8870x when they changed, or always when forced.
        /// </summary>
        /// <param name="forceUpdate"><c>true</c> to write the table even if nothing has changed.</param>
        public void ApplySettings(bool forceUpdate)
        {
            if (this.changed || forceUpdate)
            {
                int selectedTable = this.mt8870x.PathLoss.SelectedTable;
                this.mt8870x.PathLoss.SelectedTable = this.tableNumber;
                this.mt8870x.PathLoss.ClearTable();
                foreach (var item in this.items)
                {
                    item.WriteEntry(this.mt8870x);
                }

                this.mt8870x.PathLoss.SelectedTable = selectedTable;
                this.changed = false;
            }
        }

        /// <summary>
        /// Gets the entry of this table nearest to the specified frequency. At equal distance the lower
        /// frequency is taken.
        /// </summary>
        /// <param name="frequency">The frequency in MHz.</param>
        /// <returns>The nearest <see cref="PathLossTableItem"/>.</returns>
        /// <exception cref="InvalidOperationException">The table has no entries.</exception>
        public PathLossTableItem GetCorrectionPoint(double frequency)
        {
            PathLossTableItem nearest = null;
            foreach (var item in this.items)
            {
                if ((nearest == null) ||
                    (Math.Abs(item.Frequency - frequency) < Math.Abs(nearest.Frequency - frequency)) ||
                    ((Math.Abs(item.Frequency - frequency) == Math.Abs(nearest.Frequency - frequency)) && (item.Frequency < nearest.Frequency)))
                {
                    nearest = item;
                }
            }

            if (nearest == null)
            {
                throw new InvalidOperationException(string.Format("Path loss table {0} has no entries.", this.tableNumber));
            }

            return nearest;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the entries.
        /// </summary>
        /// <returns>A <see cref="PathLossTableEnumerator"/> for the table.</returns>
        public IEnumerator<PathLossTableItem> GetEnumerator()
        {
            return new PathLossTableEnumerator(this);
        }

        /// <summary>
        /// Returns an enumerator that iterates through the entries.
        /// </summary>
        /// <returns>A <see cref="PathLossTableEnumerator"/> for the table.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new PathLossTableEnumerator(this);
        }

        /// <summary>
        /// Marks the table as changed when one of its entries is edited.
        /// </summary>
        private void ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.changed = true;
        }

        #endregion
    }
}
