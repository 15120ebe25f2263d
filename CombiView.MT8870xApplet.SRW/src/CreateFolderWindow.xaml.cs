using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Interaction logic for CreateFolderWindow.xaml
    /// </summary>
    public partial class CreateFolderWindow : System.Windows.Window
    {
        /// <summary>
        /// The caller's FileManager receives the result: FolderName is set on OK and
        /// FolderNameCancel on Cancel. Closing the window any other way sets neither.
        /// </summary>
        private FileManager FM;

        public CreateFolderWindow(FileManager FM)
        {
            this.InitializeComponent();
            this.FM = FM;

            // Focus is requested so that typing and the Enter key go straight to the text box.
            folderName_txtbox.Focus();
        }

        /// <summary>
        /// Handles the Click event of the ok_btn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ok_btn_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty name is rejected before the character check, and the window stays
            // open so the user can correct it.
            if (string.IsNullOrEmpty(folderName_txtbox.Text))
            {
                System.Windows.MessageBox.Show("Please enter a folder name", "No folder name", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // This list must match the one in folderName_txtbox_TextChanged and both message
            // texts; changing one without the others makes the tooltip and the OK check disagree.
            char[] doNotUse = { '\\', '/', ':', '*', '?', '<', '>', '|' };
            foreach (char c in doNotUse)
            {
                if (folderName_txtbox.Text.Contains(c))
                {
                    System.Windows.MessageBox.Show("Please enter a valid folder name. Valid name does not contain the following characters: \n\\ / : * ? < > | ", "Invalid Name", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
            }
            // FolderName is written only after every check has passed, then the window closes.
            FM.FolderName = folderName_txtbox.Text;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the cancel_btn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void cancel_btn_Click(object sender, RoutedEventArgs e)
        {
            FM.FolderNameCancel = true;
            this.Close();
        }

        /// <summary>
        /// Handles the TextChanged event of the folderName_txtbox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.TextChangedEventArgs"/> instance containing the event data.</param>
        private void folderName_txtbox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // This handler only shows the tooltip when a forbidden character is typed; the
            // blocking check is done in the OK handler.
            char[] doNotUse = { '\\', '/', ':', '*', '?', '<', '>', '|' };
            foreach (char c in doNotUse)
            {
                if (folderName_txtbox.Text.Contains(c))
                {
                    window_tooltip.Content = "A folder name cannot contain these characters: \n\\ / : * ? < > |";
                    window_tooltip.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Handles the KeyUp event of the folderName_txtbox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void folderName_txtbox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Programmatically trigger a click operation using automation Peers.
                ButtonAutomationPeer peer = new ButtonAutomationPeer(ok_btn);
                // Invoking through the automation peer raises the button's Click, so Enter goes
                // through the same validation as pressing OK.
                IInvokeProvider invokeprov = peer.GetPattern(PatternInterface.Invoke) as IInvokeProvider;
                invokeprov.Invoke();
            }
        }

    }
}
