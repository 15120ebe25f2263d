using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace Rendalor.SELNOVAN.Mt8870x.Functions
{
    using Mt8870x = Rendalor.SELNOVAN.Mt8870x.Driver.Mt8870x;

    /// <summary>
    /// Manages the path loss.
    /// </summary>
    [System.Serializable]
    public class PathLossConfiguration : ICollection<PathLossTable>, IDataErrorInfo
    {
        #region Members
        
        /// <summary>
        /// The instance of the 8870x driver.
        /// </summary>
        [field: NonSerialized]
        private Mt8870x mt8870x;

        /// <summary>
        /// The data container for the collection of path loss tables.  This member does not track state changes for the path loss tables.
        /// State changes for each path loss table are tracked on a per path loss table basis.
        /// </summary>
        private ObservableCollection<PathLossTable> pathLossTables;
        
        /// <summary>
        /// The flag to indicate if path loss is enabled.
        /// </summary>
        private bool pathLossEnabled;

        /// <summary>
        /// The flag to indicate if the path loss enabled state has changed.
        /// </summary>
        [field: NonSerialized]
        private bool pathLossEnabledChanged;

        /// <summary>
        /// Used to cache the selected path loss table index.
        /// </summary>
        [field: NonSerialized]
        private int selectedTableIndex;

        /// <summary>
        /// The flag to indicate if the selected table index has changed.
        /// </summary>
        [field: NonSerialized]
        private bool selectedTableIndexChanged;
        
        /// <summary>
        /// The flag to indicate if the 8870x is using legacy path loss tables (1-16), or enhanced path loss tables (1-32).
        /// </summary>
        private bool isLegacy;

        /// <summary>
        /// The data container for the averaged path loss table.
        /// </summary>
        [field: NonSerialized]
        private PathLossTable averagedPathLossTable;

        /// <summary>
        /// The maximum number of legacy path loss tables that can be created.
        /// </summary>
        private static readonly int numPathLossTables = 16;

        /// <summary>
        /// The maximum number of enhanced path loss tables that can be created.
        /// </summary>
        private static readonly int numEnhancedPathLossTables = 32;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PathLossConfiguration"/> class.
        /// </summary>
        public PathLossConfiguration()
        {
            // This constructor leaves the driver null and the collection empty. Initialize must
            // run before any call that reaches the instrument.
            isLegacy = true;
            mt8870x = null;
            pathLossTables = new ObservableCollection<PathLossTable>();
            // The averaged table starts empty, so ApplyAveragePathLoss and
            // GetLossDeltaRelativeToAverageTable throw until an average has been generated.
            averagedPathLossTable = new PathLossTable();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathLossConfiguration"/> class using the default value for the 
        /// <paramref name="isLegacy"/>.
        /// </summary>
        /// <param name="mt8870x">The 8870x driver instance.</param>
        public PathLossConfiguration(Mt8870x mt8870x)
            : this(mt8870x, true)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathLossConfiguration"/> class.
        /// </summary>
        /// <param name="mt8870x">The 8870x driver instance.</param>
        /// <param name="isLegacy">if set to <c>true</c> the 8870x is using legacy path loss tables.</param>
        public PathLossConfiguration(Mt8870x mt8870x, bool isLegacy)
            : this()
        {
            // isLegacy must be set before Initialize, because InitializePathLossTables passes it
            // to each new table.
            this.isLegacy = isLegacy;
            Initialize(mt8870x);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the path loss enabled.
        /// </summary>
        /// <value>The path loss enabled.</value>
        public bool PathLossEnabled
        {
            get
            {
                return pathLossEnabled;
            }

            set
            {
                // The flag is set only on an actual change. Assigning the current value does not
                // mark the state for writing.
                if (pathLossEnabled != value)
                {
                    pathLossEnabled = value;
                    pathLossEnabledChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the selected table.
        /// </summary>
        /// <value>The index of the selected table.</value>
        public int SelectedTableIndex
        {
            get
            {
                return selectedTableIndex;
            }

            set
            {
                // No range check is made here. The index is first used in ApplySettings, and an
                // index outside the collection throws there.
                if (selectedTableIndex != value)
                {
                    selectedTableIndex = value;
                    selectedTableIndexChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the path loss tables.
        /// </summary>
        /// <value>The path loss tables.</value>
        public ObservableCollection<PathLossTable> PathLossTables
        {
            get
            {
                return pathLossTables;
            }

            set
            {
                // Assigning a new collection bypasses the limit in Add and does not call
                // Initialize on the new tables.
                pathLossTables = value;
            }
        }

        /// <summary>
        /// Gets the count of <see cref="PathLossTable"/> objects currently in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return pathLossTables.Count;
            }
        }

        /// <summary>
        /// Gets the maximum number of <see cref="PathLossTable"/> objects that can be added to the collection.
        /// </summary>
        public int NumPathLossTables
        {
            get
            {
                return this.isLegacy ? numPathLossTables : numEnhancedPathLossTables;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is read only.  This property always returns <c>true</c> since
        /// path loss tables in this collection cannot be added/removed once a path loss tables has been added for each
        /// table number.  Use the field <see cref="NumPathLossTables"/> to check how manu path loss tables can be
        /// created.
        /// </summary>
        /// <remarks>If a new table is added after the <see cref="PathLossTables"/> property has been called to get a
        /// reference to the current collection, then the referenced collection must be updated, the best way to do this
        /// is to re-assign the result of the call to <see cref="PathLossTables"/> again as follows:
        /// <code>
        /// this.PathLossTables = this.CorrectionTable.PathLossTables;
        /// </code>
        /// The collection can be modified from within the <see cref="PathLossTable"/> class, but its size cannot be changed at runtime.
        /// </remarks>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        public string Error
        {
            get
            {
                return GetTableErrors();
            }
        }

        /// <summary>
        /// Gets the one-dimensional entry corresponding to the specified indices.
        /// </summary>
        /// <param name="index">The zero based index of the element to get.</param>
        /// <returns>The element corresponding to the <paramref name="index"/> value.</returns>
        public PathLossTable this[int index] { get { return pathLossTables[index]; } }

        /// <summary>
        /// Gets the one-dimensional entry corresponding to the specified indices.
        /// </summary>
        /// <param name="propertyName">The name of the property to get.</param>
        /// <returns>The element corresponding to the <paramref name="propertyName"/> value.</returns>
        public string this[string propertyName]
        {
            // Per-property validation always throws; only the aggregated Error property gives
            // results.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the average path loss table.
        /// </summary>
        public PathLossTable AveragePathLossTable
        {
            get
            {
                return averagedPathLossTable;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the members of this class, and each <see cref="PathLossTable"/> in the current collection.
        /// </summary>
        /// <param name="mt8870x">The 8870x driver instance.</param>
        public void Initialize(Mt8870x mt8870x)
        {
            this.mt8870x = mt8870x;
            // Initialize resets the selection to index 0 and clears both change flags. After it, a
            // non-forced ApplySettings writes neither the enabled state nor the selection until
            // one of them changes.
            selectedTableIndex = 0;
            selectedTableIndexChanged = false;
            pathLossEnabledChanged = false;
            InitializePathLossTables();
        }

        /// <summary>
        /// Applies this settings to the 8870x instrument.  Allows caller to optionally force to update the 8870x instrument 
        /// even if there are no changes.  This prevents needlessly updating the 8870x instrument.
        /// </summary>
        /// <param name="forceUpdate"><c>true</c> to force an update to the 8870x, false to only update the 8870x if something has changed.</param>
        public void ApplySettings(bool forceUpdate)
        {
            this.ApplySettings(forceUpdate, true);
        }

        /// <summary>
        /// Applies this settings to the 8870x instrument.  Allows caller to optionally force to update the 8870x instrument 
        /// even if there are no changes.  This prevents needlessly updating the 8870x instrument. Also allows caller
        /// to optionally not update the path loss tables by setting the <paramref name="updateTables"/> to false.
        /// </summary>
        /// <param name="forceUpdate"><c>true</c> to force an update to the 8870x, false to only update the 8870x if something has changed.</param>
        /// <param name="updateTables"><c>true</c> to update all of the path loss tables otherwise <c>false</c>.</param>
        public void ApplySettings(bool forceUpdate, bool updateTables)
        {
            // Each change flag is cleared only after the driver write returns. If the write
            // throws, the flag stays set and the next non-forced call tries again.
            if (this.pathLossEnabledChanged || forceUpdate)
            {
                this.mt8870x.Routing.PathLossEnable = this.pathLossEnabled ? PathLossEnableMode.On : PathLossEnableMode.Off;
                this.pathLossEnabledChanged = false;
            }

            if (this.selectedTableIndexChanged || forceUpdate)
            {
                // selectedTableIndex is a zero-based position in pathLossTables, not a table
                // number. With the tables created in order, index 0 sends table number 1. An index
                // outside 0 to Count - 1 throws here rather than in the setter.
                this.mt8870x.PathLoss.SelectedTable = this.pathLossTables[this.selectedTableIndex].TableNumber;
                this.selectedTableIndexChanged = false;
            }

            // Tables are pushed only while correction is enabled locally, even when forceUpdate is
            // true. With correction disabled, table edits stay unsent until it is enabled and
            // applied.
            if (updateTables && (this.pathLossEnabled))
            {
                foreach (var table in this.pathLossTables)
                {
                    table.ApplySettings(forceUpdate);
                }
            }
        }

        /// <summary>
        /// Reads the settings from the 8870x instrument and updates the calling instance.
        /// </summary>
        public void ReadSettings()
        {
            // Reading overwrites the local enabled state and selection and clears both flags. Any
            // local change not yet applied is lost.
            this.pathLossEnabled = this.mt8870x.Routing.PathLossEnable == PathLossEnableMode.On;
            this.pathLossEnabledChanged = false;

            // Single throws if the instrument reports a table number that is missing from the
            // collection or present more than once.
            this.selectedTableIndex = GetSelectedTableIndex(this.mt8870x.PathLoss.SelectedTable);
            this.selectedTableIndexChanged = false;
            this.ReadPathLossTables();
        }

        /// <summary>
        /// Adds the specified <see cref="PathLossTable"/> to the collection as long as the number of objects cannot exceed
        /// the value specified by the field <see cref="NumPathLossTables"/>.
        /// </summary>
        /// <param name="item">The object to add to the collection.</param>
        /// <exception cref="InvalidOperationException"> Resulting count from adding the element would exceed the value specified in <see cref="NumPathLossTables"/>. </exception>
        public void Add(PathLossTable item)
        {
            // The limit is checked with ==, against NumPathLossTables.
            if (this.pathLossTables.Count == NumPathLossTables)
            {
                throw new InvalidOperationException(string.Format("The path loss table collection cannot exceed {0}", NumPathLossTables));
            }

            this.pathLossTables.Add(item);
        }

        /// <summary>
        /// Removes all the <see cref="PathLossTable"/> object to the collection is not allowed. This
        /// collection is read only.
        /// </summary>
        /// <exception cref="InvalidOperationException"> Clear is not allowed, read only collection. </exception>
        public void Clear()
        {
            throw new InvalidOperationException("The path loss table collection cannot be modified");
        }

        /// <summary>
        /// Determines whether the <see cref="PathLossTable" /> is in the collection.
        /// </summary>
        /// <param name="item">The object to locate.</param>
        /// <returns><c>true</c> if <paramref name="item"/> is found in the collection; otherwise, <c>false</c>.</returns>
        public bool Contains(PathLossTable item)
        {
            return this.pathLossTables.Contains(item);
        }

        /// <summary>
        /// Copies the <see cref="PathLossTable" /> objects to a one-dimensional array, starting at the specified array index.
        /// </summary>
        /// <param name="array">The one-dimensional <see cref="T:System.Array" /> that is the destination of the elements copied from <see cref="ICollection{T}" />. The <see cref="T:System.Array" /> must have zero-based indexing. </param>
        /// <param name="arrayIndex">The zero-based index in <paramref name="array" /> at which copying begins.</param>
        /// <exception cref="NotSupportedException">Copy to is not supported.</exception>
        public void CopyTo(PathLossTable[] array, int arrayIndex)
        {
            // This class implements ICollection<T>, so List<T>'s constructor, ToList and ToArray
            // call CopyTo and throw NotSupportedException here. Enumerate the collection instead.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Removing an object to the collection is not allowed. This
        /// collection is read only.  The collection can only be modified from objects
        /// within the collection.  Use the field <see cref="NumPathLossTables"/> to determine how to add path loss tables
        /// in this collection.
        /// </summary>
        /// <param name="item">The object to remove.</param>
        /// <returns>This method does not function.</returns>
        public bool Remove(PathLossTable item)
        {
            throw new InvalidOperationException("The path loss table collection cannot be modified");
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="PathLossConfigurationEnumerator"/> for the entire collection.</returns>
        public IEnumerator<PathLossTable> GetEnumerator()
        {
            return new PathLossConfigurationEnumerator(this);
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new PathLossConfigurationEnumerator(this);
        }

        /// <summary>
        /// Serves as the default hash function. 
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // XOR does not depend on table order, and two tables with equal hashes cancel each
            // other out. The selected index is not included, so changing only the selection leaves
            // the hash unchanged.
            int hash = 0;

            hash ^= this.pathLossEnabled.GetHashCode();
            foreach (var item in this.pathLossTables)
            {
                hash ^= item.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Generates the average path loss table given a list of path loss tables to average over and adds the new averaged path loss table 
        /// to the collection of all path loss tables.  This function does not apply the average path loss table to the 8870x, use the
        /// <see cref="ApplyAveragePathLoss"/> to apply the average loss table to the 8870x.  Uses the next unused or empty path loss table
        /// number.  If this function is called multiple times over and over, the first generated table will be replaced each subsequent time this function
        /// is called since the next unused table number will be the same unless a path loss table is actually added to this collection after each call.
        /// </summary>
        /// <param name="tableSelection">A list of path loss table selections to use to generate the average path loss table.</param>
        public void GenerateAveragePathLossTable(List<int> tableSelection)
        {
            // The averaged table is kept only in averagedPathLossTable, and pathLossTables is not
            // changed. Repeated calls therefore get the same number until that slot is filled by
            // other means. A return of zero means all table numbers exist and hold entries.
            int averagePathLossTableNumber = this.GetNextUnusedOrEmptyPathLossTableNumber();

            if (averagePathLossTableNumber > 0)
            {
                List<PathLossTable> selectedTables = this.GetTables(tableSelection);
                // Every selected table is checked before any averaging starts. If any table is
                // empty, the call throws and the previous averaged table stays in place.
                foreach (var table in selectedTables)
                {
                    if (table.Count == 0)
                    {
                        throw new InvalidOperationException(string.Format("Cannot generate average path loss table.  Path loss table {0} has no entries.", table.TableNumber));
                    }
                }

                // The field is replaced only after all checks pass. Generating never writes to the
                // instrument; only ApplyAveragePathLoss does.
                this.averagedPathLossTable = GenerateAveragePathLossTable(this.mt8870x, averagePathLossTableNumber, selectedTables);
            }
            else
            {
                throw new InvalidOperationException("Cannot generate average path loss table.  There are no free tables to use to apply the average path loss");
            }
        }


        public void ApplyAveragePathLoss()
        {
            // The averaged table is written only when it has entries, and without forcing, so the
            // table's own change tracking decides what is sent.
            if (this.averagedPathLossTable.Count > 0)
            {
                this.averagedPathLossTable.ApplySettings(false);
            }
            else
            {
                throw new InvalidOperationException("The average path loss table has no entries");
            }
        }

        /// <summary>
        /// Gets the next unused or empty path loss table number.  This method will iterate over the collection and find the first
        /// path loss table missing from the collection or the number of the first empty path loss table encountered.
        /// Use this method to find a path loss table number to use to store an averaged path loss table for example.
        /// </summary>
        /// <returns>If there is not a path loss table missing from the collection or all path loss tables are not empty, then this method
        /// will return zero, otherwise the missing path loss table number or the number of the first empty path loss table is returned.</returns>
        public int GetNextUnusedOrEmptyPathLossTableNumber()
        {
            for (int tableNumber = 1; tableNumber <= NumPathLossTables; tableNumber++)
            {   
                // SingleOrDefault throws if two tables share a number. The first number that is
                // missing or has no entries is returned.
                var pathLossTable = this.pathLossTables.SingleOrDefault(x => x.TableNumber == tableNumber);

                if ((pathLossTable == null) || ((pathLossTable != null) && (pathLossTable.Count == 0)))
                {
                    return tableNumber;
                }                
            }

            return 0;
        }

        /// <summary>
        /// Gets a list of path loss tables based on a selection of table numbers.  Use this method to find
        /// and validate a list of path loss table numbers that exist.
        /// </summary>
        /// <param name="tableSelection">The path loss table selection.</param>
        /// <returns>A list of <see cref="PathLossTable"/> class instances that correspond to the input list.</returns>
        public List<PathLossTable> GetTables(List<int> tableSelection)
        {
            List<PathLossTable> selectedTables = new List<PathLossTable>();

            if ((tableSelection != null) && (tableSelection.Count > 0))
            {
                foreach (var selection in tableSelection)
                {
                    // A table number listed twice is added twice and weighted twice in the
                    // average. A selection of {1, 1, 2} divides by 3 with table 1 counted twice.
                    // SingleOrDefault throws if two tables share the requested number.
                    PathLossTable selectedTable = this.pathLossTables.SingleOrDefault(x => x.TableNumber == selection);

                    if (selectedTable == null)
                    {
                        throw new InvalidOperationException(string.Format("Path loss table {0} does not exist in the list of path loss tables.", selection));
                    }
                    else
                    {
                        selectedTables.Add(selectedTable);
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("The list of selected path loss tables is null or empty.");
            }

            return selectedTables;
        }
        
        /// <summary>
        /// Gets the loss that should be applied relative to the <see cref="AveragePathLossTable"/>.
        /// </summary>
        /// <param name="tableNumber">The path loss table number to use to calculate the relative pathloss.</param>
        /// <param name="frequency">The frequency to calculate the relative pathloss.</param>
        /// <returns>A <see cref="PathLossTableItem"/> instance containing the path loss relative the average path loss for the specified path loss table.</returns>
        public PathLossTableItem GetLossDeltaRelativeToAverageTable(int tableNumber, double frequency)
        {
            // The result is this table's loss minus the average loss, for each port and direction,
            // at the given frequency. A table with Port1InLoss 5.0 and an average of 3.0 gives
            // 2.0.
            if (this.averagedPathLossTable.Count > 0)
            {
                var table = this.pathLossTables.SingleOrDefault(x => x.TableNumber == tableNumber);

                if (table != null)
                {
                    var correction = table.GetCorrectionPoint(frequency);
                    var averageCorrection = this.averagedPathLossTable.GetCorrectionPoint(frequency);
                    PathLossTableItem lossDelta = null;

                    // Ports 5 to 12 are only included when the driver reports twelve ports;
                    // otherwise only ports 1 to 4 are built.
                    if (Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Twelve)
                    {
                        lossDelta = new PathLossTableItem(
                         frequency,
                         correction.Port1InLoss - averageCorrection.Port1InLoss, correction.Port1OutLoss - averageCorrection.Port1OutLoss,
                         correction.Port2InLoss - averageCorrection.Port2InLoss, correction.Port2OutLoss - averageCorrection.Port2OutLoss,
                         correction.Port3InLoss - averageCorrection.Port3InLoss, correction.Port3OutLoss - averageCorrection.Port3OutLoss,
                         correction.Port4InLoss - averageCorrection.Port4InLoss, correction.Port4OutLoss - averageCorrection.Port4OutLoss,
                         correction.Port5InLoss - averageCorrection.Port5InLoss, correction.Port5OutLoss - averageCorrection.Port5OutLoss,
                         correction.Port6InLoss - averageCorrection.Port6InLoss, correction.Port6OutLoss - averageCorrection.Port6OutLoss,
                         correction.Port7InLoss - averageCorrection.Port7InLoss, correction.Port7OutLoss - averageCorrection.Port7OutLoss,
                         correction.Port8InLoss - averageCorrection.Port8InLoss, correction.Port8OutLoss - averageCorrection.Port8OutLoss,
                         correction.Port9InLoss - averageCorrection.Port9InLoss, correction.Port9OutLoss - averageCorrection.Port9OutLoss,
                         correction.Port10InLoss - averageCorrection.Port10InLoss, correction.Port10OutLoss - averageCorrection.Port10OutLoss,
                         correction.Port11InLoss - averageCorrection.Port11InLoss, correction.Port11OutLoss - averageCorrection.Port11OutLoss,
                         correction.Port12InLoss - averageCorrection.Port12InLoss, correction.Port12OutLoss - averageCorrection.Port12OutLoss);
                    }
                    else
                    {
                        lossDelta = new PathLossTableItem(
                        frequency,
                        correction.Port1InLoss - averageCorrection.Port1InLoss, correction.Port1OutLoss - averageCorrection.Port1OutLoss,
                        correction.Port2InLoss - averageCorrection.Port2InLoss, correction.Port2OutLoss - averageCorrection.Port2OutLoss,
                        correction.Port3InLoss - averageCorrection.Port3InLoss, correction.Port3OutLoss - averageCorrection.Port3OutLoss,
                        correction.Port4InLoss - averageCorrection.Port4InLoss, correction.Port4OutLoss - averageCorrection.Port4OutLoss);
                    }

                    return lossDelta;
                }
                else
                {
                    throw new InvalidOperationException("Cannot calculate correction.  The selected table does not exist.");
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot calculate correction.  The average path loss table has no entries.");
            }
        }

        /// <summary>
        /// Gets the index of the selected table given a table number.
        /// </summary>
        /// <param name="tableNumber">The path loss table number.</param>
        /// <returns>The index of the selected path loss table.</returns>
        private int GetSelectedTableIndex(int tableNumber)
        {
            // The index is the table's position in the collection, which is what ApplySettings
            // expects in selectedTableIndex.
            PathLossTable table = this.pathLossTables.Single(x => x.TableNumber == tableNumber);
            return this.pathLossTables.IndexOf(table);
        }

        /// <summary>
        /// Reads the path loss tables.
        /// </summary>
        private void ReadPathLossTables()
        {
            foreach (var table in pathLossTables)
            {
                table.ReadSettings();
            }
        }

        /// <summary>
        /// Gets the path loss table errors.
        /// </summary>
        /// <returns> The error messages for path loss table that have errors. </returns>
        private string GetTableErrors()
        {
            StringBuilder errorBuilder = new StringBuilder();
            foreach (var table in this.pathLossTables)
            {
                string error = table.Error;
                if (!string.IsNullOrEmpty(error))
                {
                    errorBuilder.Append(string.Format("{0}\r\n", error));
                }
            }

            // Each message is followed by CRLF, and the final separator is trimmed. With no errors
            // the result is an empty string.
            return errorBuilder.ToString().TrimEnd(new char[] { '\r', '\n' });
        }

        /// <summary>
        /// Initializes the path loss table.
        /// </summary>
        private void InitializePathLossTables()
        {
            // On an empty collection, one table is created for each number from 1 to NumPathLossTables, so
            // afterwards Add always throws. A filled collection, such as one restored by
            // serialization where the driver field is not kept, only has the driver attached again
            // to each table.
            if (this.pathLossTables.Count == 0)
            {
                for (int pathLossTableNumber = 1; pathLossTableNumber <= NumPathLossTables; pathLossTableNumber++)
                {
                    this.pathLossTables.Add(new PathLossTable(mt8870x, pathLossTableNumber, this.isLegacy));
                }
            }
            else
            {
                foreach (var table in this.pathLossTables)
                {
                    table.Initialize(this.mt8870x);
                }
            }
        }

        /// <summary>
        /// Generates the average path loss table.
        /// </summary>
        /// <param name="mt8870x">The 8870x instance.</param>
        /// <param name="tableNumber">The table number for the averaged path loss table.</param>
        /// <param name="selectedTables">The selected tables.</param>
        /// <returns>A <see cref="PathLossTable"/> with all the averaged path loss information.</returns>
        private PathLossTable GenerateAveragePathLossTable(Mt8870x mt8870x, int tableNumber, List<PathLossTable> selectedTables)
        {
            // The new table is built with only the driver and the number, and it gets entries
            // solely from the averaged points below.
            PathLossTable averagePathLossTable = new PathLossTable(mt8870x, tableNumber);
            var commonPoints = this.GetCommonCorrectionPoints(selectedTables);
            foreach (var commonPoint in commonPoints)
            {
                double pointToUseToAverage = commonPoint;
                // Each frequency is averaged across every selected table, including tables that
                // have no entry at that exact frequency. For those, the value comes from whatever
                // GetCorrectionPoint returns.
                var correctionPoint = this.CalculateAverageCorrectionPoint(pointToUseToAverage, selectedTables);
                averagePathLossTable.Add(correctionPoint);
            }

            return averagePathLossTable;
        }

        /// <summary>
        /// Gets the common correction points given a list of path loss tables.
        /// </summary>
        /// <param name="selectedTables">The list of path loss tables to compare to one another.</param>
        /// <returns>A list of <see cref="double"/> values containing the common correction points (frequencies).</returns>
        private List<double> GetCommonCorrectionPoints(List<PathLossTable> selectedTables)
        {
            List<PathLossTableItem> list = new List<PathLossTableItem>();

            foreach (var t in selectedTables)
            {
                foreach (var c in t)
                {
                    list.Add(c);
                }
            }

            // Despite the name, this is the union of all frequencies in the selected tables, not
            // their intersection. Tables holding {1e9, 2e9} and {2e9, 3e9} give {1e9, 2e9, 3e9},
            // in order of first appearance. Distinct compares the doubles exactly, so 1e9 and
            // 1.0000000001e9 become two separate points.
            return list.Select(x => x.Frequency).Distinct().ToList();
        }

        /// <summary>
        /// Calculates the average correction point given a frequency and list of path loss tables.
        /// </summary>
        /// <param name="correctionPointFrequency">The frequency to find the per port correction data and calculate the average correction for,.</param>
        /// <param name="selectedTables">The list of selected path loss tables.</param>
        /// <returns>A <see cref="PathLossTableItem"/> comprised of the average correction for each of the specified
        /// path loss tables.</returns>
        private PathLossTableItem CalculateAverageCorrectionPoint(double correctionPointFrequency, List<PathLossTable> selectedTables)
        {
            PathLossTableItem resultCorrection = null;

            foreach (var table in selectedTables)
            {
                var correction = table.GetCorrectionPoint(correctionPointFrequency);

                // The first table's values are copied into a new item rather than summed into that
                // table's own item. This keeps the += below from changing the source tables.
                if (resultCorrection == null)
                {
                    if (Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Twelve)
                    {
                        resultCorrection = new PathLossTableItem(
                        correctionPointFrequency,
                        correction.Port1InLoss, correction.Port1OutLoss,
                        correction.Port2InLoss, correction.Port2OutLoss,
                        correction.Port3InLoss, correction.Port3OutLoss,
                        correction.Port4InLoss, correction.Port4OutLoss,
                        correction.Port5InLoss, correction.Port5OutLoss,
                        correction.Port6InLoss, correction.Port6OutLoss,
                        correction.Port7InLoss, correction.Port7OutLoss,
                        correction.Port8InLoss, correction.Port8OutLoss,
                        correction.Port9InLoss, correction.Port9OutLoss,
                        correction.Port10InLoss, correction.Port10OutLoss,
                        correction.Port11InLoss, correction.Port11OutLoss,
                        correction.Port12InLoss, correction.Port12OutLoss);
                    }
                    else
                    { 
                        resultCorrection = new PathLossTableItem(
                        correctionPointFrequency,
                        correction.Port1InLoss, correction.Port1OutLoss,
                        correction.Port2InLoss, correction.Port2OutLoss,
                        correction.Port3InLoss, correction.Port3OutLoss,
                        correction.Port4InLoss, correction.Port4OutLoss);
                    }
                }
                else
                {
                    resultCorrection.Port1InLoss += correction.Port1InLoss;
                    resultCorrection.Port1OutLoss += correction.Port1OutLoss;
                    resultCorrection.Port2InLoss += correction.Port2InLoss;
                    resultCorrection.Port2OutLoss += correction.Port2OutLoss;
                    resultCorrection.Port3InLoss += correction.Port3InLoss;
                    resultCorrection.Port3OutLoss += correction.Port3OutLoss;
                    resultCorrection.Port4InLoss += correction.Port4InLoss;
                    resultCorrection.Port4OutLoss += correction.Port4OutLoss;

                    if (Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Twelve)
                    {
                        resultCorrection.Port5InLoss += correction.Port5InLoss;
                        resultCorrection.Port5OutLoss += correction.Port5OutLoss;
                        resultCorrection.Port6InLoss += correction.Port6InLoss;
                        resultCorrection.Port6OutLoss += correction.Port6OutLoss;
                        resultCorrection.Port7InLoss += correction.Port7InLoss;
                        resultCorrection.Port7OutLoss += correction.Port7OutLoss;
                        resultCorrection.Port8InLoss += correction.Port8InLoss;
                        resultCorrection.Port8OutLoss += correction.Port8OutLoss;
                        resultCorrection.Port9InLoss += correction.Port9InLoss;
                        resultCorrection.Port9OutLoss += correction.Port9OutLoss;
                        resultCorrection.Port10InLoss += correction.Port10InLoss;
                        resultCorrection.Port10OutLoss += correction.Port10OutLoss;
                        resultCorrection.Port11InLoss += correction.Port11InLoss;
                        resultCorrection.Port11OutLoss += correction.Port11OutLoss;
                        resultCorrection.Port12InLoss += correction.Port12InLoss;
                        resultCorrection.Port12OutLoss += correction.Port12OutLoss;
                    }
                }
            }

            // Each sum becomes a mean over the number of selected tables. For example, Port1InLoss
            // values of 2 and 4 sum to 6, and 6 / 2 gives 3. The list must not be empty, or
            // resultCorrection is still null here. The public path ensures this because GetTables
            // throws on an empty selection.
            resultCorrection.Port1InLoss /= selectedTables.Count;
            resultCorrection.Port1OutLoss /= selectedTables.Count;
            resultCorrection.Port2InLoss /= selectedTables.Count;
            resultCorrection.Port2OutLoss /= selectedTables.Count;
            resultCorrection.Port3InLoss /= selectedTables.Count;
            resultCorrection.Port3OutLoss /= selectedTables.Count;
            resultCorrection.Port4InLoss /= selectedTables.Count;
            resultCorrection.Port4OutLoss /= selectedTables.Count;

            // Ports 5 to 12 are only filled by the twelve-port constructor, so they are only
            // summed and divided in that mode.
            if (Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Twelve)
            {
                resultCorrection.Port5InLoss /= selectedTables.Count;
                resultCorrection.Port5OutLoss /= selectedTables.Count;
                resultCorrection.Port6InLoss /= selectedTables.Count;
                resultCorrection.Port6OutLoss /= selectedTables.Count;
                resultCorrection.Port7InLoss /= selectedTables.Count;
                resultCorrection.Port7OutLoss /= selectedTables.Count;
                resultCorrection.Port8InLoss /= selectedTables.Count;
                resultCorrection.Port8OutLoss /= selectedTables.Count;
                resultCorrection.Port9InLoss /= selectedTables.Count;
                resultCorrection.Port9OutLoss /= selectedTables.Count;
                resultCorrection.Port10InLoss /= selectedTables.Count;
                resultCorrection.Port10OutLoss /= selectedTables.Count;
                resultCorrection.Port11InLoss /= selectedTables.Count;
                resultCorrection.Port11OutLoss /= selectedTables.Count;
                resultCorrection.Port12InLoss /= selectedTables.Count;
                resultCorrection.Port12OutLoss /= selectedTables.Count;
            }

            return resultCorrection;
        }
        #endregion
    }
}
