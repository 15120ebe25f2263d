/*
 * A named path-loss table whose entries are read-only to callers and are changed through the add,
 * delete and create-default members. It signals list changes and changes within entries through
 * separate events. It also states a maximum entry count and whether it is single-loss, and flags
 * invalid data.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss
{
    public interface IPathLossTable
    {
        event NotifyCollectionChangedEventHandler EntriesCollectionChanged;

        event System.EventHandler TableEntryChanged;

        string Name { get; }

        bool IsSingleLoss { get; }

        int MaxNumberOfEntries { get; }

        ReadOnlyObservableCollection<IPathLossTableEntry> Entries { get; }

        bool HasInvalidData { get; }

        void AddEntry(IPathLossTableEntry item);

        void DeleteEntry(IPathLossTableEntry item);

        void DeleteEntryAt(int index);

        IPathLossTableEntry CreateDefaultEntry();
    }
}
