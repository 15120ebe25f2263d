using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Interfaces.PathLoss;

namespace Rendalor.SELNOVAN.CombiView.Viewer.PathLoss
{
    /// <summary>
    /// Edits the losses of one port at one frequency of a path loss table: the in and out losses, or the in loss alone
    /// when the port has a single loss.
    /// </summary>
    public partial class PortLossEntry : UserControl
    {
        public PortLossEntry(IPortLoss portLoss)
        {
            this.InitializeComponent();
            this.layoutRoot.DataContext = portLoss;

            string format = (string)ValueFormatStringConverter.Instance.Convert(portLoss.LossAccuracy, typeof(string), null, null);
            this.inLossNumericEntryBox.Format = format;
            this.outLossNumericEntryBox.Format = format;
            if (portLoss.IsSingleLoss)
            {
                this.outLossNumericEntryBox.Visibility = Visibility.Collapsed;
            }
        }
    }
}
