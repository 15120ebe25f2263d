/*
 * View model for a dialog that sends a typed command string to the instrument's diagnostics
 * interface and displays any reply. The constructor stores the dispatcher of the creating thread,
 * builds the send and close commands, and clears the progress flag. Sending runs on a
 * BackgroundWorker: strings without '?' are written without waiting for a reply, while strings
 * containing '?' are queried and the reply is stored in ResponseString. On completion, work is
 * posted back to the stored dispatcher to clear the progress flag, show any exception message as
 * the response, and prompt WPF to re-check command availability. Closing runs whatever CloseAction
 * the host supplies.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
  public class TestCommandViewModel : BindableObject, IDataErrorInfo
  {
    #region Fields

    #region Commands

    private DelegateCommand sendTestCommandCommand;
    private DelegateCommand closeCommand;

    #endregion

    #region TestCommand Properties

    private string commandQueryString;
    private string responseString;

    #endregion

    #region Private

    private Mt8870xSrw mt8870xSrw;
    private IMsgBoxService msgBoxService;
    private IWaitCursorService waitCursorService;
    private bool isTestCommandInProgress;
    /// <summary>
    /// Background work posts its UI updates through this dispatcher, so the view model must be
    /// created on the UI thread.
    /// </summary>
    Dispatcher uiDispatcher;

    #endregion

    #endregion

    #region Construction

    public TestCommandViewModel(Mt8870xSrw mt8870xSrw, IMsgBoxService msgBoxService, IWaitCursorService waitCursorService)
    {
      uiDispatcher = Dispatcher.CurrentDispatcher;

      this.mt8870xSrw = mt8870xSrw;

      this.msgBoxService = msgBoxService;
      this.waitCursorService = waitCursorService;

      CreateCommands();

      UpdateFullTestCommandInformation();

      // The field already defaults to false and the setter only notifies on a change, so this
      // assignment raises no PropertyChanged.
      IsTestCommandInProgress = false;

      this.PropertyChanged += new PropertyChangedEventHandler(TestCommandViewModel_PropertyChanged);
    }

      /// <summary>
      /// Define the commands for the test command objects
      /// </summary>
    private void CreateCommands()
    {
        this.sendTestCommandCommand = new DelegateCommand((a) => SendTestCommandExecute());
      this.closeCommand = new DelegateCommand((a) => CloseExecute());
    }
    #endregion

    #region Properties

    public bool IsTestCommandInProgress
    {
      get { return this.isTestCommandInProgress; }
      private set
      {
        // Notifies only on an actual change, so assigning the same value repeatedly fires no
        // event.
        if (this.isTestCommandInProgress != value)
        {
          this.isTestCommandInProgress = value;
          OnPropertyChanged(() => this.IsTestCommandInProgress);
        }
      }
    }

    /// <summary>
    /// Supplied by the hosting view; CloseExecute does nothing while it is null.
    /// </summary>
    public Action CloseAction { get; set; }

    public ICommand SendTestCommandCommand
    {
      get { return sendTestCommandCommand; }
    }

    public ICommand CloseCommand
    {
      get { return closeCommand; }
    }
    #endregion

    #region IDataErrorInfo Members

    public string Error
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Returns null for every property name, including the two checked ones, so bound fields never
    /// report a validation error.
    /// </summary>
    public string this[string propertyName]
    {
      get
      {
        string result = null;
        if (propertyName == "CommandQueryString")
        {
            result = null;
        }
        else if (propertyName == "ResponseString")
        {
            result = null;
        }

        return result;
      }
    }

    #endregion

    #region Private Methods

    private void UpdateFullTestCommandInformation()
    {
    
    }

    #endregion // Private Methods

    public String CommandQueryString
    {
        get { return this.commandQueryString; }
        // Unlike IsTestCommandInProgress, this raises PropertyChanged on every assignment, even
        // when the value is unchanged.
        set
        {
            this.commandQueryString = value;
            OnPropertyChanged(() => this.CommandQueryString);
        }
    }
    public String ResponseString
    {
        get { return this.responseString; }
        set
        {
            this.responseString = value;
            OnPropertyChanged(() => this.ResponseString);
        }
    }

    #region Test Command Execution
    private void SendTestCommandExecute()
    {
      waitCursorService.Show();
      // Cleared before the worker starts so the previous reply is not shown while the new command
      // runs.
      ResponseString = "";

      BackgroundWorker worker = new BackgroundWorker();
      worker.DoWork += delegate(object s, DoWorkEventArgs args)
      {
        // Posted asynchronously, so the command below is sent without waiting for this flag to be
        // set.
        uiDispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
        {
          this.IsTestCommandInProgress = true;
        }));

        // For example, "*IDN?" contains '?', so it goes to QueryESR and its return value becomes
        // the response, while "*RST" has no '?' and is only written, leaving the response empty.
        if (CommandQueryString.IndexOf('?') == -1)
        {
          mt8870xSrw.Diagnostics.WriteAsyncESR(CommandQueryString);
        }
        else
        {
          ResponseString = mt8870xSrw.Diagnostics.QueryESR(CommandQueryString);
        }
            
      };

      // An exception thrown in DoWork arrives here as args.Error, and its message replaces the
      // response text.
      worker.RunWorkerCompleted += delegate(object s, RunWorkerCompletedEventArgs args)
      {
        uiDispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
        {
          this.IsTestCommandInProgress = false;
          if (args.Error != null)
          {
            ResponseString = args.Error.Message;
          }
          // Asks the WPF command manager to raise RequerySuggested, so bound controls re-check
          // whether their commands can execute after the background change.
          CommandManager.InvalidateRequerySuggested();
          this.UpdateFullTestCommandInformation();
        }));
      };

      worker.RunWorkerAsync();
    }

    private void CloseExecute()
    {
      if (CloseAction != null)
      {
        CloseAction();
      }
    }
    #endregion //Test Command Execution

    #region Event Handlers
    void TestCommandViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }
    #endregion //Event Handlers
  }
}
