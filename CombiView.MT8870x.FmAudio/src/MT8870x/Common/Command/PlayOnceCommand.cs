/*
 * Runs a single capture-and-measure pass. It starts one play of the capture system, applies the
 * panel settings and, if they are accepted, draws the measuring message and the graph and
 * fundamental results while Apply is disabled, then stops play. A VISA timeout goes through the
 * stop-play command; any other exception disables capture, shows the message and logs it with its
 * stack trace.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    class PlayOnceCommand : BaseCaptureCommand
    {
        public PlayOnceCommand(CaptureSystem captureSystem) : base(captureSystem) { }

        public override void Execute(object parameter)
        {
            CaptureSystem.PlaySystemOnce();
            try
            {
                VisaMain.IsMeasuring = true;
                // When ApplySettings returns false nothing is drawn, but StopSystemPlay below
                // still runs.
                if (CaptureSystem.Panel.ApplySettings())
                {
                    CaptureSystem.Panel.SetApplyEnable(false);
                    CaptureSystem.Panel.DrawMeasuringMessage();
                    CaptureSystem.Panel.DrawGraphAndFundametal();

                    CaptureSystem.Panel.SetApplyEnable(true);
                }
    
                CaptureSystem.StopSystemPlay();
            }
            catch (CvVisaTimeoutException)
            {
                CaptureSystem.StopPlayCommand.Execute(parameter);
                CaptureSystem.Panel.SetApplyEnable(true);
            }
            catch (System.Exception ex)
            {
                CaptureSystem.DisableCaptureButton();
                ErrMsgBox.Show(ex.Message);
                string text = string.Format("{0}\n{1}", ex.Message, ex.StackTrace);
                CvLog.ErrorLog(text);
            }
        }
    }
}
