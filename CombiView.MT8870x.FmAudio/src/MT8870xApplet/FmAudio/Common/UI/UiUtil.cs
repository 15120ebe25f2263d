/*
 * Provides helpers that build the FM audio combo-box selectors, each filled with pairs of display
 * text and value with an initial item selected. It also maps port keys to display names, finds
 * combo entries by text, and provides a range check. ToneNumberSelector wraps its own combo box of
 * tone numbers 1 to 8.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

using Rendalor.SELNOVAN.CombiView.UI;
using System.Windows;

using System.ComponentModel;
using System.Windows.Controls.Primitives;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI
{
    class UiUtil
    {
        /// <summary>
        /// Keys are upper case, and GetPortName upper-cases its input before the lookup so it
        /// matches these keys.
        /// </summary>
        static Dictionary<string, string> _PortTable = new Dictionary<string, string> { { "INPUT", "Input" },
                                                                                        { "OUTPUT", "Output" }
                                                                                      };

        public static string GetPortName(string portKey)
        {
            // A null key throws here. For example, "output" becomes "OUTPUT" and maps to "Output",
            // while any unknown key yields "***".
            string key = portKey.ToUpper();
            if (_PortTable.ContainsKey(key))
            {
                return _PortTable[key];
            }
            return "***";
        }

        public static ComboBox GetPortList()
        {
            var cb = new ComboBox();
            // These are the same display names GetPortName can return, including the "***"
            // fallback, so any name it produces can be found in this list.
            string[] items = { "Input", "Output", "***" };
            foreach (var item in items)
            {
                cb.Items.Add(item);
            }
            cb.SelectedIndex = 0;
            // The list starts disabled with "Input" selected, so it displays a port rather than
            // offering a choice.
            cb.IsEnabled = false;
            return cb;
        }

        static public void SelectByDisplayText(ComboBox cb, string text)
        {
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // The comparison ignores case and stops at the first match. If nothing matches,
                // the current selection is left unchanged.
                if (cb.Items[i].ToString().ToUpper().Equals(text.ToUpper()))
                {
                    cb.SelectedIndex = i;
                    break;
                }
            }
        }

        static public string SelectValue(ComboBox cb)
        {
            // This requires a selected item, because a null SelectedItem throws here.
            return cb.SelectedItem.ToString();
        }

        //High-pass Filter
        internal static SpecificAnalysisControl CreateHighPassFilter()
        {
            SpecificAnalysisControl fc = Ar2ComboBox.Create("High-pass Filter", null);
            ExSpecificAnalysisControl.Fill(fc, new Object[,]{
                { "Off",      "OFF"},
                { "20Hz",     "HPF20"},
                { "100Hz",     "HPF100"},
                { "300Hz",     "HPF300"},
                { "400Hz",     "HPF400"},
            });
            // Every filter selector built here starts on its first row, "Off".
            ExSpecificAnalysisControl.SelectFirstItem(fc);
            return fc;
        }

        //Low-pass Filter
        internal static SpecificAnalysisControl CreateLowPassFilter()
        {
            SpecificAnalysisControl fc = Ar2ComboBox.Create("Low-pass Filter", null);
            ExSpecificAnalysisControl.Fill(fc, new Object[,]{
                { "Off",      "OFF"},
                { "30kHz",     "LPF30K"},
                { "20kHz",     "LPF20K"},
                { "15kHz",     "LPF15K"},
                { "3kHz",     "LPF3K"},
            });
            ExSpecificAnalysisControl.SelectFirstItem(fc);
            return fc;
        }

        //Deemphasis Filter
        internal static SpecificAnalysisControl CreateDeEmphasisFilter()
        {
            SpecificAnalysisControl fc = Ar2ComboBox.Create("De-Emphasis Filter", null);
            ExSpecificAnalysisControl.Fill(fc, new Object[,]{
                { "Off",     "OFF"},
                { "50µs",     "US50"},
                { "75µs",     "US75"},
                { "750µs",    "US750"},
            });
            ExSpecificAnalysisControl.SelectFirstItem(fc);
            return fc;
        }

        internal static SpecificAnalysisControl CreateBandPassFilter()
        {
            SpecificAnalysisControl bc = Ar2ComboBox.Create("Band-pass Filter", null);
            ExSpecificAnalysisControl.Fill(bc, new Object[,]{
                { "Off",     "OFF"},
                { "A-Weighting",      "AWEIGHTING"},
                { "C-Message",     "CMESSAGE"},
                { "CCITT",    "CCITT"},
            });
            ExSpecificAnalysisControl.SelectFirstItem(bc);
            return bc;
        }

        internal static SpecificAnalysisControl CreateStorageMode()
        {
            SpecificAnalysisControl bc = Ar2ComboBox.Create("Storage Mode", null);
            ExSpecificAnalysisControl.AddItem(bc, "Off", "OFF");
            ExSpecificAnalysisControl.AddItem(bc, "Average", "AVERAGE");
            ExSpecificAnalysisControl.SelectFirstItem(bc);
            return bc;
        }

        internal static SpecificAnalysisControl CreateAudioModulation()
        {
            SpecificAnalysisControl bc = Ar2ComboBox.Create("Audio Modulation", null);
            ExSpecificAnalysisControl.AddItem(bc, "Mono", "MONO");
            ExSpecificAnalysisControl.AddItem(bc, "Stereo", "STEREO");
            ExSpecificAnalysisControl.SelectFirstItem(bc);
            return bc;
        }

        internal static SpecificAnalysisControl CreateSamplingRateSelector(double initValue=48)
        {
            SpecificAnalysisControl bc = Ar2ComboBox.Create("Sampling Rate(kHz)", null);
            ExSpecificAnalysisControl.AddItem(bc, "16", 16d);
            ExSpecificAnalysisControl.AddItem(bc, "32", 32d);
            ExSpecificAnalysisControl.AddItem(bc, "44.1", 44.1);
            ExSpecificAnalysisControl.AddItem(bc, "48", 48d);
            // Selection is by stored double value, not by display text, so the default 48 selects
            // "48". An initValue of 44.1 selects "44.1".
            ExSpecificAnalysisControl.SelectItemByValue(bc, initValue);
            return bc;
        }

        internal static SpecificAnalysisControl CreateBitLengthSelector(string label)
        {
            SpecificAnalysisControl bc = Ar2ComboBox.Create(label, null);
            // These stored values are ints, unlike the double values of the sampling-rate
            // selector. Code that reads them must expect int.
            ExSpecificAnalysisControl.AddItem(bc, "16", 16);
            ExSpecificAnalysisControl.AddItem(bc, "24", 24);
            ExSpecificAnalysisControl.SelectFirstItem(bc);
            return bc;
        }
    }

    class MinMax
    {
        public double Min;
        public double Max;
        static public bool Check(double value,MinMax range)
        {
            // Both bounds are inclusive. With Min 0 and Max 10, the value 10 passes and 10.5
            // fails.
            return range.Min <= value && range.Max >= value;
        }
    }

    class ToneNumberSelector
        : SpecificAnalysisControl
    {
        private ComboBox _cb = new ComboBox();
        public ToneNumberSelector(INotifyPropertyChanged dataContext, string objectName, string label)
            : base(dataContext, objectName, ComboBox.TextProperty)
        {
            
            // Builds its own label and combo box, both assigned to the base control's members.
            // Binding is set up by the base constructor on ComboBox.TextProperty.
            this.Label = new Label { Content = label + ":"};
            foreach(int num in Enumerable.Range(1,8))
            {
                _cb.Items.Add(num);
            }

            // Starts on tone number 1, so SelectedValue has a valid index right after
            // construction.
            _cb.SelectedIndex = 0;
            this.Entry = _cb;
        }

        public int SelectedValue()
        {
            // Reads the boxed int at the selected index, which assumes an item is selected.
            return (int)_cb.Items[_cb.SelectedIndex];
        }

        public void SelectFirstItem()
        {
            if(1 < _cb.Items.Count)
            {
                // Moving to index 1 and then back to 0 makes the index actually change, so a
                // selection change is raised even when index 0 was already selected. With one item
                // or none, nothing happens.
                _cb.SelectedIndex = 1;
                _cb.SelectedIndex = 0;
            }

        }

        public void SelectItemByValue(int number)
        {
            for (int i = 0; i < _cb.Items.Count; i++)
            {
                // Equals on the int compares against the boxed int items. The first equal item is
                // selected, and no match leaves the selection unchanged.
                if (number.Equals(_cb.Items[i]))
                {
                    _cb.SelectedIndex = i;
                    break;
                }
            }
        }

    }

}
