/*
 * Wraps a combo box that lists file and folder names fetched from the connected instrument through
 * VisaMain; entries ending in "/" are treated as folders. When the data context reports a change
 * to the property that matches this control's Name, and the selected entry is a folder other than
 * Waveform.CdCurrentDir, the list is reloaded for that folder and its first entry is selected.
 * RefreshFileList instead reloads from the top with an empty path. Items are plain strings, so
 * selection and lookup compare display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ComboRemoteFileList : SpecificAnalysisControl
    {
        public bool IsSelectFirstItemEvent
        {
            get { return _IsSelectFirstItemEvent; }
            set { _IsSelectFirstItemEvent = value; }
        }
        private bool _IsSelectFirstItemEvent = false;
        private ComboBox _cb = new ComboBox();

        public static readonly string Name = "ComboRemoteFileList";
        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataContext"></param>
        /// <param name="label"></param>
        public ComboRemoteFileList(INotifyPropertyChanged dataContext, string label)
            : base(dataContext, Name, ComboBox.TextProperty)
        {
            // The label text gets a trailing colon; the base class receives Name and the combo
            // box's Text property.
            Label = new Label() { Content = label + ":" };
            Entry = _cb;
            dataContext.PropertyChanged += _DataContextPropertyChanged;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != Name) return;
            if (0 == _cb.Items.Count) return;
            // Only folder entries start navigation; choosing a file leaves the list as it is.
            if (!SelectedName().EndsWith("/")) return;
            if (Waveform.CdCurrentDir.Equals(SelectedName())) return;

            // 絶対パスの場合のみフォルダをクリックで表示する
            ReadFileList(false);
            SelectFirstItem();
        }
        public void RefreshFileList()
        {
            ReadFileList(true);
        }
        public void ReadFileList(bool isRefresh = false)
        {
            // Without a connection the method returns early and keeps the current items.
            if (!VisaMain.IsConnect) return;

            string absPath = "";
            //新規にサーバから一覧を再取得する場合
            if (0 < _cb.Items.Count && null != _cb.SelectedItem)
            {
                if (SelectedName().EndsWith("/"))
                {
                    absPath = SelectedName();
                }
            }
            _cb.Items.Clear();
            // 本体サーバからファイルリスト取得
            if (isRefresh) { absPath = ""; }
            // The returned list replaces the old items completely; an empty list leaves the box
            // empty.
            List<string> list = VisaMain.GetWaveformList(absPath);
            foreach (string name in list)
            {
                AddItem(name);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public void AddItem(string text)
        {
            _cb.Items.Add(text);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        public void SelectItemByDisplayText(string name)
        {
            ComboUtil.SelectItemByDisplayText(_cb, name);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string SelectedName()
        {
            // Returns "" only when there are no items; when items exist it relies on one being
            // selected.
            if (IsEmpty)
            {
                return "";
            }
            return _cb.SelectedItem.ToString();
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="itemText"></param>
        /// <returns></returns>
        public bool HasItemText(string itemText)
        {
            // Uses item equality, so for string items the match is exact and case-sensitive.
            return _cb.Items.Contains(itemText);
        }
        public void SelectFirstItem()
        {
            if (0 < _cb.Items.Count)
            {
                // The flag is set before the index changes, so code reacting to the selection
                // already sees it as true; nothing here resets it.
                IsSelectFirstItemEvent = true;
                _cb.SelectedIndex = 0;
            }
        }
        public bool IsEmpty
        {
            get { return _cb.Items.IsEmpty; }
        }
        public void RemoveSelectedItem()
        {
            // Needs a current selection; afterwards the first remaining item, if there is one,
            // becomes selected.
            _cb.Items.RemoveAt(_cb.SelectedIndex);
            if (0 < _cb.Items.Count)
            {
                _cb.SelectedIndex = 0;
            }
        }
        public void Clear()
        {
            _cb.Items.Clear();
        }
    }
}
