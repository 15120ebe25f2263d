using System;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
  /// <summary>
  ///  A dialog used to send a test command and show the response to it.
  /// </summary>
  public partial class TestCommandDialog : Window
  {
    /// <summary>
    /// Constructs the instance.
    /// </summary>
    public TestCommandDialog() {
      this.InitializeComponent();

      // WPF uses en-US for bindings unless told otherwise; setting Language from the thread's
      // culture makes numbers and dates shown in the dialog follow the current culture.
      System.Globalization.CultureInfo myCI = System.Threading.Thread.CurrentThread.CurrentCulture;
      this.Language = System.Windows.Markup.XmlLanguage.GetLanguage(myCI.Name);

      //Handle that the DataContext changes.
      this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.DataContextChangedHandler);
    }



    #region Event argument handling.
    /// <summary>
    /// Handles the event that the DataContext changes.
    /// </summary>
    /// <remarks> Set up the Close action which will cause this dialog to be closed. </remarks>
    /// <param name="sender"> The object raising the event. </param>
    /// <param name="e"> The event arguments. </param>
    private void DataContextChangedHandler(object sender, DependencyPropertyChangedEventArgs e) {
      // Any other data context, including null when the context is cleared, throws here, so the
      // context must only ever be a TestCommandViewModel.
      TestCommandViewModel testCommandViewModel = this.DataContext as TestCommandViewModel;
      if (testCommandViewModel == null) {
        throw new InvalidCastException("The data context for the TestCommand dialog is not the correct type.");
      }

      //Set the action for when the dialog should be closed from the ViewModel.
      if (testCommandViewModel.CloseAction == null) {
        testCommandViewModel.CloseAction = new Action(() => this.Close());
      }
    }

    /// <summary>
    /// Handles the event that the mouse left button is pressed while pointing at this dialog.
    /// </summary>
    /// <remarks> Makes this dialog movable. </remarks>
    /// <param name="sender"> The object raising the event. </param>
    /// <param name="e"> The event arguments. </param>
    private void WindowMouseLeftButtonDownHandler(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      //If we don't do this, then we cannot drag the window around.
      this.DragMove();
    }

    /// <summary>
    /// Event that notifies that a window is about to close.
    /// </summary>
    /// <remarks>Executes when the window is closing via the close window button.</remarks>
    /// <param name="sender">  Description of the sender and provided information.</param>
    /// <param name="e">  The System.ComponentModel.CancelEventArgs that contains the event data.</param>
    private void WindowClosingHandler(object sender, System.ComponentModel.CancelEventArgs e) {
      //Activate main window when closing.
      if (this.Owner != null) {
        // Reactivating the owner keeps focus from moving to another application's window when this
        // dialog closes.
        Owner.Activate();
      }
    }
    #endregion
  }
}
