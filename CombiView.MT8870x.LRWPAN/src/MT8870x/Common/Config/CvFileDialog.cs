/*
 * Asks the user for a settings file path through the standard Windows Forms save and open dialogs,
 * with the default extension and filter taken from AppletConf; either method returns null when the
 * user does not confirm with OK.
 */
using System;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public class CvFileDialog
    {
        /// <summary>
        /// Shows the save dialog in a loop, pre-filled with defaultName; Cancel breaks out and
        /// returns null, and if reading the chosen name throws, the message is shown and the dialog
        /// opens again.
        /// </summary>
        public static string GetSavePath(string defaultName = "")
        {
            while (true)
            {
                using (var sd = new SaveFileDialog())
                {
                    sd.DefaultExt = AppletConf.SaveSetttingsExt;
                    sd.Filter = AppletConf.SaveSetttingsFilter;
                    sd.FileName = defaultName;

                    if (DialogResult.OK != sd.ShowDialog())
                    {
                        break;
                    }

                    try
                    {
                        return sd.FileName;
                    }
                    catch (Exception ex)
                    {
                        ErrMsgBox.Show(ex.Message);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Shows the open dialog once and returns the chosen path, or null on anything but OK.
        /// </summary>
        public static string GetOpenPath()
        {
            using (var ofd = new OpenFileDialog())
            {
                ofd.DefaultExt = AppletConf.SaveSetttingsExt;
                ofd.Filter = AppletConf.SaveSetttingsFilter;

                if (DialogResult.OK != ofd.ShowDialog())
                {
                    return null;
                }

                return ofd.FileName;
            }
        }
    }
}
