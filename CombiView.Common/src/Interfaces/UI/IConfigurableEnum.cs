/*
 * Wraps an enum type with a current value and a set of removed values. That set is exposed as a
 * read-only observable collection and through a separate change event, with methods to remove one
 * value, restore one, or restore all.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface IConfigurableEnum<TEnum> : INotifyPropertyChanged where TEnum : struct, IComparable
    {
        event NotifyCollectionChangedEventHandler RemovedValuesCollectionChanged;

        TEnum CurrentValue { get; set; }

        Type TypeOfEnum { get; }

        ReadOnlyObservableCollection<TEnum> RemovedValues { get; }

        void Remove(TEnum value);

        void Restore(TEnum value);

        void RestoreAll();
    }
}
