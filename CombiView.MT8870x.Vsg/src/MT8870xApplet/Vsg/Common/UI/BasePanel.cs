using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Common.UI
{
    /// <summary>
    /// Basic form of an analysis panel.
    /// </summary>
    public class BasePanel : AnalysisSettings, IDataErrorInfo
    {
        /// <summary>
        /// Initializes a new instance of the BasePanel class.
        /// </summary>
        /// <param name="panelName">The name of the analysis measurement or panel.</param>
        public BasePanel(string panelName)
            : base(panelName, true, false)
        {
            // Reads the resource name that the tree node stores just before creating the panel, so
            // each panel picks up the instrument chosen at launch.
            VisaSrcName = AppletConf.VisaSrcName;
            CanApplySettings = true;
        }

        ///<summary>
        ///Gets or sets LAN information.
        ///</summary>
        public string VisaSrcName { get; set; }


#region IDataErrorInfo

        /// <summary>
        /// Wraps the IDataErrorInfo processing. Validation errors are flagged internally and not allowed to propagate.
        /// </summary>
        [DoNotDisplay]
        public string Error
        {
            get
            {
                // Always empty so no object-level error reaches the binding; per-property errors
                // come only from the indexer below.
                return string.Empty;
            }
        }

        /// <summary>
        /// Required by the IDataErrorInfo interface.
        /// </summary>
        /// <param name="propertyName">Name of the property to check for error(s).</param>
        /// <returns>Error message(s) for specified property.</returns>
        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // A property is in error only while its name sits in the list; the message carries
                // just the name, and an unknown or null name returns empty, meaning valid.
                foreach (var err in errPropertyName)
                {
                    if (err == propertyName)
                    {
                        return "Error : " + propertyName;
                    }
                }
                return string.Empty;
            }
        }

        ///<summary>
        ///Validation error flag for Data Binding.
        ///</summary>
        private readonly Collection<string> errPropertyName = new Collection<string>();

        /// <summary>
        /// Set the property error state.
        /// </summary>
        /// <typeparam name="T">Any type.</typeparam>
        /// <param name="e">Lambda expression for a property. [() =&gt; propert].</param>
        /// <param name="state">If true, call OnPropertyChanged() with reset error settings. IF false, set error setting.</param>
        protected void SetPropertyStateColor<T>(Expression<Func<T>> e, bool state)
        {
            // The lambda must be a plain member access such as () => Freq; any other body,
            // including a boxed conversion, makes this cast throw.
            var unaryExpr = (MemberExpression) e.Body;
            var prop = unaryExpr.Member.Name;
            // True clears the flag and false sets it; the Contains checks keep the list free of
            // duplicates, so a single clear always removes the flag.
            if (state)
            {
                if (errPropertyName.Contains(prop))
                {
                    errPropertyName.Remove(prop);
                }
            }
            else
            {
                if (!errPropertyName.Contains(prop))
                {
                    errPropertyName.Add(prop);
                }
            }
            // Raised even when the state did not change, so bound controls always re-query the
            // indexer and redraw their error colour.
            OnPropertyChanged(prop);
        }

        /// <summary>
        /// Called from a derived panel if the property value have been changed, in order to set the control status.
        /// </summary>
        public virtual void SetPropertyStateColor()
        {
        }
#endregion

        /// <summary>
        /// Initializes each property state color when switch panel.
        /// </summary>
        public virtual void InitPropertyState()
        {
        }

        #region DrawStatusBar

        ///<summary>
        ///Supports a function of the status bar.
        ///</summary>
        protected Action<string, double> DrawStatusBar;

        /// <summary>
        /// Sets the callback function for the draw status bar.
        /// </summary>
        /// <param name="action">Call back funciton</param>
        public void SetDrawStatusBarFunc(Action<string, double> action)
        {
            DrawStatusBar = action;
        }

#endregion

