/*
 * Level-calibration segment with three buttons that start a full, band, or temperature-checked
 * band calibration on the instrument. DoCalibration asks for confirmation for a full run, starts
 * ProcessCalibrationCommand on a background thread, starts a 100 ms WinForms timer, and then
 * blocks in a modal progress window. The worker sends the start command, polls the instrument
 * until it reports a final result, and stores a RESULT_CODE_* value in resultCode. Each timer tick
 * reads that field: the first tick after it leaves NOP closes the progress window, and a later
 * tick stops the timer and shows the result. Commands are sent in SCPI or in the instrument's
 * native form, depending on VisaMain.SystemLanguage.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentCommonControl : BaseSegment
    {

        #region Enumeration

        private const int CAL_FULL = 0;
        private const int CAL_BAND = 1;
        private const int CAL_BANDTEMP = 2;

        private const int RESULT_CODE_NOP = 0;
        private const int RESULT_CODE_START_FAILED = 1;
        private const int RESULT_CODE_NOT_PERFORMED = 2;
        private const int RESULT_CODE_SUCCESS = 3;
        private const int RESULT_CODE_FAIL = 4;
        /// <summary>
        /// Written by the worker thread and read on the UI thread by the timer; RESULT_CODE_NOP
        /// means the worker has not finished yet.
        /// </summary>
        int resultCode;

        #endregion

        #region Constructor

        public SegmentCommonControl()
            : base("Level Calibration")
        {
            // Default threshold of 1, sent with the temperature-checked band calibration.
            BandCalTemp = 1;
        }

        /// <summary>
        /// Mode of the current run, set before the worker thread starts so that the worker and the
        /// result display both read the same value.
        /// </summary>
        int calMode;

        MessageWindow progressBarWindow;
        System.Windows.Forms.Timer lazyTimer;

        string kind, Kind;
        string sub;

        #endregion

        #region Property

        private double _BandCalTemp;

        [ReNaming(DisplayedText = "Internal Temperature (°C)")]
        [NumericEntry(1, 1.0, false)]
        public double BandCalTemp
        {
            get
            {
                return _BandCalTemp;
            }
            set
            {
                // Only stores the value; no change notification is raised.
                if (_BandCalTemp != value)
                {
                    _BandCalTemp = value;
                }
            }
        }

        #endregion

        #region Command

        [ReNaming(DisplayedText = "Band Calibration with Temperature Check")]
        public ICommand BandCalibrationTemp { get { return new GeneralButtonCommand(_BandCalibrationTemp); } }

        [ReNaming(DisplayedText = "Band Calibration")]
        public ICommand BandCalibration { get { return new GeneralButtonCommand(_BandCalibration); } }

        [ReNaming(DisplayedText = "Full Calibration")]
        public ICommand FullCalibration { get { return new GeneralButtonCommand(_FullCalibration); } }

        #endregion

        #region Method

        private void _FullCalibration()
        {
            DoCalibration(CAL_FULL);
        }

        private void _BandCalibration()
        {
            DoCalibration(CAL_BAND);
        }

        private void _BandCalibrationTemp()
        {
            DoCalibration(CAL_BANDTEMP);
        }

        private void DoCalibration(int mode)
        {
            var model = BaseAppletViewer.GetModel();

            switch (mode)
            {
                case (CAL_FULL):
                    kind = "full";
                    Kind = "Full";
                    sub = "";
                    {
                        DialogResult result;
                        // Only the model string MU887002A gets the 20 to 30 minute warning. Every
                        // other model gets the 60 second text.
                        if (model == "MU887002A")
                        {
                            // Button2 is the default, so pressing Enter answers No and cancels the
                            // run.
                            result = MessageBox.Show("Full calibration covers the full frequency range of the module and takes over 20 to 30 minutes.  Continue?", "CombiView", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        else
                        {
                            result = MessageBox.Show("Full calibration covers the full frequency range of the module and takes over 60 seconds.  Continue?", "CombiView", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        if (result != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    break;
                case (CAL_BAND):
                case (CAL_BANDTEMP):
                    kind = "band";
                    Kind = "Band";
                    sub = "";
                    break;
                default: break;
            }

            // Reset before the thread starts so the timer does not act on a result left over from
            // an earlier run.
            this.resultCode = RESULT_CODE_NOP;
            this.calMode = mode;
            Thread thread = (new Thread(ProcessCalibrationCommand) { IsBackground = true });
            thread.Start();

            lazyTimer = new System.Windows.Forms.Timer();
            lazyTimer.Enabled = true;
            lazyTimer.Interval = 100;
            // The timer is created and started before ShowDialog blocks, so its ticks run while
            // the modal window is open.
            lazyTimer.Tick += new EventHandler(CheckCalibrationResult);

            progressBarWindow = new MessageWindow();
            progressBarWindow.Message = Kind + " calibration in progress";
            progressBarWindow.UseWaitCursor = true;
            progressBarWindow.ShowDialog();
        }
        // 校正のメッセージ送信及び、完了状態確認(モーダル外)
        private void ProcessCalibrationCommand()
        {
            bool exec = false;
            bool result = false;
            Stopwatch st = new Stopwatch();
            st.Start();

            int timeoutTime = VisaMain.GetTimeout();
            // The start command can take up to 30 minutes to return, so the timeout is raised just
            // for this call and message boxes are suppressed; both settings are restored right
            // after.
            VisaMain.SetTimeout(1800000); /* 30 min in milliseconds */
            VisaMain.SetSuppressMessageBox(true);
            exec = this.ExecuteCalibration(this.calMode);
            VisaMain.SetTimeout(timeoutTime);
            VisaMain.SetSuppressMessageBox(false);
            if (exec == false)
            {
                this.resultCode = RESULT_CODE_START_FAILED;
                return;
            }
            exec = false;

            // With a debug connection the worker only waits, 20 s for full or 5 s otherwise, and
            // result stays false. Since that wait is longer than one second, the run ends as
            // RESULT_CODE_FAIL.
            if (VisaMain.IsDebugConnect)
            {
                //デバックの場合はわざと待つ
                if (this.calMode == CAL_FULL)
                {
                    Thread.Sleep(20000);
                }
                else
                {
                    Thread.Sleep(5000);    // 5 sec
                }
            }
            else
            {
                result = this.CheckCalibrationResult(this.calMode);
            }

            //50ミリ秒ぐらいの速さで戻ってくる可能性がある
            //プログレス画面は0.相手1秒後に閉じているので、 それを1秒にあわせる。
            //成功でも失敗でもそれ自体のでかさは変わらないので。
            long bufferMilliSec = 1000L - st.ElapsedMilliseconds;
            // A run that finishes within one second is padded to one second and flagged. Example:
            // a PASS after 50 ms sleeps 950 ms and is reported as RESULT_CODE_NOT_PERFORMED, while
            // a FAIL within that second still becomes RESULT_CODE_FAIL.
            if (bufferMilliSec > 0)
            {
                Thread.Sleep((int)bufferMilliSec);
                exec = true;
            }

            if (exec)
            {
                if (result)
                {
                    this.resultCode = RESULT_CODE_NOT_PERFORMED;
                    return;
                }
            }

            if (result)
            {
                this.resultCode = RESULT_CODE_SUCCESS;
                return;
            }

            this.resultCode = RESULT_CODE_FAIL;

            return;
        }

        // 校正の待ち表示を終了
        private void CheckCalibrationResult(object sender, EventArgs e)
        {
            // The worker has not finished, so the progress window stays open.
            if (this.resultCode == RESULT_CODE_NOP)
            {
                return;
            }
            // Closing the window lets ShowDialog in DoCalibration return. The result is shown on a
            // later tick, once the window is no longer visible.
            if (progressBarWindow.Visible)
            {
                progressBarWindow.Close();
            }
            else
            {
                // The timer is stopped before the result box is shown, so the modal box cannot be
                // opened again by a later tick.
                lazyTimer.Enabled = false;
                ShowCalibrationResult();
            }
        }

        // 校正結果の表示(モーダル有り)
        private void ShowCalibrationResult()
        {
            if (this.resultCode == RESULT_CODE_START_FAILED)
            {
                MessageBox.Show(Kind + " calibration failed.", "CombiView", MessageBoxButtons.OK);
                return;
            }
            if (this.resultCode == RESULT_CODE_NOT_PERFORMED)
            {
                // For the temperature-checked run, a result reported as not performed means the
                // temperature change stayed within the threshold; for other modes it is shown as a
                // failure.
                if (this.calMode == CAL_BANDTEMP)
                {
                    MessageBox.Show("Calibration is not required because the internal temperature change has not exceeded the set value.", "CombiView", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    MessageBox.Show(Kind + " calibration failed.", "CombiView", MessageBoxButtons.OK);
                }
                return;
            }
            if (this.resultCode == RESULT_CODE_SUCCESS)
            {
                MessageBox.Show(Kind + " calibration complete", "CombiView", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                return;
            }
            if (resultCode == RESULT_CODE_FAIL)
            {
                MessageBox.Show(Kind + " calibration failed.", "CombiView", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        private bool ExecuteCalibration(int mode)
        {
            try
            {
                bool flag;
                switch (mode)
                {
                    case CAL_FULL:
                        flag = VisaMain.Write(VisaMain.SystemLanguage == VisaMain.eLanguage.SCPI ? ":CALCulate:CALibration:FULL:STARt" : "FULLCAL");
                        break;
                    case CAL_BAND:
                        flag = VisaMain.Write(VisaMain.SystemLanguage == VisaMain.eLanguage.SCPI ? ":CALCulate:CALibration:BAND:STARt" : "BANDCAL");
                        break;
                    default:
                        // Covers CAL_BANDTEMP. The threshold is formatted with one decimal and the
                        // invariant culture, so 1 is sent as "1.0" whatever the locale.
                        string temperature = this.BandCalTemp.ToString("F1", CultureInfo.InvariantCulture);
                        flag = VisaMain.Write(VisaMain.SystemLanguage == VisaMain.eLanguage.SCPI ? ":CALCulate:CALibration:BAND:STARt:TEMPerature " + temperature : "BANDCAL_TEMP " + temperature);
                        break;
                }
                return flag;
            }
            catch (Exception ex)
            {
                // On any error other than a VISA timeout, the error queue is queried and any error
                // from that query is ignored. Every exception path returns false.
                if (!(ex is CvVisaTimeoutException))
                {
                    try
                    {
                        VisaMain.Query(VisaMain.SystemLanguage == VisaMain.eLanguage.SCPI ? ":SYST:ERR:ALL?" : "syserrall?");
                    }
                    catch
                    {
                    }
                }
            }
            return false;
        }

        private bool CheckCalibrationResult(int mode)
        {
            bool result = false;
            string resultValue;
            // Polls with no delay until the reply is PASS, FAIL or UNEXECUTED. Null or other
            // replies, and exceptions, just start another poll. Band and temperature-checked band
            // runs both read the band result.
            while (true)
            {
                try
                {
                    if (mode == CAL_FULL)
                    {
                        resultValue = VisaMain.Query(VisaMain.SystemLanguage == VisaMain.eLanguage.SCPI ? ":CALCulate:CALibration:FULL:RESult?" : "FULLCALRESULT?");
                    }
                    else
                    {
                        resultValue = VisaMain.Query(VisaMain.SystemLanguage == VisaMain.eLanguage.SCPI ? ":CALCulate:CALibration:BAND:RESult?" : "BANDCALRESULT?");
                    }
                    if (resultValue != null)
                    {
                        if (resultValue == "PASS")
                        {
                            result = true;
                            break;
                        }
                        else if (resultValue == "FAIL" || resultValue == "UNEXECUTED")
                        {
                            result = false;
                            break;
                        }
                    }
                }
                catch
                {
                    // After a failed query the error queue is read and the loop goes on; an error
                    // while reading it is ignored.
                    try
                    {
                        resultValue = VisaMain.Query(VisaMain.SystemLanguage == VisaMain.eLanguage.SCPI ? ":SYST:ERR:ALL?" : "syserrall?");
                    }
                    catch
                    {
                    }
                }
            }
            return result;
        }

        #endregion

    }
}
