/*
 * Runs a window for moving waveform files between a local folder and a folder on the instrument
 * reached over FTP, and keeps the VSG object's waveform list in step with what is uploaded or
 * deleted. Each waveform is a pair of files, .wvd and .xml. Both list boxes show a waveform once,
 * by its name without extension. Folder entries end in a separator, "\\" on the local side and "/"
 * on the remote side, and a parent marker ("\\.." or "/..") sits at index 0 whenever the view is
 * below its top folder. Selection handlers cache the chosen entries in fields, and the transfer,
 * delete and size handlers read those fields. The constructor lists the local folder first and
 * then derives the FTP URLs from the instrument's resource string; that step must come before any
 * remote request.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Keys = System.Windows.Forms.Keys;
using MessageBox = System.Windows.MessageBox;

namespace FileTransfer
{
	/// <summary>
	/// Interaction logic for FileManger.xaml
	/// </summary>
	public partial class FileManager : System.Windows.Window
	{
		#region Constructer

		/// <summary>
		/// Top of local navigation, created on demand by GoToLocalFolder. It ends with a backslash
		/// so entry names can be appended to it directly.
		/// </summary>
		const string defaultLocalPath = "C:\\Users\\Public\\Documents\\Rendalor\\CombiView\\SRWApplet\\SRW Waveform File\\";
		/// <summary>
		/// ConnectToInstrument rebuilds both URLs from the instrument resource before any remote
		/// listing runs. defaultRemotePath is the top of remote navigation, and it is also the
		/// prefix removed to form waveform combo names. defaultFTPPath is the prefix removed for
		/// the remote path text box.
		/// </summary>
		private string defaultRemotePath = "ftp://172.30.1.248/user/waveform/";
		private string defaultFTPPath = "ftp://172.30.1.248/user/";
		/// <summary>
		/// CreateFolder reads FolderName after the TextInputWindow dialog closes.
		/// </summary>
		private string folderName = "";
		/// <summary>
		/// Chooses the side CreateFolder acts on. Every caller sets it just before calling
		/// CreateFolder.
		/// </summary>
		private bool newFolderLocalClick = true;
		
		/// <summary>
		/// Both current paths end with their separator, so list entries (which carry a trailing
		/// separator if they are folders) are appended without adding one.
		/// </summary>
		private string remotePath;
		private string localPath;
		
		/// <summary>
		/// Filled by remoteFile_listbox_SelectionChanged. A single selection goes to
		/// selectedRemoteFile and its index; a multiple selection goes to the array.
		/// BrowseRemoteFolders also overwrites selectedRemoteFile.
		/// </summary>
		private string selectedRemoteFile;
		private int numberOfSelectedRemoteFile;
		private string[] selectedRemoteFileList;
		private int selectedRemoteFileIndex;

		/// <summary>
		/// Local counterpart of the remote selection cache, filled by
		/// localFile_listbox_SelectionChanged and BrowseLocalFolders.
		/// </summary>
		private string selectedLocalFile;
		private int numberOfSelectedLocalFile;
		private string[] selectedLocalFileList;
		private int selectedLocalFileIndex;
		
		/// <summary>
		/// Owner window whose waveform combo, buttons and waveform array this window reads and
		/// updates.
		/// </summary>
		private Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.VSG_Setting_UI VSG;
		
		/// <summary>
		/// Captured once so the right-click handlers can enable or disable the items at positions 1
		/// and 3 of each menu.
		/// </summary>
		private ContextMenu contextMenuLocal;
		private ContextMenu contextMenuRemote;
		
		/// <summary>
		/// Set by the selection handlers. The upload and download buttons test these flags before
		/// doing anything.
		/// </summary>
		private bool localFileSelected;
		private bool remoteFileSelected;
		
		public string FolderName
		{
			get
			{
				return folderName;
			}
			set
			{
				folderName = value;
			}
		}

		/// <summary>
		/// CreateFolder resets this to false after seeing it true, so each dialog starts
		/// uncancelled.
		/// </summary>
		private bool folderNameCancel = false;

		public bool FolderNameCancel
		{
			get
			{
				return folderNameCancel;
			}
			set
			{
				folderNameCancel = value;
			}
		}
		
		/// <summary>
		/// Counts waveforms UploadToFTP has appended to VSG.Waveform_cmb since the last
		/// AddFile2VSG. AddFile2VSG uses it to pick that many items from the end of the combo, then
		/// resets it to 0.
		/// </summary>
		private int numberWaveformFileAdded = 0;
		

		/// <summary>
		/// InitializeComponent must run before the list boxes' context menus are read.
		/// ConnectToInstrument must run before any remote listing because it builds the FTP URLs.
		/// </summary>
		public FileManager(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.VSG_Setting_UI VSG)
		{
			InitializeComponent();
			this.VSG = VSG;
			
			contextMenuLocal = localFile_listbox.ContextMenu;
			contextMenuRemote = remoteFile_listbox.ContextMenu;

			GoToLocalFolder();
			ConnectToInstrument();
		}
		#endregion

		/// <summary>
		/// DragMove lets the borderless window be moved by dragging its title label while the left
		/// button is held.
		/// </summary>
		private void fileManager_lbl_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			DragMove();
		}

		/// <summary>
		/// Hands control back to the VSG window. Both branches enable modulation and transmission
		/// and disable Stop. With waveforms in the combo, the waveform data button and option combo
		/// are enabled. With none, both combos are reset to index 0 and those two controls are
		/// disabled.
		/// </summary>
		private void close_btn_Click(object sender, RoutedEventArgs e)
		{
			VSG.FileManagerButtonEnabled = true;

			if (VSG.Waveform_cmb.Items.Count > 0)
			{
				VSG.modulation_cmb.IsEnabled = true;
				VSG.Transmission_btn.IsEnabled = true;
				VSG.Stop_btn.IsEnabled = false;
				VSG.WaveformData_btn.IsEnabled = true;
				VSG.vsgOption_cmb.IsEnabled = true;
			}
			else
			{
				VSG.vsgOption_cmb.SelectedIndex = 0;
				VSG.modulation_cmb.SelectedIndex = 0;

				VSG.modulation_cmb.IsEnabled = true;
				VSG.Transmission_btn.IsEnabled = true;
				VSG.Stop_btn.IsEnabled = false;
				VSG.WaveformData_btn.IsEnabled = false;
				VSG.vsgOption_cmb.IsEnabled = false;

			}

			Close();
		}

		#region FTP Operations
		/// <summary>
		/// Creating the default folder when absent keeps the first directory listing from failing.
		/// No parent marker is added because this folder is the top of local navigation.
		/// </summary>
		private void GoToLocalFolder()
		{
			if (Directory.Exists(defaultLocalPath) == false)
			{
				Directory.CreateDirectory(defaultLocalPath);
			}

			localPath = defaultLocalPath;
			localDirectory_txtbox.Text = localPath;

			ListLocalDirectories();
		}

		/// <summary>
		/// Calls the virtual Dispose(bool), which is empty here, and suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{ }

		private void ConnectToInstrument()
		{
			string tempId = ((Mt8870x)VSG.Applet.Mt8870xSrw).Identity.Resource;
			tempId = tempId.Replace("TCPIP::", "");
			tempId = tempId.Replace("::56001::SOCKET", "");

			defaultRemotePath = "ftp://" + tempId + "/user/waveform/";
			defaultFTPPath = "ftp://" + tempId + "/user/";
		
			remotePath = defaultRemotePath;
			remoteDirectory_txtbox.Text = remotePath.Replace(defaultFTPPath, "");
			remote_lbl.Content = "MT8870 (" + ((Mt8870x)VSG.Applet.Mt8870xSrw).Identity.Parent.Serial + ")/ MODULE (" + ((Mt8870x)VSG.Applet.Mt8870xSrw).Identity.Serial + ")";
			local_lbl.Content = "PC (" + System.Environment.MachineName + ")";

			ListRemoteDirectories();
		}


		#region Directory/Folder Navigating
		private void localFile_listbox_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BrowseLocalFolders();
		}

		/// <summary>
		/// Runs on double-click and Enter. The parent marker moves up one folder. A folder entry
		/// (one containing "\\") moves down into it. A waveform entry does nothing except update
		/// the text box.
		/// </summary>
		private void BrowseLocalFolders()
		{
			if (localFile_listbox.SelectedValue != null)
			{
				selectedLocalFile = localFile_listbox.SelectedValue.ToString();

				if (selectedLocalFile.Equals("\\.."))
				{
					// The list is cleared before the marker is added so the marker ends at index
					// 0. The Back key and the folder-insert code rely on that position.
					localFile_listbox.Items.Clear();

					// localPath ends with "\\", so the split has an empty last element. Dropping
					// the last two elements removes that empty element and the current folder. For
					// example, "C:\\A\\B\\" splits to four parts, the loop keeps "C:" and "A", and
					// the result is "C:\\A\\".
					string[] strLocal = localPath.Split('\\');
					localPath = "";

					for (int i = 0; i < strLocal.Length - 2; i++)
					{
						localPath = localPath + strLocal[i] + "\\";
					}

					// No parent marker at the default folder, which is the top of local
					// navigation, or at a drive root.
					if (!localPath.Equals(defaultLocalPath) && !localPath.Equals(System.IO.Path.GetPathRoot(localPath)))
					{
						localFile_listbox.Items.Add("\\..");
					}

					ListLocalDirectories();
				}
				else
				{
					if (selectedLocalFile.Contains("\\"))
					{
						localFile_listbox.Items.Clear();

						// The entry already ends with "\\", so localPath keeps its trailing
						// separator. The marker goes in before the listing so it sits at index 0.
						localPath += selectedLocalFile;
						localFile_listbox.Items.Add("\\..");
						ListLocalDirectories();
					}
				}

				localDirectory_txtbox.Text = localPath;
			}

	}

		private void remoteFile_listbox_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			BrowseRemoteFolders();
		}

		/// <summary>
		/// Remote version of BrowseLocalFolders, working on "/"-separated URLs. Here the parent
		/// marker is left out only at defaultRemotePath.
		/// </summary>
		private void BrowseRemoteFolders()
		{	
			if (remoteFile_listbox.SelectedValue != null)
			{
				selectedRemoteFile = remoteFile_listbox.SelectedValue.ToString();

				if (selectedRemoteFile.Equals("/.."))
				{
					remoteFile_listbox.Items.Clear();

					string[] strRemote = remotePath.Split('/');
					remotePath = "";

					for (int i = 0; i < strRemote.Length - 2; i++)
					{
						remotePath = remotePath + strRemote[i] + "/";
					}

					if (!remotePath.Equals(defaultRemotePath))
					{
						remoteFile_listbox.Items.Add("/..");
					}

					ListRemoteDirectories();
				}
				else
				{
					if (selectedRemoteFile.Contains("/"))
					{
						remoteFile_listbox.Items.Clear();

						remotePath += selectedRemoteFile;
						remoteFile_listbox.Items.Add("/..");
						ListRemoteDirectories();
					}
				}

				remoteDirectory_txtbox.Text = remotePath.Replace(defaultFTPPath, "");
			}
		}
		#endregion

		#region Directory Listing
		/// <summary>
		/// Appends to the list box without clearing it, so callers clear it and add any parent
		/// marker first. Subfolders come first with a trailing "\\", sorted. They are followed by
		/// the sorted names of .wvd files with the extension removed ("a.wvd" is listed as "a").
		/// Names containing ".xml" are not listed because each .xml travels with its .wvd.
		/// </summary>
		private void ListLocalDirectories()
		{
			ArrayList subDir = new ArrayList();
			ArrayList fileOnly = new ArrayList();
			string path;

			foreach (string dir in Directory.GetDirectories(localPath))
			{
				path = Path.GetFileName(dir);
				subDir.Add(path + "\\");
			}

			foreach (string file in Directory.GetFiles(localPath))
			{
				path = Path.GetFileName(file);

				if (!path.Contains(".xml") && path.Contains(".wvd"))
				{
					path = path.Replace(".wvd", "");
					fileOnly.Add(path);
				}
			}


			subDir.Sort();
			fileOnly.Sort();
			subDir.AddRange(fileOnly);

			string[] listDir = (string[])subDir.ToArray(typeof(string));

			foreach (string listDir1 in listDir)
			{
				localFile_listbox.Items.Add(listDir1);
			}
		}

		/// <summary>
		/// Lists remotePath with an FTP NLST and sorts the result like the local listing, folders
		/// first. Names containing ".xml" are dropped, names containing ".wvd" are listed without
		/// the extension, and every other name is taken as a folder and given a trailing "/".
		/// Reading stops at the first empty line or at the end of the stream.
		/// </summary>
		private void ListRemoteDirectories()
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(remotePath));

			request.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);
			request.Method = WebRequestMethods.Ftp.ListDirectory;

			FtpWebResponse response = (FtpWebResponse)request.GetResponse();
			StreamReader responseStream = new StreamReader(response.GetResponseStream());

			string path = responseStream.ReadLine();
			ArrayList fileOnly = new ArrayList();
			ArrayList subDir = new ArrayList();

			while (!string.IsNullOrEmpty(path))
			{
				if (!path.Contains(".xml"))
				{
					if (path.Contains(".wvd"))
					{
						path = path.Replace(".wvd", "");
						fileOnly.Add(path);
					}
					else
					{
						subDir.Add(path + "/");
					}
				}

				path = responseStream.ReadLine();
			}

			response.Close();
			responseStream.Close();

			fileOnly.Sort();
			subDir.Sort();
			subDir.AddRange(fileOnly);

			string[] listDir = (string[])subDir.ToArray(typeof(string));

			foreach (string listDir1 in listDir)
			{
				remoteFile_listbox.Items.Add(listDir1);
			}
		}
		#endregion
		#endregion

		#region Selecting Functions
		/// <summary>
		/// SelectedIndex is -1 when nothing is selected. For one item, the value and index are
		/// cached; the index drives arrow-key navigation and is restored after a delete. For
		/// several items, a new array is filled in the order of SelectedItems.
		/// </summary>
		private void localFile_listbox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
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
		/// Remote counterpart of the local selection handler, with the same single and multiple
		/// cases.
		/// </summary>
		private void remoteFile_listbox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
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
		#endregion

		#region Upload/Download Operations

		/// <summary>
		/// Uploads the current local selection. Folders are copied immediately, one by one, through
		/// AddFolderToDragon. Plain waveform entries only set showUploadError; they are then all
		/// handled in one call to UploadToDragon, which walks the cached selection again. A wait
		/// cursor is shown during the transfer.
		/// </summary>
		private void right_btn_Click(object sender, RoutedEventArgs e)
		{
			bool showUploadError = false;

			if (!localFileSelected || numberOfSelectedLocalFile == 0)
			{
				MessageBox.Show("(<--) Please select a file to Upload", "File Selection");
			}
			else
			{
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

				if (numberOfSelectedLocalFile == 1)
				{
					if (selectedLocalFile.Contains("\\"))
					{
						// A local folder entry "Tests\\" is compared with the remote entry
						// "Tests/", so a remote folder of the same name blocks the copy.
						if (!remoteFile_listbox.Items.Contains(selectedLocalFile.Replace("\\", "/")))
						{
							AddFolderToDragon(selectedLocalFile);
						}
						else
						{
							MessageBox.Show("There is already a folder with name " + selectedLocalFile.Replace("\\", "") + " present in the current remote folder, ", "Folder Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
						}
					}
					else
					{
						showUploadError = true;
					}
				}
				else
				{
					foreach (string file in selectedLocalFileList)
					{
						if (file.Contains("\\"))
						{
							if (!remoteFile_listbox.Items.Contains(file.Replace("\\", "/")))
							{
								AddFolderToDragon(file);
							}
							else
							{
								MessageBox.Show("There is already a folder with name " + selectedLocalFile.Replace("\\", "") + " present in the current remote folder, ", "Folder Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
							}
						}
						else
						{
							showUploadError = true;
						}
					}
				}

				if (showUploadError)
				{
					UploadToDragon();
				}

				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// Builds the local path with its trailing backslash and the remote URL without a trailing
		/// slash: "Tests\\" gives localPath + "Tests\\" and remotePath + "Tests". On success the
		/// new "Tests/" entry goes just after the parent marker, or at the top when there is none.
		/// The list is not re-sorted.
		/// </summary>
		private void AddFolderToDragon(string Folder)
		{
			string localFolder = localPath + Folder;
			string remoteFolder = remotePath + Folder.Replace("\\", "");

			bool folderCopied = AddFolderToDragon2(remoteFolder, localFolder);

			if (folderCopied)
			{
				if (remoteFile_listbox.Items.Contains("/.."))
				{
					remoteFile_listbox.Items.Insert(1, Folder.Replace("\\", "/"));
				}
				else
				{
					remoteFile_listbox.Items.Insert(0, Folder.Replace("\\", "/"));
				}
			}
		}

		/// <summary>
		/// Recursive copy: the remote folder is created first, then each subfolder is copied, then
		/// each file is uploaded under its own name with its extension kept. The first failed child
		/// stops the copy and returns false.
		/// </summary>
		private bool AddFolderToDragon2(string folder, string localFolder)
		{
			CreateFolderToFTP(folder);

			foreach (string dir in Directory.GetDirectories(localFolder))
			{
				string path = Path.GetFileName(dir);
				string localNewFolder = dir + "\\";

				if (!AddFolderToDragon2(folder + "/" + path, localNewFolder))
				{
					return false;
				}
			}

			foreach (string file in Directory.GetFiles(localFolder))
			{
				string path = Path.GetFileName(file);

				if (!UploadSingleFileToFTP(folder + "/" + path, file))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Reads the whole file into memory and sends it with FTP STOR. The response is fetched
		/// only after the request stream is closed, and that completes the transfer. A 553 reply,
		/// recognised by its full message text, shows a message and returns false. Any other error
		/// is logged and rethrown.
		/// </summary>
		private static bool UploadSingleFileToFTP(string strFTPFilePath, string strLocalFilePath)
		{
			try
			{
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strFTPFilePath);

				req.Method = WebRequestMethods.Ftp.UploadFile;
				req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

				byte[] data = File.ReadAllBytes(strLocalFilePath);
				req.ContentLength = data.Length;
				Stream stream = req.GetRequestStream();
				stream.Write(data, 0, data.Length);
				stream.Close();

				FtpWebResponse res = (FtpWebResponse)req.GetResponse();
				res.Close();
			}
			catch (Exception e)
			{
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
		/// Uploads the waveform pairs in the cached local selection. Entries whose display name
		/// already appears in the remote list are skipped. In the multiple case folders are skipped
		/// too, since right_btn_Click has already copied them, and the loop stops at the first
		/// failed upload. AddFile2VSG runs afterwards in either case to pass the new combo items to
		/// the VSG waveform array.
		/// </summary>
		private void UploadToDragon()
		{
			if (localFileSelected)
			{
				if (numberOfSelectedLocalFile == 1)
				{
					if (!remoteFile_listbox.Items.Contains(selectedLocalFile))
					{
						string localStrFile = localPath + selectedLocalFile;
						string remoteStrFile = remotePath + selectedLocalFile;

						UploadToFTP(remoteStrFile, localStrFile, selectedLocalFile);
					}
				}
				else
				{
					bool fileCopyStatus = true;

					foreach (string file in selectedLocalFileList)
					{
						if (!file.Contains("\\") && !remoteFile_listbox.Items.Contains(file))
						{
							string localStrFile = localPath + file;
							string remoteStrFile = remotePath + file;

							fileCopyStatus = UploadToFTP(remoteStrFile, localStrFile, file);

							if (!fileCopyStatus)
							{
								break;
							}
						}
					}
				}

				AddFile2VSG();
			}
		}

		/// <summary>
		/// Appends the last numberWaveformFileAdded combo items to the array from GetWaveformFile
		/// and stores the result with SetWaveformFile. The loop starts at i = 1, so the newest
		/// combo item is taken first: uploads "a" then "b" make the array end in "b", "a".
		/// </summary>
		private void AddFile2VSG()
		{
			string[] Waveform = VSG.GetWaveformFile();
			string[] NewWaveform = new string[Waveform.Length + numberWaveformFileAdded];

			ArrayList WaveformArrayTemp;
			WaveformArrayTemp = new ArrayList();
			WaveformArrayTemp.AddRange(Waveform);

			for (int i = 1; i <= numberWaveformFileAdded; i++)
			{
				WaveformArrayTemp.Add(VSG.Waveform_cmb.Items[VSG.Waveform_cmb.Items.Count - i]);
			}

			NewWaveform = (string[])WaveformArrayTemp.ToArray(typeof(string));
			Waveform = NewWaveform;
			VSG.SetWaveformFile(Waveform);
			numberWaveformFileAdded = 0;

		}

		/// <summary>
		/// Sends the pair in two passes, the .wvd first and then the .xml, and only after both
		/// passes updates the remote list, the VSG combo and the counter AddFile2VSG reads. A 553
		/// reply shows a message and returns false; other errors are logged and rethrown.
		/// </summary>
		private bool UploadToFTP(string strFTPFilePath, string strLocalFilePath, string fileName)
		{
			try
			{
			int i =0;
			
				strFTPFilePath = strFTPFilePath + ".wvd";
				strLocalFilePath = strLocalFilePath + ".wvd";

				while(i < 2)
				{
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strFTPFilePath);

				req.Method = WebRequestMethods.Ftp.UploadFile;
				req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

				byte[] data = File.ReadAllBytes(strLocalFilePath);
				req.ContentLength = data.Length;
				Stream stream = req.GetRequestStream();
				stream.Write(data, 0, data.Length);
				stream.Close();
				FtpWebResponse res = (FtpWebResponse)req.GetResponse();
				res.Close();
				i++;
				// After the first pass this switches both paths to the .xml file. After the second
				// pass there is no ".wvd" left to replace and the loop ends with i at 2.
				strFTPFilePath = strFTPFilePath.Replace(".wvd", ".xml");
				strLocalFilePath = strLocalFilePath.Replace(".wvd", ".xml");
				
				}
				
				remoteFile_listbox.Items.Add(fileName);
				strFTPFilePath = strFTPFilePath.Replace(".xml", "");
				VSG.Waveform_cmb.Items.Add(strFTPFilePath.Replace(defaultRemotePath, ""));
				numberWaveformFileAdded++;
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

		/// <summary>
		/// Downloads the cached remote selection into localPath. An entry is skipped if the local
		/// list already has the same name. Folders go through AddFolderToPC unless a local folder
		/// of that name is listed. Waveforms are downloaded as a .wvd and .xml pair only when the
		/// target path resolves inside localPath.
		/// </summary>
		private void left_btn_Click(object sender, RoutedEventArgs e)
		{
			if (remoteFileSelected)
			{
				Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

				if (numberOfSelectedRemoteFile == 1)
				{
					if (!localFile_listbox.Items.Contains(selectedRemoteFile))
					{
						if (selectedRemoteFile.Contains("/"))
						{
							if (!localFile_listbox.Items.Contains(selectedRemoteFile.Replace("/", "\\")))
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
							string localStrFile = localPath + selectedRemoteFile;
							string remoteStrFile = remotePath + selectedRemoteFile;

							// Remote names come from the server, so the joined path is resolved. A
							// name whose ".." segments lead outside localPath is skipped without a
							// message.
							if (IsWithinFolder(localPath, localStrFile))
							{
								localFile_listbox.Items.Add(selectedRemoteFile);
								DownloadFromFTP(remoteStrFile, localStrFile);
							}
						}
					}
				}
				else
				{
					foreach (string file in selectedRemoteFileList)
					{
						if (!localFile_listbox.Items.Contains(file))
						{
							if (file.Contains("/"))
							{
								if (!localFile_listbox.Items.Contains(file.Replace("/", "\\")))
								{
									AddFolderToPC(file);
								}
								else
								{
									MessageBox.Show("There is already a folder with name " + selectedRemoteFile.Replace("/", "") + " present in the current local folder, ", "Folder Copy Error", MessageBoxButton.OK, MessageBoxImage.Hand);
								}
							}
							else
							{
								string localStrFile = localPath + file;
								string remoteStrFile = remotePath + file;

								if (IsWithinFolder(localPath, localStrFile))
								{
									localFile_listbox.Items.Add(file);
									DownloadFromFTP(remoteStrFile, localStrFile);
								}
							}
						}
					}
				}

				Mouse.OverrideCursor = null;
			}
			else
			{
				MessageBox.Show("Please select a file to Download (-->)", "File Selection");
			}
		}
		
		/// <summary>
		/// The local folder path is built without a trailing separator and the remote URL keeps its
		/// "/": "Tests/" gives localPath + "Tests" and remotePath + "Tests/". A folder that
		/// resolves outside localPath is not copied. On success, "Tests\\" is inserted after the
		/// parent marker or at the top.
		/// </summary>
		private void AddFolderToPC(string Folder)
		{
			string localFolder = localPath + Folder.Replace("/", "");
			string remoteFolder = remotePath + Folder;

			if (!IsWithinFolder(localPath, localFolder))
			{
				return;
			}

			bool folderCopied = AddFolderToPC2(localFolder, remoteFolder);

			if (folderCopied)
			{
				if (localFile_listbox.Items.Contains("\\.."))
				{
					localFile_listbox.Items.Insert(1, Folder.Replace("/", "\\"));
				}
				else
				{
					localFile_listbox.Items.Insert(0, Folder.Replace("/", "\\"));
				}
			}
		}
		
		/// <summary>
		/// Recursive download. The local folder is created first; Directory.CreateDirectory does
		/// nothing if it already exists. A listing of "!error!" returns false, and "!No File!"
		/// leaves an empty folder and returns true. Each listed name without a "." is treated as a
		/// subfolder, and remoteFolder must end with "/" because names are appended to it. Other
		/// names are downloaded as listed, and the first failure returns false.
		/// </summary>
		private bool AddFolderToPC2(string folder, string remoteFolder)
		{
			Directory.CreateDirectory(folder);
			bool copySuccessful = true;

			string[] directoryList = FTPListFileFolder(remoteFolder);

			if (!directoryList[0].Equals("!error!"))
			{
				if (!directoryList[0].Equals("!No File!"))
				{
					for (int i = 0; i < directoryList.Length; i++)
					{
						string localEntry = folder + "\\" + directoryList[i];

						// An entry that resolves outside the folder being filled is skipped rather
						// than written.
						if (!IsWithinFolder(folder, localEntry))
						{
							continue;
						}

						if (!directoryList[i].Contains("."))
						{
							if (!AddFolderToPC2(localEntry, remoteFolder + directoryList[i] + "/"))
							{
								return copySuccessful = false;
							}
						}
						else
						{
							if (!DownloadSingleFileToFTP(remoteFolder + directoryList[i], localEntry))
							{
								return copySuccessful = false;
							}
						}
					}
				}
			}
			else
			{
				copySuccessful = false;
			}

			return copySuccessful;
		}

		/// <summary>
		/// Both paths are normalised with GetFullPath. The base is trimmed of trailing separators
		/// and given exactly one, so "C:\\Data" does not match "C:\\Data2\\x". Example: base
		/// "C:\\W\\" and path "C:\\W\\..\\x" resolve to "C:\\W\\" and "C:\\x", and the result is
		/// false. The comparison ignores case, and the base folder itself does not count as inside.
		/// </summary>
		private static bool IsWithinFolder(string baseFolder, string path)
		{
			string basePath = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(path);
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Fetches one file with FTP RETR and copies it in 2048-byte chunks until Read returns 0.
		/// FileMode.Create replaces any existing local file. Errors are handled as in the upload
		/// methods.
		/// </summary>
		private static bool DownloadSingleFileToFTP(string strFTPFilePath, string strLocalFilePath)
		{
			try
			{
				int bytesRead;
				byte[] buffer = new byte[2048];

				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
				req.Method = WebRequestMethods.Ftp.DownloadFile;
				req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

				FtpWebResponse res = (FtpWebResponse)req.GetResponse();
				Stream stream = res.GetResponseStream();
				FileStream destination = new FileStream(strLocalFilePath, System.IO.FileMode.Create);

				while (true)
				{
					bytesRead = stream.Read(buffer, 0, buffer.Length);

					if (bytesRead == 0)
					{
						break;
					}

					destination.Write(buffer, 0, bytesRead);
				}

				destination.Close();
				res.Close();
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
		/// Two-pass download of a waveform pair, .wvd then .xml, using the same chunked copy and
		/// error handling as DownloadSingleFileToFTP.
		/// </summary>
		private static bool DownloadFromFTP(string strFTPFilePath, string strLocalFilePath)
		{
			try
			{
			int i = 0;
			
				int bytesRead;
				byte[] buffer = new byte[2048];
				
				strFTPFilePath = strFTPFilePath + ".wvd";
				strLocalFilePath = strLocalFilePath + ".wvd";
				
				while(i < 2)
				{
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
				req.Method = WebRequestMethods.Ftp.DownloadFile;
				req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

				FtpWebResponse res = (FtpWebResponse)req.GetResponse();
				Stream stream = res.GetResponseStream();
				FileStream destination = new FileStream(strLocalFilePath, System.IO.FileMode.Create);
				
				while (true)
				{
					bytesRead = stream.Read(buffer, 0, buffer.Length);

					if (bytesRead == 0)
					{
						break;
					}

					destination.Write(buffer, 0, bytesRead);
				}

				destination.Close();
				res.Close();
				
				i++;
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

		#region Key Related Function


		/// <summary>
		/// Keyboard handling for the local list. Delete and Enter reuse the menu and double-click
		/// paths. Up and Down move from the cached single-selection index. Back selects index 0,
		/// which holds the parent marker whenever one is present, and then browses. F5 refreshes.
		/// </summary>
		private void localFile_listbox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			switch (e.Key)
			{
				case System.Windows.Input.Key.Delete:
					DeleteLocalFile();
					break;
				case System.Windows.Input.Key.Enter:
					BrowseLocalFolders();
					break;
				case System.Windows.Input.Key.Down:
					localFile_listbox.SelectedIndex = Navigate(true, selectedLocalFileIndex, localFile_listbox.Items.Count);
					break;
				case System.Windows.Input.Key.Up:
					localFile_listbox.SelectedIndex = Navigate(false, selectedLocalFileIndex, localFile_listbox.Items.Count);
					break;
				case System.Windows.Input.Key.Back:
					if (localFile_listbox.Items.Contains("\\.."))
					{
						localFile_listbox.SelectedIndex = 0;
						BrowseLocalFolders();
					}
					break;
				case System.Windows.Input.Key.F5:
					LocalRefresh();
					break;
			}
		}

		/// <summary>
		/// Down returns currentIndex + 1 only while that is below maxIndex (the item count),
		/// otherwise the current index: with 5 items, index 4 stays at 4. Up returns currentIndex -
		/// 1 whenever that is below maxIndex: index 3 becomes 2.
		/// </summary>
		private static int Navigate(bool down, int currentIndex, int maxIndex)
		{
			int nextIndex;

			if (down)
			{
				nextIndex = currentIndex + 1;

				if (nextIndex < maxIndex)
				{
					return nextIndex;
				}

				return currentIndex;
			}
			else
			{
				nextIndex = currentIndex - 1;

				if (nextIndex < maxIndex)
				{
					return nextIndex;
				}

				return currentIndex;
			}
		}

		/// <summary>
		/// Remote counterpart of the local key handler, with the same keys.
		/// </summary>
		private void remoteFile_listbox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			switch (e.Key)
			{
				case System.Windows.Input.Key.Delete:
					DeleteRemoteFile();
					break;
				case System.Windows.Input.Key.Enter:
					BrowseRemoteFolders();
					break;
				case System.Windows.Input.Key.Down:
					remoteFile_listbox.SelectedIndex = Navigate(true, selectedRemoteFileIndex, remoteFile_listbox.Items.Count);
					break;
				case System.Windows.Input.Key.Up:
					remoteFile_listbox.SelectedIndex = Navigate(false, selectedRemoteFileIndex, remoteFile_listbox.Items.Count);
					break;
				case System.Windows.Input.Key.Back:
					if (remoteFile_listbox.Items.Contains("/.."))
					{
						remoteFile_listbox.SelectedIndex = 0;
						BrowseRemoteFolders();
					}
					break;
				case System.Windows.Input.Key.F5:
					RemoteRefresh();
					break;
			}
		}
		#endregion

		#region RightClick Menu Operations
		private void newFolder_local_menu_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			newFolderLocalClick = true;
			CreateFolder();
		}

		private void delete_local_menu_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DeleteLocalFile();
		}
		
		/// <summary>
		/// The parent marker cannot be deleted. A trailing "\\" marks a folder. After confirmation
		/// the list entry is removed before the disk delete. The old selection index is then
		/// restored, so the item that moved into that slot becomes selected.
		/// </summary>
		private void DeleteLocalFile()
		{
			string type = "";

			if (selectedLocalFile.Equals("\\.."))
			{
				return;
			}

			if (selectedLocalFile.Contains("\\"))
			{
				type = "folder";
			}
			else
			{
				type = "file";
			}
			
			string const_msg = "The " + type + " \'" + selectedLocalFile + "\' will be permanently deleted from your computer.\nAre you sure you want to proceed?";

			if (MessageBox.Show(const_msg, type + " deletion", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
			{
				localFile_listbox.Items.Remove(selectedLocalFile);
				string strLocalFile = localPath + selectedLocalFile;
				DeleteFromLocal(strLocalFile);
				localFile_listbox.SelectedIndex = selectedLocalFileIndex;
			}
		}
		
		/// <summary>
		/// Chooses folder or file from the selectedLocalFile field, not from the path argument. A
		/// folder is deleted with its contents. A waveform deletes the .wvd and then the .xml;
		/// File.Delete does not throw when the file is missing. Errors are logged and rethrown.
		/// </summary>
		private bool DeleteFromLocal(string strLocalFilePath)
		{
			if (selectedLocalFile.Contains("\\"))
			{
				try
				{
					Directory.Delete(strLocalFilePath, true);
				}
				catch (Exception e)
				{
					SRWApplet.LogException("CombiView SRW File Manager encountered the following error while deleting a local folder", e);
					throw;
				}
			}
			else
			{
			int i = 0;
				try
				{
				
				strLocalFilePath = strLocalFilePath + ".wvd";
				
				while(i <2)
				{
				File.Delete(strLocalFilePath);
				i++;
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

		private void newFolder_remote_menu_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			newFolderLocalClick = false;
			CreateFolder();
		}

		private void delete_remote_menu_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			DeleteRemoteFile();
		}
		
		/// <summary>
		/// A trailing "/" marks a folder. After confirmation, the name relative to the waveform
		/// root (for example "sub/a") is matched against the VSG combo. The waveform selected there
		/// cannot be deleted, and neither can the combo's only remaining entry. Only after
		/// DeleteFromFTP succeeds is the entry removed from the list and the old index restored.
		/// </summary>
		private void DeleteRemoteFile()
		{
			string type = "";

			if (selectedRemoteFile.Equals("/.."))
			{
				return;
			}

			if (selectedRemoteFile.Contains("/"))
			{
				type = "folder";
			}
			else
			{
				type = "file";
			}
			
			string const_msg = "The " + type + " \'" + selectedRemoteFile + "\' will be permanently deleted from the instrument.\nAre you sure you want to proceed?";

			if (MessageBox.Show(const_msg, type + " deletion", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
			{

				string strRemoteFile = remotePath + selectedRemoteFile;
				string fileName2MatchForDelete = strRemoteFile.Replace(defaultRemotePath, "");

				if (VSG.Waveform_cmb.SelectedValue != null && fileName2MatchForDelete.Equals(VSG.Waveform_cmb.SelectedValue.ToString()))
				{
					MessageBox.Show("File to be deleted cannot be the same as the file loaded on instrument", "File delete Error", MessageBoxButton.OK, MessageBoxImage.Hand);
					return;
				}
				if (VSG.Waveform_cmb.Items.Contains(fileName2MatchForDelete) && (VSG.Waveform_cmb.Items.Count == 1))
				{
					MessageBox.Show("Last file from VSG cmb, cannot be deleted");
					return;
				}
				if (DeleteFromFTP(strRemoteFile, fileName2MatchForDelete, type))
				{
					remoteFile_listbox.Items.Remove(selectedRemoteFile);
					remoteFile_listbox.SelectedIndex = selectedRemoteFileIndex;
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the VSG waveform array without file2delete and removes the name from the combo.
		/// The new array is one slot shorter, so it is sized for exactly one match of the name in
		/// the array.
		/// </summary>
		private void RemoveFileFromVSG(string file2delete)
		{
			string[] Waveform = VSG.GetWaveformFile();
			string[] NewWaveform = new string[Waveform.Length - 1];

			int i = 0;

			foreach (string waveform in Waveform)
			{
				if (!(waveform.Equals(file2delete)))
				{
					NewWaveform[i] = waveform;
					i++;
				}
			}

			if (VSG.Waveform_cmb.Items.Contains(file2delete))
			{
				VSG.Waveform_cmb.Items.Remove(file2delete);
			}

			VSG.SetWaveformFile(NewWaveform);
		}
		
		/// <summary>
		/// Folders are deleted recursively by FTPCheckForSubFile and leave the VSG list untouched.
		/// A waveform's .wvd and .xml are deleted, and only if both deletions succeed is the name
		/// removed from the VSG array and combo.
		/// </summary>
		private bool DeleteFromFTP(string strFTPFilePath, string fileToDelete, string fileFolder)
		{
			if (selectedRemoteFile.Contains("/"))
			{
				return FTPCheckForSubFile(strFTPFilePath, fileFolder);
			}

			bool AllDeleted =  DeleteWaveformFileFromFTP(strFTPFilePath);
			
			if(AllDeleted)
			{
				RemoveFileFromVSG(fileToDelete);
			}
			
			return AllDeleted;
			
		}
		
		/// <summary>
		/// Returns the NLST entries of a folder URL, read until the first empty line. Two sentinel
		/// values take the place of real entries: "!No File!" for an empty folder and "!error!"
		/// after a 550 reply, which also shows a message. Callers test element 0 for these. Other
		/// errors are logged and rethrown.
		/// </summary>
		private static string[] FTPListFileFolder(string strFTPFilePath)
		{
			string[] fileList;
			try
			{
				FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(strFTPFilePath));

				request.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);
				request.Method = WebRequestMethods.Ftp.ListDirectory;

				FtpWebResponse response = (FtpWebResponse)request.GetResponse();
				StreamReader responseStream = new StreamReader(response.GetResponseStream());

				string path = responseStream.ReadLine();

				ArrayList l = new ArrayList();
				// isEmpty becomes true once any line has been read, so the "!No File!" sentinel is
				// added only when nothing was listed.
				bool isEmpty = false;

				while (!string.IsNullOrEmpty(path))
				{
					l.Add(path);
					path = responseStream.ReadLine();
					isEmpty = true;
				}

				response.Close();
				responseStream.Close();

				if (!isEmpty)
				{
					l.Add("!No File!");
				}

				fileList = (string[])l.ToArray(typeof(string));
			}
			catch (Exception e)
			{
				if (e.Message.Equals("The remote server returned an error: (550) File unavailable (e.g., file not found, no access)."))
				{
					MessageBox.Show("The folder could not be access, please verify that you have permission to access the folder and then try again", "Folder Access Error", MessageBoxButton.OK, MessageBoxImage.Hand);
					string[] errorArray = { "!error!" };
					fileList = errorArray;
				}
				else
				{
					SRWApplet.LogException("CombiView SRW File Manager encountered the following error while listing waveform files from a remote folder", e);
					throw;
				}
			}

			return fileList;
		}
		
		/// <summary>
		/// Recursive remote delete. Names without a "." are treated as subfolders and cleared
		/// first, with "/" appended to the URL. Other names are deleted as files, and the first
		/// failure returns false. The folder itself is removed last, after its contents, and the
		/// result of that removal is returned.
		/// </summary>
		private bool FTPCheckForSubFile(string strFTPFilePath, string fileFolder)
		{
			bool delSucc = false;
			string[] filelist = FTPListFileFolder(strFTPFilePath);
			
			if (!filelist[0].Equals("!error!"))
			{
				if (!filelist[0].Equals("!No File!"))
				{

					for (int i = 0; i < filelist.Length; i++)
					{
						if (!filelist[i].Contains("."))
						{
							if (!FTPCheckForSubFile(strFTPFilePath + filelist[i] + "/", fileFolder))
							{
								return delSucc = false;
							}
						}
						else
						{
							if (!DeleteFileFromFTP(strFTPFilePath + filelist[i]))
							{
								return delSucc = false;
							}
						}
					}
				}
			}
			else
			{
				delSucc = false;
			}

			delSucc = DeleteFolderFromFTP(strFTPFilePath);


			return delSucc;
		}

		/// <summary>
		/// Removes one remote folder with FTP RMD. A 550 reply shows a message and returns false;
		/// other errors are logged and rethrown.
		/// </summary>
		private static bool DeleteFolderFromFTP(string strFTPFilePath)
		{
			try
			{
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
				req.Method = WebRequestMethods.Ftp.RemoveDirectory;
				req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

				FtpWebResponse res = (FtpWebResponse)req.GetResponse();
				res.Close();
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
		/// Deletes one remote file under its exact name with FTP DELE, with the same 550 handling.
		/// </summary>
		private static bool DeleteFileFromFTP(string strFTPFilePath)
		{
			try
			{
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
				req.Method = WebRequestMethods.Ftp.DeleteFile;
				req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

				FtpWebResponse res = (FtpWebResponse)req.GetResponse();
				res.Close();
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
		/// Deletes a waveform's .wvd and then its .xml. A 550 reply on either pass shows a message
		/// and returns false, and the caller then keeps the name in the VSG list.
		/// </summary>
		private static bool DeleteWaveformFileFromFTP(string strFTPFilePath)
		{
			try
			{
			int i = 0;
				strFTPFilePath = strFTPFilePath + ".wvd";
				while(i < 2)
				{
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
				req.Method = WebRequestMethods.Ftp.DeleteFile;
				req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

				FtpWebResponse res = (FtpWebResponse)req.GetResponse();
				res.Close();
				i++;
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

		/// <summary>
		/// Lets the user pick any local folder and lists it after adding a trailing backslash. No
		/// parent marker is added, so the list offers no way up from the chosen folder.
		/// </summary>
		private void browse_btn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog();
			dialog.SelectedPath = localPath;
			System.Windows.Forms.DialogResult result = dialog.ShowDialog();

			if (result.ToString() == "OK")
			{
				localPath = dialog.SelectedPath + "\\";
				localDirectory_txtbox.Text = localPath;
				localFile_listbox.Items.Clear();
				ListLocalDirectories();
			}
		}
		
		#endregion

		#region NOT USED ANYMORE
		private void localFile_listbox_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
		}
		
		private void remoteFile_listbox_Drop(object sender, System.Windows.DragEventArgs e)
		{

		}
		#endregion

		/// <summary>
		/// Toolbar equivalents of the right-click New Folder items, setting the side before
		/// CreateFolder runs.
		/// </summary>
		private void createLocalFolder_btn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			newFolderLocalClick = true;
			CreateFolder();
		}

		private void createRemoteFolder_btn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			newFolderLocalClick = false;
			CreateFolder();
		}

		/// <summary>
		/// The dialog is modal and gets this window, and the code then reads FolderName and
		/// FolderNameCancel. On cancel the flag is cleared and nothing else happens. A local folder
		/// is created if missing and its entry inserted after the parent marker or at the top. A
		/// remote folder's entry is inserted only when CreateFolderToFTP succeeds.
		/// </summary>
		private void CreateFolder()
		{
			TextInputWindow tInput = new TextInputWindow(this);
			tInput.Owner = this;
			tInput.ShowDialog();

			if (this.FolderNameCancel)
			{
				this.FolderNameCancel = false;
			}
			else
			{
				if (newFolderLocalClick)
				{					
					if (!Directory.Exists(localPath + FolderName))
					{
						Directory.CreateDirectory(localPath + FolderName);
					}
					if (localFile_listbox.Items.Contains("\\.."))
					{
						localFile_listbox.Items.Insert(1, FolderName + "\\");
					}
					else
					{
						localFile_listbox.Items.Insert(0, FolderName + "\\");
					}
				}
				else
				{
					string remoteStrFile = remotePath + FolderName;
					bool isFolderCreated = CreateFolderToFTP(remoteStrFile);
					
					if (isFolderCreated)
					{						
						if (remoteFile_listbox.Items.Contains("/.."))
						{							
							remoteFile_listbox.Items.Insert(1, FolderName + "/");
						}
						else
						{							
							remoteFile_listbox.Items.Insert(0, FolderName + "/");
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Creates one remote folder with FTP MKD. A 550 reply shows a message and returns false;
		/// other errors are logged and rethrown.
		/// </summary>
		private static bool CreateFolderToFTP(string directoryLocation)
        {
            try
            {
                FtpWebRequest req = (FtpWebRequest)WebRequest.Create(directoryLocation);

                req.Method = WebRequestMethods.Ftp.MakeDirectory;
                req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

                FtpWebResponse res = (FtpWebResponse)req.GetResponse();
                res.Close();
            }

            catch(Exception e)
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

		private void refresh_remote_menu_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			RemoteRefresh();
		}
		
		/// <summary>
		/// isOnRootLevel records whether the parent marker was present, so the marker is put back
		/// at index 0 after the list is cleared and before it is relisted.
		/// </summary>
		private void RemoteRefresh()
		{
			bool isOnRootLevel = true;

			if (remoteFile_listbox.Items.Contains("/.."))
			{
				isOnRootLevel = false;
			}

			remoteFile_listbox.Items.Clear();

			if (!isOnRootLevel)
			{
				remoteFile_listbox.Items.Add("/..");
			}

			ListRemoteDirectories();
		}

		private void refresh_local_menu_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			LocalRefresh();
		}
		
		/// <summary>
		/// Local counterpart of RemoteRefresh, with the same marker handling.
		/// </summary>
		private void LocalRefresh()
		{
			bool isOnRootLevel = true;

			if (localFile_listbox.Items.Contains("\\.."))
			{
				isOnRootLevel = false;
			}

			localFile_listbox.Items.Clear();

			if (!isOnRootLevel)
			{
				localFile_listbox.Items.Add("\\..");
			}

			ListLocalDirectories();
		}
		
		/// <summary>
		/// Brings the owner window back to the front when this window closes.
		/// </summary>
		private void FileTransfer_win_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (Owner != null)
			{
				Owner.Activate();
			}
		}
		
		/// <summary>
		/// Hit-tests the click point. Delete and Size are enabled only when the click landed on an
		/// item and no more than one local entry is selected.
		/// </summary>
		private void localFile_listbox_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			MenuItem delMenu = (contextMenuLocal.Items[1] as MenuItem);
			MenuItem sizeMenu = (contextMenuLocal.Items[3] as MenuItem);

			object item = GetElementFromPoint(localFile_listbox, e.GetPosition(localFile_listbox));

			if (item != null)
			{
				delMenu.IsEnabled = true;
				sizeMenu.IsEnabled = true;
				
				if (numberOfSelectedLocalFile > 1)
				{
					delMenu.IsEnabled = false;
					sizeMenu.IsEnabled = false;
				}
			}
			else
			{
				delMenu.IsEnabled = false;
				sizeMenu.IsEnabled = false;
			}
		}

		/// <summary>
		/// Taking focus here lets localFile_listbox_KeyDown receive the following key presses.
		/// </summary>
		private void localFile_listbox_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			localFile_listbox.Focus();
		}
		
		/// <summary>
		/// Remote counterpart of the local right-click handler, with the same rule for enabling
		/// Delete and Size.
		/// </summary>
		private void remoteFile_listbox_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			MenuItem delMenu = (contextMenuRemote.Items[1] as MenuItem);
			MenuItem sizeMenu = (contextMenuRemote.Items[3] as MenuItem);

			object item = GetElementFromPoint(remoteFile_listbox, e.GetPosition(remoteFile_listbox));

			if (item != null)
			{
				delMenu.IsEnabled = true;
				sizeMenu.IsEnabled = true;
				
				if (numberOfSelectedRemoteFile > 1)
				{
					delMenu.IsEnabled = false;
					sizeMenu.IsEnabled = false;
				}
			}
			else
			{
				delMenu.IsEnabled = false;
				sizeMenu.IsEnabled = false;
			}
		}

		private void remoteFile_listbox_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			remoteFile_listbox.Focus();
		}
		
		/// <summary>
		/// Walks up the visual tree from the hit element. The first ancestor that is an item
		/// container gives its data item. ItemFromContainer returns DependencyProperty.UnsetValue
		/// for any other element. Reaching the ItemsControl itself means the click was on empty
		/// space, so null is returned.
		/// </summary>
		private static object GetElementFromPoint(ItemsControl itemsControl, Point point)
		{
			UIElement element = itemsControl.InputHitTest(point) as UIElement;

			while (element != null)
			{
				if (element == itemsControl)
				{
					return null;
				}

				object item = itemsControl.ItemContainerGenerator.ItemFromContainer(element);

				if (!item.Equals(DependencyProperty.UnsetValue))
				{
					return item;
				}

				element = (UIElement)VisualTreeHelper.GetParent(element);
			}

			return null;
		}
		
		/// <summary>
		/// A folder's size is the recursive total of all its files. A waveform's size is that of
		/// its .wvd file only.
		/// </summary>
		private void size_local_menu_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			long val;

			if (selectedLocalFile.Contains("\\"))
			{
				val = (long)CalculateFolderSizeLocal(localPath + selectedLocalFile);
			}
			else
			{
				string strLocalFilePath = localPath + selectedLocalFile + ".wvd";
				FileInfo fileInfo = new FileInfo(strLocalFilePath);
				val = fileInfo.Length;
			}

			DisplayInfo(val);
		}
		
		/// <summary>
		/// Sums the lengths of all files below the folder, recursing into subfolders first. The
		/// File.Exists check skips files that disappear between enumeration and measurement.
		/// </summary>
		private float CalculateFolderSizeLocal(string folder)
		{
			float folderSize = 0;

			foreach (string dir in Directory.GetDirectories(folder))
			{
				folderSize += CalculateFolderSizeLocal(dir);
			}

			foreach (string file in Directory.GetFiles(folder))
			{
				if (File.Exists(file))
				{
					FileInfo fileInfo = new FileInfo(file);
					folderSize += fileInfo.Length;
				}
			}

			return folderSize;
		}
		
		/// <summary>
		/// A result of -1 means an FTP error whose message has already been shown, so nothing is
		/// displayed. A waveform's size is read from its .wvd file.
		/// </summary>
		private void size_remote_menu_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			long val;

			if (selectedRemoteFile.Contains("/"))
			{
				val = (long)CalculateFolderSizeRemote(remotePath + selectedRemoteFile);
				
				if(val == -1L)
				{
					return;
				}
			}
			else
			{
				string strRemoteFilePath = remotePath + selectedRemoteFile + ".wvd";
				val = GetFileSizeFromFTP(strRemoteFilePath);
			}
			
			DisplayInfo(val);
		}
		
		/// <summary>
		/// Recursive remote total. Any -1 from a subfolder or file is returned at once, unchanged,
		/// up the recursion. "!No File!" gives 0 and "!error!" gives -1. Names containing "." are
		/// sized as files, and folder URLs must end in "/".
		/// </summary>
		private float CalculateFolderSizeRemote(string folder)
		{
			float folderSize = 0;
			string[] directoryList = FTPListFileFolder(folder);
			
			if (!directoryList[0].Equals("!error!"))
			{
				if (!directoryList[0].Equals("!No File!"))
				{
					for (int i = 0; i < directoryList.Length; i++)
					{
						if (!directoryList[i].Contains("."))
						{
							long res = (long)CalculateFolderSizeRemote(folder + directoryList[i] + "/");
							
							if(res == -1L)
							{
								return res;
							}
							
							folderSize += res;
						}
						else
						{
							long res = GetFileSizeFromFTP(folder + directoryList[i]);
							
							if(res == -1L)
							{
								return res;
							}
							folderSize += res;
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
		/// Uses FTP SIZE; the size arrives as the response's ContentLength. A 550 reply shows a
		/// message and returns -1; other errors are logged and rethrown.
		/// </summary>
		private static long GetFileSizeFromFTP(string strFTPFilePath)
		{
			long fileSize = 0;
			try
			{
				FtpWebRequest req = (FtpWebRequest)WebRequest.Create(strFTPFilePath);
				req.Method = WebRequestMethods.Ftp.GetFileSize;
				req.Credentials = new NetworkCredential(Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpUser, Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.FileManager.FtpPassword);

				FtpWebResponse res = (FtpWebResponse)req.GetResponse();
				fileSize = res.ContentLength;
				res.Close();
			}
			catch (Exception e)
			{
				if (e.Message.Equals("The remote server returned an error: (550) File unavailable (e.g., file not found, no access)."))
				{
					MessageBox.Show("File size info could not be obtain, please verify that you have permission to access the File and then try again", "File Info Error", MessageBoxButton.OK, MessageBoxImage.Hand);
					fileSize = -1;
				}
				else
				{
					SRWApplet.LogException("CombiView SRW File Manager encountered the following error while creating a waveform file", e);
					throw;
				}
			}

			return fileSize;
		}
		
		/// <summary>
		/// Truncates with integer division, and each unit applies only above its threshold. For
		/// example, 3,500,000 bytes shows "3 MB". Exactly 1048576 bytes falls to the KB branch and
		/// shows "1024 KB". Exactly 1024 bytes shows "1024 B".
		/// </summary>
		private static void DisplayInfo(long val)
		{
			string strSize = "B";

			if (val > 1048576)
			{
				val = val / (1048576);
				strSize = "MB";
			}
			else
			{
				if (val > 1024)
				{
					val = val / (1024);
					strSize = "KB";
				}
			}

			MessageBox.Show("Size: " + val + " " + strSize + ".", "File/Folder Size", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}
	}
}
