using System;
using System.Windows.Input;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl
{
    /// <summary>
    /// Configuration command
    /// </summary>
    public class ConfigurationCommand : ICommand
    {
        #region Privates

        private Action _action;
        private Dispatcher _dispatcher;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="action">Action</param>
        public ConfigurationCommand(Action action)
        {
            this._action = action;
            // The dispatcher is taken from the thread that creates the command, so construct it on
            // the UI thread if CanExecuteChanged handlers touch UI elements.
            this._dispatcher = Dispatcher.CurrentDispatcher;
        }

        #endregion

        #region ICommand implementation

        /// <summary>
        /// Can execute or not
        /// </summary>
        /// <param name="parameter">Parameter to analyze</param>
        /// <returns>True: can execute; False: otherwise</returns>
        public bool CanExecute(object parameter)
        {
            // The command is always enabled; nothing in this class changes that.
            return true;
        }

        /// <summary>
        /// Can execute changed
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Execute command
        /// </summary>
        /// <param name="parameter">Parameter</param>
        public void Execute(object parameter)
        {
            // The action is invoked with no null check, so a command built with a null action
            // throws when executed.
            this._action();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Execute can execute when raised event
        /// </summary>
        protected virtual void OnCanExecuteChanged()
        {
            if (this._dispatcher != null)
            {
                // BeginInvoke queues the event on the captured dispatcher's thread and returns
                // without waiting, so handlers run later than the call.
                this._dispatcher.BeginInvoke(new Action(() =>
                    { this.ExecuteHandler(this.CanExecuteChanged); }), new object[0]);
            }
        }

        /// <summary>
        /// Execute handler
        /// </summary>
        /// <param name="handler"></param>
        private void ExecuteHandler(EventHandler handler)
        {
            if (handler != null)
            {
                // The handler list is read when the queued action runs, so subscribers added
                // before then are still notified.
                handler(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
