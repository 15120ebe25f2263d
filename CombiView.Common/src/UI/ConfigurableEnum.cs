/*
 * Keeps a current enum value plus a list of values not to be offered, exposed read-only so it
 * changes only through Remove, Restore and RestoreAll. Every change to that list is passed on
 * through RemovedValuesCollectionChanged with this object as sender; EnumComboBox subscribes to it
 * to rebuild its items.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// An enum setting whose offered values can be narrowed: values removed are not offered (an EnumComboBox made for
    /// it lists the others) until they are restored.
    /// </summary>
    public class ConfigurableEnum<TEnum> : BindableObject, IConfigurableEnum<TEnum> where TEnum : struct, IComparable
    {
        private readonly ObservableCollection<TEnum> removedValues = new ObservableCollection<TEnum>();
        private TEnum currentValue;

        public ConfigurableEnum()
        {
            this.RemovedValues = new ReadOnlyObservableCollection<TEnum>(this.removedValues);
            this.removedValues.CollectionChanged += (s, e) => this.RemovedValuesCollectionChanged(this, e);
        }

        /// <summary>
        /// Starts with an empty handler, so raising it never needs a null check.
        /// </summary>
        public event NotifyCollectionChangedEventHandler RemovedValuesCollectionChanged = (s, e) => { };

        public TEnum CurrentValue
        {
            get
            {
                return this.currentValue;
            }

            set
            {
                if (!this.currentValue.Equals(value))
                {
                    this.currentValue = value;
                    this.OnPropertyChanged("CurrentValue");
                }
            }
        }

        public Type TypeOfEnum
        {
            get { return typeof(TEnum); }
        }

        public ReadOnlyObservableCollection<TEnum> RemovedValues { get; private set; }

        public void Remove(TEnum value)
        {
            // The Contains check keeps the list free of duplicates, so removing a value twice adds
            // it once and raises one change.
            if (!this.removedValues.Contains(value))
            {
                this.removedValues.Add(value);
            }
        }

        public void Restore(TEnum value)
        {
            // Restoring a value that was never removed changes nothing and raises no event.
            this.removedValues.Remove(value);
        }

        public void RestoreAll()
        {
            this.removedValues.Clear();
        }
    }
}
