using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.Mt8870x.Functions;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interaction logic for PathLossConfigurationWindow.xaml
    /// </summary>
    public partial class PathLossConfigurationWindow : Window
    {
        PathLossConfiguration pathLossConfiguration;

        /// <summary>
        /// Initializes a new instance of the PathLossConfigurationWindow class.
        /// </summary>
        public PathLossConfigurationWindow()
        {
            // Created before InitializeComponent, so the property is never null while the content
            // is built and bound.
            pathLossConfiguration = new PathLossConfiguration(null);
            InitializeComponent();
            // Bindings in the window resolve against its own properties, such as
            // PathLossConfiguration.
            DataContext = this;
        }

        /// <summary>
        /// Gets the path loss configuration this window represents/modifies.
        /// </summary>
        public PathLossConfiguration PathLossConfiguration
        {
            get { return pathLossConfiguration; }
        }

        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            string message = string.Empty;

            // The window closes only when no entry error message is set. Otherwise the message is
            // shown and the window stays open.
            if (string.IsNullOrEmpty(message))
            {
                Close();
            }
            else
            {
                MessageBox.Show(message, "Entry Error");
            }
        }
    }
}
