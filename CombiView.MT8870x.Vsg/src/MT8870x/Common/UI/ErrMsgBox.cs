/*
 * Shows modal error message boxes with an OK button under a shared caption. The caption starts as
 * AppletConf.MbCaption and can be replaced through Caption. ShowPriority first shows an invisible
 * topmost form and makes it the owner, so the box comes up above other windows.
 */
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class ErrMsgBox
    {
        static string _caption = string.Empty;

        /// <summary>
        /// The caption is read from AppletConf only once, before the first use of this class. Later
        /// changes to AppletConf.MbCaption therefore take effect here only if Caption is set again.
        /// </summary>
        static ErrMsgBox()
        {
            _caption = AppletConf.MbCaption;
        }

        /// <summary>
        /// Gets/sets Caption
        /// </summary>
        public static string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        /// <summary>
        /// Error pop-up
        /// </summary>
        /// <param name="msg">Message</param>
        public static void Show(string msg)
        {
            MessageBox.Show(msg, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Error pop-up + top of screen
        /// </summary>
        /// <param name="msg">Message</param>
        /// <returns>Message box returns</returns>
        public static DialogResult ShowPriority(string msg)
        {
            Form tempObj = new Form();
            tempObj.Opacity = 0;
            tempObj.Show();
            tempObj.Focus();
            tempObj.BringToFront();
            tempObj.TopMost = true;
            DialogResult result = MessageBox.Show(tempObj, msg, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The hidden owner form is disposed only after the modal box closes, and the box's
            // result is passed back to the caller.
            tempObj.Dispose();
            return result;
        }
    }
}
