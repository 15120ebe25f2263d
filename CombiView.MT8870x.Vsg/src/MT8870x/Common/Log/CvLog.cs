/*
 * Appends text lines to a log file in the user's roaming application-data folder, creating the
 * folder when needed. Log resolves the path once, caches it in a static field, and before every
 * write checks the file size; past the threshold the file is moved aside to a single backup so
 * logging starts fresh. ErrorLog and both DebugLog overloads write only when AppletConf.IsDebug is
 * set, while Log itself always writes. The overloads taking a type tag prefix a timestamp and the
 * upper-cased tag.
 */
using System;
using System.IO;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log
{
    /// <summary>
    /// Debug class for enabling and disabling debugging statements in the code.
    /// </summary>
    public static class CvLog
    {
        /// <summary>
        /// Empty until the first Log call; the empty value is the signal to resolve the path and
        /// run the first-time size check.
        /// </summary>
        private static string _LogFilename = "";
        private const string LogFile = "CvCel.log";

        /// <summary>
        /// Only one backup generation is kept, because any earlier backup is deleted before the
        /// move. Any exception from the delete or move is swallowed, and logging continues into the
        /// oversized file.
        /// </summary>
        private static void _ChangeLogFile(string logName)
        {
            if (File.Exists(logName))
            {
                // 200MB
                const long LogFileSizeTh = 209715200;
                var len = new FileInfo(logName).Length;
                if (LogFileSizeTh < len)
                {
                    // Replaces every ".log" in the full path, e.g. ...\CombiView\CvCel.log becomes
                    // ...\CombiView\CvCel.1.
                    var bak = logName.Replace(".log", ".1");

                    try
                    {
                        // File.Delete does not throw when no backup exists yet, and the delete
                        // must come first because File.Move fails if the target file already
                        // exists.
                        File.Delete(bak);
                        File.Move(logName, bak);
                    }
                    catch { }
                }
            }
        }

        private static void _InitLog()
        {
            var logName = _GetLogName();
            _ChangeLogFile(logName);
        }

        private static string _GetLogName()
        {
            var commonApp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            var folder = String.Format(@"{0}\Rendalor\CombiView", commonApp);

            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return String.Format(@"{0}\{1}", folder, LogFile);
        }

        /// <summary>
        /// Log something
        /// </summary>
        /// <param name = "text">Text to add to the log</param>
        public static void Log(string text)
        {
            if (_LogFilename.Length == 0)
            {
                _LogFilename = _GetLogName();
                _InitLog();
            }
            // Checked on every call, so a file that crosses the threshold is rotated before the
            // next line is written.
            _ChangeLogFile(_LogFilename);
            // Opens in append mode and closes after the single line, so each entry reaches the
            // file before Log returns.
            using (var sw = new StreamWriter(_LogFilename, true))
            {
                sw.WriteLine(text);
            }
        }

        public static void ErrorLog(string text)
        {
            if(!AppletConf.IsDebug) return;

            Log(_FormatLog("E", text));
        }

        public static void ErrorLog(Exception e)
        {
            if(!AppletConf.IsDebug) return;

            var text = String.Format("{0}\n{1}", e.Message, e.StackTrace);
            Log(_FormatLog("E", text));
        }

        public static void DebugLog(string text)
        {
            if(!AppletConf.IsDebug) return;

            Log(text);
        }

        public static void DebugLog(string cmdType, string text)
        {
            DebugLog(_FormatLog(cmdType, text));
        }

        /// <summary>
        /// E.g. cmdType "q" with text "Cmd:X" produces the timestamp, a space, then "Q[Cmd:X]".
        /// </summary>
        private static string _FormatLog(string cmdType, string text)
        {
            return String.Format("{0} {1}[{2}]",
                DateTime.Now.ToString("yyMMdd HH:mm:ss.ff"),
                cmdType.ToUpper(), text);
        }
    }
}
