/*
 * Fills a combo box with each defined value of TEnum except those in a removed list, and keeps the
 * selection across every refill. Item text comes through EnumComboBoxConverter, which is given
 * this box as its parameter, while GetDisplayedNameFromValue and GetEnumValueFromDisplayedName map
 * between a value and its text. When built over a ConfigurableEnum, the box subscribes to its
 * removed-values changes and refills on its own dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// A combo box offering the values of an enum, each shown by its ReNaming text (or its name). The items are the
    /// enum values themselves, so SelectedItem and SelectedValue bind to an enum property. Made for a ConfigurableEnum,
    /// it leaves out the values removed from it.
    /// </summary>
    public class EnumComboBox<TEnum> : ComboBox, IEnumComboBox where TEnum : struct, IComparable
    {
        private readonly ConfigurableEnum<TEnum> configurableEnum;

        public EnumComboBox()
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            // The binding has no path, so the converter receives the item itself, the enum value.
            text.SetBinding(TextBlock.TextProperty, new Binding { Converter = EnumComboBoxConverter.Instance, ConverterParameter = this });
            this.ItemTemplate = new DataTemplate { VisualTree = text };
            this.FillItems(Enumerable.Empty<TEnum>());
        }

        public EnumComboBox(ConfigurableEnum<TEnum> configurableEnum)
            : this()
        {
            this.configurableEnum = configurableEnum;
            configurableEnum.RemovedValuesCollectionChanged += this.RemovedValuesCollectionChanged;
            // Refills once here, because values removed before this box existed raise no further
            // event.
            this.FillItems(configurableEnum.RemovedValues);
        }

        public void SetDefault()
        {
            // default(TEnum) is the enum's zero value; if it is not a defined member or has been
            // removed, it is not among the items and nothing ends up selected.
            this.SelectedItem = default(TEnum);
        }

        public void SetValue(PropertyInfo propertyInfo, object parameterObject)
        {
            propertyInfo.SetValue(parameterObject, this.SelectedItem, null);
        }

        public string GetDisplayedNameFromValue(object value)
        {
            if (!Enum.IsDefined(typeof(TEnum), value))
            {
                return string.Empty;
            }

            // Undefined values give an empty string; defined ones fall back to their member name
            // when no display text is found.
            return new EnumWithAttributeProperties<TEnum>((TEnum)value).DisplayText ?? value.ToString();
        }

        public object GetEnumValueFromDisplayedName(string displayName)
        {
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                if (this.GetDisplayedNameFromValue(value) == displayName)
                {
                    return value;
                }
            }

            return null;
        }

        private void RemovedValuesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Invoke is synchronous, so the refill runs on the thread that owns the box and
            // finishes before the collection's change handler returns.
            this.Dispatcher.Invoke(new Action(() => this.FillItems(this.configurableEnum.RemovedValues)));
        }

        private void FillItems(IEnumerable<TEnum> removedValues)
        {
            // The selection is read before Items is cleared; with a ConfigurableEnum, its
            // CurrentValue wins over whatever the box shows.
            object selected = this.configurableEnum != null ? this.configurableEnum.CurrentValue : this.SelectedItem;
            this.Items.Clear();
            foreach (TEnum value in Enum.GetValues(typeof(TEnum)))
            {
                if (!removedValues.Contains(value))
                {
                    this.Items.Add(value);
                }
            }

            // If the saved value was just removed, it is not among the items, so the box ends up
            // with nothing selected.
            this.SelectedItem = selected;
        }
    }
}
