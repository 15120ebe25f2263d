/*
 * Fills a labelled ComboBox with waveform file names read from the connected instrument through
 * VisaMain, and lets the user walk into directories. Entries ending in "/" are treated as
 * directories. When the data context reports a change under this control's name and a directory is
 * selected, the list is reloaded from that directory and its first entry is selected. A refresh
 * always reads the top level, and no read is made while VisaMain reports no connection.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboRemoteFileList : SpecificAnalysisControl
    {
        public static readonly string Name = "ComboRemoteFileList";

        #region event

        /// <summary>
        /// Set to true just before SelectFirstItem changes the index, so code reacting to the
        /// selection can tell that this change came from the program.
        /// </summary>
        private bool _IsSelectFirstItemEvent = false;
        public bool IsSelectFirstItemEvent
        {
            get { return _IsSelectFirstItemEvent; }
            set { _IsSelectFirstItemEvent = value; }
        }

        #endregion // event

        private ComboBox _cb = new ComboBox();

        public ComboRemoteFileList(INotifyPropertyChanged dataContext, string label)
            : base(dataContext, Name, ComboBox.TextProperty)
        {
            this.Label = new Label() { Content = label + ":" };
            this.Entry = _cb;

            dataContext.PropertyChanged += _DataContextPropertyChanged;
        }

        /// <summary>
        /// Reacts only to the change named after this control, and only when the selection is a
        /// directory. For example, selecting "sub/" reloads the list with the contents of "sub/"
        /// and selects its first entry. A selection equal to Waveform.CdCurrentDir causes no
        /// reload.
        /// </summary>
        private void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Name
                && 0 < this._cb.Items.Count
                && this.SelectedName().EndsWith("/"))
            {
                if (Waveform.CdCurrentDir.Equals(this.SelectedName()))
                {
                    return;
                }
                else
                {
                    this.ReadFileList(false);
                    this.SelectFirstItem();
                }
            }
        }
        
        public void RefreshFileList()
        {
            this.ReadFileList(true);
        }

        /// <summary>
        /// The directory is read from the selection before Items.Clear, because clearing removes
        /// the selected item. With isRefresh the directory is forced to "", so the top-level list
        /// is read no matter what is selected.
        /// </summary>
        public void ReadFileList(bool isRefresh = false)
        {
            // Returns without touching the current items when there is no connection.
            if (!VisaMain.IsConnect)
            {
                return;
            }

            string dir = "";

            if (0 < this._cb.Items.Count
                && this._cb.SelectedItem != null
                && this.SelectedName().EndsWith("/"))
            {
                dir = this.SelectedName();
            }

            this._cb.Items.Clear();

            if (isRefresh)
            {
                dir = "";
            }

            List<string> list = VisaMain.GetWaveformList(dir);

            foreach (string filename in list)
            {
                this.AddItem(filename);
            }
        }

        public void AddItem(string text)
        {
            this._cb.Items.Add(text);
        }

        public void SelectItemByDisplayText(string name)
        {
            ComboUtil.SelectItemByDisplayText(_cb, name);
        }

        public string SelectedName()
        {
            if (this.IsEmpty)
            {
                return "";
            }

            return this._cb.SelectedItem.ToString();
        }

        public bool HasItemText(string itemText)
        {
            return _cb.Items.Contains(itemText);
        }
        
        public void SelectFirstItem()
        {
            if (0 < this._cb.Items.Count)
            {
                IsSelectFirstItemEvent = true;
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

        public void RemoveSelectedItem()
        {
            this._cb.Items.RemoveAt(this._cb.SelectedIndex);

            if (0 < this._cb.Items.Count)
            {
                this._cb.SelectedIndex = 0;
            }
        }

        public void Clear()
        {
            this._cb.Items.Clear();
        }
    }
}
