/*
 * Shows a modal information box with an OK button. The caption is read from AppletConf.MbCaption
 * on every call, not taken from ErrMsgBox's settable caption.
 */
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class InfoMsgBox
    {
        /// <summary>
        /// Information pop-up
        /// </summary>
        /// <param name="msg">Message</param>
        public static void Show(string msg)
        {
            MessageBox.Show(msg, AppletConf.MbCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
