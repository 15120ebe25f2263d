/*
 * Code-behind for the VSG settings window. It requires a VsgControlViewModel data context and
 * gives it a close action. It also numbers the list-mode rows, lets the window be dragged and
 * reactivates the owner on closing.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System;
using System.ComponentModel;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Interaction logic for VsgControlView.xaml
    /// </summary>
    public partial class VsgControlView
    {
        /// <summary>
        /// Creates a new instance of the <see cref="VsgControlView"/> class.
        /// </summary>
        public VsgControlView()
        {
            this.InitializeComponent();
            // The type check and close-action wiring run on every data context change.
            this.DataContextChanged += this.DataContextChangedHandler;
        }

        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = this.DataContext as VsgControlViewModel;
            if (viewModel == null)
            {
                // Any other context, including null when the context is cleared, throws.
                throw new InvalidCastException("The data context for the VSG Settings is not the correct type.");
            }

            // An action that is already set is kept and not overwritten.
            if (viewModel.CloseAction == null)
            {
                viewModel.CloseAction = () => this.Close();
            }
        }

        private void ListModeDataGridLoadingRowHandler(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
            // Headers are one-based and padded to at least two digits: index 0 gives "01", index 9
            // gives "10", index 99 gives "100".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString().PadLeft(2, '0');
        }

        private void ListModeDataGridUnloadingRowHandler(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
            // The refresh regenerates the remaining rows, so LoadingRow numbers their headers
            // again after a row is removed.
            this.listModeDataGrid.Items.Refresh();
        }

        private void WindowMouseLeftButtonDownHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A left press anywhere on the window's surface starts a drag of the whole window.
            this.DragMove();
        }

        private void WindowClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An ownerless window has nothing to hand focus back to.
            if (this.Owner != null)
            {
                this.Owner.Activate();
            }
        }
    }
}
