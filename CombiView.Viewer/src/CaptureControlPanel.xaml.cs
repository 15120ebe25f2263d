/*
 * Shows a panel whose play-once, continuous-play, stop and capture-configuration buttons run the
 * matching commands of the given capture control.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;


namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    public partial class CaptureControlPanel : UserControl
    {
        private ICaptureControl captureControl;

        public CaptureControlPanel()
        {
            InitializeComponent();
        }

        public CaptureControlPanel(ICaptureControl captureControl)
            : this()
        {
            this.captureControl = captureControl;

            BindButtons();

            // A null configuration command would leave the button with nothing to run, so it is
            // collapsed instead.
            if (this.captureControl.CaptureConfigurationCommand == null)
            {
                captureConfigurationButton.Visibility = Visibility.Collapsed;
            }
        }

        private void BindButtons()
        {
            playOnceButton.Command = captureControl.PlayOnceCommand;
            playContinuousButton.Command = captureControl.PlayContinuousCommand;
            stopPlayButton.Command = captureControl.StopPlayCommand;
            captureConfigurationButton.Command = captureControl.CaptureConfigurationCommand;
        }
    }
}
