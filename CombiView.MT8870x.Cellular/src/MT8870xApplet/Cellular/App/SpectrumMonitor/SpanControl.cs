/*
 * Builds a labelled combo box of nine fixed span values, bound by the base class to the data
 * context's Span through the box text. Callers select an entry by its text or read the selected
 * text back.
 */
using System;
using System.ComponentModel;
using visa32cs;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.SpectrumMonitor
{
    /// <summary>
    /// スパンの選択肢を作る
    /// </summary>
    internal class SpanControl : SpecificAnalysisControl
    {
        ComboBox _cb;
        public SpanControl(INotifyPropertyChanged dataContext)
            : base(dataContext, @"Span", ComboBox.TextProperty)
        {

            this.Label = new Label() { Content = "Span:" };
            _cb = new ComboBox();
            string[] itemStrings = { "200MHz", "160MHz", "100MHz", "50MHz", "25MHz", "10MHz", "5MHz", "2.5MHz", "1MHz" };
            foreach (string item in itemStrings)
            {
                _cb.Items.Add(item);
            }

            this.Entry = _cb;
        }

        public void SelectItemByDisplayText(string name)
        {
            int count = 0;
            // Index 0, 200MHz, is the fallback for unknown names; matching ignores case, e.g.
            // "10mhz" selects index 5.
            _cb.SelectedIndex = 0;
            foreach (object obj in _cb.Items)
            {
                if (name.ToUpper().Equals(obj.ToString().ToUpper()))
                {
                    _cb.SelectedIndex = count;
                    return;
                }
                ++count;
            }
        }

        public String SelectedName()
        {
            // With no selection, SelectedItem is null and ToString throws.
            return _cb.SelectedItem.ToString();
        }

    }
}
