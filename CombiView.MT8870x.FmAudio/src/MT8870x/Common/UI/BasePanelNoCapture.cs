/*
 * Provides the shared behaviour that applet panels inherit: per-property error flags exposed
 * through IDataErrorInfo, file save and load helpers that remember the last path, Apply-button
 * state, building of result sections, and measurement start routines. A measurement call runs the
 * instrument exchange on a pool thread while the calling thread waits on a shared reset event,
 * then reads a status value over VISA. The save and load helpers get a path from a file dialog and
 * pass it to an action supplied by the caller. The path is recorded only when that action
 * completes without throwing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using Visa32Sharp;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Graph;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Ssx;
using System.Windows;

using Rendalor.SELNOVAN.CombiView.Tests.MT8870;
using System.Threading;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    /// <summary>
    /// BasePanelNoCaptureクラス
    /// 
    /// BasePanelの内基本構成を定義したクラス
    /// 
    /// アプレットクラスの派生元
    /// </summary>
    public class BasePanelNoCapture : AnalysisSettings, IDataErrorInfo
    {
        /// <summary>
        /// パラメータ送信エラー状態
        /// </summary>
        public bool IsSendParameterError = false;

        /// <summary>
        /// 現在のファイル名
        /// </summary>
        protected string CurrentFilename;

        //#HPQC:4325 対応
        /// <summary>
        /// エラー情報（常に空文字）
        /// </summary>
        [DoNotDisplay]
        public string Error { get { return string.Empty; } }

        /// <summary>
        /// PropertyNameが、プロパティ名称かチェック
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        [DoNotDisplay]
        public string this[string propertyName]
        {
            // WPF bindings that consult IDataErrorInfo call this per property. A non-empty string
            // marks that property as invalid, and an empty string clears the mark.
            get
            {
                // This is a linear scan of the flagged names. For example, with "Freq" flagged,
                // this["Freq"] yields "Error : Freq", and every other name yields an empty string.
                foreach (string s in errPropertyName)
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
        /// プロパティの状態色設定
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <param name="state"></param>
        protected void SetPropertyStateColor<T>(Expression<Func<T>> e, bool state)
        {
            // The expression must be a plain member access such as () => Level. Any other body
            // shape fails this cast with an InvalidCastException.
            MemberExpression memberExpression = (MemberExpression)e.Body;
            string name = memberExpression.Member.Name;
            // Passing true clears the flag and passing false sets it. The Contains checks keep
            // each name in the list at most once, so repeated calls with the same state are
            // harmless.
            if (state)
            {
                if (errPropertyName.Contains(name))
                {
                    errPropertyName.Remove(name);
                }
            }
            else
            {
                if (!errPropertyName.Contains(name))
                {
                    errPropertyName.Add(name);
                }
            }
            // Raising the change for the property makes bound views re-query the indexer above, so
            // the new error state shows without the value itself changing.
            OnPropertyChanged(name);
        }
        /// <summary>
        /// These are the names of properties currently flagged as in error. Only
        /// SetPropertyStateColor&lt;T&gt; changes the list, and the indexer reads it.
        /// </summary>
        private Collection<string> errPropertyName = new Collection<string>();

        /// <summary>
        /// プロパティの状態色設定
        /// </summary>
        public virtual void SetPropertyStateColor()
        {
        }

        /// <summary>
        /// プロパティ状態初期化
        /// </summary>
        public virtual void InitPropertyState()
        {
        }

        #region Status

        /// <summary>
        /// アクションデリゲート
        /// </summary>
        protected Action<string, double> DrawStatusBar;
        /// <summary>
        /// アクションプロパティセット
        /// </summary>
        /// <param name="action">アクション</param>
        public void SetDrawStatusBarFunc(Action<string, double> action)
        {
            // This must be set before DrawMeasuringMessage runs. Otherwise the delegate is null
            // and invoking it throws.
            DrawStatusBar = action;
        }
        /// <summary>
        /// 測定中メッセージ表示
        /// </summary>
        public void DrawMeasuringMessage()
        {
            // Passes the fixed text with -1 as the numeric argument to whatever status-bar
            // callback was registered.
            DrawStatusBar("Measuring...", -1);
        }

        #endregion

        #region Settings

        /// <summary>
        /// 保存処理
        /// </summary>
        public virtual void ClickSaveSettings()
        {
        }

        /// <summary>
        /// 名前を付けて保存処理
        /// </summary>
        public virtual void ClickSaveAsSettings()
        {
        }

        /// <summary>
        /// 読み込み処理
        /// </summary>
        public virtual void ClickLoadSettings()
        {
        }

        /// <summary>
        /// 指定した処理実行
        /// </summary>
        /// <param name="action">実施内容</param>
        /// <param name="filename">ファイル名</param>
        private void _RunFileAction(Action<string> action, string filename)
        {
            // An empty name means the dialog was cancelled or no path exists. Nothing runs, and
            // CurrentFilename keeps its old value.
            if (ExString.IsEmpty(filename))
            {
                return;
            }

            try
            {
                action(filename);
                // The path is remembered only after the action returns normally. A failed save or
                // load does not redirect later plain saves to that path.
                CurrentFilename = filename;
            }
            catch (Exception e)
            {
                // The exception is shown rather than rethrown, so callers cannot tell from this
                // method whether the action succeeded.
                ErrMsgBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 保存処理
        /// </summary>
        /// <param name="action">指定した処理</param>
        /// <param name="defaultSeveFilename">デフォルトファイル名</param>
        public void SaveSettings(Action<string> action, string defaultSeveFilename)
        {
            // Once a path has been remembered, a plain save writes straight to it without
            // prompting. Only the first save, or a save after no successful file action, opens the
            // dialog.
            string filename = CurrentFilename;
            if (ExString.IsEmpty(filename))
            {
                filename = CvFileDialog.GetSavePath(defaultSeveFilename);
                if (ExString.IsEmpty(filename))
                {
                    return;
                }
            }
            _RunFileAction(action, filename);
        }

        /// <summary>
        /// 名前を付けて保存処理
        /// </summary>
        /// <param name="action">指定した処理</param>
        /// <param name="defaultSeveFilename">デフォルトファイル名</param>
        public void SaveAsSettings(Action<string> action, string defaultSeveFilename)
        {
            string filename = CurrentFilename;
            if (ExString.IsEmpty(filename))
            {
                filename = defaultSeveFilename;
            }

            // Save As always prompts. The dialog is seeded with the remembered path, or with the
            // default name when there is none.
            filename = CvFileDialog.GetSavePath(filename);

            _RunFileAction(action, filename);
        }

        /// <summary>
        /// 読み込み処理
        /// </summary>
        /// <param name="action">指定した処理</param>
        /// <returns>読み込み状態</returns>
        public bool LoadSettings(Action<string> action)
        {
            // Returns true whenever a path was chosen, even if the action then threw. Such a
            // failure is only reported by the message box inside _RunFileAction.
            string filename = CvFileDialog.GetOpenPath();
            if (!string.IsNullOrEmpty(filename))
            {
                _RunFileAction(action, filename);
                return true;
            }
            return false;
        }

        #endregion

        #region Actions

        /// <summary>
        /// Applyボタンの有効状態設定
        /// </summary>
        /// <param name="enable">有効状態</param>
        public void SetApplyEnable(bool enable)
        {
            // When Apply is shown, only its enabled state follows the argument. When it is hidden,
            // the button is removed and applying is disabled whatever the argument is.
            if (IsShowApply)
            {
                this.CanApplySettings = enable;
                return;
            }
            this.HasApplyButton = false;
            this.CanApplySettings = false;
        }

        /// <summary>
        /// グラフと測定結果の描画
        /// </summary>
        public virtual void DrawGraphAndFundametal()
        {
        }

        /// <summary>
        /// グラフと測定結果の描画（イベント用）
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベント引数</param>
        public void DrawGraphAndFundamentalContinue(object sender, EventArgs e)
        {
            // Has an event-handler signature so it can be attached to events directly. Drawing
            // failures are shown to the user instead of escaping into the event source.
            try
            {
                DrawGraphAndFundametal();
            }
            catch (Exception ex)
            {
                ErrMsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 測定開始
        /// </summary>
        /// <param name="MStat">測定状態</param>
        /// <returns></returns>
        public bool MeasureStart(out int MStat)
        {
            try
            {
                // This blocks until the pool callback signals completion. If it is called on the
                // UI thread, the UI stays frozen for the whole instrument exchange.
                RunThreadFunc();
            }
            finally
            {
                // The status query sits in finally, so it is also attempted when the run throws.
                // In that case the exception still propagates after the query and true is not
                // returned. On normal completion the method always returns true.
                MStat = VisaMain.QueryInt("MSTAT?");
            }
            return true;
        }

        /// <summary>
        /// 測定開始（エラー状態取得）
        /// </summary>
        /// <param name="MStat">測定状態</param>
        /// <returns></returns>
        public bool MeasureStartScLte(out int MStat)
        {
            try
            {
                RunThreadFunc();
            }
            finally
            {
                // The same flow as MeasureStart, but the value read back comes from the error
                // status query rather than MSTAT?.
                MStat = VisaMain.QueryInt("STAT:ERR?");
            }
            return true;
        }

        /// <summary>
        /// 測定開始（状態取得コマンド指定）
        /// </summary>
        /// <param name="MStat">測定状態</param>
        /// <param name="StatCmd">状態取得コマンド</param>
        /// <returns></returns>
        public bool MeasureStartCommon(out int MStat, string StatCmd)
        {
            try
            {
                RunThreadFunc();
            }
            finally
            {
                // The caller chooses the status query, which generalises the two methods above.
                MStat = VisaMain.QueryInt(StatCmd);
            }
            return true;
        }

        /// <summary>
        /// Applyボタンの表示状態
        /// </summary>
        public bool IsShowApply = true;

        /// <summary>
        /// Applet名
        /// </summary>
        public string ApplicationName = "";
        /// <summary>
        /// Appletバージョン
        /// </summary>
        public string ApplicationVersion = "";

        /// <summary>
        /// This is shared by every RunThreadFunc() call on this panel. It starts unsignalled and is
        /// reset before each run.
        /// </summary>
        protected ManualResetEvent _threadsync = new ManualResetEvent(false);

        /// <summary>
        /// コンストラク
        /// </summary>
        /// <param name="panelName">パネル名</param>
        public BasePanelNoCapture(string panelName)
            : base(panelName)
        {
            // The VISA resource name is copied from the applet configuration at construction time.
            // It is a settable property, so it can be overridden later.
            VisaSrcName = AppletConf.VisaSrcName;
            this.CanApplySettings = true;
            IsShowApply = true;
        }

        #endregion

        /// <summary>
        /// リソース名アクセサ
        /// </summary>
        public string VisaSrcName { get; set; }

        #region ResultsFunctions

        /// <summary>
        /// 測定結果処理
        /// </summary>
        /// <param name="groupName">処理グループ名</param>
        /// <param name="fileName">ファイル名</param>
        /// <param name="results">結果</param>
        public void AddFundamentalResults(string groupName, string fileName, params FundamentalResult[] results)
        {
            // Each call creates a new section and container and adds them to the test list, even
            // if a section with the same group name already exists.
            var container = new FundamentalContainer(groupName, fileName);
            foreach (FundamentalResult result in results)
            {
                container.AddResult(result);
            }

            var fundamentalSection = new FundamentalSection(groupName);
            fundamentalSection.AddContainer(container);
            Add(fundamentalSection);
        }

        /// <summary>
        /// 測定結果処理
        /// </summary>
        /// <param name="groupName">処理グループ名</param>
        /// <param name="results">結果</param>
        public void AddFundamentalResults(string groupName, params FundamentalResult[] results)
        {
            AddFundamentalResults(groupName, "", results);
        }

        /// <summary>
        /// 測定結果処理（拡張）
        /// </summary>
        /// <param name="sectionName">処理エリア名</param>
        /// <param name="subSectionName">処理エリアサブ名</param>
        /// <param name="results">結果</param>
        public void AddFundamentalResultsEx(string sectionName, string subSectionName, params FundamentalResult[] results)
        {
            FundamentalSection fundamentalSection = null;
            // Unlike AddFundamentalResults, this reuses the first existing FundamentalSection
            // whose name matches. A new section is created and added only when none is found.
            foreach (var item in Tests)
            {
                if (item is FundamentalSection && item.Name.Equals(sectionName))
                {
                    fundamentalSection = (FundamentalSection)item;
                    break;
                }
            }

            if (fundamentalSection == null)
            {
                fundamentalSection = new FundamentalSection(sectionName);
                Add(fundamentalSection);
            }

            // Results are appended to whatever container the section returns for the sub-section
            // name.
            var container = fundamentalSection.GetContainer(subSectionName);
            foreach (FundamentalResult result in results)
            {
                container.AddResult(result);
            }
        }

        #endregion

        /// <summary>
        /// 反映エラー処理
        /// </summary>
        /// <param name="e">例外</param>
        protected void ApplyExceptionProc(Exception e)
        {
            ErrMsgBox.Show(e.Message);
            // The message box gets only the message text, while the error log also records the
            // stack trace.
            string log = string.Format("{0}\n{1}", e.Message, e.StackTrace);
            CvLog.ErrorLog(log);
        }

        /// <summary>
        /// ボタンの表示状態処理用アクションデリゲート
        /// </summary>
        /// <param name="action"></param>
        public virtual void SetDisableButtonsAction(Action action)
        {
        }

        /// <summary>
        /// 指定した処理をスレッドで必ず実行する
        /// </summary>
        /// <param name="func">指定した処理</param>
        public void RunThreadFunc(Action func)
        {
            // The caller is blocked by Join until func finishes. The thread is a background
            // thread, so it does not keep the process alive on shutdown.
            var thread = new Thread(func.Invoke);

            thread.IsBackground = true;
            thread.Start();
            thread.Join();
        }

        /// <summary>
        /// スレッドプールで処理する
        /// </summary>
        public void RunThreadFunc()
        {
            // The reset must come before queueing. Otherwise a signal left over from an earlier
            // run would let WaitOne return before this run's callback finishes.
            _threadsync.Reset();
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.TheadPoolCallback));
            _threadsync.WaitOne();
        }

        /// <summary>
        /// スレッド処理コールバック関数
        /// </summary>
        /// <param name="obj">処理オブジェクト</param>
        virtual public void TheadPoolCallback(object obj)
        {
            try
            {
                // In debug-connect mode no instrument I/O happens. The finally block still
                // signals, so measurement calls return at once.
                if (!VisaMain.IsDebugConnect)
                {
                    NIVISA.Instatnce.Write("*CLS;SNGLS;*OPC");
                    string rep;
                    bool check = true;
                    do
                    {
                        // Keeps polling while the query reports success and the low bit is not yet
                        // set. A failed query ends the loop without waiting any further.
                        check = NIVISA.Instatnce.Query("ESR2?", out rep);
                    } while (check && !isFinished(rep));
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged here. They never reach the thread that is waiting in
                // RunThreadFunc.
                CvLog.ErrorLog(string.Format("{0}\n{1}", e.Message, e.StackTrace));
            }
            finally
            {
                // Always signalled, including in debug-connect mode where nothing is sent and when
                // the exchange throws, so RunThreadFunc returns.
                _threadsync.Set();
            }
        }

        /// <summary>
        /// 処理完了チェック
        /// </summary>
        /// <param name="res">完了状態</param>
        /// <returns></returns>
        virtual protected bool isFinished(string res)
        {
            // Only bit 0 of the integer reply is tested. For example, "5" gives 5 & 1 = 1, which
            // counts as finished, while "4" gives 0 and polling continues.
            if (1 == (ExString.ToInt(res) & 1))
            {
                return true;
            }
            return false;
        }
    }
}