#region File - Save/Save As/Open

        /// <summary>
        /// Click handler for Save menu item in the Settings menu.
        /// </summary>
        public virtual void ClickSaveSettings()
        {
        }

        /// <summary>
        /// Click handler for Save As menu item in the Settings menu.
        /// </summary>
        public virtual void ClickSaveAsSettings()
        {
        }

        /// <summary>
        /// Click handler for Open menu item in the Settings menu.
        /// </summary>
        public virtual void ClickLoadSettings()
        {
        }

        ///<summary>
        ///File name of current settings file.
        ///</summary>
        protected string CurrentFilename;

        ///<summary>
        ///Runs file actions (save/load).
        ///</summary>
        ///<param name="action">Action to be executed (save/load).</param>
        ///<param name="filename">File name.</param>
        private void _RunFileAction(Action<string> action, string filename)
        {
            // An empty name means the dialog was cancelled, so nothing runs and the remembered
            // file stays as it was.
            if (ExString.IsEmpty(filename))
            {
                return;
            }

            try
            {
                action(filename);
                // Remembered only after the action succeeds, so a failed save or load keeps the
                // previous file as the target of the next Save.
                CurrentFilename = filename;
            }
            catch (Exception ex)
            {
                // Failures are shown to the user and swallowed; callers get no exception and
                // cannot tell whether the action ran.
                ErrMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Saves the settings to the current settings file;
        /// If not exist, gets the filename from a save file dialog and saves it there.
        /// </summary>
        /// <param name="action">save_action</param>
        /// <param name="defaultSeveFilename">デフォルトの保存ファイル名</param>
        public void SaveSettings(Action<string> action, string defaultSeveFilename)
        {
            var filename = CurrentFilename;
            // With no file yet, Save behaves like Save As and prompts; cancelling the dialog
            // leaves without saving.
            if (ExString.IsEmpty(filename))
            {
                filename = CvFileDialog.GetSavePath(defaultSeveFilename);
                if (ExString.IsEmpty(filename))
                    return;
            }
            _RunFileAction(action, filename);
        }

        /// <summary>
        /// Saves the settings to a given filename.
        /// </summary>
        /// <param name="action">save_action</param>
        /// <param name="defaultSeveFilename">デフォルトの保存ファイル名</param>
        public void SaveAsSettings(Action<string> action, string defaultSeveFilename)
        {
            // Save As offers the current file as the starting name, or the default name when
            // nothing has been saved or loaded yet.
            var filename = CurrentFilename;
            if (ExString.IsEmpty(filename))
            {
                filename = defaultSeveFilename;
            }
            filename = CvFileDialog.GetSavePath(filename);
            _RunFileAction(action, filename);
        }

        /// <summary>
        /// Loads settings from an external file.
        /// </summary>
        /// <param name="action">load_action</param>
        public void LoadSettings(Action<string> action)
        {
            _RunFileAction(action, CvFileDialog.GetOpenPath());
        }

#endregion

#region 長いDouble値を文字列に変換するメソッド

        private string _D2s(double d)
        {
            // NaN is spelled out explicitly; other values use the current culture's default
            // formatting.
            return double.NaN.Equals(d) ? "NaN" : d.ToString();
        }

#endregion

#region Error処理

        /// <summary>
        /// アプレットまわりの全てのエラー処理をします
        /// </summary>
        /// <param name="e">Exception</param>
        protected void ApplyExceptionProc(Exception e)
        {
            // Any error blocks applying settings until something sets the flag true again.
            CanApplySettings = false;
            ErrMsgBox.Show(e.Message);
            // The log keeps the stack trace, while the user sees only the message.
            var errstr = string.Format("{0}\n{1}", e.Message, e.StackTrace);
            CvLog.ErrorLog(errstr);
        }

#endregion

        /// <summary>
        /// set status bar action for disable buttons.
        /// </summary>
        /// <param name="action"></param>
        public virtual void SetDisableButtonsAction(Action action)
        {
        }
    }
}
