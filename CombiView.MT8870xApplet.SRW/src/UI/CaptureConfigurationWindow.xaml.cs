using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public partial class CaptureConfigurationWindow
    {
        /// <summary>
        /// Initializes a new instance of the CaptureConfigurationWindow class.
        /// </summary>
        public CaptureConfigurationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the CaptureConfigurationWindow class.
        /// </summary>
        /// <param name="captureConfiguration">Capture Configuration to use.</param>
        public CaptureConfigurationWindow(CaptureConfig captureConfiguration) : this()
        {
            // The chained this() runs InitializeComponent first, so segmentListGroupBox exists
            // before it receives the configuration.
            segmentListGroupBox.SetCaptureConfiguration(captureConfiguration);
        }

        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            // OK performs no checks of its own and only closes the window.
            Close();
        }
    }
}
