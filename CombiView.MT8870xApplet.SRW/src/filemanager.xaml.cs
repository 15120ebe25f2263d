/*
 * Implements a window that lists a folder on the PC beside a folder on the instrument, which is
 * reached over FTP, and copies, deletes, creates and sizes waveform files and folders between
 * them. A waveform is shown as one name without an extension, and single-waveform uploads,
 * downloads and deletions act on the pair name.wvd and name.xml. Folder entries end in a backslash
 * on the local side and in a slash on the remote side, and a "\.." or "/.." entry at the top of a
 * list stands for the parent folder. The selection handlers record the current selection in fields
 * that the button, key and context-menu handlers later read. FTP failures whose message matches a
 * known refusal show a dialog and return false, and any other exception is logged and rethrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Forms = System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Interaction logic for FileManager.xaml
    /// </summary>
    public partial class FileManager : Window
    {
        #region Variables
        /// <summary>
        /// The instrument's FTP account, used by every FTP request of the applet (waveform manager,
        /// FTP browser and packet generator upload).
        /// </summary>
        internal const string FtpUser = "MT8870A";
        /// <summary>
        /// Password paired with FtpUser in the NetworkCredential that every FTP request in this
        /// class builds.
        /// </summary>
        internal const string FtpPassword = "<ftp-password>";

        /// <summary>
        /// Starting local folder, created on demand by GoToLocalFolder. It ends in a backslash so
        /// entry names can be appended directly, and BrowseLocalFolders compares rebuilt paths
        /// against it to decide whether a parent entry is shown.
        /// </summary>
        private const string defaultLocalPath = @"C:\Users\Public\Documents\Rendalor\CombiView\SRWApplet\SRW Waveform File\";
        /// <summary>
        /// Remote root used for browsing, rebuilt from the module address in ConnectToInstrument.
        /// BrowseRemoteFolders omits the "/.." entry when it climbs back to this path, and
        /// DeleteRemoteFile strips it to get a name relative to the root.
        /// </summary>
        private string defaultRemotePath = @"ftp://172.30.1.248/user/waveform/";
        private string defaultFTPPath = "ftp://172.30.1.248/user/";

        /// <summary>
        /// Current remote folder as a full FTP URI ending in "/", so a list entry such as "sub/" or
        /// "tone" can be appended to form a child path.
        /// </summary>
        private string remotePath = "";
        /// <summary>
        /// Current local folder, ending in a backslash so list entries can be appended to it.
        /// </summary>
        private string localPath = "";
        /// <summary>
        /// Last single remote selection exactly as shown in the list, for example "tone" or "sub/".
        /// When several entries are selected this keeps its earlier value and
        /// selectedRemoteFileList holds the names instead.
        /// </summary>
        private string selectedRemoteFile = "";
        /// <summary>
        /// Number of remote entries selected at the last selection change. A value of 1 routes the
        /// handlers to selectedRemoteFile, and any larger value routes them to
        /// selectedRemoteFileList.
        /// </summary>
        private int numberOfSelectedRemoteFile ;
        private string[] selectedRemoteFileList;
        /// <summary>
        /// Index of the last single remote selection, used as the starting point for the Up and
        /// Down keys.
        /// </summary>
        private int selectedRemoteFileIndex;
        /// <summary>
        /// Local counterpart of selectedRemoteFile. Folder entries end in a backslash, which is how
        /// upload, delete and size decide between folder and file.
        /// </summary>
        private string selectedLocalFile = "";
        /// <summary>
        /// Local counterpart of numberOfSelectedRemoteFile. A value of 1 means selectedLocalFile is
        /// current, and a larger value means selectedLocalFileList is current.
        /// </summary>
        private int numberOfSelectedLocalFile;
        private string[] selectedLocalFileList;
        private int selectedLocalFileIndex;
        /// <summary>
        /// Name of the folder to create. It is exposed through FolderName and read by CreateFolder
        /// after the folder-name dialog closes.
        /// </summary>
        string folderName = "";


        /// <summary>
        /// Context menus taken from the list boxes in the constructor. The right-click handlers
        /// expect the size item at index 1 and the delete item at index 3.
        /// </summary>
        private ContextMenu contextMenuLocal;
        private ContextMenu contextMenuRemote;
        /// <summary>
        /// Chooses the side that CreateFolder acts on: true for the PC and false for the
        /// instrument. Every caller sets it just before calling CreateFolder.
        /// </summary>
        private bool newFolderLocalClick = true;
        /// <summary>
        /// True when the local list had a selected index at its last selection change. Upload
        /// refuses to run while it is false.
        /// </summary>
        private bool localFileSelected = false;
        private bool remoteFileSelected = false;
        /// <summary>
        /// Set through FolderNameCancel. When it is true after the dialog closes, CreateFolder
        /// creates nothing and clears it again.
        /// </summary>
        private bool folderNameCancel = false;
        /// <summary>
        /// Incremented once for each waveform pair that UploadToFTP sends without an exception.
        /// </summary>
        private int numberWaveformFileAdded;
        /// <summary>
        /// Supplies the module's address that ConnectToInstrument turns into the remote FTP paths.
        /// </summary>
        private VsgControl vsgController;
        #endregion

        #region Property
        /// <summary>
        /// Folder name that CreateFolder reads after its dialog returns.
        /// </summary>
        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }

        /// <summary>
        /// Cancel flag that CreateFolder checks after its dialog returns and then resets to false.
        /// </summary>
        public bool FolderNameCancel
        {
            get { return folderNameCancel; }
            set { folderNameCancel = value; }
        }
        #endregion

        #region Constructur

        /// <summary>
        /// Takes the controller and the two serial numbers shown in the remote label. The local
        /// side is listed before the remote side, and the remote listing makes a blocking FTP
        /// request whose exceptions are not caught here.
        /// </summary>
        public FileManager(VsgControl vsgController, string mainframeSerialNumber, string moduleSerialNumber)
        {
            // Must run first, because every following line reads controls defined in the markup.
            InitializeComponent();
            this.vsgController = vsgController;
            this.remote_lbl.Content = string.Format("MT8870A ({0})/MU887000A ({1})", mainframeSerialNumber, moduleSerialNumber);
            this.local_lbl.Content = "PC (" + System.Environment.MachineName + ")";
            // The menus are captured once so that the right-click handlers can enable or disable
            // their items without looking them up again.
            contextMenuLocal = localFile_listbox.ContextMenu;
            contextMenuRemote = remoteFile_listbox.ContextMenu;
            GoToLocalFolder();
            ConnectToInstrument();
           
        }

    #endregion
       
        /// <summary>
        /// DragMove lets the borderless window be moved by pressing the left button on any part of
        /// it that does not handle the press itself.
        /// </summary>
        private void WindowMouseLeftButtonDownHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
           this.DragMove();
        }

        private void close_btn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Creates the default local folder when it is absent, makes it current and fills the local
        /// list. No parent entry is added, because this folder is treated as the top of local
        /// browsing.
        /// </summary>
        private void GoToLocalFolder()
        {
            if (!Directory.Exists(defaultLocalPath))//check local folder )
            {
                Directory.CreateDirectory(defaultLocalPath); //create local folder
            }
            localPath = defaultLocalPath;
            localDirectory_txtbox.Text = localPath;
            ListLocalDirectories();
        }


        /// <summary>
        /// Standard dispose pattern: it runs the virtual overload with disposing set to true and
        /// tells the garbage collector that no finalizer needs to run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {

        }


        // connect to instrument
        private void ConnectToInstrument()
        {
            // An empty address leaves the remote list empty and the remote paths at their initial
            // values.
            var moduleHostname = vsgController.ModuleIpAddress;   //get ipaddress of module

            if (moduleHostname == string.Empty)
            {
                return;
            }
            defaultRemotePath = "ftp://" + moduleHostname + "/user/waveform/";
            defaultFTPPath = "ftp://" + moduleHostname + "/user/";

            remotePath = defaultRemotePath;
            // The text box shows the path relative to the display prefix, "waveform/" at start.
            remoteDirectory_txtbox.Text = remotePath.Replace(defaultFTPPath, "");
            ListRemoteDirectories();

        }

       //Browse to the selected submmand folder
        private void localFile_listbox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            BrowseLocalFolders();
        }

        /// <summary>
        /// Acts on the selected local entry. "\.." climbs one level and an entry ending in a
        /// backslash descends into it, while a waveform entry leaves the listing unchanged and only
        /// refreshes the path text.
        /// </summary>
        private void BrowseLocalFolders()
        {
            if (localFile_listbox.SelectedValue != null )
            {
                selectedLocalFile = localFile_listbox.SelectedValue.ToString();
                if (selectedLocalFile.Equals("\\.."))
                {
                    localFile_listbox.Items.Clear();
                    var localPathSplit = localPath.Split('\\');
                    localPath = "";
                    // Split on a backslash, "C:\a\b\" gives "C:", "a", "b" and a trailing empty
                    // element. Stopping two short of the length drops that empty element and "b",
                    // which rebuilds "C:\a\".
                    for (int i = 0; i < localPathSplit.Length - 2; i++)
                    {
                        localPath += localPathSplit[i] + "\\";
                    }
                    // The parent entry is left out when the rebuilt path equals the default
                    // folder or a drive root.
                    if (!(localPath.Equals(defaultLocalPath)) && !localPath.Equals(System.IO.Path.GetPathRoot(localPath)))
                    {
                        localFile_listbox.Items.Add("\\..");
                    }
                    ListLocalDirectories();
                }
                else if (selectedLocalFile.Contains(@"\"))
                {
                    localFile_listbox.Items.Clear();
                    localPath += selectedLocalFile;
                    localFile_listbox.Items.Add("\\..");
                    ListLocalDirectories();
                }
                localDirectory_txtbox.Text = localPath;
            }
        }

        private void remoteFile_listbox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            BrowseRemoteFolders();
        }

        //browse the remotefolder
        private void BrowseRemoteFolders()
        {
            if (remoteFile_listbox.SelectedValue != null)
            {
                selectedRemoteFile = remoteFile_listbox.SelectedValue.ToString();
                if (selectedRemoteFile.Equals("/.."))
                {
                    remoteFile_listbox.Items.Clear();
                    var remotePathSplit = remotePath.Split('/');
                    remotePath = "";
                    for (int i = 0; i < remotePathSplit.Length - 2; i++)
                    {
                        remotePath += remotePathSplit[i] + "/";
                    }
                    if (!(remotePath.Equals(defaultRemotePath)))
                    {
                        remoteFile_listbox.Items.Add("/..");
                    }
                    ListRemoteDirectories();
                }
                else if (selectedRemoteFile.Contains("/"))
                {
                    // The parent entry is added before the listing so it stays at index 0, which
                    // the Back key and the folder insertions rely on.
                    remoteFile_listbox.Items.Clear();
                    remotePath += selectedRemoteFile;
                    remoteFile_listbox.Items.Add("/..");
                    ListRemoteDirectories();
                }
                remoteDirectory_txtbox.Text = remotePath.Replace(defaultFTPPath, "");
            }
        }

        // list out files and directories in local file 
        private void ListLocalDirectories()
        {
            ArrayList items = new ArrayList();
            ArrayList toReturnFiles = new ArrayList();
            string item;
            foreach (string s in Directory.GetDirectories(localPath))
            {
                item = System.IO.Path.GetFileName(s);
                items.Add(item + @"\");
            }
            foreach (string s in Directory.GetFiles(localPath))
            {
                item = System.IO.Path.GetFileName(s);
                // Names containing ".xml" are skipped, names containing ".wvd" are listed without
                // that text (for example "tone.wvd" becomes "tone"), and all other files are not
                // listed.
                if (!item.Contains(".xml"))
                {
                    if (item.Contains(".wvd"))
                    {
                        item = item.Replace(".wvd", "");
                        toReturnFiles.Add(item);
                    }
                }
            }
            // The two groups are sorted separately and then joined, so folders always come before
            // waveforms.
            items.Sort();
            toReturnFiles.Sort();
            items.AddRange(toReturnFiles);
            var toReturn = (string[])items.ToArray(typeof(string));
            foreach (string s in toReturn)
            {
                localFile_listbox.Items.Add(s);
            }
        }

        // list out files and directories in remote file (connected instrument)
        private void ListRemoteDirectories()
        {
            FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(new Uri(remotePath));
            ftpReq.Credentials = new NetworkCredential(FtpUser, FtpPassword);
            // "NLST" is the same command as WebRequestMethods.Ftp.ListDirectory, which
            // FTPListFileFolder uses.
            ftpReq.Method = "NLST";
            // An empty WebProxy has no address, so the request is not sent through the system's
            // default proxy. The same setting is repeated on every FTP request in this class.
            ftpReq.Proxy = new WebProxy();

            FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpReq.GetResponse();
            StreamReader requestStream = new StreamReader(ftpWebResponse.GetResponseStream());
            
            string line = requestStream.ReadLine();
            ArrayList items = new ArrayList();
            ArrayList toReturnFiles = new ArrayList();

            // Reading ends at the end of the stream or at the first empty line.
            while (!string.IsNullOrEmpty(line))
            {
                if (!line.Contains(".xml"))
                {
                    if (line.Contains(".wvd"))
                    {
                        line = line.Replace(".wvd", "");
                        toReturnFiles.Add(line);
                    }
                    else
                    {
                        items.Add(line + @"/");
                    }
                }
                line = requestStream.ReadLine();
            }
            ftpWebResponse.Close();
            requestStream.Close();
            items.Sort();
            toReturnFiles.Sort();
            items.AddRange(toReturnFiles);
            var toReturn = (string[])items.ToArray(typeof(string));
            foreach (string s in toReturn)
            {
                remoteFile_listbox.Items.Add(s);
            }
        }

        /// <summary>
        /// Records the local selection for the button, key and menu handlers. A single selection
        /// updates the name and index, and a multiple selection rebuilds the name array from
        /// SelectedItems.
        /// </summary>
        private void localFile_listbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (localFile_listbox.SelectedIndex >= 0)
            {
                localFileSelected = true;
                numberOfSelectedLocalFile = localFile_listbox.SelectedItems.Count;
                if (numberOfSelectedLocalFile == 1)
                {
                    selectedLocalFile = localFile_listbox.SelectedValue.ToString();
                    selectedLocalFileIndex = localFile_listbox.SelectedIndex;
                }
                else
                {
                    selectedLocalFileList = new string[numberOfSelectedLocalFile];
                    for (int i = 0; i < numberOfSelectedLocalFile; i++)
                    {
                        selectedLocalFileList[i] = localFile_listbox.SelectedItems[i].ToString();
                    }
                }
            }
            else
            {
                localFileSelected = false;
            }
        }

        /// <summary>
        /// Remote counterpart of the local selection handler, filling the same kind of fields for
        /// the remote list.
        /// </summary>
        private void remoteFile_listbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (remoteFile_listbox.SelectedIndex >= 0)
            {
                remoteFileSelected = true;
                numberOfSelectedRemoteFile = remoteFile_listbox.SelectedItems.Count;
                if (numberOfSelectedRemoteFile == 1)
                {
                    selectedRemoteFile = remoteFile_listbox.SelectedValue.ToString();
                    selectedRemoteFileIndex = remoteFile_listbox.SelectedIndex;
                }
                else
                {
                    selectedRemoteFileList = new string[numberOfSelectedRemoteFile];
                    for (int i = 0; i < numberOfSelectedRemoteFile; i++)
                    {
                        selectedRemoteFileList[i] = remoteFile_listbox.SelectedItems[i].ToString();
                    }
                }
            }
            else
            {
                remoteFileSelected = false;
            }
        }

        #region Upload Subroutine
        /// <summary>
        /// Uploads the local selection to the current remote folder. Folders are copied
        /// immediately, one by one, unless the remote list already has a folder of that name.
        /// Waveforms are only flagged here and are sent afterwards by UploadToDragon, which rereads
        /// the selection fields.
        /// </summary>
        private void right_btn_Click(object sender, RoutedEventArgs e)
        {
            bool showUploadMessage = false;

            if (!localFileSelected || numberOfSelectedLocalFile == 0)
            {
                MessageBox.Show("(<--) Please select a file to Upload", "File Selection");
            }
            else
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if (numberOfSelectedLocalFile == 1)
                {
                    if (selectedLocalFile.Contains(@"\"))
                    {
                        // The local name "sub\" is compared as "sub/", the form that remote folder
                        // entries take.
                        if (!remoteFile_listbox.Items.Contains(selectedLocalFile.Replace(@"\", "/")))
                        {
                            AddFolderToDragon(selectedLocalFile);
                        }
                        else
                        {
                            MessageBox.Show("There is already a folder with name " + selectedLocalFile.Replace(@"\", "") + " present in the current remote folder, ", "Folder Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }
                    }
                    else
                    {
                        showUploadMessage = true;
                    }
                }
                else
                {
                    foreach (string s in selectedLocalFileList)
                    {
                        if (s.Contains(@"\"))
                        {
                            if (!remoteFile_listbox.Items.Contains(s.Replace(@"\", "/")))
                            {
                                AddFolderToDragon(s);
                            }
                            else
                            {
                                MessageBox.Show("There is already a folder with name " + s.Replace(@"\", "") + " present in the current remote folder, ", "Folder Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        }
                        else
                        {
                            showUploadMessage = true;
                        }
                    }
                }
                // One flag covers every selected waveform, because UploadToDragon walks the whole
                // selection again and skips the folders.
                if (showUploadMessage)
                {
                    UploadToDragon();
                }
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Copies one local folder to the remote side and then shows it in the remote list. From
        /// localPath "C:\w\" and Folder "sub\", the source is "C:\w\sub\" and the target is
        /// remotePath + "sub".
        /// </summary>
        private void AddFolderToDragon(string Folder)
        {
            var folderLocation = localPath + Folder;
            var uploadLocation = remotePath + Folder.Replace(@"\", "");
            var successStatus = AddFolderToDragon2(uploadLocation, folderLocation);
            if (successStatus)
            {
                // The new entry goes right after the parent entry if there is one, otherwise at
                // the top. The list is not re-sorted.
                if (remoteFile_listbox.Items.Contains("/.."))
                {
                    remoteFile_listbox.Items.Insert(1, Folder.Replace(@"\", "/"));
                }
                else
                {
                    remoteFile_listbox.Items.Insert(0, Folder.Replace(@"\", "/"));
                }
            }
        }

        /// <summary>
        /// Recursive copy: it creates the remote folder, copies each subfolder depth first, and
        /// then uploads every file one at a time whatever its extension. It returns false at the
        /// first file or subfolder that fails, so the remote side may hold part of the tree.
        /// </summary>
        private bool AddFolderToDragon2(string folder, string localFolder)
        {
            CreateFolderToFTP(folder);
            foreach (string s in Directory.GetDirectories(localFolder))
            {
                var subFolderName = System.IO.Path.GetFileName(s);
                var subFolderPath = s + @"\";
                if (!AddFolderToDragon2(folder + "/" + subFolderName, subFolderPath))
                {
                    return false;
                }
            }
            foreach (string s in Directory.GetFiles(localFolder))
            {
                var filename = System.IO.Path.GetFileName(s);
                if (!UploadSingleFileToFTP(folder + "/" + filename, s))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uploads one file as a whole. The bytes are read into memory, ContentLength is set to
        /// their count, and they are written to the request stream. GetResponse then finishes the
        /// transfer.
        /// </summary>
        private static bool UploadSingleFileToFTP(string strFTPFilePath, string strLocalFilePath)  //single file upload
        {
            try
            {
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                ftp.Proxy = new WebProxy();

                ftp.Method = WebRequestMethods.Ftp.UploadFile;
                ftp.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                // Read the file from the hard drive and write it to the FTP stream.
                var buffer = File.ReadAllBytes(strLocalFilePath);
                ftp.ContentLength = buffer.Length;
                Stream requestStream = ftp.GetRequestStream();
                requestStream.Write(buffer, 0, buffer.Length);
                requestStream.Close();

                FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                response.Close();
                
            }
            catch (Exception e)
            {
                // Only this exact message text is treated as a refusal that returns false. Any
                // other exception is logged and rethrown to the caller.
                if (e.Message.Equals("The remote server returned an error: (553) File name not allowed."))
                {
                    MessageBox.Show("File(s) could not be uploaded, please verify that you have permission to access the selected remote folder and its parent folder(s) and then try again", "File Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                SRWApplet.LogException("CombiView SRW File Manager encountered the following error while uploading a file", e);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Uploads the selected waveforms. Names already in the remote list are skipped, and in a
        /// multiple selection folder entries are skipped as well. The loop stops at the first
        /// upload that returns false.
        /// </summary>
        private void UploadToDragon() // upload file to instrument
        {
            if (localFileSelected)
            {
                if (numberOfSelectedLocalFile == 1)
                {
                    if (!remoteFile_listbox.Items.Contains(selectedLocalFile))
                    {
                        
                        string str1 = localPath + selectedLocalFile;
                        string str2 = remotePath + selectedLocalFile;
                        UploadToFTP(str2, str1, selectedLocalFile);


                    }
                }
                else
                {
                    bool valid = true;
                    foreach (var s in selectedLocalFileList)
                    {
                        if (!s.Contains(@"\") && !remoteFile_listbox.Items.Contains(s))
                        {
                            var str1 = localPath + s;
                            var str2 = remotePath + s;
                            valid = UploadToFTP(str2, str1, s);
                            if (!valid)
                            {
                                break;
                            }
                        }
                    }
                }
                AddFile2VSG();
            }
        }

        private void AddFile2VSG()
        {
        }

        //Use this to upload waveform file to server or remote folder
        private bool UploadToFTP(string strFTPFilePath, string strLocalFilePath,string fileName) //FTP File upload to selected path, this will perform 2 upload with xml and wvd
        {
            try
            {
                FtpWebRequest ftp;
                int count = 0;
                strFTPFilePath += ".wvd";
                strLocalFilePath += ".wvd";
                //this part append waveform xml AFTER the wvd file
                while (count < 2)
                {
                    // A new request is made on each pass, because an FtpWebRequest carries one
                    // operation on one URI.
                    ftp = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                    ftp.Proxy = new WebProxy();

                    ftp.Method = WebRequestMethods.Ftp.UploadFile;
                    ftp.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                    // Read the file from the hard drive and write it to the FTP stream.
                    var buffer = File.ReadAllBytes(strLocalFilePath);
                    ftp.ContentLength = buffer.Length;
                    Stream requestStream = ftp.GetRequestStream();
                    requestStream.Write(buffer, 0, buffer.Length);
                    requestStream.Close();

                    FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                    response.Close();

                    count++;
                    // Switches the target path and the source path to the companion .xml file for
                    // the second pass.
                    strFTPFilePath = strFTPFilePath.Replace(".wvd", ".xml");
                    strLocalFilePath = strLocalFilePath.Replace(".wvd", ".xml");
                }
                //restore the strFTPFilePath

                remoteFile_listbox.Items.Add(fileName);    //Adding File to remote Form

                strFTPFilePath = strFTPFilePath.Replace(".xml", "");
                // Reached only after both files were sent, which is also when the name is added to
                // the end of the remote list.
                numberWaveformFileAdded++;  //Increment the file added to waveform table count
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (553) File name not allowed."))
                {
                    MessageBox.Show("File(s) could not be uploaded, please verify that you have permission to access the selected remote folder and its parent folder(s) and then try again", "File Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                SRWApplet.LogException("CombiView SRW File Manager encountered the following error while uploading a waveform file", e);
                throw;
            }
            return true;
        }
        #endregion

        #region Download Subroutine (Left)
        /// <summary>
        /// Downloads the remote selection into the current local folder. Entries already in the
        /// local list are skipped, and a remote folder "sub/" is also skipped when the local list
        /// holds "sub\". A waveform's name is added to the local list before its download starts.
        /// </summary>
        private void left_btn_Click(object sender, RoutedEventArgs e)
        {
            if (remoteFileSelected)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                if (numberOfSelectedRemoteFile == 1)
                {
                    if (!localFile_listbox.Items.Contains(selectedRemoteFile))
                    {
                        //local folder, excluding clashing folder
                        if (selectedRemoteFile.Contains("/"))
                        {
                            if (!localFile_listbox.Items.Contains(selectedRemoteFile.Replace("/", @"\")))
                            {
                                AddFolderToPC(selectedRemoteFile);
                            }
                            else
                            {
                                MessageBox.Show("There is already a folder with name " + selectedRemoteFile.Replace("/", "") + " present in the current local folder, ", "Folder Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                            }
                        }
                        else
                        {
                            localFile_listbox.Items.Add(selectedRemoteFile); //File transferring that insert the remote File into "Local File" Transfer
                            string localLoc = localPath + selectedRemoteFile;
                            string remoteLoc = remotePath + selectedRemoteFile;
                            DownloadFromFTP(remoteLoc, localLoc);
                        }
                    }
                }
                else
                {
                    foreach (string s in selectedRemoteFileList)
                    {
                        if (!localFile_listbox.Items.Contains(s))
                        {
                            //local folder, excluding clashing folder
                            if (s.Contains("/"))
                            {
                                if (!localFile_listbox.Items.Contains(s.Replace("/", @"\")))
                                {
                                    AddFolderToPC(s);
                                }
                                else
                                {
                                    MessageBox.Show("There is already a folder with name " + s.Replace("/", "") + " present in the current local folder, ", "Folder Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                                }
                            }
                            else
                            {
                                localFile_listbox.Items.Add(s);
                                string localLoc = localPath + s;
                                string remoteLoc = remotePath + s;
                                DownloadFromFTP(remoteLoc, localLoc);
                            }
                        }
                    }
                }
                Mouse.OverrideCursor = null;
            }
            else // if not selected file
            {
                MessageBox.Show("Please select a file to Download (-->)", "File Selection");
            }
        }

        private void AddFolderToPC(string Folder)
        {
            var folderLocation =localPath+ Folder.Replace("/", "");
            var downloadLocation = remotePath + Folder;
            var successStatus = AddFolderToPC2(folderLocation, downloadLocation);
            if (successStatus)
            {
                if (localFile_listbox.Items.Contains("\\.."))
                {
                    localFile_listbox.Items.Insert(1, Folder.Replace("/", @"\"));
                }
                else
                {
                    localFile_listbox.Items.Insert(0, Folder.Replace("/", @"\"));
                }
            }
        }

        /// <summary>
        /// Recursive download: it creates the local folder, which is harmless if it already exists,
        /// and lists the remote one. Names without a "." are treated as subfolders and recursed
        /// into, while names with one are downloaded as files. A listing error returns false, an
        /// empty listing leaves an empty folder and returns true, and the first failure stops the
        /// walk.
        /// </summary>
        private bool AddFolderToPC2(string folder,string remoteFolder)
        {
            Directory.CreateDirectory(folder);
            bool status = true;
            string[] fileList = FTPListFileFolder(remoteFolder);
            // "!error!" and "!No File!" are markers returned by FTPListFileFolder in the first
            // element, not real names.
            if (!fileList[0].Equals("!error!"))
            {
                if(!fileList[0].Equals("!No File!"))
                {
                    for (int i = 0; i < fileList.Length; i++)
                    {
                        if (!fileList[i].Contains("."))
                        {
                            if (!AddFolderToPC2(folder + @"\" + fileList[i], remoteFolder + fileList[i] + "/"))
                            {
                                status = false;
                                break;
                            }
                        }
                        else
                        {
                            if (!DownloadSingleFileToFTP(remoteFolder + fileList[i], folder + @"\" + fileList[i]))
                            {
                                status = false;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Downloads one file by copying the response stream in 2048-byte chunks until Read returns
        /// 0. FileMode.Create creates the local file or truncates an existing one.
        /// </summary>
        private static bool DownloadSingleFileToFTP(string strFTPFilePath, string strLocalFilePath) //single file download
        {
            try
            {
                FtpWebRequest ftp;
                int bytes = 0;
                byte[] buffer = new byte[2048];
                
                ftp = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                ftp.Proxy = new WebProxy();
                ftp.Method = WebRequestMethods.Ftp.DownloadFile;
                ftp.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                FtpWebResponse ftpResponse = (FtpWebResponse)ftp.GetResponse();
                Stream responseStream = ftpResponse.GetResponseStream();
                var fileStream = new FileStream(strLocalFilePath, FileMode.Create);

                while (true)
                {
                    bytes = responseStream.Read(buffer, 0, buffer.Length);
                    if (bytes == 0) break;
                    fileStream.Write(buffer, 0, bytes);
                }
                fileStream.Close();
                ftpResponse.Close();
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (553) File name not allowed."))
                {
                    MessageBox.Show("File(s) could not be downloaded, please verify that you have permission to access the selected remote folder and its parent folder(s) and then try again", "File Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                SRWApplet.LogException("CombiView SRW File Manager encountered the following error while downloading a waveform file", e);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Downloads a waveform pair, the .wvd first and then the .xml, appending the extensions to
        /// the extensionless paths it receives. Each pass opens a new request and a new local file.
        /// </summary>
        private static bool DownloadFromFTP(string strFTPFilePath, string strLocalFilePath) //FTP file download from selected path,uses 2 variables *local path & remote path* this will perform 2 download for wvd & xml file
        {
            try
            {
                FtpWebRequest ftp;
                int count = 0;
                int bytes = 0;
                byte[] buffer = new byte[2048];
                strFTPFilePath += ".wvd";
                strLocalFilePath += ".wvd";
                //two download for wvd and xml
                while (count<2)
                {
                    ftp = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                    ftp.Proxy = new WebProxy();
                    ftp.Method = WebRequestMethods.Ftp.DownloadFile;
                    ftp.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                    FtpWebResponse ftpResponse = (FtpWebResponse)ftp.GetResponse();
                    Stream responseStream = ftpResponse.GetResponseStream();
                    var fileStream = new FileStream(strLocalFilePath, FileMode.Create);

                    while (true)
                    {
                        bytes = responseStream.Read(buffer, 0, buffer.Length);
                        if (bytes == 0) break;
                        fileStream.Write(buffer, 0, bytes);
                    }
                    fileStream.Close();
                    ftpResponse.Close();
                    count++;
                    strFTPFilePath = strFTPFilePath.Replace(".wvd", ".xml");
                    strLocalFilePath = strLocalFilePath.Replace(".wvd", ".xml");
                }
                
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (553) File name not allowed."))
                {
                    MessageBox.Show("File(s) could not be downloaded, please verify that you have permission to access the selected remote folder and its parent folder(s) and then try again", "File Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                SRWApplet.LogException("CombiView SRW File Manager encountered the following error while downloading a waveform file", e);
                throw;
            }
            return true;
        }
        #endregion

        #region KeyDown Events
        //keyboard handling // important
        private void localFile_listbox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Delete:
                    DeleteLocalFile();
                    LocalRefresh();
                    break;
                case Key.Return:
                    BrowseLocalFolders();
                    break;
                case Key.Down:
                    // Moves from the recorded index rather than from the list's current index. The
                    // assignment raises SelectionChanged, which then updates the recorded index.
                    localFile_listbox.SelectedIndex = Navigate(true, selectedLocalFileIndex, localFile_listbox.Items.Count);
                    break;
                case Key.Up:
                    localFile_listbox.SelectedIndex = Navigate(false, selectedLocalFileIndex, localFile_listbox.Items.Count);
                    break;
                case Key.F5:
                    LocalRefresh();
                    break;
                case Key.Back:
                    if (localFile_listbox.Items.Contains("\\.."))
                    {
                        // The parent entry is always at index 0, so selecting that index first
                        // makes BrowseLocalFolders take the climb branch.
                        localFile_listbox.SelectedIndex = 0;
                        BrowseLocalFolders();
                    }
                    break;
            }
        }
        //navigation
        private static int Navigate(bool down, int currentIndex, int maxIndex)
        {
            int newIndex;
            if (down)
            {
                newIndex = currentIndex + 1;
                if (newIndex < maxIndex)
                {
                    return newIndex;
                }
            }
            else
            {
                newIndex = currentIndex - 1;
                if (newIndex < maxIndex)
                {
                    return newIndex;
                }
            }
            return currentIndex;
        }

        /// <summary>
        /// Remote counterpart of the local key handler, with "/.." as the parent entry.
        /// </summary>
        private void remoteFile_listbox_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Delete:
                    DeleteRemoteFile();
                    RemoteRefresh();
                    break;
                case Key.Return:
                    BrowseRemoteFolders();
                    break;
                case Key.Down:
                    remoteFile_listbox.SelectedIndex = Navigate(true, selectedRemoteFileIndex, remoteFile_listbox.Items.Count);
                    break;
                case Key.Up:
                    remoteFile_listbox.SelectedIndex = Navigate(false, selectedRemoteFileIndex, remoteFile_listbox.Items.Count);
                    break;
                case Key.F5:
                    RemoteRefresh();
                    break;
                case Key.Back:
                    if (remoteFile_listbox.Items.Contains("/.."))
                    {
                        remoteFile_listbox.SelectedIndex = 0;
                        BrowseRemoteFolders();
                    }
                    break;
            }
        }


        #endregion

        #region Context Menu Functions

        //new folder creation connected to local folder
        private void newFolder_local_menu_Click(object sender, RoutedEventArgs e)
        {
            // Marks the local side as the target before CreateFolder reads the flag.
            newFolderLocalClick = true;
            CreateFolder();
        }
        //delete file(s)are in local folder
        private void delete_local_menu_Click(object sender, RoutedEventArgs e)
        {
            DeleteLocalFile();
            LocalRefresh();
        }

        /// <summary>
        /// Deletes the recorded local selection after a Yes/No confirmation. An entry ending in a
        /// backslash is called a folder and any other entry a file, and the parent entry is
        /// refused. Only the single recorded name is acted on, not a multiple selection.
        /// </summary>
        private void DeleteLocalFile()
        {
            var type = "";
            if (selectedLocalFile.Contains(@"\"))
            {
                type = "folder";
            }
            else
            {
                type = "file";
            }
            if (selectedLocalFile.Contains(@"\.."))
            {
                MessageBox.Show("The " + type + " '" + selectedLocalFile + "' cannot be deleted.", type + " deletion", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            var result = MessageBox.Show("The " + type + " '" + selectedLocalFile + "' will be permanently deleted from your computer.\nAre you sure you want to proceed?", type + " deletion", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            if (result == MessageBoxResult.Yes)
            {
                localFile_listbox.Items.Remove(selectedLocalFile);
                string localLoc = localPath + selectedLocalFile;
                DeleteFromLocal(localLoc);
                // Puts the selection back at the old index so the next key press continues from
                // there. The callers relist straight afterwards.
                localFile_listbox.SelectedIndex = selectedLocalFileIndex;
            }
        }

        /// <summary>
        /// The folder-or-file choice comes from the selectedLocalFile field, not from the path
        /// argument. A folder is deleted recursively, and a waveform is deleted as its .wvd and
        /// then its .xml. The method returns true, and failures are logged and rethrown.
        /// </summary>
        private bool DeleteFromLocal(string strLocalFilePath)
        {
            if (selectedLocalFile.Contains(@"\"))
            {
                try
                {
                    var folder = strLocalFilePath;
                    Directory.Delete(folder, true);
                }
                catch (Exception e)
                {
                    SRWApplet.LogException("CombiView SRW File Manager encountered the following error while deleting a local folder", e);
                    throw;
                }
            }
            else
            {
                try
                {
                    int count = 0;
                    strLocalFilePath += ".wvd";
                    while (count < 2)
                    {

                        // File.Delete does not throw when the file is absent, so a waveform
                        // missing its .xml is still deleted.
                        File.Delete(strLocalFilePath);
                        count++;
                        strLocalFilePath = strLocalFilePath.Replace(".wvd", ".xml");
                    }
                }
                catch (Exception e)
                {
                    SRWApplet.LogException("CombiView SRW File Manager encountered the following error while deleting a local waveform file", e);
                    throw;
                }
            }
            return true;
        }

        //new folder creation connected to remote folder
        private void newFolder_remote_menu_Click(object sender, RoutedEventArgs e)
        {
            // Marks the remote side as the target before CreateFolder reads the flag.
            newFolderLocalClick = false;
            CreateFolder();
        }

        // will delete selected files
        private void delete_remote_menu_Click(object sender, RoutedEventArgs e)
        {
            DeleteRemoteFile();
            RemoteRefresh();
        }

        /// <summary>
        /// Deletes the recorded remote selection after confirmation, using the same folder-or-file
        /// naming and parent-entry refusal as the local side.
        /// </summary>
        private void DeleteRemoteFile()
        {
            var type = "";
            if (selectedRemoteFile.Contains("/"))
            {
                type = "folder";
            }
            else
            {
                type = "file";
            }
            if (selectedRemoteFile.Contains("/.."))
            {
                MessageBox.Show("The " + type + " '" + selectedRemoteFile + "' cannot be deleted.", type + " deletion", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            var result = MessageBox.Show("The " + type + " '" + selectedRemoteFile + "' will be permanently deleted from the instrument.\nAre you sure you want to proceed?", type + " deletion", MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            if (result == MessageBoxResult.Yes)
            {
                
                string remoteLoc = remotePath + selectedRemoteFile;
                string fileToDelete = remoteLoc.Replace(defaultRemotePath, "");
                DeleteFromFTP(remoteLoc, fileToDelete, type);
            }
        }

        private void RemoveFileFromVSG(string file2delete)
        {
           
        }

        /// <summary>
        /// The choice again comes from selectedRemoteFile: a trailing "/" means a recursive folder
        /// delete, and anything else means a waveform pair delete followed by RemoveFileFromVSG
        /// with the relative name.
        /// </summary>
        private bool DeleteFromFTP(string strFTPFilePath, string fileToDelete, string fileFolder)
        {
            bool status;
            if (selectedRemoteFile.Contains("/"))
            {
                status = FTPCheckForSubFile(strFTPFilePath, fileFolder);
            }
            else
            {
                status = DeleteWaveformFileFromFTP(strFTPFilePath);
                if (status)
                {
                    RemoveFileFromVSG(fileToDelete);
                }
            }
            return status;
        }

        /// <summary>
        /// Returns the raw names from an NLST of the folder, with extensions kept. An empty listing
        /// gives the single marker "!No File!", and a 550 refusal shows a dialog and gives the
        /// single marker "!error!". Every caller tests only element 0 for these markers.
        /// </summary>
        private static string[] FTPListFileFolder(string strFTPFilePath) //List out files/folder from selected FTP Path
        {
            string[] toReturnArr;
            try
            {
                FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(new Uri(strFTPFilePath));
                ftpReq.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                ftpReq.Method = WebRequestMethods.Ftp.ListDirectory;
                ftpReq.Proxy = new WebProxy();

                FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpReq.GetResponse();
                StreamReader requestStream = new StreamReader(ftpWebResponse.GetResponseStream());
                string line = requestStream.ReadLine();
                ArrayList fileList = new ArrayList();
                bool containsFile = false;
                while (!string.IsNullOrEmpty(line))
                {
                    fileList.Add(line);
                    line = requestStream.ReadLine();
                    // The flag is set only when at least one non-empty line was read, which is
                    // what separates an empty folder from a populated one.
                    containsFile = true;
                }
                ftpWebResponse.Close();
                requestStream.Close();
                if (!containsFile)
                {
                    fileList.Add("!No File!");
                }
                toReturnArr = (string[])fileList.ToArray(typeof(string));
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (550) File unavailable (e.g., file not found, no access)."))
                {
                    MessageBox.Show("The folder could not be access, please verify that you have permission to access the folder and then try again", "Folder Access Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    toReturnArr = new string[1];
                    toReturnArr[0] = "!error!";
                }
                else
                {
                    SRWApplet.LogException("CombiView SRW File Manager encountered the following error while listing waveform files from a remote folder", e);
                    throw;
                }
            }
            return toReturnArr;
        }

        /// <summary>
        /// Recursive remote delete. The contents are removed depth first, with names without a "."
        /// treated as folders and recursed into, and every other name deleted as a single file. The
        /// folder itself is removed last. The first failed child returns false, and otherwise the
        /// result is that of the final RemoveDirectory, which is attempted even after a listing
        /// error.
        /// </summary>
        private bool FTPCheckForSubFile(string strFTPFilePath,string fileFolder)
        {
            bool status = false;
            var files = FTPListFileFolder(strFTPFilePath);
            if (!files[0].Equals("!error!"))
            {
                if (!files[0].Equals("!No File!"))
                {
                    for (int i = 0; i < files.Length; i++)
                    {
                        if (!files[i].Contains("."))
                        {
                            if (!FTPCheckForSubFile(strFTPFilePath + files[i] + "/", fileFolder))
                            {
                                return false;
                            }
                        }
                        else // file check
                        {

                            if (!DeleteFileFromFTP(strFTPFilePath + files[i]))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            else
            {
                status = false;
            }
            status = DeleteFolderFromFTP(strFTPFilePath);
            return status;
        }

        /// <summary>
        /// Sends RMD for one folder. FTPCheckForSubFile calls it only after removing that folder's
        /// contents, and a 550 refusal shows a dialog and returns false.
        /// </summary>
        private static bool DeleteFolderFromFTP(string strFTPFilePath) //Folder Deletion
        {
            try
            {
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                ftp.Proxy = new WebProxy();
                ftp.Method = WebRequestMethods.Ftp.RemoveDirectory;
                ftp.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                response.Close();
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (550) File unavailable (e.g., file not found, no access)."))
                {
                    MessageBox.Show("The folder could not be deleted, please verify that you have permission to delete the folder and then try again", "Folder/File Delete Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                SRWApplet.LogException("CombiView SRW File Manager encountered the following error while deleting a remote folder", e);
                throw;
            }

            return true;
        }

        /// <summary>
        /// Sends DELE for one file of any extension, as used during recursive folder deletion.
        /// </summary>
        private static bool DeleteFileFromFTP(string strFTPFilePath) //Delete Waveform File
        {
            try
            {
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                ftp.Proxy = new WebProxy();
                ftp.Method = WebRequestMethods.Ftp.DeleteFile;
                ftp.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                response.Close();
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (550) File unavailable (e.g., file not found, no access)."))
                {
                    MessageBox.Show("The file could not be deleted, please verify that you have permission to delete the file and then try again", "Folder/File Delete Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                SRWApplet.LogException("CombiView SRW File Manager encountered the following error while deleting a waveform file", e);
                throw;
            }
            return true;
        }

        /// <summary>
        /// Deletes a waveform pair, first the .wvd and then the .xml. If the first delete is
        /// refused with a 550, the method returns false before the .xml is tried.
        /// </summary>
        private static bool DeleteWaveformFileFromFTP(string strFTPFilePath) //FTP File delete
        {
            try
            {
                int count = 0;
                strFTPFilePath += ".wvd";
                while (count < 2)
                {
                    FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                    ftp.Proxy = new WebProxy();
                    ftp.Method = WebRequestMethods.Ftp.DeleteFile;
                    ftp.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                    FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                    response.Close();
                    count++;
                    strFTPFilePath = strFTPFilePath.Replace(".wvd", ".xml");
                }
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (550) File unavailable (e.g., file not found, no access)."))
                {
                    MessageBox.Show("The file could not be deleted, please verify that you have permission to delete the file and then try again", "Folder/File Delete Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                SRWApplet.LogException("CombiView SRW File Manager encountered the following error while deleting a waveform file", e);
                throw;
            }
            return true;
        }
        #endregion


        #region Local File Path Browse Button (BACK BUTTON)
        /// <summary>
        /// Opens a folder dialog at the current local folder. On OK the chosen path, with a
        /// trailing backslash appended, becomes localPath, and the list is rebuilt without a parent
        /// entry.
        /// </summary>
        private void browse_btn_Click(object sender, RoutedEventArgs e)  //browse_btn for selection directory
        {
            Forms.FolderBrowserDialog folderBrowser = new Forms.FolderBrowserDialog();
            folderBrowser.SelectedPath = localPath;
           
            Forms.DialogResult result = FolderBrowserLauncher.ShowFolderBrowser(folderBrowser, null);
            // Comparing the text "OK" matches DialogResult.OK by its enum name.
            if (result.ToString() == "OK")
            {
                localDirectory_txtbox.Text = localPath = folderBrowser.SelectedPath + @"\";
                localFile_listbox.Items.Clear();
                ListLocalDirectories();
            }
        }

        #endregion

        //transition avoid for cross both list
        private void localFile_listbox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void remoteFile_listbox_Drop(object sender, DragEventArgs e)
        {
        }

        //create folder
        private void createLocalFolder_btn_Click(object sender, RoutedEventArgs e)
        {
            newFolderLocalClick = true;
            CreateFolder();
        }

        private void createRemoteFolder_btn_Click(object sender, RoutedEventArgs e)
        {
            newFolderLocalClick = false;
            CreateFolder();
        }


        /// <summary>
        /// Shows the modal folder-name dialog, owned by and given this window, and then reads
        /// folderName and the cancel flag from this window's fields. newFolderLocalClick decides
        /// whether the folder is made on the PC or over FTP.
        /// </summary>
        private void CreateFolder()
        {
            var folderDialog = new CreateFolderWindow(this) {Owner = this};
            folderDialog.ShowDialog();
            if (FolderNameCancel)
            {
                FolderNameCancel = false;
                return;
            }
            if (newFolderLocalClick)
            {
                // A local folder that already exists is not created again, and the entry is
                // inserted after the check whatever its result.
                if (!Directory.Exists(localPath + folderName))
                {
                    Directory.CreateDirectory(localPath + folderName); //create local folder
                }
                if (localFile_listbox.Items.Contains("\\.."))
                {
                    localFile_listbox.Items.Insert(1, folderName + @"\");
                }
                else
                {
                    localFile_listbox.Items.Insert(0, folderName + @"\");
                }
            }
            else
            {
                var ftpLocation = remotePath + folderName;
                // A remote entry is inserted only when MKD succeeded, after any parent entry so
                // that it appears near the top.
                var succesStatus = CreateFolderToFTP(ftpLocation);
                if (succesStatus)
                {
                    if (remoteFile_listbox.Items.Contains("/.."))
                    {
                        remoteFile_listbox.Items.Insert(1, folderName + "/");
                    }
                    else
                    {
                        remoteFile_listbox.Items.Insert(0,  folderName + "/");
                    }
                }
            }
        }

        /// <summary>
        /// Sends MKD for the given full URI. A 550 refusal shows a dialog and returns false, and
        /// other errors are logged and rethrown.
        /// </summary>
        private static bool CreateFolderToFTP(string directoryLocation)
        {
            try
            {
                FtpWebRequest ftpReq = (FtpWebRequest)WebRequest.Create(directoryLocation);
                ftpReq.Proxy = new WebProxy();
                ftpReq.Method = WebRequestMethods.Ftp.MakeDirectory;
                ftpReq.Credentials = new NetworkCredential(FtpUser, FtpPassword);
                FtpWebResponse ftpWebResponse = (FtpWebResponse)ftpReq.GetResponse();
                ftpWebResponse.Close();
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (550) File unavailable (e.g., file not found, no access)."))
                {
                    MessageBox.Show("Folder could not be created, please verify that you have permission to create a Folder inside the current folder and then try again", "Error Creating Folder", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return false;
                }
                SRWApplet.LogException("CombiView SRW File Manager encountered the following error while creating a waveform file", e);
                throw;
            }
            return true;
        }

        //refresh remote list
        private void refresh_remote_menu_Click(object sender, RoutedEventArgs e)
        {
            RemoteRefresh();
        }

        //remote refresh
        private void RemoteRefresh()
        {
            bool status = true;
            if (remoteFile_listbox.Items.Contains("/.."))
            {
                status = false;
            }
            remoteFile_listbox.Items.Clear();
            if (!status)
            {
                remoteFile_listbox.Items.Add("/..");
            }
            ListRemoteDirectories();
        }

        //refreh local list
        private void refresh_local_menu_Click(object sender, RoutedEventArgs e)
        {
            LocalRefresh();
        }

        //local refresh
        private void LocalRefresh()
        {
            bool status = true;
            if (localFile_listbox.Items.Contains("\\.."))
            {
                status = false;
            }
            localFile_listbox.Items.Clear();
            if (!status)
            {
                localFile_listbox.Items.Add("\\..");
            }
            ListLocalDirectories();
        }
        
        //parent window focus activate, when this window close
        private void FileTransfer_win_Closing(object sender, CancelEventArgs e)
        {
            if (Owner != null)
            {
                Owner.Activate();
            }
        }

        /*
        Context Menu, enable only 1 file is selected
        */
        private void localFile_listbox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            MenuItem size = contextMenuLocal.Items[1] as MenuItem;
            MenuItem delete = contextMenuLocal.Items[3] as MenuItem;
            var item = GetElementFromPoint(localFile_listbox, e.GetPosition(localFile_listbox));
            //find if there is an item at the click position
            if (item != null)
            {
                //enable just in case of 1
                size.IsEnabled = true;
                delete.IsEnabled = true;
                if (numberOfSelectedLocalFile > 1)
                {
                    size.IsEnabled = false;
                    delete.IsEnabled = false;
                }
            }
            else
            {
                size.IsEnabled = false;
                delete.IsEnabled = false;
            }
        }

        private void localFile_listbox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Gives the list keyboard focus so the key handler receives the keys that follow.
            localFile_listbox.Focus();
        }

        private void remoteFile_listbox_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            MenuItem size = contextMenuRemote.Items[1] as MenuItem;
            MenuItem delete = contextMenuRemote.Items[3] as MenuItem;
            var item = GetElementFromPoint(remoteFile_listbox,  e.GetPosition(remoteFile_listbox));
            //find if there is an item at the click position
            if (item != null)
            {
                //enable just in case of 1
                size.IsEnabled = true;
                delete.IsEnabled = true;
                if (numberOfSelectedRemoteFile > 1)
                {
                    size.IsEnabled = false;
                    delete.IsEnabled = false;
                } 
            }
            else
            {
                size.IsEnabled = false;
                delete.IsEnabled = false;
            }
        }

        private void remoteFile_listbox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            remoteFile_listbox.Focus();
        }

        /// <summary>
        /// Finds the data item under a point. It hit-tests the point and walks up the visual tree
        /// until an element is an item container, for which ItemFromContainer returns something
        /// other than UnsetValue. It returns null on reaching the list itself or the top of the
        /// tree.
        /// </summary>
        private static object GetElementFromPoint(ItemsControl itemsControl, Point point)
        {
            var element = itemsControl.InputHitTest(point) as UIElement;
            while (element != null)
            {
                if (element == itemsControl) return null;
                var item = itemsControl.ItemContainerGenerator.ItemFromContainer(element);
                if (!item.Equals(DependencyProperty.UnsetValue)) return item;
                element = (UIElement)VisualTreeHelper.GetParent(element);
            }
            return null;
        }

        #region Context Menu Size Display
        /// <summary>
        /// A folder entry is sized recursively. A waveform entry reports only its .wvd file, not
        /// the .xml.
        /// </summary>
        private void size_local_menu_Click(object sender, RoutedEventArgs e)
        {
            long val;
            if (selectedLocalFile.Contains(@"\"))
            {
                val = (long)CalculateFolderSizeLocal(localPath + selectedLocalFile);
            }
            else
            {
                string location = localPath + selectedLocalFile + ".wvd";
                var wvdFile = new FileInfo(location);
                val = wvdFile.Length;
            }
            DisplayInfo(val);
        }

        //local file or folder size checking
        private float CalculateFolderSizeLocal(string folder)
        {
            float folderSize = 0;
            foreach (string folderList in Directory.GetDirectories(folder))
            {
                folderSize += CalculateFolderSizeLocal(folderList);
            }
                foreach (string file in Directory.GetFiles(folder))
                {
                    if (File.Exists(file))
                    {
                        var subFile = new FileInfo(file);
                        folderSize += subFile.Length;
                    }
                }
            return folderSize;
        }

        /// <summary>
        /// A result of -1 from either path means a dialog was already shown, so nothing more is
        /// displayed.
        /// </summary>
        private void size_remote_menu_Click(object sender, RoutedEventArgs e)
        {
            long val;
            if (selectedRemoteFile.Contains("/"))
            {
                val =(long) CalculateFolderSizeRemote(remotePath + selectedRemoteFile);
                if (val == -1)
                {
                    return;
                }
            }
            else
            {
                string location = remotePath + selectedRemoteFile + ".wvd";
                val = GetFileSizeFromFTP(location);
            }
            DisplayInfo(val);
        }

        /// <summary>
        /// Recursive remote size, treating names without a "." as folders, as the other remote
        /// walks do. -1 marks an error and is returned at once from any depth, and an empty folder
        /// yields 0.
        /// </summary>
        private float CalculateFolderSizeRemote(string folder)
        {
            float folderSize = 0;
            string[] fileList = FTPListFileFolder(folder);
            if (!fileList[0].Equals("!error!"))
            {
                if (!fileList[0].Equals("!No File!"))
                {
                    for (int i = 0; i < fileList.Length; i++)
                    {
                        if (!fileList[i].Contains("."))
                        {
                            long val = (long)CalculateFolderSizeRemote(folder + fileList[i] + "/");
                            if (val == -1)
                            {
                                return val;
                            }
                            folderSize += val;
                        }
                        else
                        {
                            long val = GetFileSizeFromFTP(folder + fileList[i]);
                            if (val == -1)
                            {
                                return val;
                            }
                            folderSize += val;
                        }
                    }
                }
            }
            else
            {
                folderSize = -1;
            }
            return folderSize;
        }

        /// <summary>
        /// Sends the FTP SIZE command, whose response carries the size in ContentLength. A 550
        /// refusal shows a dialog and returns -1.
        /// </summary>
        private static long GetFileSizeFromFTP(string strFTPFilePath) //File Size Checking
        {
            long val = 0;
            try
            {
          
                FtpWebRequest ftp = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
                ftp.Proxy = new WebProxy();
                ftp.Method = WebRequestMethods.Ftp.GetFileSize;
                ftp.Credentials = new NetworkCredential(FtpUser, FtpPassword);

                FtpWebResponse response = (FtpWebResponse)ftp.GetResponse();
                val = response.ContentLength;
                response.Close();
            }
            catch (Exception e)
            {
                if (e.Message.Equals("The remote server returned an error: (550) File unavailable (e.g., file not found, no access)."))
                {
                    MessageBox.Show("File size info could not be obtain, please verify that you have permission to access the File and then try again", "File Info Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    val = -1;
                }
                else
                {
                    SRWApplet.LogException("CombiView SRW File Manager encountered the following error while creating a waveform file", e);
                    throw;
                }
            }
            return val;
        }

        /// <summary>
        /// Uses whole-number division, so the result is truncated. 1,500,000 shows as "1 MB" and
        /// 2048 as "2 KB". The tests are strict, so exactly 1024 shows as "1024 B" and exactly
        /// 1048576 as "1024 KB".
        /// </summary>
        private static void DisplayInfo(long val)
        {
            var unit = "B"; // assume the filesize is in bytes to start with  
            if (val > 1048576) // it's over 1Mb, then
            {
                val = val / 1048576;   // now we have the value in megabytes
                unit = "MB";  // set the unit to Mb
            }
            else if (val > 1024) // it's over 1kb then
            {
                val = val / 1024;   // now we have the value in kilobytes
                unit = "KB";  // set the unit to kb  
            }
            MessageBox.Show("Size: " + val + " " + unit + ".", "File/Folder Size", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        #endregion

    }
}
