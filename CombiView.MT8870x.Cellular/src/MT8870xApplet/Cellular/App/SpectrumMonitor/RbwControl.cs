/*
 * Builds the RBW combo box for the spectrum monitor. The box's choices depend on the data
 * context's Span property, and the list is rebuilt whenever a PropertyChanged for Span arrives.
 * Each rebuild also selects a default entry and, when a panel is attached, sets that panel's power
 * measurement bandwidth from the span.
 */
using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.SpectrumMonitor
{
    class RbwControl : SpecificAnalysisControl
    {
        ComboBox _cb;
        PanelSpectrumMonitor _PanelSpectrumMonitor;

        public PanelSpectrumMonitor PanelSpectrumMonitor { set { _PanelSpectrumMonitor = value; } }
        Dictionary<string, string[]> _rbwTable;
        Dictionary<string, string> _defaultTable;

        /// <summary>
        /// The base control binds the combo box's Text to the data context's RBW property. The list
        /// is built once in the constructor and then on every Span change.
        /// </summary>
        public RbwControl(INotifyPropertyChanged dataContext) :
            base(dataContext, "RBW", ComboBox.TextProperty)
        {
            Label = new Label() { Content = "RBW:" };
            _cb = new ComboBox();
            Entry = _cb;
            _ConstructRBWList(dataContext);
            dataContext.PropertyChanged += new PropertyChangedEventHandler(_DataContextPropertyChanged);
        }
        private void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Span")
            {
                _ConstructRBWList(sender);
            }
        }

        /// <summary>
        /// The span text is upper-cased and used as a key into both tables. An unknown span falls
        /// back to the key 25MHZ.
        /// </summary>
        private void _ConstructRBWList(object sender)
        {
            _cb.Items.Clear();
            string span = GetPropertyValue(sender, "Span");
            span = span.ToUpper();
            if (!_rbwTable.ContainsKey(span))
            {
                span = "25MHZ";
            }

            string[] spanRBW = _rbwTable[span.ToUpper()];
            foreach (string value in spanRBW)
            {
                _cb.Items.Add(value);
            }
            
            // The default entry is looked up with the same key that chose the list, so both tables
            // must hold every span key.
            this.SelectItemByDisplayText(
                _defaultTable[span]);

            if (_PanelSpectrumMonitor == null)
            {
                return;
            }

            // The bandwidth comes from the span text with MHZ removed; for example, 10MHZ gives
            // 10.0. Nothing is set while no panel is attached.
            _PanelSpectrumMonitor.PowerMeasurementBw = double.Parse(span.ToUpper().Replace("MHZ", ""));
        }

        /// <summary>
        /// Selects index 0 first, so a name with no case-insensitive match leaves the first entry
        /// selected.
        /// </summary>
        public void SelectItemByDisplayText(string name)
        {
            int index = 0;
            this._cb.SelectedIndex = index;
            foreach (object item in this._cb.Items)
            {
                if (name.ToUpper().Equals(item.ToString().ToUpper()))
                {
                    this._cb.SelectedIndex = index;
                    return;
                }
                index++;
            }
        }

        public string SelectedName()
        {
            return this._cb.SelectedItem.ToString();
        }

        static string GetPropertyValue(object sender, string propertyName)
        {
            // Reads the named property by reflection and returns null when its value is not a
            // string.
            return sender.GetType().GetProperty(propertyName).GetValue(sender, null) as string;
        }

    }
}
