/*
 * Code-behind for the calibration window: it ties the window to a CalibrationViewModel so the view
 * model can close it, and it handles dragging and reactivating the owner.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public partial class CalibrationDialog
    {
        #region Constructors
        public CalibrationDialog()
        {
            this.InitializeComponent();
            // Sets the XAML language from the current thread culture so bound values are formatted
            // for that culture.
            this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.Name);
            this.DataContextChanged += DataContextChangedHandler;
        }

        #endregion Constructors

        #region Event Handlers

        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = this.DataContext as CalibrationViewModel;
            if (vm == null)
            {
                throw new InvalidCastException("The data context for the Calibration dialog is not the correct type.");
            }

            // An existing CloseAction is kept; only an unset one is pointed at this window's
            // Close.
            if (vm.CloseAction == null)
            {
                vm.CloseAction = () => this.Close();
            }
        }

        private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            if (this.Owner != null)
            {
                // Reactivates the owner so focus returns to it when this window closes.
                this.Owner.Activate();
            }
        }

        #endregion Event Handlers
    }
}
