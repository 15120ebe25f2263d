namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interface for a service that manages display of File Dialogs.
    /// </summary>
    public interface IFileDialogService
    {
        /// <summary>
        /// Opens a Windows OpenFileDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Open File dialog box is shown.</param>
        /// <param name="defaultExtension">Indicates the default extension to be used.</param>
        /// <param name="filter">Indicates the filter to be used.</param>
        /// <returns>Full path and file name after dialog was closed.</returns>
        string OpenFileDialog(string initialDirectory, string defaultExtension, string filter);

        /// <summary>
        /// Opens a Windows OpenFileDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Open File dialog box is shown.</param>
        /// <param name="defaultExtension">Indicates the default extension to be used.</param>
        /// <returns>Full path and file name after dialog was closed.</returns>
        string OpenFileDialog(string initialDirectory, string defaultExtension);

        /// <summary>
        /// Opens a Windows OpenFileDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Open File dialog box is shown.</param>
        /// <returns>Full path and file name after dialog was closed.</returns>
        string OpenFileDialog(string initialDirectory);

        /// <summary>
        /// Opens a Windows SaveFileDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Save File dialog box is shown.</param>
        /// <param name="defaultFilename">Indicates the initial file name to campture.</param>
        /// <param name="defaultExtension">Indicates the default extension to be used.</param>
        /// <param name="addExtension">Indicates if the dialog box automatically adds an extension to a file name</param>
        /// <param name="filter">Indicates the filter to be used.</param>
        /// <returns>Save File dialog and returns Full path and file name after dialog was closed.</returns>
        string SaveFileDialog(string initialDirectory, string defaultFilename, string defaultExtension, bool addExtension, string filter);

        /// <summary>
        /// Opens a Windows SaveFileDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Save File dialog box is shown.</param>
        /// <param name="defaultFilename">Indicates the initial file name to campture.</param>
        /// <param name="defaultExtension">Indicates the default extension to be used.</param>
        /// <param name="addExtension">Indicates if the dialog box automatically adds an extension to a file name.</param>
        /// <returns>Save File dialog and returns Full path and file name after dialog was closed.</returns>
        string SaveFileDialog(string initialDirectory, string defaultFilename, string defaultExtension, bool addExtension);

        /// <summary>
        /// Opens a Windows SaveFileDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Save File dialog box is shown.</param>
        /// <param name="defaultFilename">Indicates the initial file name to campture.</param>
        /// <returns>Save File dialog and returns Full path and file name after dialog was closed.</returns>
        string SaveFileDialog(string initialDirectory, string defaultFilename);

        /// <summary>
        /// Opens a Windows SaveFileDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Save File dialog box is shown.</param>
        /// <returns>Save File dialog and returns Full path and file name after dialog was closed.</returns>
        string SaveFileDialog(string initialDirectory);

        /// <summary>
        /// Opens a FolderBrowserDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Browse File dialog box is shown.</param>
        /// <param name="showNewFolderButton">Indicates to show the New Folder button.</param>
        /// <returns>Full path and file name after dialog was closed.</returns>
        string FolderBrowserDialog(string initialDirectory, bool showNewFolderButton);

        /// <summary>
        /// Opens a FolderBrowserDialog.
        /// </summary>
        /// <param name="initialDirectory">The initial directory that is displayed when the Browse File dialog box is shown.</param>
        /// <returns>Full path and file name after dialog was closed.</returns>
        string FolderBrowserDialog(string initialDirectory);
    }
}
