/*
 * Shows the standard save or open dialog filtered to the settings file extension from AppletConf
 * and returns the chosen path, or null when the user cancels.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Windows.Forms;


namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public class CvFileDialog
    {
        public static string GetSavePath(string defaultName = "")
        {
            // Reopens the dialog after an error message; the loop ends only by returning a path or
            // null.
            while (true)
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.DefaultExt = AppletConf.SaveSetttingsExt;
                    sfd.Filter = AppletConf.SaveSetttingsFilter;
                    sfd.FileName = defaultName;
                    if (DialogResult.OK != sfd.ShowDialog())
                    {
                        return null;
                    }

                    // Only reading FileName is guarded; if it throws, the message is shown and the
                    // dialog opens again instead of returning.
                    try
                    {
                        return sfd.FileName;
                    }
                    catch (Exception ex)
                    {
                        ErrMsgBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the dialog once; there is no retry, and a cancel returns null.
        /// </summary>
        public static string GetOpenPath()
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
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
