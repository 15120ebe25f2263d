namespace Rendalor.SELNOVAN.Mt8870x.Functions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// PathLossConfiguration enumerator implentation
    /// </summary>
    public class PathLossConfigurationEnumerator : IEnumerator<PathLossTable>
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="plc">PathLossConfiguration class</param>
        public PathLossConfigurationEnumerator(PathLossConfiguration plc)
        {
            this.plc = plc;
            // Before-first position. Current is only valid after a MoveNext that returned true.
            this.index = -1;
        }

        #endregion

        #region Public Methods/Properties

        /// <summary>
        /// Get the current value in the list
        /// </summary>
        /// <returns>The path loss table at the current position</returns>
        public PathLossTable Current
        {
            get
            {
                // Indexes PathLossTables directly each time, so the walk follows the
                // configuration's list as it stands now, with no copy taken.
                return this.plc.PathLossTables[index];
            }
        }

        /// <summary>
        /// Cleanup
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Get the current value in the list converted as However the compiler chooses
        /// </summary>
        /// <returns>The path loss table at the current position</returns>
        object IEnumerator.Current
        {
            get { return this.plc.PathLossTables[index]; }
        }

        /// <summary>
        /// Move the internal index to the next value in the list
        /// </summary>
        /// <returns>True if the list still has more items, False if it's the last item already</returns>
        public bool MoveNext()
        {
            // The same pre-increment pattern as the table enumerator: an empty PathLossTables list
            // gives false on the first call, and extra calls after the end keep returning false.
            ++this.index;
            if (this.index >= this.plc.PathLossTables.Count)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Reset the index to the start of the list
        /// </summary>
        public void Reset()
        {
            // Matches the constructor's start value so enumeration can be repeated from the first
            // table.
            this.index = -1;
        }

        #endregion

        #region Variables

        private PathLossConfiguration plc;
        private int index;

        #endregion
    }
}
