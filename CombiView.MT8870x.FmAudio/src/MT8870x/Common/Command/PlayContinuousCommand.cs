/*
 * Starts continuous playback when the capture command runs. Panel settings are applied first, and
 * only on success are the measuring flag set, the Apply control disabled, playback started and a
 * dispatcher timer begun whose every tick redraws the graph and fundamental. Each tick ends
 * playback through the shared StopPlayCommand on a communication error code, a parameter send
 * error, a VISA timeout or any other exception. Only that last case also disables the capture
 * button, shows the message and writes it to the log.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    /// <summary>
    /// Play Continuous button command.
    /// </summary>
    internal class PlayContinuousCommand : BaseCaptureCommand
    {
        /// <summary>
        ///  Interval Of Continuous
        /// </summary>
        private int _IntervalOfContinuousMs;

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="captureSystem"> Capture System</param>
        public PlayContinuousCommand(CaptureSystem captureSystem)
            : base(captureSystem)
        {
        }

        #region method

        /// <summary>
        ///  _DrawGraphAndFundamental
        /// </summary>
        /// <param name="sender"> Sender</param>
        /// <param name="e"> e</param>
        private void _DrawGraphAndFundamental(object sender, EventArgs e)
        {
            // The measuring message is drawn before the try, so it appears even when the draw
            // below throws.
            this.CaptureSystem.Panel.DrawMeasuringMessage();
            try
            {
                this.CaptureSystem.Panel.DrawGraphAndFundametal();

                if (VisaMain.ErrorCode == VisaMain.ErrExecute)
                {
                    // communication error 
                    this.CaptureSystem.StopPlayCommand.Execute(sender);
                    return;
                }

                if (this.CaptureSystem.Panel.IsSendParameterError)
                {
                    // parameter error
                    this.CaptureSystem.StopPlayCommand.Execute(sender);
                    return;
                }
            }
            catch (CvVisaTimeoutException)
            {
                // A timeout stops playback quietly, with no message box, log entry or button
                // change, unlike the general catch below.
                this.CaptureSystem.StopPlayCommand.Execute(sender);
            }
            catch (Exception ex)
            {
                //停止测试
                this.CaptureSystem.StopPlayCommand.Execute(sender);

                //置灰测试按钮
                this.CaptureSystem.DisableCaptureButton();

                //弹框将错误信息表示出来
                ErrMsgBox.Show(ex.Message);

                //记录日志
                string message = String.Format("{0}\n{1}", ex.Message, ex.StackTrace);
                CvLog.ErrorLog(message);
            }
        }

        #endregion method

        #region Implementation of CaptureCommand 

        /// <summary>
        /// Capture button is clicked.
        /// </summary>
        /// <param name="parameter">
        /// The eventArgs passed to the command.
        /// </param>
        public override void Execute(object parameter)
        {
            bool result = this.CaptureSystem.Panel.ApplySettings();
            if (result)
            {
                // Set only after ApplySettings succeeds; a failed apply leaves this flag, the
                // Apply control and the timer untouched.
                VisaMain.IsMeasuring = true;

                this.CaptureSystem.Panel.SetApplyEnable(false);
                this.CaptureSystem.PlaySystemContinuous();
                // Start Play 
                this.CaptureSystem.PlayContinuousTimer = new System.Windows.Threading.DispatcherTimer();
                // The interval is built from the millisecond field through the days, hours,
                // minutes, seconds, milliseconds constructor. A DispatcherTimer raises Tick on its
                // dispatcher's thread, so the drawing handler runs on the UI thread.
                this.CaptureSystem.PlayContinuousTimer.Interval = new TimeSpan(0, 0, 0, 0, _IntervalOfContinuousMs);
                this.CaptureSystem.PlayContinuousTimer.Tick += _DrawGraphAndFundamental;
                this.CaptureSystem.PlayContinuousTimer.Start();
            }
        }

        #endregion Implementation of CaptureCommand
    }
}
