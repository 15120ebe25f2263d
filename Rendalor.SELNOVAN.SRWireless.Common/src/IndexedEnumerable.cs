using System.Collections;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides an enumerable wrapper around an <see cref="IList{TValue}"/>, allowing 
    /// items to be stored in arrays or collections while being returned as an enumerable.
    /// </summary>
    /// <typeparam name="TValue">The type of items held in the <see cref="IList{TValue}"/>.</typeparam>
    public class IndexedEnumerable<TValue> : IEnumerable<TValue>
    {
        /// <summary>
        /// The list is backed by a fixed-size array, so its count never changes after construction.
        /// </summary>
        private IList<TValue> list;

        /// <summary>
        /// Initialises the <see cref="IndexedEnumerable{TValue}"/> with a number of 
        /// points to hold.
        /// </summary>
        /// <param name="numberOfPoints">The number of points to hold in the internal <see cref="IList{TValue}"/>.</param>
        public IndexedEnumerable(int numberOfPoints)
        {
            // Elements start at default(TValue) until filled through the internal indexer.
            list = new TValue[numberOfPoints];
        }

        /// <summary>
        /// Indicates the number of points held in the <see cref="IndexedEnumerable{TValue}"/>.
        /// </summary>
        public int Count
        {
            get
            {
                // Always equals the size given at construction.
                return list.Count;
            }
        }

        /// <summary>
        /// Returns an enumerator that allows iterating over the internal <see cref="IList{TValue}"/>.
        /// </summary>
        /// <returns>An <see cref="IEnumerator{TValue}"/>.</returns>
        public IEnumerator<TValue> GetEnumerator()
        {
            // Enumerates over the live array, so later writes through the indexer are visible.
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns the point at the given index from the internal list.
        /// </summary>
        /// <param name="index">The index of the item to return.</param>
        /// <returns>a point at a given index.</returns>
        public TValue this[int index]
        {
            get
            {
                return list[index];
            }
            // Only code in this assembly can fill in points; callers see the list as read-only.
            internal set
            {
                // Writing outside 0 to Count - 1 throws, because the storage is a fixed array.
                list[index] = value;
            }
        }
    }
}
