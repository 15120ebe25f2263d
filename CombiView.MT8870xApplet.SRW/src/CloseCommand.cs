/*
 * A command whose Execute calls TrueMimoClose on the view model passed to the constructor; it is
 * always executable.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class CloseCommand : ICommand
    {
        private TrueMimoStatusViewModel trueMimoStatusViewModel;

        public CloseCommand(TrueMimoStatusViewModel trueMimoStatusViewModel)
        {
            this.trueMimoStatusViewModel = trueMimoStatusViewModel;
        }
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// CanExecute never changes, so the accessors discard handlers and the event is never
        /// raised.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        public void Execute(object parameter)
        {
            trueMimoStatusViewModel.TrueMimoClose();
        }
    }
}
