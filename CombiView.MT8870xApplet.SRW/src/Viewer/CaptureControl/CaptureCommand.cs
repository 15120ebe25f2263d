using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl
{
    /// <summary>
    /// Capture command (play once, play continuously, stop): can execute while the capture control
    /// is running or while it is not, as given at construction.
    /// </summary>
    public class CaptureCommand : ICommand
    {
        private Applet.CaptureControl captureControl;
        private Action action;
        private bool executableWhileRunning;
        private Dispatcher dispatcher;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="captureControl">Capture control whose state enables the command</param>
        /// <param name="action">Action</param>
        /// <param name="executableWhileRunning">True: the command can execute only while capturing; False: only while not</param>
        public CaptureCommand(Applet.CaptureControl captureControl, Action action, bool executableWhileRunning)
        {
            this.captureControl = captureControl;
            this.action = action;
            this.executableWhileRunning = executableWhileRunning;
            this.dispatcher = Dispatcher.CurrentDispatcher;
            this.captureControl.PropertyChanged += this.CaptureControlPropertyChanged;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return this.captureControl.Running == this.executableWhileRunning;
        }

        public void Execute(object parameter)
        {
            this.action();
        }

        private void CaptureControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Running" && this.CanExecuteChanged != null)
            {
                // The capture control changes state on its worker thread; the bound buttons are
                // told on the thread that made the command.
                this.dispatcher.BeginInvoke(new Action(() => this.CanExecuteChanged(this, EventArgs.Empty)));
            }
        }
    }
}
