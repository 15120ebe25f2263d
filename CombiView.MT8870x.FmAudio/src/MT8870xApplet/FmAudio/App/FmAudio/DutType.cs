/*
 * Provides the DUT Type selector, a labelled combo box bound through the base class to
 * ComboBox.TextProperty, together with string and enum helpers for On/Off values.
 */
using System.ComponentModel;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    public class DutType : SpecificAnalysisControl
    {
        public static readonly string Name = "DutType";
        private ComboBox _cb = new ComboBox();

        public DutType(INotifyPropertyChanged dataContext, string label = "DUT Type") : base(dataContext, Name, ComboBox.TextProperty)
        {
            Label = new Label { Content = label + ":" };
            Entry = _cb;
        }

        public void FillItems(bool optionAlive)
        {
            // Items are appended and never cleared here, so the two FM choices appear only when
            // the option is present.
            if (optionAlive)
            {
                foreach (string s in new[] { "FM Transmitter", "FM Receiver" })
                    _cb.Items.Add(s);
            }
            // With no items the box stays disabled.
            _cb.IsEnabled = (0 == _cb.Items.Count) ? false : true;
            _cb.SelectedIndex = 0;
        }

        public string SelectedValue()
        {
            // Returns an empty string when there are no items; otherwise it returns the text of
            // the selected entry.
            if (1 > _cb.Items.Count) return "";
            return _cb.Items[_cb.SelectedIndex].ToString();
        }

        public void SelectFirstItem()
        {
            // Setting 1 and then 0 turns selecting the first item into a real selection change
            // even when it was already selected, so selection listeners run. This needs at least
            // two items.
            if (1 < _cb.Items.Count)
            {
                _cb.SelectedIndex = 1;
                _cb.SelectedIndex = 0;
            }
        }

        public void SelectByDisplayText(string text)
        {
            UiUtil.SelectByDisplayText(_cb, text);
        }
    }
}

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public static class OnOffEx
    {
        public static OnOffSelector ToOnOff(this string s)
        {
            string ts = s.ToUpper();
            // Comparison is on the upper-cased text, so "on" and "On" both map to On. Any other
            // text, including an empty string, gives Off.
            if (ts.Equals("ON")) return OnOffSelector.On;
            else return OnOffSelector.Off;
        }

        public static bool IsOn(this OnOffSelector value)
        {
            return (OnOffSelector.On == value) ? true : false;
        }

    }
}
