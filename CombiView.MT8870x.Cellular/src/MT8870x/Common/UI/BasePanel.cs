/*
 * Provides a base settings panel that keeps per-property error flags for the UI, adds fundamental
 * result sections to the analysis table, runs save and load actions through file dialogs, and
 * starts a measurement on the instrument while the caller waits. Derived panels flag a property by
 * calling SetPropertyStateColor with a lambda, and the indexer then returns error text for that
 * name. A measurement start calls RunThreadFunc, which resets the shared event, queues
 * TheadPoolCallback and waits until that callback sets the event; only then does the status query
 * run. BasePanel adds only a settable capture system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class BasePanelNoCapture : AnalysisSettings, IDataErrorInfo
    {
        /// <summary>
        /// When false, SetApplyEnable hides the apply button and keeps apply disabled whatever
        /// state is requested.
        /// </summary>
        public bool IsShowApply = true;
        public string ApplicationName = "";
        public string ApplicationVersion = "";

        public bool IsSendParameterError;

        /// HasError Property tab control display red color. 
        private Collection<string> errPropertyName = new Collection<string>();
        /// <summary>
        /// Starts unsignaled; RunThreadFunc resets it and waits on it, and TheadPoolCallback sets
        /// it in its finally block, so each queued callback releases one wait.
        /// </summary>
        protected ManualResetEvent _threadsync = new ManualResetEvent(false);

        /// <summary>
        /// Assigned through SetDrawStatusBarFunc; DrawMeasuringMessage calls it without a check, so
        /// the setter has to run first.
        /// </summary>
        protected Action<string, double> DrawStatusBar;
        /// <summary>
        /// Updated only after a file action succeeds; SaveSettings reuses it to skip the dialog,
        /// and SaveAsSettings offers it as the starting path.
        /// </summary>
        protected string CurrentFilename;

        public BasePanelNoCapture(string panelName)
            : base(panelName)
        {
            // Copies the configured VISA source name once, at construction.
            VisaSrcName = AppletConf.VisaSrcName;
            CanApplySettings = true;
            IsShowApply = true;
        }

        #region IDataErrorInfo Members
        [DoNotDisplay]
        public string Error { get { return string.Empty; } }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // Returns "Error : <name>" when SetPropertyStateColor last set the name's state to
                // false, otherwise an empty string, which IDataErrorInfo treats as no error.
                string errText = string.Empty;
                foreach (var errProp in errPropertyName)
                {
                    if (errProp == propertyName)
                    {
                        errText = "Error : " + propertyName;
                        break;
                    }
                }
                return errText;
            }
        }
        #endregion

        #region Visa Source Name
        public string VisaSrcName {get; set;}
        #endregion

        #region AddFundamentalResults
        public void AddFundamentalResults(string groupName, string fileName, params FundamentalResult[] results)
        {
            // Each call creates a new section and container and does not look for an existing
            // section with the same name; AddFundamentalResultsEx is the variant that appends to
            // an existing section.
            var container = new FundamentalContainer(groupName, fileName);
            foreach (var result in results) container.AddResult(result);
            var section = new FundamentalSection(groupName);
            section.AddContainer(container);
            Add(section); // Add to Fundamental Table
        }

        public void AddFundamentalResults(string groupName, params FundamentalResult[] results)
        {
            AddFundamentalResults(groupName, "", results);
        }

        public void AddFundamentalResultsEx(string sectionName, string subSectionName, params FundamentalResult[] results)
        {
            // 1. find Section
            FundamentalSection sect = null;
            // Takes the first FundamentalSection whose Name equals sectionName exactly (ordinal,
            // case-sensitive); an item of another type with the same name is skipped.
            foreach (var item in Tests)
            {
                if (item is FundamentalSection && item.Name.Equals(sectionName))
                {
                    sect = (FundamentalSection)item;
                    break;
                }
            }
            // A section is created and added only when none matched, so repeated calls with one
            // section name append to the same section.
            if (sect == null)
            {
                sect = new FundamentalSection(sectionName);
                Add(sect);
            }
            // 2. Find SubSection
            var cont = sect.GetContainer(subSectionName);
            // Every result goes into the container GetContainer returned for subSectionName; with
            // no results the call still ensures the section exists.
            foreach (var result in results) 
            {
                cont.AddResult(result);
            }
        }
        #endregion

        #region etc
        protected void SetPropertyStateColor<T>(Expression<Func<T>> e, bool state)
        {
            // The lambda body has to be a plain member access such as () => PowerMeas; any other
            // expression makes this cast throw InvalidCastException.
            var memberExpression = (MemberExpression)e.Body;
            string propertyName = memberExpression.Member.Name;

            // True removes the name and false adds it; the Contains checks keep each name in the
            // list at most once, so repeating a call changes nothing.
            if (state)
            {
                if (errPropertyName.Contains(propertyName))
                {
                    errPropertyName.Remove(propertyName);
                }
            }
            else
            {
                if (!errPropertyName.Contains(propertyName))
                {
                    errPropertyName.Add(propertyName);
                }
            }
            // Raised in both cases so a bound view can read the indexer again and redraw the
            // property's error state.
            OnPropertyChanged(propertyName);
        }

        public virtual void SetPropertyStateColor()
        {
        }

        public virtual void InitPropertyState()
        {
        }

        public void SetDrawStatusBarFunc(Action<string, double> action)
        {
            DrawStatusBar = action;
        }

        public void DrawMeasuringMessage()
        {
            DrawStatusBar("Measuring...", -1);   // -1  :  스레드가 csharp측에서 돌고있다는 의미.
        }
        #endregion
        #region Report
        public virtual void ClickSaveSettings()
        {
        }

        public virtual void ClickSaveAsSettings()
        {
        }

        public virtual void ClickLoadSettings()
        {
        }

        private void _RunFileAction(Action<string> action, string filename)
        {
            if (filename.IsEmpty())
            {
                return;
            }

            // CurrentFilename changes only when the action returns without throwing, so a failed
            // save or load keeps the previous file; the error is shown in a message box and not
            // rethrown.
            try
            {
                action(filename);
                CurrentFilename = filename;
            }
            catch (Exception e)
            {
                ErrMsgBox.Show(e.Message);
            }
        }

        public void SaveSettings(Action<string> action, string defaultSeveFilename)
        {
            // The first save asks for a path; after that it writes straight to CurrentFilename
            // without a dialog.
            string filename = CurrentFilename;
            if (filename.IsEmpty())
            {
                filename = CvFileDialog.GetSavePath(defaultSeveFilename);
                if (filename.IsEmpty())
                {
                    return;
                }
            }

            _RunFileAction(action, filename);
        }

        public void SaveAsSettings(Action<string> action, string defaultSeveFilename)
        {
            string filename = CurrentFilename;
            if (filename.IsEmpty())
            {
                filename = defaultSeveFilename;
            }

            // The dialog opens on every call, starting at the current file or the default name; an
            // empty result is ignored by _RunFileAction.
            filename = CvFileDialog.GetSavePath(filename);

            _RunFileAction(action, filename);
        }

        public bool LoadSettings(Action<string> action)
        {
            // Returns true whenever a path was chosen, even if the action then threw and its error
            // was only shown.
            string filename = CvFileDialog.GetOpenPath();
            if (!string.IsNullOrEmpty(filename))
            {
                _RunFileAction(action, filename);
                return true;
            }
            return false;
        }

        public void SetApplyEnable(bool enable)
        {
            // When Apply is hidden, the button and the apply state are both forced off on each
            // call, whatever enable is.
            if (IsShowApply)
            {
                this.CanApplySettings = enable;
            }
            else
            {
                this.HasApplyButton = false;
                this.CanApplySettings = false;
            }
        }
        #endregion
        #region CallBack

        public virtual void SetDisableButtonsAction(Action action)
        {
        }
        #endregion

        public virtual void DrawGraphAndFundametal()
        {
        }

        public void DrawGraphAndFundamentalContinue(object sender, EventArgs e)
        {
            // Exceptions from the override are shown to the user instead of passing back to the
            // event source.
            try
            {
                DrawGraphAndFundametal();
            }
            catch (Exception err)
            {
                string errMsg = err.Message;
                ErrMsgBox.Show(errMsg);
                return;
            }
        }

        #region Interface
        public void RunThreadFunc(System.Action func)
        {
            // Runs func on a new background thread and joins it, so the caller blocks as if func
            // ran inline.
            System.Threading.Thread process = new System.Threading.Thread(new System.Threading.ThreadStart(func));
            process.IsBackground = true;
            process.Start();
            process.Join();
        }

        public void RunThreadFunc()
        {
            // Resetting before queuing stops a Set left over from an earlier run from releasing
            // this wait early.
            _threadsync.Reset();
            ThreadPool.QueueUserWorkItem(TheadPoolCallback);
            _threadsync.WaitOne();
        }

        public virtual void TheadPoolCallback(object obj)
        {
            try
            {
                // In debug-connect mode nothing is sent, and the finally block releases the caller
                // at once.
                if (!VisaMain.IsDebugConnect)
                {
                    // *CLS clears the instrument status before the measurement command, so the
                    // polling below reads status from this run.
                    NIVISA.Instatnce.Write("*CLS;SNGLS;*OPC");

                    string res;
                    bool isQuerySent = true;

                    // Polls with no delay until isFinished accepts the reply; the loop also ends
                    // when Query reports that it failed.
                    do
                    {
                        isQuerySent = (NIVISA.Instatnce.Query("ESR2?", out res));
                    }
                    while (isQuerySent && isFinished(res) == false);
                }
            }
            catch (Exception e)
            {
                // Errors are only logged; the finally block still releases the caller, which then
                // runs its status query.
                CvLog.ErrorLog(string.Format("{0}\n{1}", e.Message, e.StackTrace));
            }
            finally
            {
                // Set on every path, so that the waiting caller resumes.
                _threadsync.Set();
            }
        }

        protected virtual bool isFinished(string res)
        {
            // Done when the lowest bit of the integer reply is set, e.g. "3" gives 3 & 1 = 1, so
            // true, and "2" gives 0, so false; derived panels can override this rule.
            if (((res.ToInt()) & 0x1) == 1)
            {
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// The status query sits in finally, so MStat is assigned even when the wait throws; the
        /// method returns true on every normal exit.
        /// </summary>
        public bool MeasureStart(out int MStat)
        {
            try
            {
                RunThreadFunc();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                MStat = VisaMain.QueryInt("MSTAT?");
            }
            return true;
        }
        /// <summary>
        /// Same flow as MeasureStart; only the status query sent afterwards differs.
        /// </summary>
        public bool MeasureStartScLte(out int MStat)
        {
            try
            {
                RunThreadFunc();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                MStat = VisaMain.QueryInt("STAT:ERR?");
            }
            return true;
        }
        /// <summary>
        /// General form of the two methods above, with the status query text supplied by the
        /// caller.
        /// </summary>
        public bool MeasureStartCommon(out int MStat, string StatCmd)
        {
            try
            {
                RunThreadFunc();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                MStat = VisaMain.QueryInt(StatCmd);
            }
            return true;
        }

        /// <summary>
        /// Shows the message to the user and logs the message together with the stack trace.
        /// </summary>
        protected void ApplyExceptionProc(Exception e)
        {
            ErrMsgBox.Show(e.Message);

            string errMessage = string.Format("{0}\n{1}", e.Message, e.StackTrace);
            CvLog.ErrorLog(errMessage);
        }
        #endregion
    }

    public class BasePanel : BasePanelNoCapture
    {
        /// <summary>
        /// Assigned after construction through SetCaptureSystem and null until then.
        /// </summary>
        protected CaptureSystem captureSystem;

        public BasePanel(string panelName)
            : base(panelName)
        {
        }

        public void SetCaptureSystem(CaptureSystem cs)
        {
            captureSystem = cs;
        }
    }
}
