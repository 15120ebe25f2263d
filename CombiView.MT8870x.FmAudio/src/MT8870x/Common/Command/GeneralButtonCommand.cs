/*
 * A WPF ICommand that runs a supplied action only while the instrument is connected and no
 * measurement is in progress, and shows communication errors from that action in an error dialog.
 */
using System;
using System.Windows.Input;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;


namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    public class GeneralButtonCommand : ICommand
    {
        Action _Func;

        public GeneralButtonCommand(Action func)
        {
            _Func = func;
        }

        /// <summary>
        /// Nothing in this class ever changes this flag, so CanExecute always reports true and the
        /// button stays enabled. The blocking happens inside Execute instead.
        /// </summary>
        private bool _CanExecute = true;
        public bool CanExecute(object parameter)
        {
            return _CanExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// This field is static, so every command instance shares it, and changing it changes the
        /// message for all buttons.
        /// </summary>
        public static string ErrorMessage = "During the measurement can not be manipulated.";
        public void Execute(object parameter)
        {
            // 測定中は変更不可とする
            if (VisaMain.IsMeasuring)
            {
                ErrMsgBox.Show(ErrorMessage);
                return;
            }

            // When there is no connection, the click is dropped without any message.
            if (VisaMain.IsConnect == false) return;
            try
            {
                // Only CvVisaException is caught here. Any other exception from the action passes
                // on to the caller.
                _Func();
            }
            catch (CvVisaException ex)
            {
                var str = string.Format("A communication error occurred.\n[{0}]", ex.Message);
                ErrMsgBox.Show(str);
            }
        }
    }
}
