namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for AdvancedConfigurationWindow.xaml.
    /// </summary>
    public partial class AdvancedConfigurationWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedConfigurationWindow" /> class.
        /// </summary>
        public AdvancedConfigurationWindow()
        {
            InitializeComponent();

            // The close action can only be wired once a DataContext is assigned, so the wiring
            // waits for this event rather than running in the constructor.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.DataContextChangedHandler);
        }

        /// <summary>
        /// Handles the WPF binding regarding the assignment of the data context.  Internally, for this
        /// object, we must wire up an anonymous method with a closure in order to dynamically execute
        /// method defined within the Window, but hosted within the view model.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            AdvancedConfigurationViewModel viewModel = this.DataContext as AdvancedConfigurationViewModel;
            if (viewModel == null)
            {
                // This also throws when the DataContext is cleared to null, so the window must
                // always be given an AdvancedConfigurationViewModel.
                throw new InvalidCastException("The data context for the Advanced Configuration window is not the correct type.");
            }

            if (viewModel.CloseAction == null)
            {
                // An existing CloseAction is kept, so when the DataContext changes, a view model
                // keeps its first window. The closure captures this window, which lets the view
                // model close it without referencing the view type.
                viewModel.CloseAction = new Action(() => this.Close());
            }
        }

        /// <summary>
        /// Handles the left mouse down event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Handles the closing event by activating the owning window.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            if (this.Owner != null)
            {
                // Activating the owner returns focus to it instead of leaving another application
                // in front when this window closes.
                this.Owner.Activate();
            }
        }
    }
}
