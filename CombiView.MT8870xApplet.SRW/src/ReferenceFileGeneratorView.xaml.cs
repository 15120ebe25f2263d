#region Using Directives
using System;
using System.Windows;
using System.ComponentModel;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;
#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Class for the Reference File Generator View.
    /// </summary>
    public partial class ReferenceFileGeneratorView : Window
    {
        /// <summary>
        /// Initializes a new instance of the ReferenceFileGeneratorView class.
        /// </summary>
        public ReferenceFileGeneratorView()
        {
            InitializeComponent();

            // Subscribed after InitializeComponent, so this handler runs on every later
            // DataContext change, including one that clears it.
            this.DataContextChanged += DataContextChangedHandler;
        }

        private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e)
        {
            ReferenceFileGeneratorViewModel referenceFileGeneratorViewModel = this.DataContext as ReferenceFileGeneratorViewModel;
            if (referenceFileGeneratorViewModel == null)
            {
                // Any other DataContext, including null when the context is cleared, throws
                // instead of leaving the window without a view model.
                throw new InvalidCastException("The data context for the reference file generator is not the correct type.");
            }

            //  Register the close action to the view model.
            if (referenceFileGeneratorViewModel.CloseAction == null)
            {
                // Assigned only when empty, so a close action already set on the view model is
                // kept and repeated context changes do not replace it.
                referenceFileGeneratorViewModel.CloseAction = new Action(() => { this.Close(); });
            }
        }

        /// <summary>
        /// Handles the mouse left button down.
        /// </summary>
        /// <param name="sender">
        /// The source object.
        /// </param>
        /// <param name="e">
        /// The mouse left button event arguments.
        /// </param> 
        private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
        {
            // With WindowStyle None there is no title bar, so a left button press anywhere on the
            // window drags it.
            this.DragMove();
        }

        /// <summary>
        /// Handles the window about to close event.
        /// </summary>
        /// <param name="sender">
        /// Owner of the event.
        /// </param>
        /// <param name="e">
        /// Event arguments.
        /// </param>
        private void WindowClosingHandler(object sender, CancelEventArgs e)
        {
            if (this.Owner != null)
            {
                // Brings the owner back to the front as this borderless window closes; a window
                // without an owner skips this.
                this.Owner.Activate();
            }
        }
    }
}
