/*
 * Stops system playback on the capture system and, when a continuous-play timer exists, also stops
 * that timer and turns the panel's Apply control back on.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    internal class StopPlayCommand : BaseCaptureCommand
    {
        public StopPlayCommand(CaptureSystem captureSystem)
            : base(captureSystem)
        {
        }

        public override void Execute(object parameter)
        {
            CaptureSystem.StopSystemPlay();
            if (CaptureSystem.PlayContinuousTimer != null)
            {
                CaptureSystem.PlayContinuousTimer.Stop();
                CaptureSystem.Panel.SetApplyEnable(true);
            }
        }
    }
}
