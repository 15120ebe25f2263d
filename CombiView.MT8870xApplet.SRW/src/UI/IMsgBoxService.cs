using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interface for a service that displays a message box to the user.
    /// </summary>
    public interface IMsgBoxService
    {
        /// <summary>
        /// Show an informational message to the user.
        /// </summary>
        /// <param name="caption">Caption of message in title bar.</param>
        /// <param name="infoMessage">The message to display.</param>
        void ShowInformation(string caption, string infoMessage);

        /// <summary>
        /// Show a warning message to the user.
        /// </summary>
        /// <param name="caption">Caption of message in title bar.</param>
        /// <param name="warningMessage">The message to display.</param>
        void ShowWarning(string caption, string warningMessage);

        /// <summary>
        /// Show an error message to the user.
        /// </summary>
        /// <param name="caption">Caption of message in title bar.</param>
        /// <param name="errorMessage">The message to display.</param>
        void ShowError(string caption, string errorMessage);

        /// <summary>
        /// Show a Yes/No/Cancel confirmation message to the user.
        /// </summary>
        /// <param name="caption">Caption of message in title bar.</param>
        /// <param name="question">Question to ask of the user.</param>
        /// <returns>User response - true if yes, false if no, null if cancel pressed.</returns>
        bool? AskForYesNoConfirmation(string caption, string question);

        /// <summary>
        /// Show a Ok/Cancel confirmation message to the user.
        /// </summary>
        /// <param name="caption">Caption of message in title bar.</param>
        /// <param name="question">Question to ask of the user.</param>
        /// <returns>User response - true if yes, false if no, null if cancel pressed.</returns>
        bool? AskForOkCancelConfirmation(string caption, string question);
    }
}
