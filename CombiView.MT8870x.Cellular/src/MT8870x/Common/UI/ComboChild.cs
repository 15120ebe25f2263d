/*
 * Provides a labelled combo box whose items depend on another selection: item lists are stored by
 * key, and the key is read by reflection from the data context's property named by
 * ComboParent.Name. Whenever the context raises PropertyChanged for that property, the items are
 * replaced by the matching list and the first one is selected. Callers register lists with
 * AddList, then read the choice through SelectedName or SelectedValue.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboChild : SpecificAnalysisControl
    {
        public static readonly string Name = "ComboChild";

        ComboBox _cb = new ComboBox();

        /// <summary>
        /// Lists keyed by the parent's value; AddList keeps the first list given for a key and
        /// ignores later ones.
        /// </summary>
        Dictionary<string, List<ComboBoxItem>> _listTable = new Dictionary<string, List<ComboBoxItem>>();

        public ComboChild(INotifyPropertyChanged dataContext, string label)
			: base(dataContext, Name, ComboBox.TextProperty)
        {
	        this.Label = new Label() {Content = label + ":"};
            this.Entry = _cb;

            // The table is still empty here, so this call only clears the box; items appear after
            // AddList and the next parent change.
            _ConstructList(dataContext);

            dataContext.PropertyChanged += new PropertyChangedEventHandler(_DataContextPropertyChanged);
		}
		
        private void _DataContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
			if (e.PropertyName == ComboParent.Name)
			{
				_ConstructList(sender);
			}
        }

        public bool IsEmpty { get { return _cb.Items.IsEmpty; } }

        public bool HasListName(string listName)
        {
            return _listTable.ContainsKey(listName);
        }
        public void AddList(string key, List<ComboBoxItem> list)
        {
            if (_listTable.ContainsKey(key))
                return;

            _listTable.Add(key, list);
        }
        public void RemoveList(string key)
        {
            _listTable.Remove(key);
        }
        private void _ConstructList(object sender)
        {
			_cb.Items.Clear();

            string name = GetPropertyValue(sender, ComboParent.Name);
            // A key with no registered list leaves the box empty.
            if (!_listTable.ContainsKey(name))
                return;

            foreach (ComboBoxItem cm in _listTable[name])
			{
				_cb.Items.Add(cm);
			}
			if (0 < _cb.Items.Count)
			{
				// Setting -1 first makes the assignment of 0 a real change, so selection handlers
				// run even when index 0 was already chosen.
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
			int ind = 0;
            // Stops at the first item whose value Equals the argument; with no match the loop ends
            // without setting SelectedIndex.
            foreach (ComboBoxItem item in _cb.Items)
            {
				if (item.Value.Equals(value))
				{
					_cb.SelectedIndex = ind;
					break;
				}

				ind++;
			}
        }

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

            return ((ComboBoxItem)_cb.SelectedItem).Value;
        }

		private static string GetPropertyValue(object sender, string propertyName)
		{
            return sender.GetType().GetProperty(propertyName).GetValue(sender, null) as string;
		}

        public System.Windows.Controls.ItemCollection GetItems()
        {
            return _cb.Items;
        }

    }
}
