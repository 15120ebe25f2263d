/*
 * Starts a continuous measurement and redraws it on a timer. Execute applies the panel settings
 * and, only if that succeeds, marks VISA as measuring, disables Apply, starts the capture system's
 * continuous play and starts a DispatcherTimer stored on CaptureSystem. Each tick runs
 * _DrawGraphAndFundamental, which redraws the panel. It hands control to StopPlayCommand when VISA
 * reports an execute error, when the panel reports a parameter send error, or when drawing throws.
 */
using System;
#region MyRegion
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
#endregion
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    class PlayContinuousCommand : BaseCaptureCommand
    {

        public PlayContinuousCommand(CaptureSystem captureSystem):base(captureSystem)
        {

        }

        /// <summary>
        /// Drawgraphandfundamental
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _DrawGraphAndFundamental(object sender, EventArgs e)
        {

            // Runs on every tick. The sender passed on to StopPlayCommand is the DispatcherTimer
            // that raised the tick.
            CaptureSystem.Panel.DrawMeasuringMessage();
            try
            {
                this.CaptureSystem.Panel.DrawGraphAndFundametal();

                if (VisaMain.ErrorCode == VisaMain.ErrExecute)
                {
                    //外部要因等で　失敗したとき
                    CaptureSystem.StopPlayCommand.Execute(sender);
                    return;
                }
                else if (this.CaptureSystem.Panel.IsSendParameterError == true)
                {
                    CaptureSystem.StopPlayCommand.Execute(sender);
                    return;
                }
            }
            catch (CvVisaTimeoutException)
            {
                // A VISA timeout only stops playback. Unlike other exceptions, it shows no message
                // box and writes no log.
                CaptureSystem.StopPlayCommand.Execute(sender);
                return;
            }
            catch (System.Exception ex)
            {
                CaptureSystem.StopPlayCommand.Execute(sender);

                CaptureSystem.DisableCaptureButton();
                ErrMsgBox.Show(ex.Message);
                string str = string.Format("{0}\n{1}", ex.Message, ex.StackTrace);
                CvLog.ErrorLog(str);
            }
        }

        int _IntervalOfContinuousMs;

        public override void Execute(object parameter)
        {
            bool isSucceeded = CaptureSystem.Panel.ApplySettings();

            if (isSucceeded)
            {
                VisaMain.IsMeasuring = true;
                CaptureSystem.Panel.SetApplyEnable(false);
                
                CaptureSystem.PlaySystemContinuous();

                // A new timer is created on each successful Execute. DispatcherTimer ticks run on
                // the dispatcher of the thread that called Execute, so drawing happens there.
                CaptureSystem.PlayContinuousTimer = new DispatcherTimer();
                // The arguments are TimeSpan(days, hours, minutes, seconds, milliseconds), so a
                // value of 500 gives a tick every half second.
                CaptureSystem.PlayContinuousTimer.Interval = new TimeSpan(0, 0, 0, 0, _IntervalOfContinuousMs);
                CaptureSystem.PlayContinuousTimer.Tick += new EventHandler(_DrawGraphAndFundamental);

                CaptureSystem.PlayContinuousTimer.Start();
            }
        }
    }

}
