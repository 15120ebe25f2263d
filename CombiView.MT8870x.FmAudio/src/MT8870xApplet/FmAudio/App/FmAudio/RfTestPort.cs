/*
 * Shows the RF test port as a read-only label rather than a selectable list. It switches the text
 * between "Input" and "Output" whenever the data context reports a DUT type change.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    public class RfTestPort : SpecificAnalysisControl
    {
        public static readonly string Name = "RfTestPort";
        private System.Windows.Controls.Label _PortName = new System.Windows.Controls.Label();
        private string label;

        public RfTestPort(INotifyPropertyChanged dataContext) : base(dataContext, Name, ComboBox.TextProperty)
        {
            Label         = new Label { Content = label + ":" };
            // Starts with whatever UiUtil returns for an empty port value, until SelectByValue or
            // a DUT type change replaces it.
            _PortName.Content = UiUtil.GetPortName("");
            Entry         = _PortName;

            dataContext.PropertyChanged += _DataContextPropertyChanged;
        }

        public void SelectByValue(string text)
        {
            _PortName.Content = UiUtil.GetPortName(text);
        }

        public string SelectedValue()
        {
            // Returns the label text upper-cased, so "Input" becomes "INPUT".
            return _PortName.Content.ToString().ToUpper();
        }

        void _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == DutType.Name)
            {
                // The sender is cast to DutTypeRealation, so only that type may raise the DutType
                // notification. "FM Transmitter" selects Input, and any other value selects
                // Output.
                if (((DutTypeRealation)sender).DutType.Equals("FM Transmitter"))
                    _PortName.Content = "Input";
                else
                    _PortName.Content = "Output";
            }
        }
    }
}
