/*
 * Fills a labelled combo box with waveform file names read from the instrument through VisaMain.
 * Entries ending in "/" act as directories: when the data context raises PropertyChanged for this
 * control's Name while such an entry is selected, the list is reloaded from that directory and the
 * first entry is selected, unless it equals Waveform.CdCurrentDir. RefreshFileList reloads from an
 * empty path instead.
 */
using System;
using System.Windows.Controls;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Core.UI.Mt8870xYoke;
using ModelView;
using System.ComponentModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboRemoteFileList : SpecificAnalysisControl
    {
        public static readonly string Name = "ComboRemoteFileList";

        bool _IsSelectFirstItemEvent = false;
        public bool IsSelectFirstItemEvent { get { return _IsSelectFirstItemEvent; } set { _IsSelectFirstItemEvent = value; } }

        ComboBox _cb = new ComboBox();
        public ComboRemoteFileList(INotifyPropertyChanged dataContext, string label)
			: base(dataContext, Name, ComboBox.TextProperty)
        {
			this.Label = new Label() { Content = label + ":" };
            this.Entry = _cb;
			dataContext.PropertyChanged += new PropertyChangedEventHandler(_DataContextPropertyChanged);
		}

        private void _DataContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
			if (e.PropertyName == Name)
			{
				// Only directory entries trigger a reload; selecting a plain file name does
				// nothing here.
				if (0 < _cb.Items.Count && SelectedName().EndsWith("/"))
				{
                    if (Waveform.CdCurrentDir.Equals(SelectedName()))
                        return;
                    
					ReadFileList(false);
					SelectFirstItem();
				}
			}
        }
        public void RefreshFileList()
        {
			ReadFileList(true);
        }
        public void ReadFileList(bool isRefresh = false)
        {
			// Without a connection the existing items are kept unchanged.
			if (VisaMain.IsConnect == false)
				return;

			string currentDir ="";
            // The directory must be captured before Clear, because clearing drops the selection;
            // for example, with "sub/" selected the next call asks for the list of "sub/".
            if (0 < _cb.Items.Count && _cb.SelectedItem != null && SelectedName().EndsWith("/"))
            {
                currentDir = SelectedName();
            }

            _cb.Items.Clear();

			// A refresh ignores the selected directory and asks for an empty path.
			if (isRefresh)
			    currentDir = "";

			List<string> list = VisaMain.GetWaveformList(currentDir);
			foreach (string wName in list)
			{
                AddItem(wName);
			}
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
            if (this.IsEmpty)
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
                // The flag is raised before the index changes so selection handlers already see it
                // as true; nothing in this class resets it.
                IsSelectFirstItemEvent = true;
				_cb.SelectedIndex = 0;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return _cb.Items.IsEmpty ;
            }
        }

        public void RemoveSelectedItem()
        {
            // After removal the first remaining item, if any, becomes the selection.
            _cb.Items.RemoveAt(_cb.SelectedIndex);
            if (0 < _cb.Items.Count)
                _cb.SelectedIndex = 0;
        }
        public void Clear()
        {
            _cb.Items.Clear();
        }
    }
}
