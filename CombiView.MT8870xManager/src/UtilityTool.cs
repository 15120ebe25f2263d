/*
 * Locates an external tool's executable once, when the type is first used, and launches it on
 * request. The folder comes from a machine-wide registry value or, failing that, from the Program
 * Files folder. Static initializers run in textual order: `toolPath` feeds `fullPath`, which feeds
 * `installed` and the start info. Moving a field above the one it reads would leave it built from
 * null.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace Rendalor.SELNOVAN.CombiView.MT8870xManager
{
    static class UtilityTool
    {
        const string ExecutableFile = "MX887900A_UtilityTool.exe";
        const string RegistryKeyPath = "SOFTWARE\\Rendalor\\MX887900A UtilityTool\\";
        const string InstallationPathRegistryKeyValue = "Path";
        const string ProgramFilesSubPath = "Rendalor\\MX887900A UtilityTool";
        static string toolPath = InitializeToolPath();
        static string fullPath = toolPath + "\\" +ExecutableFile;

        /// <summary>
        /// The existence check runs only once, so installing or removing the tool later is not
        /// noticed until the process restarts.
        /// </summary>
        static bool installed = File.Exists(fullPath);
        static ProcessStartInfo toolStartInfo = InitializeToolStartInfo();
        static StringBuilder notInstalledText = InitializeNotInstalledText();

        static internal bool Installed { get { return installed; } }
        static internal string NotInstalledText { get { return notInstalledText.ToString(); } }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        static internal void Launch()
        {
            if (installed)
            {
                try
                {
                    // `WaitForExit` blocks the caller, so the menu click that triggers this does
                    // not return until the tool process closes.
                    using (var toolProcess = System.Diagnostics.Process.Start(toolStartInfo))
                    {
                        toolProcess.WaitForExit();
                    }
                }
                catch
                {
                    throw;
                }
            }
            else
            {
                // When the tool was not found, a warning box names the folder that was searched
                // instead of starting a process.
                string caption = "MX887900A Utility Tool Not Found";
                string message = string.Format("The MX887900A Utility Tool was not found in {0}.", toolPath);
                System.Windows.Forms.MessageBox.Show(message, caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        static private string InitializeToolPath()
        {
            string toolPath;
            // The 32-bit registry view is opened explicitly, so the same key is read whether this
            // process runs as 32- or 64-bit.
            var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            key = key.OpenSubKey(RegistryKeyPath);
            if (key != null)
            {
                toolPath = key.GetValue(InstallationPathRegistryKeyValue) as string;
                // A missing key, a missing value or a non-string value all fall through to the
                // Program Files fallback.
                if (toolPath != null)
                {
                    return toolPath;
                }
            }

            // On a 64-bit OS the 32-bit Program Files folder is used; on a 32-bit OS the normal
            // one is used.
            if (Environment.Is64BitOperatingSystem)
            {
                toolPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            }
            else
            {
                toolPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }

            toolPath = toolPath + "\\" + ProgramFilesSubPath;

            return toolPath;
        }

        static private ProcessStartInfo InitializeToolStartInfo()
        {
            var startInfo = new ProcessStartInfo(fullPath);
            startInfo.WindowStyle = ProcessWindowStyle.Normal;
            return startInfo;
        }

        static private StringBuilder InitializeNotInstalledText()
        {
            var sb = new StringBuilder("The MX887900A Utility tool is not installed.");
            // The text ends with a line break.
            sb.AppendLine();

            return sb;
        }
    }
}
