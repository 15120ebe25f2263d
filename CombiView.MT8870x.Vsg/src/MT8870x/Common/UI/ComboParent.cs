using System.ComponentModel;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Remote files selection controls.
    /// </summary>
    public class ComboParent : SpecificAnalysisControl
    {
        /// <summary>
        /// Also the binding name passed to the base control.
        /// </summary>
        public static readonly string Name = "ComboParent";
        private ComboBox _cb;

        public ComboParent(INotifyPropertyChanged dataContext, string label)
            : base(dataContext, Name, ComboBox.TextProperty)
        {
            Label = new Label { Content = label + ":" };
            // The ComboBox is created here and used as the entry control.
            _cb = new ComboBox();
            Entry = _cb;
        }

        /// <summary>
        /// Add item
        /// </summary>
        /// <param name="text"></param>
        public void AddItem( string text )
        {
            _cb.Items.Add( text );
        }

        /// <summary>
        /// Select item
        /// </summary>
        /// <param name="name"></param>
        public void SelectItemByDisplayText( string name )
        {
            ComboUtil.SelectItemByDisplayText( _cb, name );
        }

        /// <summary>
        /// Get item of selected name.
        /// </summary>
        /// <returns></returns>
        public string SelectedName()
        {
            if (IsEmpty)
            {
                return "";
            }
            // Throws if there are items but none is selected.
            return _cb.SelectedItem.ToString();
        }

        public bool HasItemText( string itemText )
        {
            return _cb.Items.Contains( itemText );
        }

        /// <summary>
        /// Select first item.
        /// </summary>
        public void SelectFirstItem()
        {
            if ( 0 < _cb.Items.Count )
            {
                _cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Empty within.
        /// </summary>
        public bool IsEmpty
        {
            get { return _cb.Items.IsEmpty; }
        }

        /// <summary>
        /// Delete selected item.
        /// </summary>
        public void RemoveSelectedItem()
        {
            // Throws when nothing is selected; afterwards the first remaining item is selected.
            _cb.Items.RemoveAt( _cb.SelectedIndex );
            if (0 < _cb.Items.Count)
            {
                _cb.SelectedIndex = 0;
            }
        }
    }
}
