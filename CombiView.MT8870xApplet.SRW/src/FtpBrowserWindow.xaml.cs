/*
 * Shows a dialog that lists the subfolders of an FTP location, lets the user move through the
 * folder tree by double-clicking, and passes the chosen folder back to the packet generator window
 * on OK. The constructor sets the start location and lists it at once. remotePath holds the
 * current folder URI. BrowseRemoteFolders extends or trims it, clears the list, adds a "/.." entry
 * below the start folder and calls ListRemoteDirectories to refill the list. The path text box
 * shows remotePath with the defaultPath prefix removed.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Interaction logic for FtpBrowserWindow.xaml
    /// </summary>
    public partial class FTPBrowserWindow : Window
    {
        /// <summary>
        /// The constructor replaces this with its address, which also becomes the top folder that
        /// "/.." cannot climb above.
        /// </summary>
        private String defaultRemotePath = "ftp://203.0.113.10/user/waveform/";
        private String defaultPath = "";

        PacketGeneratorWindow pktGen = null;
        FtpWebRequest ftp;
        FtpWebResponse ftpResponse;
        string remotePath;
        string selectedRemoteFile;
        int numberOfSelectedRemoteFile = 0;
        string[] selectedRemoteFileList;
        string previouslySelectedRemoteFile;

        public FTPBrowserWindow(String address, PacketGeneratorWindow pktGen)
        {
            InitializeComponent();
            this.pktGen = pktGen;
            this.remotePath = this.defaultRemotePath = address;
            // This is the prefix stripped for display. Every "waveform/" in the address is
            // removed, so an address ending in "user/waveform/" gives a prefix ending in "user/",
            // and the text box shows "waveform/".
            this.defaultPath = address.Replace("waveform/", "");
            this.remoteFolderPath_txtbox.Text = remotePath.Replace(defaultPath, "");
            ListRemoteDirectories();
        }

        #region Remote Browser
        /// <summary>
        /// Appends the folder names under remotePath to the list without clearing it, so callers
        /// must clear the list and add "/.." first. Names containing a dot are treated as files and
        /// skipped. Folders get a trailing "/", which BrowseRemoteFolders uses to tell them apart.
        /// Reading stops at the first empty line.
        /// </summary>
        private void ListRemoteDirectories()
        {
            ftp = (FtpWebRequest)WebRequest.Create(new Uri(remotePath));

            ftp.Credentials = new NetworkCredential(FileManager.FtpUser, FileManager.FtpPassword);
            ftp.Method = WebRequestMethods.Ftp.ListDirectory;
            ftp.Proxy = new WebProxy();
            ftpResponse = (FtpWebResponse)ftp.GetResponse();

            StreamReader reader = new StreamReader(ftpResponse.GetResponseStream());
            string names = reader.ReadLine();
            ArrayList strArr = new ArrayList();
            while (!string.IsNullOrEmpty(names))
            {
                if (!names.Contains("."))
                {
                    strArr.Add(names+"/");
                }
                names = reader.ReadLine();
            }
            reader.Close();
            strArr.Sort();
            string[] nameList = (string[])strArr.ToArray(typeof(string));
            foreach (string lola in nameList)
            {
                remoteFolder_listbox.Items.Add(lola);
            }
        }

        private void remoteFolder_listbox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            BrowseRemoteFolders();
        }

        private void BrowseRemoteFolders()
        {
            if (remoteFolder_listbox.SelectedValue != null)
            {
                selectedRemoteFile = remoteFolder_listbox.SelectedValue.ToString();

                // Going up trims the trailing slash and cuts after the last remaining one, so
                // "waveform/a/" becomes "waveform/". No "/.." entry is offered once the start
                // folder is reached again.
                if (selectedRemoteFile.Equals("/.."))
                {
                    remoteFolder_listbox.Items.Clear();
                    string trimmedPath = remotePath.TrimEnd('/');
                    remotePath = trimmedPath.Substring(0, trimmedPath.LastIndexOf('/') + 1);
                    if (!remotePath.Equals(defaultRemotePath))
                    {
                        remoteFolder_listbox.Items.Add("/..");
                    }
                    ListRemoteDirectories();
                }
                else if (selectedRemoteFile.Contains("/"))
                {
                    // Folder entries already end in "/", so appending one keeps remotePath a
                    // directory URI.
                    remoteFolder_listbox.Items.Clear();
                    remotePath += selectedRemoteFile;
                    remoteFolder_listbox.Items.Add("/..");
                    ListRemoteDirectories();
                }
                remoteFolderPath_txtbox.Text = remotePath.Replace(defaultPath, "");
                previouslySelectedRemoteFile = selectedRemoteFile;
            }
        }

        private void remoteFolder_listbox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (remoteFolder_listbox.SelectedIndex >= 0)
            {
                // Only a single selection updates selectedRemoteFile. Several selected items are
                // copied to selectedRemoteFileList instead.
                numberOfSelectedRemoteFile = remoteFolder_listbox.SelectedItems.Count;

                if (numberOfSelectedRemoteFile == 1)
                {
                    selectedRemoteFile = remoteFolder_listbox.SelectedValue.ToString();
                }
                else
                {
                    selectedRemoteFileList = new string[numberOfSelectedRemoteFile];
                    for (int i = 0; i < numberOfSelectedRemoteFile; i++)
                    {
                        selectedRemoteFileList[i] = remoteFolder_listbox.SelectedItems[i].ToString();
                    }
                }
            }
        }
        #endregion
        #region OK/CANCEL
        private void ok_btn_Click(object sender, RoutedEventArgs e)
        {
            // The packet generator receives the text box content, which is the path relative to
            // defaultPath.
            pktGen.RemoteFolder = remoteFolderPath_txtbox.Text;
            this.Close();
        }
        private void cancel_btn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
