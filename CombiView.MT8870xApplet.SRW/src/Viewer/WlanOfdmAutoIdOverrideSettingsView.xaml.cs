using System;
using System.Windows;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// A Window for displaying and editing the values of the auto-identify override settings.
    /// </summary>
    public partial class WlanOfdmAutoIdOverrideSettingsView : Window
    {
        /// <summary>
        /// Initializes a new instance of the WlanOfdmAutoIdOverrideSettingsView class.
        /// </summary>
        public WlanOfdmAutoIdOverrideSettingsView()
        {
            this.InitializeComponent();
            // The close action is attached each time the DataContext changes, because the view
            // model may be set after construction.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(DataContextChangedHandler);
        }

        /// <summary>
        /// Upon change of the data context inserts the close action into the view model.
        /// </summary>
        /// <param name="sender">unused.</param>
        /// <param name="e">unused.</param>
        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            var viewModel = this.DataContext as WlanOfdmAutoIdOverrideSettingsViewModel;
            if (viewModel == null)
            {
                // Two view-model types are accepted; any other non-null DataContext, including
                // clearing it to null, throws.
                var viewModel320 = this.DataContext as WlanOfdmAutoId320MHzOverrideSettingsViewModel;
                if (viewModel320 == null)
                {
                    throw new InvalidCastException("The data context for the Auto-id Override Settings is not the correct type.");
                }
                // An existing CloseAction is kept, so a view model reused across windows still
                // closes the window it was first given to.
                if (viewModel320.CloseAction == null)
                {
                    viewModel320.CloseAction = () => this.Close();
                }

                return;
            }

            if (viewModel.CloseAction == null)
            {
                viewModel.CloseAction = () => this.Close();
            }
        }

        /// <summary>
        /// Handler for the mouse left button down event of the window.
        /// </summary>
        /// <param name="sender"> sender of the delegate</param>
        /// <param name="e">event args to the delegate</param>
        private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // DragMove is called from the left-button-down handler, where WPF requires the primary
            // button to be pressed; this lets the window be dragged by any area that does not
            // handle the click itself.
            this.DragMove();
        }

        /// <summary>
        /// This handler feigns the Window's activation when it is closing.
        /// </summary>
        /// <param name="sender">unused.</param>
        /// <param name="e">unused.</param>
        private void WindowClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The owner is activated while closing so focus goes back to it rather than to another
            // application's window.
            if (this.Owner != null)
            {
                this.Owner.Activate();
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
