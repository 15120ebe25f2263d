/*
 * Provides a dependent combo box. Item lists are registered under string keys. Whenever the data
 * context raises PropertyChanged for ComboParent.Name, the box is refilled from the list whose key
 * equals the parent's current value, which is read by reflection. Helpers select items by display
 * text or by item Value, and read back the selected name or Value.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// A SpecificAnalysisControl for ComboBox.
    /// ComboChild is a ComboBox that can change list by connected ComboParent.
    /// </summary>
    public class ComboChild : SpecificAnalysisControl
    {
        public static readonly string Name = "ComboChild";

        private ComboBox _cb = new ComboBox();
        /// <summary>
        /// The key is the parent's selection text. AddList ignores duplicate keys, so the first
        /// list registered for a key is the one that stays.
        /// </summary>
        private Dictionary<string, List<ComboBoxItem>> _listTable = new Dictionary<string, List<ComboBoxItem>>();

        /// <summary>
        /// The list is built here before any AddList call can run, so the box starts empty. It
        /// fills only when the parent property changes after lists have been added.
        /// </summary>
        public ComboChild(INotifyPropertyChanged dataContext, string label)
            : base(dataContext, Name, ComboBox.TextProperty)
        {
            Label = new Label { Content = string.Concat(label, ":") };
            Entry = _cb;
            _ConstructList(dataContext);
            dataContext.PropertyChanged += _DataContextPropertyChanged;
        }

        /// <summary>
        /// Reacts only to changes of the property named ComboParent.Name. Any other property change
        /// leaves the items as they are.
        /// </summary>
        private void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ComboParent.Name)
            {
                _ConstructList(sender);
            }
        }

        public bool IsEmpty
        {
            get { return _cb.Items.IsEmpty; }
        }

        public bool HasListName(string listName)
        {
            return _listTable.ContainsKey(listName);
        }

        public void AddList(string key, List<ComboBoxItem> list)
        {
            if (_listTable.ContainsKey(key))
            {
                return;
            }

            _listTable.Add(key, list);
        }

        /// <summary>
        /// Removing a key does not touch the items already shown. They change only on the next
        /// rebuild.
        /// </summary>
        public void RemoveList(string key)
        {
            _listTable.Remove(key);
        }

        /// <summary>
        /// Items are cleared first, so an unknown parent value leaves an empty box. A parent value
        /// that is null or not a string gives null here, and Dictionary.ContainsKey throws on a
        /// null key.
        /// </summary>
        private void _ConstructList(object sender)
        {
            _cb.Items.Clear();
            var parentSelection = GetPropertyValue(sender, ComboParent.Name);
            if (!_listTable.ContainsKey(parentSelection))
            {
                return;
            }

            foreach (var item in _listTable[parentSelection])
            {
                _cb.Items.Add(item);
            }

            if (0 < _cb.Items.Count)
            {
                // Passing through -1 makes the move to index 0 a real change even when 0 was
                // already selected. That way a selection change is raised for the new first item.
                _cb.SelectedIndex = -1;
                _cb.SelectedIndex = 0;
            }
        }

        public void SelectItemByDisplayText(string name)
        {
            ComboUtil.SelectItemByDisplayText(_cb, name);
        }

        /// <summary>
        /// Compares each item's Value with Equals in order and selects the first match. With no
        /// match, the current selection is kept.
        /// </summary>
        public void SelectItemByValue(object value)
        {
            int index = 0;
            foreach (ComboBoxItem item in _cb.Items)
            {
                if (item.Value.Equals(value))
                {
                    _cb.SelectedIndex = index;
                    break;
                }

                index++;
            }
        }

        /// <summary>
        /// Returns an empty string for an empty box instead of reading SelectedItem.
        /// </summary>
        public string SelectedName()
        {
            if (_cb.Items.Count == 0)
            {
                return "";
            }

            return _cb.SelectedItem.ToString();
        }

        public object SelectedValue()
        {
            if (_cb.SelectedItem == null)
            {
                return null;
            }

            return (_cb.SelectedItem as ComboBoxItem).Value;
        }

        /// <summary>
        /// The property must exist on the sender's runtime type. Otherwise GetProperty returns null
        /// and the GetValue call throws.
        /// </summary>
        private static string GetPropertyValue(object sender, string propertyName)
        {
            return sender.GetType().GetProperty(propertyName).GetValue(sender, null) as string;
        }
        /// <summary>
        /// Returns the live ItemCollection, so changes made through it alter the shown box
        /// directly.
        /// </summary>
        public ItemCollection GetItems()
        {
            return _cb.Items;
        }
    }
}
