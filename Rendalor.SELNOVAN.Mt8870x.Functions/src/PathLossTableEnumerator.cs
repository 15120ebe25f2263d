namespace Rendalor.SELNOVAN.Mt8870x.Functions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// PathLossTable enumerator implentation
    /// </summary>
    public class PathLossTableEnumerator : IEnumerator<PathLossTableItem>
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="plt">PathLossTable class</param>
        public PathLossTableEnumerator(PathLossTable plt)
        {
            this.plt = plt;
            // Starts one before the first item so the first MoveNext moves to index 0. Reading
            // Current before that call indexes the table with -1.
            index = -1;
        }

        #endregion

        #region Public Methods/Properties

        /// <summary>
        /// Get the current value in the list
        /// </summary>
        /// <returns>The PathLossTableItem at the current position</returns>
        public PathLossTableItem Current
        {
            get
            {
                // Reads the table live through its indexer on each call, so entries added or
                // removed mid-walk are seen or skipped rather than snapshotted.
                return plt[index];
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
        /// <returns>The PathLossTableItem at the current position</returns>
        object IEnumerator.Current
        {
            get { return plt[index]; }
        }

        /// <summary>
        /// Move the internal index to the next value in the list
        /// </summary>
        /// <returns>True if the list still has more items, False if it's the last item already</returns>
        public bool MoveNext()
        {
            // Advancing before the bounds check means the first call lands on item 0, and an empty
            // table returns false at once. After the end, index keeps growing on every further
            // call but stays at or above Count, so the result stays false.
            ++index;
            if (index >= plt.Count)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Reset the index to the start of the list
        /// </summary>
        public void Reset()
        {
            // Returns to the same before-first position as the constructor, so the next MoveNext
            // starts again at item 0.
            index = -1;
        }

        #endregion

        #region Variables

        private PathLossTable plt;
        private int index;

        #endregion
    }
}
