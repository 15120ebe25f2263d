/*
 * Lists and inspects waveform files stored on the instrument, either through remote commands or
 * over FTP to the instrument's address. The remote-command route temporarily changes the
 * instrument's command language, reads a catalog and turns the reply text into a WaveformInfo
 * through its type converter, restoring the language afterwards. The FTP route builds a path under
 * the /user/ root, reads a detailed directory listing, cuts each line down to its name and filters
 * by extension. DownloadFile fetches one XML file and reads its comment and note. The root and
 * currentPath fields are set by each FTP entry point and then read by GetFileListByFTP, so they
 * must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using visa32cs;
using System.Net;
using System.IO;
using System.Xml;
using Rendalor.SELNOVAN.Extensions;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types.InstrumentInformation;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
    class WaveformDiscovery
    {
        private const string CdCurrentDir = "./";
        private const string CdUpDir = "../";
        Mt8870x driver;
        visa32 session;
        private string root;
        /// <summary>
        /// Last FTP path built by GetWaveformInfoByFTP or DownloadFile; GetFileListByFTP strips
        /// root from it to prefix file names with the relative directory.
        /// </summary>
        private string currentPath;

        public WaveformDiscovery(Mt8870x driver)
        {
            this.driver = driver;
            this.session = driver.Session;
            currentPath = string.Empty;
        }

        /// <summary>
        /// Leaves driver null, so GetWaveformInfoByRemoteCommand falls through to the raw-session
        /// variant.
        /// </summary>
        [Obsolete("Use the constructor with the MT8870 driver as a parameter.")]
        public WaveformDiscovery(visa32 session)
        {
            this.session = session;
            currentPath = string.Empty;
        }

        public WaveformInfo FindAll(string waveformDirectory, string waveformFileFilter)
        {
            WaveformInfo waveformInfo = null;
            if (waveformInfo == null)
            {
                waveformInfo = GetWaveformInfoByRemoteCommand(waveformDirectory, waveformFileFilter);
            }

            return waveformInfo;
        }

        /// <summary>
        /// The result is the version text followed by "!Comment!Note" from the downloaded XML; when
        /// DownloadFile returns null, string concatenation leaves just the version.
        /// </summary>
        public string FindFile(string waveformDirectory, string waveformFileFilter, string selectedFile, string version)
        {
            string waveformComment = version;
            waveformComment += DownloadFile(waveformDirectory, waveformFileFilter, selectedFile);

            return waveformComment;
        }
         

        public WaveformInfo GetWaveformInfoByRemoteCommand(string waveformDirectory, string waveformFileFilter)
        {
            // Without a driver only the raw session is available, so the language switch and
            // catalog query are done with literal commands instead.
            if (driver == null)
            {
                return GetWaveformInfoByRemoteCommandUsingSession(waveformDirectory, waveformFileFilter);
            }

            var fileList = new Rendalor.SELNOVAN.Mt8870x.Driver.Types.FileCatalog();
            var waveformInfo = new WaveformInfo();

            // The previous language is kept so the finally block can put it back even when the
            // catalog call or the conversion throws.
            var temp = driver.System.Language;
            if (temp == Types.RemoteLanguageMode.Native)
            {
                driver.System.Language = Types.RemoteLanguageMode.SCPI;
            }

            try
            {
                fileList = driver.MassMemory.Catalog(
                    "\"" + waveformDirectory +
                    (String.IsNullOrEmpty(waveformFileFilter) ? string.Empty : "/*." + waveformFileFilter) + "\"");

                waveformInfo = (WaveformInfo)System.ComponentModel.TypeDescriptor.GetConverter(typeof(WaveformInfo)).ConvertFromString(fileList.ToString());
            }
            finally
            {
                if (temp == Types.RemoteLanguageMode.Native)
                {
                    driver.System.Language = temp;
                }
            }
            return waveformInfo;
        }
        public WaveformInfo GetWaveformInfoByRemoteCommandUsingSession(string waveformDirectory, string waveformFileFilter)
        {
            var waveformInfo = new WaveformInfo();

            // The reply ends in a line terminator, which is trimmed before comparing with "SCPI".
            var temp = session.QueryWithEOL("SYST:LANG?").TrimEnd('\r', '\n');
            bool isNativeMode = false;
            if (temp == "SCPI")
            {
                session.WriteWithEOL("SYST:LANG NAT");
                // The flag records that the language was switched to native here, so the finally
                // block only switches back to SCPI in that case.
                isNativeMode = true;
            }
            try
            {
                var resonse = session.QueryWithEOL(
                    "FLIST? '" + waveformDirectory +
                    (String.IsNullOrEmpty(waveformFileFilter) ? string.Empty : "/*." + waveformFileFilter) + "'");

                waveformInfo = (WaveformInfo)System.ComponentModel.TypeDescriptor.GetConverter(typeof(WaveformInfo)).ConvertFromString(resonse);
            }
            finally
            {
                if (isNativeMode)
                {
                    session.WriteWithEOL("SYST:LANG SCPI");
                }
            }
            return waveformInfo;
        }

        public WaveformInfo GetWaveformInfoByFTP(string waveformDirectory, string waveformFileFilter)
        {
            try
            {
                // A GPIB session has no network address to reach by FTP, so the method gives up
                // with null.
                if (session as gpib != null)
                {
                    // This command can use the session of the TCPIP.
                    return null;
                }

                var address = session.Address;
                if (String.IsNullOrEmpty(address) || String.IsNullOrWhiteSpace(address))
                {
                    return null;
                }


                root = string.Format("ftp://{0}/user/", address);
                string path = root;

                if (waveformDirectory.Length > 0)
                {
                    string setDir = waveformDirectory;

                    if (waveformDirectory.Length > CdUpDir.Length
                        && waveformDirectory.StartsWith(CdUpDir))
                    {
                        var index = path.LastIndexOf("/");
                        path = path.Substring(0, index);
                        index = path.LastIndexOf("/");
                        path = path.Substring(0, index + 1);

                        var temp2 = setDir.IndexOf("/") + 1;
                        setDir = setDir.Substring(temp2, setDir.Length - temp2);
                    }

                    // A directory that still contains "../" after one level is stripped is not
                    // appended, so the listing falls back to the path built so far.
                    if (!setDir.Contains(CdUpDir))
                    {
                        path += setDir;
                        if (path.LastIndexOf("/") != path.Length - 1)
                        {
                            path += "/";
                        }
                    }
                }
                // Must be set before GetFileListByFTP, which derives the name prefix from it.
                currentPath = path;

                var list = GetFileListByFTP(path, waveformFileFilter);
                // An empty list, including one emptied by a failed listing, falls through to
                // return null.
                if (0 < list.Count)
                {
                    var info = new WaveformInfo();
                    foreach (var ftpPath in list)
                    {
                        // Entries are split at the last slash; entries ending in "/", such as
                        // "./", "../" and subdirectories, yield an empty file name and are
                        // skipped, so only waveform files are added.
                        var iCount = ftpPath.LastIndexOf("/") + 1;
                        var dir = iCount > 0 ? ftpPath.Substring(0, iCount - 1) : string.Empty;
                        var file = ftpPath.Substring(ftpPath.LastIndexOf("/") + 1, ftpPath.Length - ftpPath.LastIndexOf("/") - 1);
                        if (!file.Equals(""))
                        {
                            info.AddWaveformFile(new WaveformFileInfo(dir, file));
                        }
                    }
                    return info;
                }
            }
            catch
            {
            }
            return null;
        }

        public string DownloadFile(string waveformDirectory, string waveformFileFilter, string selectedFile)
        {
            try
            {
                if (session as gpib != null)
                {
                    // This command can use the session of the TCPIP.
                    return null;
                }

                var address = session.Address;
                if (String.IsNullOrEmpty(address) || String.IsNullOrWhiteSpace(address))
                {
                    return null;
                }


                root = string.Format("ftp://{0}/user/", address);
                string path = root;

                if (waveformDirectory.Length > 0)
                {
                    string setDir = waveformDirectory;

                    if (waveformDirectory.Length > CdUpDir.Length
                        && waveformDirectory.StartsWith(CdUpDir))
                    {
                        var index = path.LastIndexOf("/");
                        path = path.Substring(0, index);
                        index = path.LastIndexOf("/");
                        path = path.Substring(0, index + 1);

                        var temp2 = setDir.IndexOf("/") + 1;
                        setDir = setDir.Substring(temp2, setDir.Length - temp2);
                    }

                    if (!setDir.Contains(CdUpDir))
                    {
                        path += setDir;
                        if (path.LastIndexOf("/") != path.Length - 1)
                        {
                            path += "/";
                        }
                    }
                }
                path = path + selectedFile + ".xml";

                currentPath = path;

                FtpSettings.GetSettings();

                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(path));
                request.Credentials = new NetworkCredential("MT8870A", "<FTP_PASSWORD>");
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                // Bypass any proxy server for the download.
                request.Proxy = new WebProxy();

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream s = response.GetResponseStream();

                string directory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                directory += "\\Rendalor\\CombiView";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // File.Create overwrites the same local file on every download.
                FileStream fileStream = File.Create(directory + "\\Waveformfile.xml");

                byte[] buffer = new byte[32 * 1024];
                int size;
                while ((size = s.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fileStream.Write(buffer, 0, size);
                }

                fileStream.Close();
                s.Close();
                response.Close();

                XmlDocument document = new XmlDocument();
                document.Load(directory + "\\Waveformfile.xml");
                // Only the first matching Group node is read; the returned text has the form
                // "!Comment!Note".
                XmlNodeList nodeList = document.SelectNodes("MRFTFrameworkXml/CONTENTS/GroupInformation/Group");

                string waveformVersion = "!" + nodeList[0].SelectSingleNode("Comment").InnerText;
                waveformVersion += "!" + nodeList[0].SelectSingleNode("Note").InnerText;

                return waveformVersion;
            }
            catch
            {
            }
            return null;
        }


        /// <summary>
        /// Returns the raw detailed listing lines, one per directory entry, with the line
        /// terminator removed.
        /// </summary>
        private static List<string> GetFileInformationByFTP(string path)
        {
            // Communication acquisition
            // > directory-path

            // ReSharper disable PossibleNullReferenceException
            FtpSettings.GetSettings();

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(path));
            request.Credentials = new NetworkCredential("MT8870A", "<FTP_PASSWORD>");
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            request.KeepAlive = false;

            using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    List<string> directoryList = new List<string>();
                    try
                    {
                        var temp = reader.ReadToEnd().Split('\n');
                        foreach (string file in temp)
                        {
                            // Only lines containing a carriage return are kept, cut at the last
                            // one; the empty text after the final "\n" has none and is dropped.
                            var index = file.LastIndexOf('\r');

                            if (-1 < index)
                            {
                                directoryList.Add(file.Substring(0, index));
                            }
                        }

                    }
                    catch
                    {
                        throw;
                    }

                    return directoryList;
                }
            }
            // ReSharper restore PossibleNullReferenceException
        }

        /// <summary>
        /// Returns the index where the name starts in a detailed listing line: it counts runs of
        /// non-space characters, and on the eighth run (permissions, links, owner, group, size and
        /// three date/time fields) jumps to the space ending it and returns the next position.
        /// Lines with fewer runs return 0, so the whole line is used.
        /// </summary>
        private static int GetCutIndex(string line)
        {
            int index = 0;
            int searchSpaceCount = 0;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] != ' ')
                {
                    i = line.IndexOf(' ', i);
                    searchSpaceCount++;

                    if (searchSpaceCount == 8)
                    {
                        index = i + 1;
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// The result starts with "./", then "../" when not at root, then sorted directories ending
        /// in "/", then sorted matching file names with the extension removed.
        /// </summary>
        private List<string> GetFileListByFTP(string path, string waveformFileExtension)
        {
            // Filelist to acquire from FTP, acquire path of file of the specified extension
            // Specify ftp directory with path
            // Specify the extension of the file that wants filter with waveformFileExtension.

            var waveformFileList = new List<string>();

            try
            {
                var directoryCatalog = GetFileInformationByFTP(path);

                List<string> directoryList = new List<string>();
                List<string> fileList = new List<string>();
                var cutIndex = 0;
                foreach (var directoryOrFile in directoryCatalog)
                {
                    cutIndex = GetCutIndex(directoryOrFile);

                    // Detailed listings mark directories with a leading "d"; every other entry is
                    // treated as a file.
                    if (directoryOrFile.StartsWith("d"))
                    {
                        directoryList.Add(directoryOrFile.Substring(cutIndex)+"/");
                    }
                    else
                    {
                        fileList.Add(directoryOrFile.Substring(cutIndex));
                    }
                }
                directoryList.Sort();

                string dirPrefix = string.Empty;
                if (!(root.Equals(path)))
                {
                    dirPrefix = currentPath.Replace(root, string.Empty);
                }
                // Extensions are compared case-insensitively, so filter "wvi" matches "A.WVI" and
                // "b.wvi".
                directoryList.AddRange(fileList.Where(f => f.ToUpper().EndsWith("." + waveformFileExtension.ToUpper())).OrderBy(f => f)
                                               .Select(f => dirPrefix + f.Substring(0, f.LastIndexOf("."))));


                waveformFileList.Add(CdCurrentDir);
                if (!(root.Equals(path)))
                {
                    waveformFileList.Add(CdUpDir);
                }
                waveformFileList.AddRange(directoryList);
            }
            catch
            {
            }

            return waveformFileList;
        }
    }
}
