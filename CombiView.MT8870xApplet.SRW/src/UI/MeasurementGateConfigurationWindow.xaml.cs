/*
 * Code-behind for a draggable dialog that shows a measurement gate configuration's title and gate
 * assignments, both read through the passed configuration. OK closes the window only when the
 * configuration reports no error.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public partial class GateConfigurationWindow : Window
    {
        private MeasurementGateConfiguration gateConfiguration;

        public GateConfigurationWindow(MeasurementGateConfiguration gateConfiguration)
        {
            this.gateConfiguration = gateConfiguration;
            InitializeComponent();
        }

        public ObservableCollection<MeasurementGateAssignment> GateAssignments { get => gateConfiguration.GateAssignments; }

        public string ConfigurationTitle { get => gateConfiguration.Title; }

        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            // A null or empty error text means the entries are accepted; otherwise the window
            // stays open and shows the text.
            string errorMessage = gateConfiguration.Error;

            if (string.IsNullOrEmpty(errorMessage))
            {
                Close();
            }
            else
            {
                MessageBox.Show(errorMessage, "Entry Error");
            }
        }

        private void MouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}
