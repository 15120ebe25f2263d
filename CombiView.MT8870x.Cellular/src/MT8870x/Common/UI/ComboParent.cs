/*
 * Wraps a WPF ComboBox of string items with a caption label, so it can serve as an analysis
 * control bound through the combo box's Text property, and offers adding, lookup, selection and
 * removal of items.
 */
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// For combobox.
    /// </summary>
    public class ComboParent : SpecificAnalysisControl
    {
        /// <summary>
        /// The combo box created in the constructor and also exposed as Entry; every method here
        /// works on its item list.
        /// </summary>
        private ComboBox _cb;

        public static readonly string Name = "ComboParent";

        public ComboParent(INotifyPropertyChanged dataContext,
                           string label) : base(dataContext, Name, ComboBox.TextProperty)
        {
            // The caption gets a colon appended, so a label of "Band" is shown as "Band:".
            this.Label = new System.Windows.Controls.Label()
            {
                Content = label + ":"
            };
            _cb = new ComboBox();
            this.Entry = _cb;
        }
        public void AddItem(string text)
        {
            _cb.Items.Add(text);
        }

        public void SelectItemByDisplayText(string name)
        {
            ComboUtil.SelectItemByDisplayText(_cb, name);
        }

        public string SelectedName()
        {
            // With no items there is nothing to select, so an empty string is returned.
            if (IsEmpty) return "";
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
            get
            {
                return _cb.Items.IsEmpty;
            }
        }

        public void RemoveSelectedItem()
        {
            _cb.Items.RemoveAt(_cb.SelectedIndex);
            // After a removal the first remaining item becomes selected; if the list is now empty,
            // the selection is left as it is.
            if (0 < _cb.Items.Count)
            {
                _cb.SelectedIndex = 0;
            }
        }
    }
}
