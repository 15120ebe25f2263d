using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

using Segment = System.Collections.Generic.IDictionary<string, Rendalor.SELNOVAN.CombiView.Interfaces.UI.IUiControl>;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// Panel base without capture support. Tracks which properties are in error so WPF bindings can
    /// show them via IDataErrorInfo, and holds the shared file, apply and measurement-wait logic.
    /// </summary>
    public class BasePanelNoCapture : AnalysisSettings, IDataErrorInfo
    {
        #region IDataErrorInfo
        /// <summary>
        /// Names of properties currently flagged invalid. Each name appears at most once because
        /// SetPropertyStateColor checks before adding.
        /// </summary>
        private Collection<string> errPropertyName = new Collection<string>();

        [DoNotDisplay]
        public string Error
        {
            // Always empty, so errors are reported only per property through the indexer.
            get { return string.Empty; }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // A non-empty return marks the bound control as invalid. An empty string means the
                // property is valid.
                foreach (var s in errPropertyName)
                {
                    if (s == propertyName)
                    {
                        return "Error : " + propertyName;
                    }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The expression must be a plain member access such as () =&gt; Freq. Any other body makes
        /// the cast throw InvalidCastException.
        /// </summary>
        protected void SetPropertyStateColor<T>(Expression<Func<T>> e, bool state)
        {
            var memberExpression = (MemberExpression)e.Body;
            var pName = memberExpression.Member.Name;
            // true clears the error flag and false sets it. Either way the property is re-raised
            // so bindings query the indexer again.
            if (state)
            {
                if (errPropertyName.Contains(pName))
                    errPropertyName.Remove(pName);
            }
            else
            {
                if (!errPropertyName.Contains(pName))
                    errPropertyName.Add(pName);
            }
            OnPropertyChanged(pName);
        }

        /// <summary>
        /// Derived panels override this to push error flags onto their controls after a failed
        /// apply.
        /// </summary>
        public virtual void SetPropertyStateColor()
        {
        }

        /// <summary>
        /// Derived panels override this to clear error flags before an apply.
        /// </summary>
        public virtual void InitPropertyState()
        {
        }
        #endregion IDataErrorInfo

        public bool IsSendParameterError = false;

        protected Action<string, double> DrawStatusBar;

        public void SetDrawStatusBarFunc(Action<string, double> action)
        {
            DrawStatusBar = action;
        }

        /// <summary>
        /// "0 to 100%" or " 0 to 100 samp XX% or blank" or "Measuring...", -1
        /// </summary>
        public void DrawMeasuringMessage()
        {
            // A progress value of -1 is passed with the text "Measuring...". DrawStatusBar must be
            // set through SetDrawStatusBarFunc first, or this throws NullReferenceException.
            DrawStatusBar.Invoke("Measuring...", -1);
        }

        #region FileActionControl

        /// <summary>
        /// Set only after a file action succeeds. Save then reuses it without asking for a path.
        /// </summary>
        protected string CurrentFilename;

        public virtual void ClickSaveSettings()
        {
        }

        public virtual void ClickSaveAsSettings()
        {
        }

        public virtual void ClickLoadSettings()
        {
        }

        /// <summary>
        /// Empty names are ignored. A failure in the action is shown to the user and leaves
        /// CurrentFilename unchanged.
        /// </summary>
        private void _RunFileAction(Action<string> action, string filename)
        {
            if (ExString.IsEmpty(filename))
                return;

            try
            {
                action.Invoke(filename);
                CurrentFilename = filename;
            }
            catch (Exception e)
            {
                ErrMsgBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Reuses the last good filename. The save dialog opens only when there is none yet.
        /// Cancelling the dialog saves nothing.
        /// </summary>
        public void SaveSettings(Action<string> action, string defaultSeveFilename)
        {
            var filename = CurrentFilename;
            if (ExString.IsEmpty(filename))
            {
                filename = CvFileDialog.GetSavePath(defaultSeveFilename);
                if (ExString.IsEmpty(filename))
                    return;
            }
            _RunFileAction(action, filename);
        }

        /// <summary>
        /// Always opens the dialog, pre-filled with the current name or the default. A cancelled
        /// dialog yields an empty name, which _RunFileAction ignores.
        /// </summary>
        public void SaveAsSettings(Action<string> action, string defaultSeveFilename)
        {
            var filename = CurrentFilename;
            if (ExString.IsEmpty(filename))
            {
                filename = defaultSeveFilename;
            }

            filename = CvFileDialog.GetSavePath(filename);
            _RunFileAction(action, filename);
        }

        /// <summary>
        /// Returns true once a path is chosen, even if the load then fails and the error is only
        /// shown in a message box.
        /// </summary>
        public bool LoadSettings(Action<string> action)
        {
            var filename = CvFileDialog.GetOpenPath();
            if (!string.IsNullOrEmpty(filename))
            {
                _RunFileAction(action, filename);
                return true;
            }
            return false;
        }

        #endregion FileActionControl

        /// <summary>
        /// When Apply is hidden, the button is removed and applying stays disabled whatever value
        /// enable has.
        /// </summary>
        public void SetApplyEnable(bool enable)
        {
            if (IsShowApply)
            {
                CanApplySettings = enable;
                return;
            }
            HasApplyButton = false;
            CanApplySettings = false;
        }

        #region ThreadSync

        /// <summary>
        /// Blocks the calling thread in RunThreadFunc until TheadPoolCallback signals completion.
        /// </summary>
        protected ManualResetEvent _threadsync = new ManualResetEvent(false);

        #endregion ThreadSync

        #region public members

        public bool IsShowApply = true;
        public string ApplicationName = "";
        public string ApplicationVersion = "";

        public BasePanelNoCapture(string panelName)
            : base(panelName)
        {
            // Takes the VISA resource name from the applet configuration, so every panel uses the
            // same connection.
            VisaSrcName = AppletConf.VisaSrcName;

            CanApplySettings = true;

            IsShowApply = true;
        }

        public string VisaSrcName { set; get; }
        #endregion public members
        /*!
        \brief Create a results display by calling two functions below "AddFundamentalResults"
        AddFundamentalResults(string groupName, string fileName, params FundamentalResult[] results)
        AddFundamentalResults(string groupName, params FundamentalResult[] results)

        \param[in] groupName Title string of the result display.
        \param[in] fileName Symbol file name of the character string which does not wish a title to be displayed.
        \param[in] results Item class for displaying results.  Declared in Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.
        \return Void

        \code
        AddFundamentalResults("This is the title.", "",
                              new FundamentalResult("Query Command", "Unit", "Input"),
                              new FundamentalResult("Query Command", FundamentalContainer.MARKER_FILENAME));
        \endcode

        \code
        AddFundamentalResults("This is the title.",
                              new FundamentalResult("Query Command", "Unit", "Input"),
                              new FundamentalResult("Query Command", FundamentalContainer.MARKER_FILENAME));
        \endcode
        */
        public void AddFundamentalResults(string groupName, string fileName, params FundamentalResult[] results)
        {
            var container = new FundamentalContainer(groupName, fileName);
            foreach (var result in results)
            {
                container.AddResult(result);
            }

            var section = new FundamentalSection(groupName);
            section.AddContainer(container);
            Add(section);
        }

        public void AddFundamentalResults(string groupName, params FundamentalResult[] results)
        {
            AddFundamentalResults(groupName, string.Empty, results);
        }

        /*!
        \brief Create a results display on an existing results display.
        When there is no existing result display, make a new result display.

        AddFundamentalResultsEx(string sectionName,string subSectionName,params FundamentalResult[] results)

        \param[in] sectionName Title of a whole heading.
        \param[in] subSectionName Subtitle.
        \param[in] results Item class for displaying results.  Declared in Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI.
        \return Void

        \code
        private void _AddMeasurementResultSection()
        {
        AddFundamentalResultsEx("MeasurementResult", "Output Power",
        new FundamentalResult("POW?", "dBm", "Power"),
        new FundamentalResult("FREQ?", "MHz", "Frequency"));

        AddFundamentalResultsEx("MeasurementResult", "ACLR",
        new FundamentalResult("ACLR:ALT1?", "dB", "Alt+1"),
        new FundamentalResult("ACLR:REF?", "dB", "Reference"),
        new FundamentalResult("ACLR:ALT2?", "dB", "Alt+2"));
        }
        \endcode
        */
        public void AddFundamentalResultsEx(string sectionName, string subSectionName, params FundamentalResult[] results)
        {
            FundamentalSection section = null;
            // Reuses the first FundamentalSection whose name matches. Only when none matches is a
            // new section added.
            foreach (var o in Tests)
            {
                if ((o is FundamentalSection) && o.Name.Equals(sectionName))
                {
                    section = (FundamentalSection)o;
                    break;
                }
            }

            if (section == null)
            {
                section = new FundamentalSection(sectionName);
                Add(section);
            }

            var container = section.GetContainer(subSectionName);
            foreach (var result in results)
            {
                container.AddResult(result);
            }
        }

        protected void ApplyExceptionProc(Exception e)
        {
            ErrMsgBox.Show(e.Message);
            string log = string.Format("{0}\n{1}", e.Message, e.StackTrace);
            CvLog.ErrorLog(log);
        }

        public virtual void SetDisableButtonsAction(Action action)
        {
        }

        #region thread

        /// <summary>
        /// Runs func on a background thread but joins it at once, so the caller stays blocked until
        /// func returns.
        /// </summary>
        public void RunThreadFunc(Action func)
        {
            var thread = new Thread(func.Invoke) { IsBackground = true };
            thread.Start();
            thread.Join();
        }

        /// <summary>
        /// Reset must come before queuing. Otherwise a Set left from an earlier run would let
        /// WaitOne return at once.
        /// </summary>
        public void RunThreadFunc()
        {
            _threadsync.Reset();
            ThreadPool.QueueUserWorkItem(TheadPoolCallback);
            _threadsync.WaitOne();
        }

        public virtual void TheadPoolCallback(Object obj)
        {
            try
            {
                // In debug-connect mode no instrument commands are sent and the wait ends immediately.
                if (!VisaMain.IsDebugConnect)
                {
                    // Clears status, starts a single measurement and requests operation-complete.
                    // ESR2? is then polled until bit 0 is set.
                    NIVISA.Instatnce.Write("*CLS;SNGLS;*OPC");

                    string res;
                    bool rc = true;
                    do
                    {
                        rc = NIVISA.Instatnce.Query("ESR2?", out res);
                    } while (rc && !isFinished(res));
                }
            }
            catch (Exception e)
            {
                CvLog.ErrorLog(string.Format("{0}\n{1}", e.Message, e.StackTrace));
            }
            finally
            {
                // Must be reached on every path or RunThreadFunc waits forever.
                _threadsync.Set();
            }
        }

        protected virtual bool isFinished(string res)
        {
            // Only bit 0 of the register counts. For example, 5 (binary 101) means finished and 4
            // means not finished.
            if (1 == (res.ToInt() & 1))
                return true;
            return false;
        }
        #endregion thread

        #region DrawGraphAndFundametal

        public virtual void DrawGraphAndFundametal()
        {
        }

        public void DrawGraphAndFundamentalContinue(Object sender, EventArgs e)
        {
            try
            {
                DrawGraphAndFundametal();
            }
            catch (Exception ex)
            {
                var msg = ex.Message;
                ErrMsgBox.Show(msg);
            }
        }

        #endregion DrawGraphAndFundametal

        #region lte
        /// <summary>
        ///   MeasStart command runs for VSA and VSG GSM and LTE.
        ///   ret = {SYNCERR,MEASERR,NOWARNING,MODULATION_OVER,CMODULATION_OVER,OPTLPT_OVER,OPT3HARM_OVER3,OPT4HARM_OVER,BLER_MEAS,
        ///   THROUGHPUT_MEAS,MODULATION_MEAS,UL_POWERCONTROL,CMPESTDETERR,MUAE_SYNCERR, 
        ///   OPTLPT_OVERHOT, OPT3HARM_OVERHOT, OPT4HARM_OVERHOT, RAND_TX_POW_MOD_WARN}
        /// </summary>
        /// <param name="MStat">
        ///   The measurement error is received. 
        /// </param>
        /// <returns>
        ///   false: Exception occurred in the measurement. true: Measurement terminates normally.
        /// </returns>
        public bool MeasureStart(out int MStat)
        {
            try
            {
                try
                {
                    RunThreadFunc();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            finally
            {
                // Reads the status in finally, so MStat is queried even when the wait threw. The
                // exception then still propagates after the query.
                MStat = VisaMain.QueryInt("MSTAT?");
            }
            // Reaching this line always returns true. A failure surfaces as an exception rather
            // than as false.
            return true;
        }
        /// <summary>
        /// VSA Sca Lte (BW switching mode) MeasureStart (execution command is MESSsc).
        /// ret = sca measure perform error status (VsgMain.IsScOvr)
        /// </summary>
        public bool MeasureStartScLte(out int MStat)
        {
            try
            {
                try
                {
                    RunThreadFunc();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            finally
            {
                // Same flow as MeasureStart, but the status comes from STAT:ERR?.
                MStat = VisaMain.QueryInt("STAT:ERR?");
            }
            return true;
        }
        /// <summary>
        /// MeasureStart for uw, wlan ect...
        /// </summary>
        public bool MeasureStartCommon(out int MStat, string StatCmd)
        {
            try
            {
                try
                {
                    RunThreadFunc();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            finally
            {
                // StatCmd is the query used to read the measurement status for this standard.
                MStat = VisaMain.QueryInt(StatCmd);
            }
            return true;
        }
        #endregion lte
    }
}
