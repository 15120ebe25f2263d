/*
 * Builds a labeled text-entry control whose instances come only from Create, since the constructor
 * is private. The inner text box holds back change notifications until an edit is committed by
 * Return or by losing focus. The outer control relays each committed edit as its own
 * PropertyChanged, using its Name as the property name. Text, IsEnabled and IsVisible forward to
 * the inner label and text box.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using System;
    using System.Windows.Controls;
    using System.ComponentModel;
    using System.Windows.Input;

    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

    public class Ar2TextBox: SpecificAnalysisControl, INotifyPropertyChanged
    {
        // プロパティ変更通知イベント
        public event PropertyChangedEventHandler PropertyChanged;

        // プロパティ変更を通知
        private void NotifyPropertyChanged(string propertyName = "")
        {
            // プロパティ変更イベントを発行する
            if( null != PropertyChanged )
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        // プロパティ
        public bool IsEnabled
        {
            set
            {
                Entry.IsEnabled = value;
            }
            get
            {
                return Entry.IsEnabled;
            }
        }

        public bool IsVisible
        {
            set
            {
                // Hidden keeps the label and text box in the layout, so surrounding controls do
                // not shift when the pair is hidden.
                if (value)
                {
                    Label.Visibility = System.Windows.Visibility.Visible;
                    Entry.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    Label.Visibility = System.Windows.Visibility.Hidden;
                    Entry.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            get
            {
                // Only the text box is checked, so the result reflects the label's state only when
                // both were set through this property.
                return Entry.Visibility == System.Windows.Visibility.Visible;
            }
        }
        /// <summary>
        /// インスタンスを作成して返します。
        /// </summary>
        public static SpecificAnalysisControl Create(string name, INotifyPropertyChanged dataContex = null)
        {
            var c = new Ar2TextBox(name, dataContex);
            return c;
        }
        /// <summary>
        /// 内部クラスのイベントの変更を親に通知します。
        /// </summary>
        void cbo_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The sender's own property name is dropped, and listeners always receive this
            // control's Name.
            NotifyPropertyChanged(this.Name);
        }
        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="name"></param>
        private Ar2TextBox(string name, INotifyPropertyChanged dataContex = null)
            : base(dataContex, name, ComboBox.TextProperty)
        {
            // The label shows the name with a colon appended, for example "Span" becomes "Span:".
            Label = new _BaseLabel(name).ToControl();
            Entry = new _BaseTextBox().ToControl();
            _BaseTextBox k = (_BaseTextBox)Entry;
            // The subscription is made before Name is assigned, which is harmless because Name is
            // read only when an event fires.
            k.PropertyChanged += cbo_PropertyChanged;
            Name = name;
        }

        public string Name { get; set; }

        private class _BaseLabel : System.Windows.Controls.Label
        {
            /// <summary>
            /// ラベルのコンストラクター
            /// </summary>
            /// <param name="name"></param>
            public _BaseLabel(string name)
            {
                Content = name + ":";
            }
            /// <summary>
            /// WPFコントロールへ変換します。
            /// </summary>
            /// <returns></returns>
            public System.Windows.Controls.Control ToControl()
            {
                return this;
            }
        }
        /// <summary>
        /// A text box that reports a change only after the user commits an edit.
        /// </summary>
        public class _BaseTextBox : System.Windows.Controls.TextBox , INotifyPropertyChanged
        {
            // プロパティ変更通知イベント
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// True while there is uncommitted input; cleared after each notification so one edit
            /// is reported once.
            /// </summary>
            bool isWaitSend;
            // プロパティ変更を通知
            private void NotifyPropertyChanged(string propertyName = "")
            {
                // プロパティ変更イベントを発行する
                if( null != PropertyChanged )
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public _BaseTextBox()
            {
                try
                {
                    this.LostFocus += new System.Windows.RoutedEventHandler(_BaseTextBox_LostFocus);
                    this.PreviewKeyUp += new System.Windows.Input.KeyEventHandler(_BaseTextBox_PreviewKeyUp);
                }
                catch (System.Exception)
                {
                }
            }

            void _BaseTextBox_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
            {
                // Typing "5" sets the flag, and a following Return sends once and clears it. A
                // Return with nothing pending falls to the else branch and only sets the flag, so
                // the next Return sends.
                if(!e.IsRepeat && e.Key == Key.Return && isWaitSend)
                {
                    NotifyPropertyChanged(Name);
                    isWaitSend = false;
                }
                else 
                {
                    // Every other key-up marks the text as pending, including navigation keys and
                    // held-down repeats.
                    isWaitSend = true;
                }
            }

            void _BaseTextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
            {
                // Leaving the field commits pending input, so an edit that was never confirmed
                // with Return is still reported.
                if (isWaitSend)
                {
                    NotifyPropertyChanged(Name);
                    isWaitSend = false;
                }
            }

            public System.Windows.Controls.Control ToControl()
            {
                return this;
            }

            /// <summary>
            /// Returns the entered text, so code that formats the control as a string gets its
            /// content.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        public string Text
        {
            // Assigning text in code does not raise PropertyChanged, since notifications come only
            // from key-up and focus-loss handling.
            set
            {
                ((_BaseTextBox)Entry).Text = value;
            }
            get
            {
                var r = ((_BaseTextBox)Entry).Text;
                return r;
            }
        }
    }
}
