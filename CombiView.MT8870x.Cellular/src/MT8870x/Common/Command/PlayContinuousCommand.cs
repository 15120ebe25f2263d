/*
 * Runs continuous measurement on a timer. Execute applies the panel settings and marks the VISA
 * layer as measuring. It then resets the play count and starts a DispatcherTimer on the calling
 * thread's dispatcher. Each tick redraws the graph and fundamental results. The tick stops play
 * through StopPlayCommand when the VISA layer reports an execute error, when the instrument
 * reports a parameter error, or when drawing throws. Only an unexpected exception also disables
 * capture, shows a message box and writes the error log.
 */
using System;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    /// <summary>
    /// 自動測定
    /// </summary>
    class PlayContinuousCommand : BaseCaptureCommand
    {
        /// <summary>
        /// Tick period in milliseconds, passed to the timer's Interval in Execute.
        /// </summary>
        private int _IntervalOfContinuousMs;

        public PlayContinuousCommand(CaptureSystem captureSystem) : base(captureSystem)
        {

        }

        /// <summary>
        /// Timer tick handler. It draws first and then checks the error state left behind by that
        /// draw, so a failure stops the loop before the next tick fires.
        /// </summary>
        void _DrawGraphAndFundamental(object sender, EventArgs e)
        {
            // VisaMain.ErrorCode はVisa.dllで返しているコードです。
            CaptureSystem.Panel.DrawMeasuringMessage();
            try
            {
                CaptureSystem.Panel.DrawGraphAndFundametal();

                if (VisaMain.ErrorCode == VisaMain.ErrExecute)
                {
                    // 無線設定変更中止ボタンと同じ動作をする
                    CaptureSystem.StopPlayCommand.Execute(sender);
                    // Returning here skips the parameter-error check, so StopPlayCommand runs at
                    // most once per tick.
                    return;
                }

                if (CaptureSystem.Panel.IsSendParameterError) // 機器でパラメータエラーが発生した場合
                {
                    // 無線設定変更中止ボタンと同じ動作をする
                    CaptureSystem.StopPlayCommand.Execute(sender);
                    return;
                }
            }
            catch (CvVisaTimeoutException)
            {
                // A VISA timeout only stops play. The capture button stays enabled and nothing is
                // shown or logged.
                CaptureSystem.StopPlayCommand.Execute(sender);
            }
            catch (Exception exc)
            {
                CaptureSystem.StopPlayCommand.Execute(sender);
                CaptureSystem.DisableCaptureButton();
                ErrMsgBox.Show(exc.Message);

                // The log entry is the exception message followed by its stack trace on the next
                // line.
                string errorMessage = string.Format(
                    "{0}\n{1}",
                    exc.Message, exc.StackTrace);
                CvLog.ErrorLog(errorMessage);
            }
        }

        public override void Execute(object parameter)
        {
            // If applying settings fails, no flag, button or timer is changed.
            bool rc = CaptureSystem.Panel.ApplySettings();
            if (rc) // Applyが成功した場合
            {
                {
                    // Switch measuring flag.
                    VisaMain.IsMeasuring = true;
                    // Apply stays disabled while measuring, so settings cannot change under a
                    // running timer.
                    CaptureSystem.Panel.SetApplyEnable(false);

                    // Play count reset.
                    CaptureSystem.PlaySystemContinuous();

                    // Init view
                    CaptureSystem.PlayContinuousTimer = new DispatcherTimer();
                    // TimeSpan(days, hours, minutes, seconds, milliseconds), so for example 500
                    // gives a half-second tick.
                    CaptureSystem.PlayContinuousTimer.Interval = new TimeSpan(0, 0, 0, 0, _IntervalOfContinuousMs);
                    // The handler is attached before Start so the first tick is handled.
                    CaptureSystem.PlayContinuousTimer.Tick += _DrawGraphAndFundamental;
                    CaptureSystem.PlayContinuousTimer.Start();
                }
            }
        }
    }
}
