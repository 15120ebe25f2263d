using System.IO;
using System.Text;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Class for access to the MX887101A Diagnostic features.
    /// </summary>
    public class Diagnostics
    {
        private Mt8870xSrw mt8870xSrw;

        /// <summary>
        /// Initializes a new instance of the <see cref="Diagnostics" /> class.
        /// </summary>
        /// <param name="mt8870xSrw">The MT8870xSrw.</param>
        internal Diagnostics(Mt8870xSrw mt8870xSrw)
        {
            this.mt8870xSrw = mt8870xSrw;
        }

        /// <summary>
        /// Clear the Driver Debug Log.
        /// </summary>
        public void ClearDebugLog()
        {
            mt8870xSrw.Diagnostics.ClearDebugLog();
        }

        /// <summary>
        /// Gets the Driver Debug Log.
        /// </summary>
        public string DebugLog
        {
            get { return mt8870xSrw.Diagnostics.DebugLog; }
        }

        /// <summary>
        /// Saves the Driver Debug Log to the specified File Path.
        /// </summary>
        /// <param name="filePath">Name of the file.</param>
        public void SaveDebugLog(string filePath)
        {
            // The driver log separates entries with tabs; each tab becomes a CRLF line break so
            // the file holds one entry per line.
            StringBuilder fileContents = new StringBuilder(DebugLog);
            fileContents.Replace("\t", "\r\n");
            // FileMode.Create truncates an existing file at this path, so each save replaces the
            // previous log rather than appending.
            using (StreamWriter logfile = new StreamWriter(new FileStream(filePath, FileMode.Create)))
            {
                logfile.Write(fileContents);
            }
        }
    }
}
