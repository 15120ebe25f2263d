/*
 * Shows file dialogs filtered to AppletConf.SaveSetttingsExt and AppletConf.SaveSetttingsFilter,
 * and returns the chosen path, or null when the user cancels. GetSavePath loops: if reading the
 * chosen name throws, the message is shown and a fresh dialog opens, until a name is read or the
 * user cancels.
 */
using System;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public class CvFileDialog
    {
        public static String GetSavePath(String defaultName = "")
        {
            String pathOutput;
			while(true)
			{
	            using (SaveFileDialog sd = new SaveFileDialog())
	            {
	                sd.DefaultExt = AppletConf.SaveSetttingsExt;
	                sd.Filter = AppletConf.SaveSetttingsFilter;
	                sd.FileName = defaultName;
	
	                // Cancelling or closing the dialog returns null straight out of the loop.
	                if (DialogResult.OK != sd.ShowDialog()) return null;
	
	                try
	                {
	                    pathOutput = sd.FileName;
						break;
	                }
	                catch (Exception ex)
	                {
	                    ErrMsgBox.Show(ex.Message);
	                }
	            }
			}
            return pathOutput;
        }

        public static String GetOpenPath()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                
                ofd.DefaultExt = AppletConf.SaveSetttingsExt;
                ofd.Filter = AppletConf.SaveSetttingsFilter;
                
                if (DialogResult.OK != ofd.ShowDialog()) return null;

                return ofd.FileName;
            }
        }
    }
}
