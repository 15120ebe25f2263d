/*
 * Combo box whose items depend on the parent selection held in a shared data context. It keeps
 * item lists keyed by parent name, and when the context raises PropertyChanged for
 * ComboParent.Name it reads that property from the sender by reflection and shows the matching
 * list. Lists enter the table through AddList and leave through RemoveList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboChild : SpecificAnalysisControl
    {
        public static readonly String Name = "ComboChild";

        /// <summary>
        /// The stored List instances are the ones passed to AddList and are reused each time their
        /// key becomes the parent selection.
        /// </summary>
        Dictionary<String, List<ComboBoxItem>> _listTable = new Dictionary<String, List<ComboBoxItem>>();
        ComboBox _cb = new ComboBox();


        public ComboChild(System.ComponentModel.INotifyPropertyChanged dataContext,
            string label)
            : base(dataContext, ComboChild.Name,
                   System.Windows.Controls.ComboBox.TextProperty)
        {
            this.Label = new Label() { Content = label + ":" };

            this.Entry = _cb;

            _ConstructList(dataContext);
            dataContext.PropertyChanged += _DataContextPropertyChanged;
        }

        private void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ComboParent.Name)
                _ConstructList(sender);
        }

        public bool IsEmpty
        { get { return _cb.Items.IsEmpty; } }

        public bool HasListName(String listName)
        { return _listTable.ContainsKey(listName); }

        public void AddList(String key, List<ComboBoxItem> list)
        {
            // A duplicate key is ignored and the first list is kept; a list can only be replaced
            // by removing its key first.
            if (_listTable.ContainsKey(key))
                return;
            _listTable.Add(key, list);
        }

        public void RemoveList(String key)
        {
            // Removing a key does not touch the items on display; they stay until the next
            // rebuild.
            _listTable.Remove(key);
        }

        private void _ConstructList(object sender)
        {
            // Items are cleared first, so a parent name with no stored list leaves the box empty.
            _cb.Items.Clear();
            var parentName = GetPropertyValue(sender, ComboParent.Name);
            if (!_listTable.ContainsKey(parentName))
                return;
            foreach (var item in _listTable[parentName])
                _cb.Items.Add(item);
            if (0 < _cb.Items.Count)
            {
                _cb.SelectedIndex = -1;
                _cb.SelectedIndex = 0;
            }
        }

        public void SelectItemByDisplayText(String name)
        {
            ComboUtil.SelectItemByDisplayText(_cb, name);
        }

        public void SelectItemByValue(Object value)
        {
            // Linear scan using Equals on each item's Value; the first match is selected, and with
            // no match the selection stays as it was.
            int i = 0;
            foreach (ComboBoxItem item in _cb.Items)
            {
                if (item.Value.Equals(value))
                {
                    _cb.SelectedIndex = i;
                    break;
                }
                i++;
            }
        }

        public String SelectedName()
        {
            // With no items the name is "", which callers use as the empty case.
            if (_cb.Items.Count == 0)
                return "";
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

        private static string GetPropertyValue(object sender, string propertyName)
        {
            // Reads the named property from the sender; a value that is not a string comes back as
            // null.
            return sender.GetType().GetProperty(propertyName).GetValue(sender, null) as string;
        }

        public ItemCollection GetItems()
        {
            return _cb.Items;
        }
    }
}
