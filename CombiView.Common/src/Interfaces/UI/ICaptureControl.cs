/*
 * A hostable panel with commands to play once, play continuously, stop, and configure capture.
 */
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.UI
{
    public interface ICaptureControl : ICombiViewPanel
    {
        ICommand PlayOnceCommand { get; }

        ICommand PlayContinuousCommand { get; }

        ICommand StopPlayCommand { get; }

        ICommand CaptureConfigurationCommand { get; }
    }
}
