/*
 * Asks the user for a settings file path through the standard Windows Forms save and open dialogs,
 * both set to the default extension and filter held in AppletConf. Each method returns the chosen
 * path, or null when the dialog closes without OK, and neither touches the file itself.
 */
using System;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public class CvFileDialog
    {
        public static string GetSavePath(string defaultName = "")
        {
            // The loop ends only on a cancel or a returned name; if reading the name throws, an
            // error box is shown and a fresh dialog opens.
            while (true)
            {
                using (var dialog = new SaveFileDialog())
                {
                    dialog.DefaultExt = AppletConf.SaveSetttingsExt;
                    dialog.Filter = AppletConf.SaveSetttingsFilter;
                    dialog.FileName = defaultName;
                    if (DialogResult.OK != dialog.ShowDialog())
                    {
                        return null;
                    }
                    try
                    {
                        return dialog.FileName;
                    }
                    catch (Exception ex)
                    {
                        ErrMsgBox.Show(ex.Message);
                    }
                }
            }
        }

        public static string GetOpenPath()
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.DefaultExt = AppletConf.SaveSetttingsExt;
                dialog.Filter = AppletConf.SaveSetttingsFilter;
                // Unlike GetSavePath, this shows the dialog once and has no retry.
                if (DialogResult.OK != dialog.ShowDialog())
                {
                    return null;
                }
                return dialog.FileName;
            }
        }
    }
}
