/*
 * Adds a read-only count and positional access to an enumerable that raises collection-change
 * notifications.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.Data
{
    public interface IEnumerableIndexed<TObject> : IEnumerable<TObject>, INotifyCollectionChanged
    {
        new int Count { get; }

        TObject this[int index] { get; }
    }
}
