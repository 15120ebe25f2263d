using System;
using System.Linq;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class FileDialogService : IFileDialogService
    {
        /// <summary>
        /// Shows the open file dialog.
        /// </summary>
        /// <param name="initialDirectory"></param>
        /// <param name="defaultExtension"></param>
        /// <param name="filter"></param>
        /// <returns>The string representation of the path and file name.</returns>
        public string OpenFileDialog(string initialDirectory, string defaultExtension, string filter)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            // IsNullOrWhiteSpace already covers null and empty, so a blank argument leaves the
            // dialog default unchanged.
            if (!String.IsNullOrEmpty(initialDirectory) && !String.IsNullOrWhiteSpace(initialDirectory))
            {
                fileDialog.InitialDirectory = initialDirectory;
            }

            if (!String.IsNullOrEmpty(defaultExtension) && !String.IsNullOrWhiteSpace(defaultExtension))
            {
                fileDialog.DefaultExt = defaultExtension;
            }

            if (!String.IsNullOrEmpty(filter) && !String.IsNullOrWhiteSpace(filter))
            {
                fileDialog.Filter = filter;
            }

            // Only one file can be chosen, so FileName holds a single path.
            fileDialog.Multiselect = false;

            // Cancel returns an empty string, not null, so callers test for empty.
            return fileDialog.ShowDialog() == DialogResult.OK ? fileDialog.FileName : String.Empty;
        }

        /// <summary>
        /// Overload that supports use with a defaultExtension.
        /// </summary>
        /// <param name="initialDirectory"></param>
        /// <param name="defaultExtension"></param>
        /// <returns></returns>
        public string OpenFileDialog(string initialDirectory, string defaultExtension)
        {
            // An empty filter leaves the dialog's filter unset.
            return OpenFileDialog(initialDirectory, defaultExtension, String.Empty);
        }

        /// <summary>
        /// Overload that only supports some basic information.
        /// </summary>
        /// <param name="initialDirectory"></param>
        /// <returns></returns>
        public string OpenFileDialog(string initialDirectory)
        {
            return OpenFileDialog(initialDirectory, String.Empty);
        }

        /// <summary>
        /// Shows the save file dialog with this overload that takes the initial directory, default filename, and an extension.
        /// </summary>
        /// <param name="initialDirectory">The directory to start the save file dialog.</param>
        /// <param name="defaultFilename">The default filename to save the csv file.</param>
        /// <param name="defaultExtension">The default extension to use.  This is typically "csv".  It must be a string.
        /// If this value is null, then the dialog box will not show any file extensions.</param>
        /// <param name="addExtension">It is a combination of defaultExtension and addExtension to allow for using a 
        /// default extension or not - this is preferred to keeping defaultExtension or addExtenstion from misusing
        /// these parameters for the SaveFileDialog.</param>
        /// <returns>The status of the file.</returns>
        public string SaveFileDialog(string initialDirectory, string defaultFilename, string defaultExtension, bool addExtension, string filter)
        {
            SaveFileDialog fileDialog = new SaveFileDialog();

            if (!String.IsNullOrEmpty(initialDirectory) && !String.IsNullOrWhiteSpace(initialDirectory))
            {
                fileDialog.InitialDirectory = initialDirectory;
            }

            if (!String.IsNullOrEmpty(defaultFilename) && !String.IsNullOrWhiteSpace(defaultFilename))
            {
                fileDialog.FileName = defaultFilename;
            }

            // AddExtension is honoured only when a real extension is given. A blank extension
            // always forces it off, whatever the caller passed.
            if (!String.IsNullOrEmpty(defaultExtension) && !String.IsNullOrWhiteSpace(defaultExtension))
            {
                fileDialog.DefaultExt = defaultExtension;
                fileDialog.AddExtension = addExtension;
            }
            else
            {
                fileDialog.AddExtension = false;
            }

            if (!String.IsNullOrEmpty(filter) && !String.IsNullOrWhiteSpace(filter))
            {
                fileDialog.Filter = filter;
            }


            // On cancel this returns an empty string, the same as OpenFileDialog.
            return fileDialog.ShowDialog() == DialogResult.OK ? fileDialog.FileName : String.Empty;
        }

        /// <summary>
        /// Overload that supports use of AddExtension, but without a filter.
        /// </summary>
        /// <param name="initialDirectory">The directory to start the save file dialog.</param>
        /// <param name="defaultFilename">The default filename to save the csv file.</param>
        /// <param name="defaultExtension">The default extension to use.  This is typically "csv".  It must be a string.
        /// If this value is null, then the dialog box will not show any file extensions.</param>
        /// <param name="addExtension">It is a combination of defaultExtension and addExtension to allow for using a 
        /// default extension or not - this is preferred to keeping defaultExtension or addExtenstion from misusing
        /// these parameters for the SaveFileDialog.</param>
        /// <returns>The status of the file.</returns>
        public string SaveFileDialog(string initialDirectory, string defaultFilename, string defaultExtension, bool addExtension)
        {
            return SaveFileDialog(initialDirectory, defaultFilename, defaultExtension, addExtension, String.Empty);
        }

        /// <summary>
        /// Overload that supports not use extentions options.
        /// </summary>
        /// <param name="initialDirectory"></param>
        /// <param name="defaultFilename"></param>
        /// <returns></returns>
        public string SaveFileDialog(string initialDirectory, string defaultFilename)
        {
            // Passing no extension means AddExtension is always false in this overload.
            return SaveFileDialog(initialDirectory, defaultFilename, String.Empty, false);
        }

        /// <summary>
        /// Shows the save file dialog with this overload that takes only the initial directory.
        /// </summary>
        /// <param name="initialDirectory">The directory to start the save file dialog.</param>
        /// <returns>The status of the file.</returns>
        public string SaveFileDialog(string initialDirectory)
        {
            return SaveFileDialog(initialDirectory, String.Empty);
        }

        /// <summary>
        /// Shows the folder browser dialog.
        /// </summary>
        /// <param name="initialDirectory"></param>
        /// <param name="showNewFolderButton"></param>
        /// <returns></returns>
        public string FolderBrowserDialog(string initialDirectory, bool showNewFolderButton)
        {
            FolderBrowserDialog fbdAsimovFileDialog = new FolderBrowserDialog();
            // Reset is called before the root and the path are applied, so they are set on top of
            // the dialog defaults.
            fbdAsimovFileDialog.Reset();
            // The root is set to MyComputer so that SelectedPath may point at any drive.
            fbdAsimovFileDialog.RootFolder = Environment.SpecialFolder.MyComputer;

            if (!String.IsNullOrEmpty(initialDirectory) && !String.IsNullOrWhiteSpace(initialDirectory))
            {
                fbdAsimovFileDialog.SelectedPath = initialDirectory;
            }

            fbdAsimovFileDialog.ShowNewFolderButton = showNewFolderButton;

            // The dialog is shown through FolderBrowserLauncher with a null owner, not by calling
            // ShowDialog directly.
            var retVal = FolderBrowserLauncher.ShowFolderBrowser(fbdAsimovFileDialog, null);
            // On OK the path comes back with a trailing backslash so a file name can be appended
            // to it. On cancel the caller's initialDirectory is returned unchanged, so cancel
            // cannot be told apart from choosing that folder again.
            return retVal == DialogResult.OK ? (fbdAsimovFileDialog.SelectedPath + @"\") : initialDirectory;
        }

        /// <summary>
        /// Overload for FolderBrowserDialog.
        /// </summary>
        /// <param name="initialDirectory"></param>
        /// <returns></returns>
        public string FolderBrowserDialog(string initialDirectory)
        {
            // The new-folder button is hidden by default.
            return FolderBrowserDialog(initialDirectory, false);
        }
    }
}
