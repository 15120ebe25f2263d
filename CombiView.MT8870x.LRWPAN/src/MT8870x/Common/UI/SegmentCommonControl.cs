/*
 * Offers three calibration buttons for the instrument and runs the chosen calibration without
 * freezing the UI. DoCalibration asks for confirmation before a full calibration. It then starts a
 * background thread that sends the start command and polls for the outcome, while the UI thread
 * shows a modal progress window and runs a 100 ms timer. The thread and the timer share
 * resultCode, which stays RESULT_CODE_NOP until the thread finishes; after that the timer closes
 * the window and reports the outcome in a message box. VisaMain.SystemLanguage selects between
 * SCPI and the other command set.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using System;
    using System.Windows.Input;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Threading;
    using System.Globalization;

    using Rendalor.SELNOVAN.CombiView.Library;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.Common.CvException;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
    
    public class SegmentCommonControl : BaseSegment
    {
        public SegmentCommonControl() : base("Level Calibration")
        {
            // Default temperature threshold, sent with the band calibration that checks
            // temperature.
            BandCalTemp = 1.0;
        }

        private double _BandCalTemp;

        [ReNaming(DisplayedText = "Internal Temperature (°C)")]
        [NumericEntry(1, 1.0, false)]
        public double BandCalTemp
        {
            get { return _BandCalTemp; }
            // Only stores the value; no change notification is raised here.
            set
            {
                if (_BandCalTemp != value)
                {
                    _BandCalTemp = value;
                }
            }
        }

        [ReNaming(DisplayedText = "Band Calibration with Temperature Check")]
        public ICommand BandCalibrationTemp
        {
            // Each read builds a new command object wrapping the private handler.
            get { return new GeneralButtonCommand(_BandCalibrationTemp); }
        }

        [ReNaming(DisplayedText = "Band Calibration")]
        public ICommand BandCalibration
        {
            get { return new GeneralButtonCommand(_BandCalibration); }
        }

        [ReNaming(DisplayedText = "Full Calibration")]
        public ICommand FullCalibration
        {
            get { return new GeneralButtonCommand(_FullCalibration); }
        }
        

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

        private const int CAL_FULL = 0;
        private const int CAL_BAND = 1;
        private const int CAL_BANDTEMP = 2;

        /// <summary>
        /// NOP means the background thread is still working; the timer ignores its ticks until one
        /// of the other codes is written.
        /// </summary>
        private const int RESULT_CODE_NOP = 0;
        private const int RESULT_CODE_START_FAILED = 1;
        private const int RESULT_CODE_NOT_PERFORMED = 2;
        private const int RESULT_CODE_SUCCESS = 3;
        private const int RESULT_CODE_FAIL = 4;

        private int resultCode;
        private int calMode;
        private MessageWindow progressBarWindow;
        private System.Windows.Forms.Timer lazyTimer;

        private string kind = string.Empty;
        private string Kind = string.Empty;
        private string sub = string.Empty;

        private void DoCalibration(int mode)
        {
            string model = BaseAppletViewer.GetModel();

            if (mode == CAL_FULL)
            {
                this.kind = "full";
                this.Kind = "Full";
                this.sub = "";
                DialogResult dr;
                // Only the confirmation text depends on the model. Declining with No, which is the
                // default button, returns before any thread, timer or window is created.
                if (model == "MU887002A")
                {
                    dr = MessageBox.Show("Full calibration covers the full frequency range of the module and takes over 20 to 30 minutes.  Continue?", "CombiView", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }
                else
                {
                    dr = MessageBox.Show("Full calibration covers the full frequency range of the module and takes over 60 seconds.  Continue?", "CombiView", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }
                if (dr != DialogResult.Yes) return;
            }
            else
            {
                this.kind = "band";
                this.Kind = "Band";
                this.sub = "";
            }

            // Reset before the thread starts, so a code left from an earlier run cannot end this
            // one early.
            this.resultCode = RESULT_CODE_NOP;
            this.calMode = mode;

            Thread thread = new Thread(new ThreadStart(this.ProcessCalibrationCommand));
            thread.IsBackground = true;
            thread.Start ();

            // A Windows Forms timer ticks on the UI thread, and it keeps ticking while ShowDialog
            // below runs its modal loop.
            this.lazyTimer = new System.Windows.Forms.Timer();
            this.lazyTimer.Enabled = true;
            this.lazyTimer.Interval = 100;
            this.lazyTimer.Tick += new System.EventHandler(this.CheckCalibrationResult);

            this.progressBarWindow = new MessageWindow();
            this.progressBarWindow.Message = this.Kind + " calibration in progress";
            this.progressBarWindow.UseWaitCursor = true;
            // Blocks until CheckCalibrationResult closes the window.
            this.progressBarWindow.ShowDialog();
        }

        private void ProcessCalibrationCommand()
        {
            bool success;
            bool enough = false;

            Stopwatch sw = new Stopwatch();
            sw.Start();

            int timeout = VisaMain.GetTimeout();
            // Raises the VISA timeout to 30 × 60 × 1000 = 1,800,000 ms (30 minutes) and suppresses
            // VISA message boxes only while the start command is sent. Both settings are restored
            // afterwards.
            VisaMain.SetTimeout(30 * 60 * 1000);

            VisaMain.SetSuppressMessageBox (true);
            success = this.ExecuteCalibration(this.calMode);
            VisaMain.SetTimeout(timeout);
            VisaMain.SetSuppressMessageBox (false);

            // If the start command was not accepted, no result is polled.
            if (success != true)
            {
                this.resultCode = RESULT_CODE_START_FAILED;
                return;
            }

            success = false;
            // With a debug connection nothing is polled. The sleep only mimics the duration (20 s
            // for full, 5 s for band), and success stays false, so the outcome is reported as a
            // failure.
            if (VisaMain.IsDebugConnect)
            {
                if (this.calMode == CAL_FULL)
                {
                    Thread.Sleep(20 * 1000);
                }
                else
                {
                    Thread.Sleep(5 * 1000);
                }
            }
            else
            {
                success = this.CheckCalibrationResult(this.calMode);
            }

            // This is the time left until one second has passed since the start. For example, a
            // run that took 300 ms gives 700, sleeps 700 ms and sets enough; a run that took 4,000
            // ms gives -3,000 and skips the sleep.
            long elapsedTime = 1 * 1000 - sw.ElapsedMilliseconds;

            if (elapsedTime > 0)
            {
                Thread.Sleep((int)elapsedTime);
                enough = true;
            }

            // A PASS that arrives within the first second is reported as not performed rather than
            // success. NOT_PERFORMED shows the temperature message for the temperature-check mode
            // and a failure message for the other modes.
            if (enough == true && success == true)
            {
                this.resultCode = RESULT_CODE_NOT_PERFORMED;
            }
            else if (success == true)
            {
                this.resultCode = RESULT_CODE_SUCCESS;
            }
            else
            {
                this.resultCode = RESULT_CODE_FAIL;
            }
        }

        private void CheckCalibrationResult(object sender, System.EventArgs e)
        {
            // Ignores ticks while the thread is still running.
            if (this.resultCode == RESULT_CODE_NOP) return;

            // Two ticks are needed. The first closes the progress window, which lets ShowDialog
            // return; the next stops the timer and shows the result, so the message box appears
            // after the window is gone.
            if (this.progressBarWindow.Visible == true)
            {
                this.progressBarWindow.Close();
                return;
            }

            this.lazyTimer.Enabled = false;

            this.ShowCalibrationResult();
        }

        private void ShowCalibrationResult()
        {
            if (this.resultCode == RESULT_CODE_START_FAILED)
            {
                MessageBox.Show(this.Kind + " calibration failed.", "CombiView", MessageBoxButtons.OK);
            }
            else if (this.resultCode == RESULT_CODE_NOT_PERFORMED)
            {
                if (this.calMode == CAL_BANDTEMP)
                {
                    MessageBox.Show("Calibration is not required because the internal temperature change has not exceeded the set value.", "CombiView", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show(this.Kind + " calibration failed.", "CombiView", MessageBoxButtons.OK);

                }
            }
            else if (this.resultCode == RESULT_CODE_SUCCESS)
            {
                MessageBox.Show(this.Kind + " calibration complete", "CombiView", MessageBoxButtons.OK);
            }
            else if (this.resultCode == RESULT_CODE_FAIL)
            {
                MessageBox.Show(this.Kind + " calibration failed.", "CombiView", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        private bool ExecuteCalibration(int mode)
        {
            try
            {
                // Formatting with one decimal and the invariant culture keeps a dot as separator,
                // so 1 becomes "1.0" and 23.46 becomes "23.5" regardless of the PC's regional
                // settings.
                String bandtemp = this.BandCalTemp.ToString("F1", CultureInfo.InvariantCulture);

                bool success;
                if (VisaMain.SystemLanguage == Language.Scpi)
                {
                    switch (mode)
                    {
                        case CAL_FULL:
                            success = VisaMain.Write(":CALCulate:CALibration:FULL:STARt");
                            break;
                        case CAL_BAND:
                            success = VisaMain.Write(":CALCulate:CALibration:BAND:STARt");
                            break;
                        case CAL_BANDTEMP:
                        // Any unknown mode falls through to the temperature-checked band
                        // calibration.
                        default:
                            success = VisaMain.Write(":CALCulate:CALibration:BAND:STARt:TEMPerature " + bandtemp);
                            break;

                    }
                }
                else
                {
                    switch (mode)
                    {
                        case CAL_FULL:
                            success = VisaMain.Write("FULLCAL");
                            break;
                        case CAL_BAND:
                            success = VisaMain.Write("BANDCAL");
                            break;
                        case CAL_BANDTEMP:
                        default:
                            success = VisaMain.Write("BANDCAL_TEMP " + bandtemp);
                            break;

                    }
                }

                return success;

            }
            catch (Exception e)
            {
                // A timeout returns false at once. Other errors first read the instrument's error
                // queue, ignoring both its reply and any failure of that query.
                if (e is Common.CvException.CvVisaTimeoutException)
                {
                    return false;
                }
                try
                {
                    VisaMain.Query(VisaMain.SystemLanguage == Language.Scpi ? ":SYST:ERR:ALL?" : "syserrall?");
                }
                catch
                {
                }

                return false;
            }
        }

        private bool CheckCalibrationResult(int mode)
        {
            bool success = false;


            // Polls with no delay between queries until the reply is PASS, FAIL or UNEXECUTED.
            // Other replies and exceptions lead to another query, and an exception also triggers a
            // read of the error queue.
            while (true)
            {
                string msg;

                try
                {
                    if (mode == CAL_FULL)
                    {
                        // Full mode asks for the full result; both band modes share the band
                        // result query.
                        msg = VisaMain.Query(VisaMain.SystemLanguage == Language.Scpi ? ":CALCulate:CALibration:FULL:RESult?" : "FULLCALRESULT?");
                    }
                    else
                    {
                        msg = VisaMain.Query(VisaMain.SystemLanguage == Language.Scpi ? ":CALCulate:CALibration:BAND:RESult?" : "BANDCALRESULT?");

                    }

                    if (msg == "PASS")
                    {
                        success = true;
                        break;
                    }
                    if (msg == "FAIL" || msg == "UNEXECUTED")
                    {
                        success = false;
                        break;
                    }
                }
                catch
                {
                    try
                    {
                        msg = VisaMain.Query(VisaMain.SystemLanguage == Language.Scpi ? ":SYST:ERR:ALL?" : "syserrall?");
                    }
                    catch
                    {
                    }

                }

            }

            return success;
        }

    }
}
