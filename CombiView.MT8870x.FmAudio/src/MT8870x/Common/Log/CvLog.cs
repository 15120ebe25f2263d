/*
 * Appends lines of text to a log file in the user's roaming application-data folder, moving it
 * aside to one backup file once it grows past a size cap. Log resolves the path on its first call,
 * caches it in _LogFilename and checks the size before every write. The error and debug entry
 * points write only when AppletConf.IsDebug is true and add a timestamp and an upper-cased type
 * tag.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using System;
using System.IO;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log
{
    /// <summary>
    /// CombiViewのログを取るクラスです。
    /// </summary>
    public static class CvLog
    {
        private const string LogFile = "CvCel.log";

        private static String _LogFilename = "";

        private static void _ChangeLogFile(String logName)
        {
            if (File.Exists(logName))
            {
                var len = new FileInfo(logName).Length;
                // 20 * 1024 * 1024 * 10 = 209,715,200 bytes (200 MiB); the file is rotated only
                // once it is strictly larger than this.
                const long logSizeMax = 20 * 1024 * 1024 * 10;
                if (logSizeMax < len)
                {
                    // Replace acts on every ".log" in the full path, so "CvCel.log" becomes
                    // "CvCel.1"; any older backup is deleted first and only one backup is kept.
                    string backuplogName = logName.Replace(".log", ".1");
                    // Any failure while deleting or moving is swallowed, and writing continues
                    // into the same file.
                    try
                    {
                        File.Delete(backuplogName);
                        File.Move(logName, backuplogName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static void _InitLog()
        {
            var logName = _GetLogName();
            _ChangeLogFile(logName);
        }

        private static String _GetLogName()
        {

            // The folder path is joined with backslashes and the folder is created on demand, so
            // the first log call also creates the directory.
            var myPath = String.Format(@"{0}\Rendalor\CombiView" ,
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            if (!Directory.Exists(myPath))
            {
                Directory.CreateDirectory(myPath);
            }
            return String.Format(@"{0}\{1}", myPath, LogFile);
        }

        /// <summary>
        /// テキストからログを取る際に利用する
        /// </summary>
        public static void Log(String text)
        {
            // An empty cached name means no call has happened yet; the first call stores the path
            // and runs the size check before the usual per-write check below.
            if (_LogFilename.Length == 0)
            {
                _LogFilename = _GetLogName();
                _InitLog();
            }

            _ChangeLogFile(_LogFilename);
            // Opening in append mode and disposing after each line means every entry is on disk as
            // soon as Log returns.
            using (var sw = new StreamWriter(_LogFilename, true))
            {
                sw.WriteLine(text);
            }
        }

        /// <summary>
        /// エラー時にテキストからログを取る際に利用する。
        /// </summary>

        public static void ErrorLog(String text)
        {
            if (!AppletConf.IsDebug)
                return;
            Log(_FormatLog("E", text));
        }

        /// <summary>
        /// エラー時にExceptionからログを取る際に利用する
        /// </summary>
        public static void ErrorLog(Exception e)
        {
            if (!AppletConf.IsDebug)
                return;
            // Message and stack trace are joined by a newline, so one exception entry spans
            // several lines of the file.
            var text = String.Format("{0}\n{1}", e.Message, e.StackTrace);
            Log(_FormatLog("E", text));
        }

        public static void DebugLog(String text)
        {
            if (!AppletConf.IsDebug)
                return;
            Log(text);
        }

        public static void DebugLog(String cmdType, String text)
        {
            DebugLog(_FormatLog(cmdType, text));
        }

        private static String _FormatLog(string cmdType, string text)
        {
            // The timestamp has a two-digit year and hundredths of a second; for example type "e"
            // and text "x" give "<timestamp> E[x]".
            return String.Format("{0} {1}[{2}]",
                                 DateTime.Now.ToString("yyMMdd HH:mm:ss.ff"),
                                 cmdType.ToUpper(),
                                 text);
        }
    }
}
