using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    /// <summary>
    /// A StopPlayCommand class.
    /// </summary>
    internal class StopPlayCommand : BaseCaptureCommand
    {
        /// <summary>
        /// Initializes a new instance of the StopPlayCommand class.
        /// </summary>
        /// <param name="captureSystem">CaptureSystem</param>
        public StopPlayCommand(CaptureSystem captureSystem)
            : base(captureSystem)
        {

        }

        /// <summary>
        /// Executes stop play command
        /// </summary>
        /// <param name="parameter">a parameter</param>
        public override void Execute(object parameter)
        {
            // System playback is stopped first; the timer check only covers the continuous-play
            // case.
            this.CaptureSystem.StopSystemPlay();

            // Since Play Continuous has been canceled
            if (this.CaptureSystem.PlayContinuousTimer != null)
            {
                // Stopping the timer keeps it from restarting playback, and Apply is re-enabled
                // because it was disabled only during continuous play.
                this.CaptureSystem.PlayContinuousTimer.Stop();
                this.CaptureSystem.Panel.SetApplyEnable(true);
            }
        }
    }
}
