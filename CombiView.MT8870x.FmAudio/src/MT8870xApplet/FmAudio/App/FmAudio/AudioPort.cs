/*
 * Read-only label that shows the audio port name and follows the DUT type. When the data context
 * reports a DutType change it shows the output port for "FM Transmitter" and the input port for
 * any other type, with names from UiUtil.GetPortName.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using System.ComponentModel;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Util=Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI.UiUtil;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    internal class AudioPort : SpecificAnalysisControl
    {
        public const string Name = "AudioPort";
        private string label = "AudioPort";
        private Label _PortName = new Label() { };

        public AudioPort(INotifyPropertyChanged dataContext)
            : base(dataContext, "AudioPort", ComboBox.TextProperty)
        {
            Label = new Label { Content = label + ":" };
            // Shows the name for an empty argument until the first DutType change or SelectByValue
            // call.
            _PortName.Content = Util.GetPortName("");
            Entry = _PortName;

            dataContext.PropertyChanged += _DataContextPropertyChanged;
        }

        public void SelectByValue(string text)
        {
            _PortName.Content = Util.GetPortName(text);
        }

        public string SelectedValue()
        {
            // Upper-cases the label text, whatever its case on screen.
            return _PortName.Content.ToString().ToUpper();
        }

        private void
            _DataContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == DutType.Name)
            {
                // The sender is cast to DutTypeRealation, so a data context of any other type
                // makes this throw InvalidCastException.
                if (((DutTypeRealation)sender).DutType.Equals("FM Transmitter"))
                {
                    _PortName.Content = Util.GetPortName("Output");
                }
                else
                {
                    _PortName.Content = Util.GetPortName("Input");
                }
            }
        }
    }
}
