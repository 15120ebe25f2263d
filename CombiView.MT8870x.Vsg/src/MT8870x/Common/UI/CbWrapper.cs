/*
 * Builds a labelled combo box on top of SpecificAnalysisControl, holding ComboBoxItem entries that
 * pair a display object with a value. The private constructor creates a label (name plus colon)
 * and a _BaseComboBox and stores them in Label and Entry. The static Create overloads can fill
 * items from a 1-D array, a 2-D array or an int range. A selection change raises
 * _BaseComboBox.PropertyChanged, which Ar2ComboBox relays as its own PropertyChanged carrying its
 * Name. Each public item and selection method casts Entry back to _BaseComboBox and delegates to
 * it, so Entry must stay the instance the constructor made.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.UI.ViewModels;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// The combo shows an item through ToString, which returns DisplayText, so the display object
    /// is what the user sees while Value is what callers read back.
    /// </summary>
    public class ComboBoxItem
    {

        public ComboBoxItem(object displayText, object value)
        {
            DisplayText = displayText;
            Value = value;
        }

        public object DisplayText{get; set;}
        public object Value{get; set;}

        public override string ToString()
        {
            // A null DisplayText makes this throw NullReferenceException.
            return DisplayText.ToString();
        }

    }

    public class Ar2ComboBox : SpecificAnalysisControl, INotifyPropertyChanged
    {
        #region for Property Changed Relay
        /// <summary>
        /// The empty delegate keeps the handler list non-null, so raising the event needs no null
        /// check even with no subscribers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void NotifyPropertyChanged(string propertyName = "")
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region ---Properties---
        /// <summary>
        /// Only the combo is enabled or disabled; the label keeps its own state.
        /// </summary>
        public bool IsEnabled
        {
            get{return ((_BaseComboBox)this.Entry).IsEnabled;}
            set{((_BaseComboBox)this.Entry).IsEnabled = value;}
        }

        /// <summary>
        /// The getter reads only the combo's visibility, while the setter moves label and combo
        /// together; Collapsed also frees their layout space.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return (((_BaseComboBox)this.Entry).Visibility == Visibility.Visible);
            }
            set
            {
                if (value)
                {
                    ((_BaseLabel)this.Label).Visibility = Visibility.Visible;
                    ((_BaseComboBox)this.Entry).Visibility = Visibility.Visible;
                }
                else
                {
                    ((_BaseLabel)this.Label).Visibility = Visibility.Collapsed;
                    ((_BaseComboBox)this.Entry).Visibility = Visibility.Collapsed;
                }
            }
        }
        #endregion
        #region ---Static Methods for generate new instance---

        public static SpecificAnalysisControl Create(string name, INotifyPropertyChanged dataContex = null)
        {
            Ar2ComboBox ar2cb = new Ar2ComboBox(name, dataContex);
            return ar2cb;
        }
        //================届いた通知を中継する================
        private void cbo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The inner combo's property name is dropped and this control's Name is sent instead,
            // so listeners can tell which selector changed.
            this.NotifyPropertyChanged(this.Name);
        }

        public static SpecificAnalysisControl Create(string name, object[,] list, INotifyPropertyChanged dataContex = null)
        {
            Ar2ComboBox ar2 = new Ar2ComboBox(name, dataContex);
            ar2.Fill(list);
            return ar2;
        }

        public static SpecificAnalysisControl Create(string name, object[] list, INotifyPropertyChanged dataContex = null)
        {
            Ar2ComboBox ar2 = new Ar2ComboBox(name, dataContex);
            ar2.Fill(list);
            return ar2;
        }

        /// <summary>
        /// Items run from fromVal to toVal inclusive, with the number as text and the int as value;
        /// for 1 and 4, cnt is 4 and the items are "1" to "4". When toVal is fromVal - 1 the list
        /// is empty, and a smaller toVal makes Enumerable.Range throw ArgumentOutOfRangeException.
        /// </summary>
        public static SpecificAnalysisControl CreateIntSelector(string labelName, int fromVal, int toVal)
        {
            int cnt = toVal - fromVal + 1;
            SpecificAnalysisControl ret = Ar2ComboBox.Create(labelName);
            foreach (int i in Enumerable.Range(fromVal, cnt))
            {
                ret.AddItem(i.ToString(), i);
            }
            return ret;
        }
        #endregion
        #region ---Constructors---
        /// <summary>
        /// Private, so instances come only from the Create methods.
        /// </summary>
        private Ar2ComboBox(string name, INotifyPropertyChanged dataContex = null)
            : base(dataContex, name, ComboBox.TextProperty)
        {
            this.Label = new _BaseLabel(name).ToControl();
            this.Entry = new _BaseComboBox().ToControl();
            _BaseComboBox cbo = (_BaseComboBox)this.Entry;
            // The relay handler is attached once, here, so every selection change in this combo
            // reaches Ar2ComboBox listeners.
            cbo.PropertyChanged += new PropertyChangedEventHandler(cbo_PropertyChanged);
            this.Name = name;
        }

        private class _BaseLabel : Label
        {
            public _BaseLabel(string name)
            {
                // For "Input" the label reads "Input:".
                this.Content = name + ":";
            }

            public Control ToControl()
            {
                return this;
            }

        }

        public class _BaseComboBox : ComboBox, INotifyPropertyChanged
        {
            #region for Property Changed Relay
            
            public event PropertyChangedEventHandler PropertyChanged = delegate { };
            private void NotifyPropertyChanged(string propertyName = "")
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
#endregion

            public _BaseComboBox()
            {
                this.SelectionChanged += new SelectionChangedEventHandler(_BaseComboBox_SelectionChanged);
            }

            void _BaseComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
            {
                // The name is built from the event source's ToString; the relay above ignores it
                // and sends its own Name.
                this.NotifyPropertyChanged(e.Source.ToString());
            }

            public void AddItem(ComboBoxItem item)
            {
                this.Items.Add(item);
            }

            /// <summary>
            /// Hides the base property and casts to ComboBoxItem, which holds because AddItem is
            /// the only way this class adds entries. With no selection it returns null.
            /// </summary>
            public new ComboBoxItem SelectedItem
            {
                get { return (ComboBoxItem)base.SelectedItem; }
                set { base.SelectedItem = value; }
            }

            /// <summary>
            /// A null name changes nothing. Otherwise, when nothing is selected, index 0 is
            /// selected first, so a name with no match leaves the first item selected. The match
            /// ignores case, so "port 2" selects "Port 2".
            /// </summary>
            public void SelectItemByDisplayText(string name)
            {
                if (name == null)
                {
                    return;
                }
                int idx = 0;
                if (-1 == this.SelectedIndex)
                {
                    this.SelectedIndex = idx;
                }
                foreach (ComboBoxItem item in this.Items)
                {
                    if (name.ToUpper().Equals(item.DisplayText.ToString().ToUpper()))
                    {
                        this.SelectedIndex = idx;
                        break;
                    }
                    idx++;
                }
            }

            /// <summary>
            /// Matching uses Value.Equals, so types must agree: for values added as int by
            /// CreateIntSelector, passing the string "3" finds nothing while the int 3 does.
            /// </summary>
            public void SelectItemByValue(object value)
            {
                if (value == null)
                {
                    return;
                }
                int idx = 0;
                if (-1 == this.SelectedIndex)
                {
                    this.SelectedIndex = idx;
                }
                foreach (ComboBoxItem item in this.Items)
                {
                    if (item.Value.Equals(value))
                    {
                        this.SelectedIndex = idx;
                        break;
                    }
                    idx++;
                }
            }

            public void Clear()
            {
                this.Items.Clear();
            }
            /// <summary>
            /// The loop body runs at most once: it selects index 0 if any item exists, and does
            /// nothing on an empty list.
            /// </summary>
            public void SelectFirstItem()
            {
                int idx = 0;
                foreach (ComboBoxItem item in this.Items)
                {
                    this.SelectedIndex = idx;
                    break;
                }
            }

            public override string ToString()
            {
                // Gives the display texts joined by commas with a trailing comma, for example
                // "Port 1,Port 2,".
                string result = "";
                foreach (ComboBoxItem item in this.Items)
                {
                    result += item.DisplayText + ",";
                }
                return result;
            }

            public Control ToControl()
            {
                return this;
            }
        }
        #endregion
        #region ---Public Methods---
        //================Ar2ComboBoxの固有メンバ名================
        public string Name { get; set; }
        //================Item操作系================
        public void AddItem(string displayText, object value)
        {
            ComboBoxItem item = new ComboBoxItem(displayText, value);
            ((_BaseComboBox)this.Entry).AddItem(item);
        }

        public void AddItem(ComboBoxItem item)
        {
            ((_BaseComboBox)this.Entry).AddItem(item);
        }

        public void AddItem(string displayText)
        {
            // The text doubles as the value, so SelectItemByValue with the same string finds this
            // item.
            ComboBoxItem item = new ComboBoxItem(displayText, displayText);
            ((_BaseComboBox)this.Entry).AddItem(item);
        }

        /// <summary>
        /// Each row gives column 0 as text and column 1 as value, both turned to strings; later
        /// columns are ignored. Rows {"On",1} and {"Off",0} give the values "1" and "0", not ints.
        /// </summary>
        public void Fill(object[,] list)
        {
            for (int k = 0; k <= list.GetUpperBound(0); k++)
            {
                this.AddItem(list[k,0].ToString(), list[k,1].ToString());
            }
        }

        public void Fill(object[] list)
        {
            // Each element's ToString becomes both text and value.
            foreach (object item in list)
            {
                this.AddItem(item.ToString());
            }
        }

        public void AddItems(List<string> list)
        {
            foreach (string item in list)
            {
                this.AddItem(item);
            }
        }

        //================単純操作系================
        public string SelectedName()
        {
            _BaseComboBox comboBox = (_BaseComboBox)this.Entry;
            // An empty list yields "" instead of reading a selection.
            if (comboBox.Items.Count == 0)
            {
                return "";
            }
            return comboBox.SelectedItem.DisplayText.ToString();
        }

        public object SelectedValue()
        {
            return ((_BaseComboBox)this.Entry).SelectedItem.Value;
        }

        //================選択系================
        public void SelectItemByDisplayText(string displayText)
        {
            ((_BaseComboBox)this.Entry).SelectItemByDisplayText(displayText);
        }

        public void SelectItemByValue(object value)
        {
            /*
                valueが値だけで表記できないenumなどのときに用いること
            */
            ((_BaseComboBox)this.Entry).SelectItemByValue(value);
        }

        public void SelectFirstItem()
        {
            ((_BaseComboBox)this.Entry).SelectFirstItem();
        }

        public void Clear()
        {
            ((_BaseComboBox)this.Entry).Clear();
        }
        #endregion
    }

}
