using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Shows a folder browser dialog, owned by the given window or, when it is null, by the active
    /// window.
    /// </summary>
    public static class FolderBrowserLauncher
    {
        public static DialogResult ShowFolderBrowser(FolderBrowserDialog folderBrowser, IWin32Window owner)
        {
            return owner == null ? folderBrowser.ShowDialog() : folderBrowser.ShowDialog(owner);
        }
    }
}
