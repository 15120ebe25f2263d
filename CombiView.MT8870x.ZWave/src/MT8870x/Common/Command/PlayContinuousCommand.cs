/*
 * Starts continuous measurement. Execute first requires the panel to accept its settings. It then
 * flags measuring, disables the apply control, starts the system's continuous play and creates a
 * DispatcherTimer whose ticks run _DrawGraphAndFundamental. Each tick redraws the graph and
 * fundamentals. The tick sends every failure it detects to the shared StopPlayCommand on
 * CaptureSystem.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Windows.Threading;
using CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    internal class PlayContinuousCommand : BaseCaptureCommand
    {
        private int _IntervalOfContinuousMs;

        public PlayContinuousCommand(CaptureSystem captureSystem)
            : base(captureSystem)
        {
        }

        /// <summary>
        /// Runs on the dispatcher thread on every tick. The measuring message is drawn before the
        /// try block, so it is issued even when drawing the graph throws.
        /// </summary>
        private void _DrawGraphAndFundamental(object sender, EventArgs e)
        {
            CaptureSystem.Panel.DrawMeasuringMessage();

            try
            {
                CaptureSystem.Panel.DrawGraphAndFundametal();

                // A VISA execute error or a rejected parameter send ends playback through
                // StopPlayCommand, so the next tick does not retry with the same fault.
                if (VisaMain.ErrorCode == VisaMain.ErrExecute)
                {
                    CaptureSystem.StopPlayCommand.Execute(sender);
                    return;
                }
                else if (CaptureSystem.Panel.IsSendParameterError)
                {
                    CaptureSystem.StopPlayCommand.Execute(sender);
                    return;
                }
            }
            catch (CvVisaTimeoutException)
            {
                CaptureSystem.StopPlayCommand.Execute(sender);
            }
            catch (Exception ex)
            {
                CaptureSystem.StopPlayCommand.Execute(sender);
                CaptureSystem.DisableCaptureButton();

                Common.UI.ErrMsgBox.Show(ex.Message);
                string logMessage = string.Format("{0}\n{1}", ex.Message, ex.StackTrace);
                CvLog.ErrorLog(logMessage);
            }
        }

        public override void Execute(object parameter)
        {
            // Nothing is started or changed unless ApplySettings returns true.
            if (CaptureSystem.Panel.ApplySettings() != true)
                return;

            VisaMain.IsMeasuring = true;

            CaptureSystem.Panel.SetApplyEnable(false);
            CaptureSystem.PlaySystemContinuous();

            // A DispatcherTimer raises Tick on the UI thread, so the panel drawing in the handler
            // needs no marshalling. A new timer object is stored on CaptureSystem on every
            // Execute.
            CaptureSystem.PlayContinuousTimer = new DispatcherTimer();
            CaptureSystem.PlayContinuousTimer.Interval = new TimeSpan(0, 0, 0, 0, _IntervalOfContinuousMs);
            CaptureSystem.PlayContinuousTimer.Tick += new EventHandler(_DrawGraphAndFundamental);
            CaptureSystem.PlayContinuousTimer.Start();
        }
    }
}
