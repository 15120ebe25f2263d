/*
 * Browses the waveform folder on an FTP host, listing subfolders and XML files. Root and
 * CurrentPath are static, so all instances share them, and constructing a new instance repoints
 * Root at its host. FindAll moves CurrentPath to Root, one level up or into a subfolder, then
 * lists it; ReFindAll lists CurrentPath again. A listing runs an FTP LIST, cuts each line down to
 * its name field and orders the result as "./", then "../" when below Root, then folders, then XML
 * names without extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using System.IO;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    /// <summary>
    /// ウェーブフォームを表現するクラス
    /// </summary>
    public class Waveform
    {
        /// <summary>
        /// ディレクトリを表現する文字列
        /// </summary>
        public static readonly string CdCurrentDir = "./";
        /// <summary>
        /// 親ディレクトリを表現する文字列
        /// </summary>
        public static readonly string CdUpDir = "../";
        /// <summary>
        /// ファイルパス
        /// </summary>
        public static string CurrentPath = "";
        /// <summary>
        /// root
        /// </summary>
        public static string Root = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hostname">ホスト名</param>
        public Waveform(string hostname)
        {
            // Overwrites the shared Root for all instances but leaves CurrentPath as it was, so
            // call FindAll with an empty string to start at the new Root.
            Root = string.Format("ftp://{0}/user/waveform/", hostname);
        }

        /// <summary>
        /// カット位置を取得する
        /// </summary>
        /// <param name="line">座標を取得する行</param>
        /// <returns>カット位置</returns>
        private int _GetCutIndex(string line)
        {
            // Counts space-separated fields, skipping runs of spaces, and returns the index just
            // past the space that ends the eighth field, where the name begins in a Unix-style
            // listing; e.g. "a b c d e f g h x.xml" gives 16. An empty line gives 0.
            int count = 0;
            int index = 0;
            int c = 0;
            while (c < line.Length)
            {
                if (' ' == line[c]) 
                {
                    ++c;
                    continue;
                }
                c = line.IndexOf(' ', c);
                ++count;
                if (8 == count) 
                {
                    index = c + 1;
                    break;
                }
                ++c;
            }
            return index;
        }

        /// <summary>
        /// ファイル情報を取得する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>ファイル情報</returns>
        private List<string> _GetFileInfos(string path)
        {
            // Settings are read from file again on each listing, and KeepAlive false closes the
            // connection after this one request.
            FtpSettings set = FtpSettings.GetSettings();
            var request = (FtpWebRequest)WebRequest.Create(new Uri(path));
            request.Credentials = new NetworkCredential(set.User, set.Password);
            request.Method = "LIST";
            request.KeepAlive = false;
            using (var response = (FtpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var lines = new List<string>();
                try
                {
                    // Keeps only pieces that contain a carriage return, cut at the last one, so
                    // CRLF lines survive and the empty piece after the final newline is dropped.
                    foreach (string line in reader.ReadToEnd().Split('\n'))
                    {
                        var c = line.LastIndexOf('\r');
                        if (-1 < c)
                        {
                            lines.Add(line.Substring(0, c));
                        }
                    }
                }
                catch
                {
                    throw;
                }
                return lines;
            }
        }

        /// <summary>
        /// ファイルリストを取得
        /// </summary>
        /// <param name="path">パス</param>
        /// <returns>ファイル リスト</returns>
        private List<string> _GetFileList(string path)
        {
            // Items are added only after the whole listing succeeds, so any exception in the try
            // block leaves the returned list empty.
            var items = new List<string>();
            try 
            {
                // FTPからファイル情報を取得
                List<string> lines = _GetFileInfos(path);
                var dirs = new List<string>();
                var files = new List<string>();
                var ci = 0;
                foreach (string line in lines)
                {
                    ci = _GetCutIndex(line);
                    // A leading 'd' marks a folder. Folders get a trailing '/' so FindAll can
                    // append them to CurrentPath unchanged. Files are kept only if they end in
                    // .xml in any letter case.
                    if (line.StartsWith("d"))
                    {
                        // サブフォルダ
                        dirs.Add(line.Substring(ci) + '/');
                    }
                    else
                    {
                        // ファイル
                        files.Add(line.Substring(ci));
                    }
                }
                // 名前順でディレクトリをソート
                dirs.Sort();
                //下位にある場合は、データファイル名にパスの情報を外す。
                string dirPrefix = "";
                // Below Root, file names get the folder part of CurrentPath; e.g. Root
                // ".../waveform/" and CurrentPath ".../waveform/sub/" turn "a.xml" into "sub/a".
                // Folder entries get no prefix, and this relies on CurrentPath already equalling
                // path.
                if (!Root.Equals(path))
                {
                    dirPrefix = CurrentPath.Replace(Root, "");
                }
                // ディレクトリを優先してリストを作成する
                dirs.AddRange(
                    files
                    .Where(f => f.ToUpper().EndsWith(".XML"))
                    .OrderBy(f => f)
                    .Select(f => dirPrefix + f.Substring(0, f.LastIndexOf('.'))));
                // ルート・カレント
                items.Add(CdCurrentDir);
                if (!Root.Equals(path))
                {
                    items.Add(CdUpDir);
                }
                items.AddRange(dirs);
            } 
            catch 
            {
            }
            return items;
        }

        /// <summary>
        /// カレントパスを取得
        /// </summary>
        /// <returns>パス</returns>
        public string GetCurrentPath()
        {
            return CurrentPath;
        }

        /// <summary>
        /// カレントパスを設定
        /// </summary>
        /// <param name="path">パス</param>
        public void SetCurrentPath(string path)
        {
            CurrentPath = path;
        }

        /// <summary>
        /// ルートパス
        /// </summary>
        /// <returns>ルートパス</returns>
        public string GetRootPath()
        {
            return Root;
        }

        /// <summary>
        /// 検索
        /// </summary>
        /// <param name="dir">ディレクトリ</param>
        /// <returns>検索結果</returns>
        public List<string> FindAll(string dir)
        {
            var path = Root;
            // An empty dir lists Root; dir must not be null.
            if (0 < dir.Length)
            {
                if (dir.Equals(CdUpDir))
                {
                    // Going up drops the last segment: ".../waveform/sub/" first loses its final
                    // "/", then "sub", leaving ".../waveform/".
                    path = CurrentPath;
                    var idx = path.LastIndexOf("/");
                    path = path.Substring(0, idx);
                    idx = path.LastIndexOf("/");
                    path = path.Substring(0, idx + 1);
                }
                else
                {
                    // Any other value, "./" included, is appended as is, so it must end with '/'
                    // as the folder entries do.
                    path = CurrentPath + dir;
                }
            }
            // CurrentPath moves before the listing runs, so it changes even when the listing fails
            // and an empty list comes back.
            CurrentPath = path;
            return _GetFileList(path);
        }

        /// <summary>
        /// 再び検索
        /// </summary>
        /// <returns>検索結果</returns>
        public List<string> ReFindAll()
        {
            return _GetFileList(CurrentPath);
        }
    }
}
