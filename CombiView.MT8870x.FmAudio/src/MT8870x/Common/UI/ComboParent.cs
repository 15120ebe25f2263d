/*
 * Wraps a WPF ComboBox of plain strings as a labelled SpecificAnalysisControl whose bound property
 * is the box's Text. Items are added one at a time, and callers then select, query or remove them
 * by display text or position.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboParent : SpecificAnalysisControl
    {
        public static readonly string Name = "ComboParent";

        private ComboBox _cb = new ComboBox();
        
        /// <summary>
        /// The label gets a trailing colon, so "Mode" is shown as "Mode:".
        /// </summary>
        public ComboParent(INotifyPropertyChanged dataContext, string label)
            : base(dataContext, Name, ComboBox.TextProperty)
        {
            this.Label = new Label() { Content = label + ":" };
            this.Entry = _cb;
        }

        public void AddItem(string text)
        {
            this._cb.Items.Add(text);
        }

        public void SelectItemByDisplayText(string name)
        {
            ComboUtil.SelectItemByDisplayText(_cb, name);
        }

        /// <summary>
        /// Returns an empty string when there are no items, so callers need no null check for an
        /// empty list.
        /// </summary>
        public string SelectedName()
        {
            if (this.IsEmpty)
            {
                return "";
            }

            return this._cb.SelectedItem.ToString();
        }

        /// <summary>
        /// The items are strings, so the check is an exact, case-sensitive text match.
        /// </summary>
        public bool HasItemText(string itemText)
        {
            return _cb.Items.Contains(itemText);
        }

        public void SelectFirstItem()
        {
            if (0 < this._cb.Items.Count)
            {
                this._cb.SelectedIndex = 0;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return this._cb.Items.IsEmpty;
            }
        }

        /// <summary>
        /// After a removal the first remaining item is selected. If the list is now empty, nothing
        /// is selected.
        /// </summary>
        public void RemoveSelectedItem()
        {
            this._cb.Items.RemoveAt(this._cb.SelectedIndex);

            if (0 < this._cb.Items.Count)
            {
                this._cb.SelectedIndex = 0;
            }
        }
    }
}
