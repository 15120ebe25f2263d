/*
 * Shows a modal information box with an OK button. The caption is read from AppletConf.MbCaption
 * on each call, so changing ErrMsgBox.Caption has no effect here.
 */
using System.Windows.Forms;

using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class InfoMsgBox
    {
        public static void Show(string msg)
        {
            MessageBox.Show(msg, AppletConf.MbCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);            
        }
    }
}
