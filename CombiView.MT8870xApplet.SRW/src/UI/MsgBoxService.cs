using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Shows message boxes for the view models and the applet.
    /// </summary>
    public class MsgBoxService : IMsgBoxService
    {
        public void ShowInformation(string caption, string infoMessage)
        {
            MessageBox.Show(infoMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public void ShowWarning(string caption, string warningMessage)
        {
            MessageBox.Show(warningMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public void ShowError(string caption, string errorMessage)
        {
            MessageBox.Show(errorMessage, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Returns true for Yes and false for No.
        /// </summary>
        public bool? AskForYesNoConfirmation(string caption, string question)
        {
            return MessageBox.Show(question, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns true for OK and false for Cancel.
        /// </summary>
        public bool? AskForOkCancelConfirmation(string caption, string question)
        {
            return MessageBox.Show(question, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }
    }
}
