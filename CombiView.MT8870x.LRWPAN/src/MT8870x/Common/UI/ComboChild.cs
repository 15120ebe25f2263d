/*
 * A combo box whose item list follows another property of the data context. Lists are registered
 * with AddList under a string value that property can take. Whenever the data context raises
 * PropertyChanged for the property named ComboParent.Name, the items are rebuilt from the list
 * under its current value and the first item is selected. Adding or removing a list does not
 * rebuild the items; the change shows only on the next such notification.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboChild : SpecificAnalysisControl
    {
        private ComboBox _cb = new ComboBox();

        /// <summary>
        /// Maps each value of the parent property to the items shown for it.
        /// </summary>
        private Dictionary<string, List<ComboBoxItem>> _listTable = new Dictionary<string, List<ComboBoxItem>>();

        public ComboChild(INotifyPropertyChanged dataContext, string label)
            : base(dataContext, Name, ComboBox.TextProperty)
        {
            Label = new Label { Content = label + ":" };
            Entry = (Control)_cb;
            // No list is registered yet at this point, so this call only clears the items.
            _ConstructList(dataContext);
            dataContext.PropertyChanged += _DataContextPropertyChanged;
        }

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
            // A duplicate key is ignored, and the list first registered under it is kept.
            if (_listTable.ContainsKey(key))
            {
                return;
            }

            _listTable.Add(key, list);
        }

        public void RemoveList(string key)
        {
            _listTable.Remove(key);
        }

        private void _ConstructList(Object sender)
        {

            _cb.Items.Clear();

            string propertyName = GetPropertyValue(sender, ComboParent.Name);

            // When no list matches the parent's value, the combo box is left empty.
            if (!_listTable.ContainsKey(propertyName))
            {
                return;
            }

            foreach (ComboBoxItem cbi in _listTable[propertyName])
            {
                _cb.Items.Add(cbi);
            }

            if (0 < _cb.Items.Count)
            {
                // Resetting to -1 before 0 makes the first item of the new list a fresh selection.
                _cb.SelectedIndex = -1;
                _cb.SelectedIndex = 0;
            }
        }

        public void SelectItemByDisplayText(string name)
        {
            ComboUtil.SelectItemByDisplayText(_cb, name);
        }

        public void SelectItemByValue(object value)
        {
            int i = 0;
            foreach (ComboBoxItem cbi in _cb.Items)
            {
                // Items are compared with Equals on their Value. The first match wins, and the
                // selection is unchanged when none matches.
                if (cbi.Value.Equals(value))
                {
                    _cb.SelectedIndex = i;
                    break;
                }

                i++;
            }
        }


        public string SelectedName()
        {
            // An empty list gives an empty string instead of a name.
            if (_cb.Items.Count == 0)
            {
                return "";
            }

            return _cb.SelectedItem.ToString();
        }

        public Object SelectedValue()
        {
            if (_cb.SelectedItem == null)
            {
                return null;
            }

            return ((ComboBoxItem)_cb.SelectedItem).Value;
        }

        /// <summary>
        /// Reads a public property by reflection. The sender must have this property, and a value
        /// that is not a string comes back as null.
        /// </summary>
        private static string GetPropertyValue(Object sender, string propertyName)
        {
            return sender.GetType().GetProperty(propertyName).GetValue(
              sender, null) as string;
        }

        /// <summary>
        /// Returns the live collection, so changes to it change the combo box.
        /// </summary>
        public ItemCollection GetItems()
        {
            return _cb.Items;
        }

        public static readonly string Name = "ComboChild";
    }
}
