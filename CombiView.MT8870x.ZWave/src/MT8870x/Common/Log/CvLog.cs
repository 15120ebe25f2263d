/*
 * Appends text lines to one log file in a fixed subfolder of the user's application data folder,
 * and rotates that file once it grows past 200 MB. The public entry points can add a timestamped
 * tag and write error and debug output only when AppletConf.IsDebug is set. They all end in Log,
 * which works out the path on first use, checks the file size before every write and opens the
 * file in append mode for that single line.
 */
using System;
using System.IO;
using System.Diagnostics;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log
{
    public static class CvLog
    {
        private const string LogFile = "CvCel.log";

        /// <summary>
        /// Stays empty until the first Log call fills it, so the folder lookup and directory
        /// creation run once per process.
        /// </summary>
        private static string _LogFilename = "";
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public static void Log(string text)
        {
            if (_LogFilename.Length == 0)
            {
                _LogFilename = _GetLogName();
                _InitLog();
            }
            _ChangeLogFile(_LogFilename);
            // The writer is opened and closed for each line, so the file is free between calls and
            // the size check above sees every earlier write.
            using (StreamWriter w = new StreamWriter(_LogFilename, true))
            {
                w.WriteLine(text);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public static void ErrorLog(string text)
        {
            // Error output is written only in debug mode, just like DebugLog; only direct Log
            // calls ignore this switch.
            if (false == AppletConf.IsDebug) return;
            Log(_FormatLog("E", text));
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="e"></param>
        public static void ErrorLog(Exception e)
        {
            if (false == AppletConf.IsDebug) return;
            string text = String.Format("{0}\n{1}", e.Message, e.StackTrace);
            Log(_FormatLog("E", text));
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="text"></param>
        public static void DebugLog(string text)
        {
            if (false == AppletConf.IsDebug) return;
            Log(text);
        }

        public static void DebugLog(string cmdType, string text)
        {
            DebugLog(_FormatLog(cmdType, text));
        }

        private static string _FormatLog(string cmdType, string text)
        {
            // Gives a two-digit year, month, day and the time to hundredths, then the upper-cased
            // tag and the text in brackets; for example tag "w" with "Cmd:X" gives "<timestamp>
            // W[Cmd:X]".
            return String.Format("{0} {1}[{2}]", DateTime.Now.ToString("yyMMdd HH:mm:ss.ff"), cmdType.ToUpper(), text);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="logName"></param>
        private static void _ChangeLogFile(string logName)
        {
            if (File.Exists(logName))
            {
                FileInfo info = new FileInfo(logName);
                // 200 * 1024 * 1024 = 209,715,200 bytes; only a file larger than that is rotated.
                if (200 * 1024 * 1024 < info.Length)
                {
                    // With the fixed name this renames CvCel.log to CvCel.1. The old backup is
                    // deleted first because File.Move fails when the target exists, and any
                    // failure is swallowed, so logging keeps appending to the current file.
                    string newName = logName.Replace(".log", ".1");
                    try
                    {
                        File.Delete(newName);
                        File.Move(logName, newName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static void _InitLog()
        {
            string logName = _GetLogName();
            _ChangeLogFile(logName);
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        private static string _GetLogName()
        {
            // Builds the path with backslashes, so it relies on Windows separators; a missing
            // directory is created on every call.
            string logFolderName = String.Format("{0}\\Rendalor\\CombiView", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            if (false == Directory.Exists(logFolderName))
            {
                Directory.CreateDirectory(logFolderName);
            }
            string logName = String.Format("{0}\\{1}", logFolderName, LogFile);
            return logName;
        }

    }
}
