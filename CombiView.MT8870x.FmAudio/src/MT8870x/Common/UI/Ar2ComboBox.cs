/*
 * Wraps a WPF ComboBox and its caption label as a SpecificAnalysisControl, so a panel can host a
 * selection list without WPF code. Rows are ComboBoxItem pairs of display text and value, added
 * one at a time or in bulk from arrays and lists. The inner _BaseComboBox raises PropertyChanged
 * on every selection change, and the outer control re-raises it under its own Name. Selection can
 * be set by display text (ignoring case), by value, or to the first row, and read back as text or
 * value.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Rendalor.SELNOVAN.CombiView.UI;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Collections.Generic;
    using System.Linq;


    public class ComboBoxItem {
        public ComboBoxItem(object displayText, object value) {
            this.DisplayText = displayText;
            this.Value = value;
        }
        // コンボボックスに表示される文字列
        public object DisplayText { get; set; }
        // DisplayTextに対する値
        public object Value { get; set; }

        public override string ToString() {
            // For a plain object item with no template, WPF displays its ToString text, so each
            // row shows DisplayText. A null DisplayText would throw here.
            return DisplayText.ToString();
        }
    }

    /// <summary>
    /// MIMOに挿入可能なコンボボックスクラス
    /// このクラスはSpecificAnalysisControlから継承して簡単にMIMOに挿入できるようにしたもの
    /// For the inspection of combo box
    /// The developper don't need to use WPF.
    /// </summary>
    /// <param name="name">コントロールの名称</param>
    /// <param name="dataContex">コントロールの値がバインドされているクラス(MIMO専用クラス)</param>
    /// <param name="values">行表示名称リスト</param>
    /// <param name="propName">コントロールの値がバインドされているプロパティ(MIMO専用プロパティ)</param>
    public class Ar2ComboBox : SpecificAnalysisControl, INotifyPropertyChanged {

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string propertyName = "") {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Enables or disables only the combo box; the label keeps its own state.
        /// </summary>
        public bool IsEnabled {
            get { return ((_BaseComboBox)this.Entry).IsEnabled; }
            set { ((_BaseComboBox)this.Entry).IsEnabled = value; }
        }
        /// <summary>
        /// Reads visibility from the combo box alone, but the setter switches label and box
        /// together. Hidden keeps their layout space reserved, unlike Collapsed.
        /// </summary>
        public bool IsVisible {
            get { return (((_BaseComboBox)this.Entry).Visibility == Visibility.Visible); }
            set {
                if (value) {
                    ((_BaseLabel)this.Label).Visibility = System.Windows.Visibility.Visible;
                    ((_BaseComboBox)this.Entry).Visibility = System.Windows.Visibility.Visible;
                } else {
                    ((_BaseLabel)this.Label).Visibility = System.Windows.Visibility.Hidden;
                    ((_BaseComboBox)this.Entry).Visibility = System.Windows.Visibility.Hidden;
                }
            }
        }

        private class _BaseLabel : Label {

            /// <summary>
            /// Overrides the base Label class.
            /// </summary>
            public _BaseLabel(string name) {
                // A caption "Mode" is shown as "Mode:".
                this.Content = name + ":";
            }

            /// <summary>
            /// Returns itself typed as Control so it can be stored in the base class's Label slot.
            /// </summary>
            public Control ToControl() {
                return this;
            }
        }

        public class _BaseComboBox : ComboBox, INotifyPropertyChanged {
            public event PropertyChangedEventHandler PropertyChanged;
            private void NotifyPropertyChanged(string propertyName = "") {
                if (this.PropertyChanged != null)
                    this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }


            /// <summary>
            /// Subscribes to its own selection changes so they can be surfaced as PropertyChanged
            /// to the outer control.
            /// </summary>
            public _BaseComboBox() {
                this.SelectionChanged += new SelectionChangedEventHandler(_BaseComboBox_SelectionChanged);
            }

            void _BaseComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e) {
                // The property name passed is e.Source's ToString text. For this box that is the
                // comma-joined item list from the override below. The outer handler ignores it and
                // substitutes its own Name.
                NotifyPropertyChanged(e.Source.ToString());
            }

            public void AddItem(ComboBoxItem item) {
                this.Items.Add(item);
            }

            public new ComboBoxItem SelectedItem {
                // The cast assumes every row is a ComboBoxItem, which holds for rows added through
                // the AddItem methods in this file.
                get { return (ComboBoxItem)base.SelectedItem; }
                set { base.SelectedItem = value; }
            }

            public void SelectItemByDisplayText(string name) {
                // A null name leaves the selection untouched.
                if (name == null) return;
                int index = 0;
                // With nothing selected, row 0 is selected first. A name that matches no row
                // therefore still leaves the first row selected rather than none.
                if (this.SelectedIndex == -1) {
                    this.SelectedIndex = index;
                }

                foreach (ComboBoxItem item in this.Items) {
                    // Matching upper-cases both sides and takes the first hit, e.g. rows
                    // "Off","On" and name "on" select index 1.
                    if (name.ToUpper().Equals(item.DisplayText.ToString().ToUpper())) {
                        this.SelectedIndex = index;
                        return;
                    }
                    index++;
                }
            }

            public void SelectItemByValue(object value) {
                if (value == null) return;
                int index = 0;
                // As in SelectItemByDisplayText, no match still leaves row 0 selected when nothing
                // was selected before.
                if (this.SelectedIndex == -1) {
                    this.SelectedIndex = index;
                }

                foreach (ComboBoxItem item in this.Items) {
                    // Equals is type-sensitive: a boxed int 1 does not equal the string "1". Rows
                    // built by Fill store their values as strings.
                    if (item.Value.Equals(value)) {
                        this.SelectedIndex = index;
                        return;
                    }
                    index++;
                }
            }

            public void Clear() {
                this.Items.Clear();
            }
            public void SelectFirstItem() {
                // The loop runs at most once. It selects row 0 when there is at least one row and
                // does nothing on an empty list.
                int index = 0;
                foreach (var item in this.Items) {
                    ComboBoxItem cbitem = (ComboBoxItem)item;
                    this.SelectedIndex = index;
                    break;
                }
            }

            public Control ToControl() {
                return this;
            }

            public override string ToString() {
                // Joins every display text with a trailing comma, e.g. rows "A","B" give "A,B,".
                string str = "";
                foreach (ComboBoxItem item in this.Items) {
                    str += item.DisplayText.ToString() + ",";
                }
                return str;
            }
        }


        public static SpecificAnalysisControl Create(string name, INotifyPropertyChanged dataContex = null) {
            Ar2ComboBox ret = new Ar2ComboBox(name, dataContex);
            return ret;
        }
        /// <summary>
        /// Relays the inner box's change under this control's Name, whatever property name the
        /// inner event carried.
        /// </summary>
        private void cbo_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            this.NotifyPropertyChanged(this.Name);
        }

        public static SpecificAnalysisControl Create(string name, object[,] list, INotifyPropertyChanged dataContex = null) {
            Ar2ComboBox ret = new Ar2ComboBox(name, dataContex);
            ret.Fill(list);
            return ret;
        }
        public static SpecificAnalysisControl Create(string name, object[] list, INotifyPropertyChanged dataContex = null) {
            Ar2ComboBox ret = new Ar2ComboBox(name, dataContex);
            ret.Fill(list);
            return ret;
        }
        public static SpecificAnalysisControl CreateIntSelector(string labelName, int fromVal, int toVal) {
            // Inclusive count: 3..5 gives 3, producing rows "3","4","5" with int values. toVal =
            // fromVal-1 gives no rows, and a smaller toVal makes Enumerable.Range throw
            // ArgumentOutOfRangeException.
            var count = toVal - fromVal + 1;
            SpecificAnalysisControl ret = Ar2ComboBox.Create(labelName);
            foreach (int num in Enumerable.Range(fromVal, count)) {
                ret.AddItem(num.ToString(), num);
            }
            return ret;
        }

        /// <summary>
        /// Passes ComboBox.TextProperty, the dependency property holding the box's displayed text,
        /// to the base together with the data context and name.
        /// </summary>
        private Ar2ComboBox(string name, INotifyPropertyChanged dataContex = null)
            : base(dataContex, name, ComboBox.TextProperty) {
            // Built-in GUI parts are used for construction
            // コンストラクター内で他のメソッドのコールを行わない

            this.Label = new _BaseLabel(name).ToControl();
            this.Entry = new _BaseComboBox().ToControl();
            _BaseComboBox cb = ((_BaseComboBox)this.Entry);
            // Wires the inner selection notifications to the relay before Name is set. Name is
            // only read when a notification arrives.
            cb.PropertyChanged += new PropertyChangedEventHandler(cbo_PropertyChanged);

            this.Name = name;
        }
        public string Name { get; set; }

        /// <summary>
        /// コンボボックスのアイテム追加
        /// </summary>
        /// <param name="displayText"></param>
        /// <param name="value"></param>
        public void AddItem(string displayText, object value) {
            ComboBoxItem item = new ComboBoxItem(displayText, value);
            ((_BaseComboBox)this.Entry).AddItem(item);
        }

        /// <summary>
        /// コンボボックスのアイテム追加
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(ComboBoxItem item) {            
            ((_BaseComboBox)this.Entry).AddItem(item);
        }

        public void AddItem(string displayText) {
            // The text doubles as the value, so SelectItemByValue must be given the same string.
            ComboBoxItem item = new ComboBoxItem(displayText, displayText);
            ((_BaseComboBox)this.Entry).AddItem(item);
        }

        /// <summary>
        /// 複数データを一括追加する(2次元配列で)
        /// </summary>
        /// <param name="list"></param>
        public void Fill(object[,] list) {
            // GetUpperBound(0) is inclusive, so every row is read. Column 0 becomes the text and
            // column 1 the value, and both become strings, e.g. {{"Low",1},{"High",2}} stores
            // values "1" and "2". Columns beyond 1 are ignored.
            for (int i = 0; i <= list.GetUpperBound(0); i++) {
                this.AddItem(list[i, 0].ToString(), list[i, 1].ToString());
            }
        }

        /// <summary>
        /// 複数データを一括追加する(1次元配列で表示名と値は表示名で統一される)
        /// </summary>
        /// <param name="list"></param>
        public void Fill(object[] list) {
            // Text and value are both the element's ToString result. A null element throws.
            foreach (object item in list) {
                this.AddItem(item.ToString());
            }
        }

        public void AddItems(List<string> list) {
            foreach (string item in list) {
                this.AddItem(item);
            }
        }

        /// <summary>
        /// 選択されている行文字列を取得
        /// </summary>
        /// <returns></returns>
        public string SelectedName() {
            _BaseComboBox c = ((_BaseComboBox)this.Entry);
            // Returns "" on an empty list or no selection instead of failing.
            if (c.Items.Count == 0 || c.SelectedItem == null) {
                return "";
            }
            return c.SelectedItem.DisplayText.ToString();
        }
        /// <summary>
        /// 選択されているアイテムの値を取得
        /// </summary>
        /// <returns></returns>
        public object SelectedValue() {
            // Unlike SelectedName there is no empty check: with no selected row, SelectedItem is
            // null and reading Value throws. Call only after a row is selected.
            return ((_BaseComboBox)this.Entry).SelectedItem.Value;
        }

        /// <summary>
        /// コンボボックスに表示された文字列にてタイテムを選択する
        /// </summary>
        /// <param name="displayText"></param>
        public void SelectItemByDisplayText(string displayText) {
            ((_BaseComboBox)this.Entry).SelectItemByDisplayText(displayText);
        }

        /// <summary>
        /// アイテムの値にてアイテムを選択する
        /// </summary>
        /// <param name="value"></param>
        public void SelectItemByValue(object value) {
            ((_BaseComboBox)this.Entry).SelectItemByValue(value);
        }
        /// <summary>
        /// 先頭の行を選択する
        /// </summary>
        public void SelectFirstItem() {
            ((_BaseComboBox)this.Entry).SelectFirstItem();
        }
        /// <summary>
        /// 行を全て削除する
        /// </summary>
        public void Clear() {
            ((_BaseComboBox)this.Entry).Clear();
        }
    }
}
