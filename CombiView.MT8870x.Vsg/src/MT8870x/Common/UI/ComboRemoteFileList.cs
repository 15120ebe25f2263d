using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Remote files selection controls.
    /// </summary>
    public class ComboRemoteFileList : SpecificAnalysisControl
    {
        /// <summary>
        /// Also used as the property name that _DataContextPropertyChanged watches.
        /// </summary>
        public static readonly string Name = "ComboRemoteFileList";
        private ComboBox _cb;
        /// <summary>
        /// Set by SelectFirstItem and never cleared here; whoever reads it has to reset it.
        /// </summary>
        bool _IsSelectFirstItemEvent;

        public bool IsSelectFirstItemEvent
        {
            get { return _IsSelectFirstItemEvent; }
            set { _IsSelectFirstItemEvent = value; }
        }
        
        public ComboRemoteFileList(INotifyPropertyChanged dataContext, string label)
            : base(dataContext, Name, ComboBox.TextProperty)
        {
            Label = new Label {Content = label + ":"};
            // The ComboBox is created here and used as the Entry, before any member touches _cb.
            _cb = new ComboBox();
            Entry = _cb;
            dataContext.PropertyChanged += _DataContextPropertyChanged;
        }

        /// <summary>
        /// Waveform name, 
        /// ElementB-Variable holds directory name and is connected to ElementA-Variable when switching directory.
        /// When ElementA-Variable is changed, ElementB-Events occur to update ElementA-Variable Lists.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Entries ending in "/" are directories. Choosing one reloads the list with that
            // folder's contents and then selects its first entry.
            if (e.PropertyName == Name && 0 < _cb.Items.Count && SelectedName().EndsWith("/") )
            {
                // Skips the reload when the chosen directory is already the current one, so
                // reselecting it does not loop.
                if (Waveform.CdCurrentDir.Equals(SelectedName()))
                {
                    return;
                }
                ReadFileList();
                SelectFirstItem();
            }
        }

        public void RefreshFileList()
        {
            ReadFileList(true);
        }

        /// <summary>
        /// Update waveform name list.
        /// </summary>
        public void ReadFileList(bool isRefresh=false)
        {
            if (!VisaMain.IsConnect)
            {
                return;
            }
            string parent = "";
            // The parent is taken before the items are cleared, because clearing drops the
            // selection.
            if (!isRefresh && 0 < _cb.Items.Count && SelectedName().EndsWith("/") )
            {
                parent = SelectedName();
            }
            _cb.Items.Clear();
            if (isRefresh)
            {
                // A refresh always lists from the root, whatever is selected.
                parent = "";
            }
            List<string> list = VisaMain.GetWaveformList(parent);
            foreach ( string waveformName in list )
            {
                AddItem(waveformName);
            }
        }

        /// <summary>
        /// Add item
        /// </summary>
        /// <param name="text"></param>
        public void AddItem(string text)
        {
            _cb.Items.Add(text);
        }

        /// <summary>
        /// Select item.
        /// </summary>
        /// <param name="name"></param>
        public void SelectItemByDisplayText( string name)
        {
            ComboUtil.SelectItemByDisplayText( _cb, name );
        }

        /// <summary>
        /// Get item selected name.
        /// </summary>
        /// <returns></returns>
        public string SelectedName()
        {
            // Returns "" rather than null when empty. If there are items but no selection,
            // SelectedItem is null and this throws.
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

        /// <summary>
        /// Select first item.
        /// </summary>
        public void SelectFirstItem()
        {
            if (0 < _cb.Items.Count)
            {
                // The flag is set before the index changes so that selection-change handlers can
                // tell this selection was made by code.
                IsSelectFirstItemEvent = true;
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
            // Throws when nothing is selected (SelectedIndex is -1).
            _cb.Items.RemoveAt(_cb.SelectedIndex);
            if ( 0 < _cb.Items.Count )
            {
                _cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Empty within.
        /// </summary>
        public void Clear()
        {
            _cb.Items.Clear();
        }
    }
}
