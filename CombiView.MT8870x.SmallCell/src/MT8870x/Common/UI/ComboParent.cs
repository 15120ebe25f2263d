/*
 * Pairs a caption label with a combo box of string items and hands both to the base analysis
 * control, whose constructor gets the data context, the fixed name and the combo box's Text
 * property. The methods only add, look up, select and remove items on the private combo box.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboParent : SpecificAnalysisControl
    {
        public static readonly string Name = "ComboParent";
        private ComboBox _cb;

        public ComboParent(INotifyPropertyChanged dataContext, string label)
            : base(dataContext, Name, ComboBox.TextProperty)
        {
            // The caption gets a trailing colon, so "Band" shows as "Band:".
            this.Label = new Label { Content = label + ":" };
            _cb = new ComboBox();
            this.Entry = _cb; 
        }
        public void AddItem(string text)
        {
            _cb.Items.Add(text);
        }
        public void SelectItemByDisplayText(String name)
        {
            ComboUtil.SelectItemByDisplayText(_cb, name);
        }
        public string SelectedName()
        {
            if (IsEmpty)
            {
                return "";
            }
            return _cb.SelectedItem.ToString();
        }
        public bool HasItemText(string itemText)
        {
            return _cb.Items.Contains(itemText);
        }
        public void SelectFirstItem()
        {
            if (0 < _cb.Items.Count)
            {
                _cb.SelectedIndex = 0;
            }
        }
        public bool IsEmpty
        {
            get { return _cb.Items.IsEmpty; }
        }
        public void RemoveSelectedItem()
        {
            // After removal the selection moves back to the first remaining item; when the list is
            // now empty no index is set.
            _cb.Items.RemoveAt(_cb.SelectedIndex);
            if (0 < _cb.Items.Count)
            {
                _cb.SelectedIndex = 0;
            }
        }
    }
}
