/*
 * Static application-wide settings. It holds the VISA resource name, a version string read from
 * the executing assembly, an identification pattern, captions and file-dialog filters. It also
 * provides a license check that throws on mismatch, and a debug flag. The flag is computed once
 * from a marker file or the /DEBUG command-line switch and then cached.
 */
using System;
using System.IO;
using Rendalor.SELNOVAN.CombiView;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public static class AppletConf
    {
        public static string VisaSrcName { get; set; }

        /// <summary>
        /// Returns "Ver:" followed by the ProductVersion from the file version info of the
        /// executing assembly.
        /// </summary>
        public static string GetDllVersion()
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string DLL = myAssembly.Location;

            return ("Ver:" + System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion);
        }

        /// <summary>
        /// Identification pattern in regex syntax, laid out as comma-separated fields.
        /// </summary>
        public readonly static string IdnString = "(\\bRendalor\\b)|(\\bRENDALOR\\b), MT8870A, ^\\d+$, [0-9]+\\.[0-9]+";
        public readonly static string MbCaption = "CombiView";
        public readonly static string SaveSetttingsFilter = "XML documents (*.xml)|*.xml";
        public readonly static string SaveSetttingsExt = ".xml";

        /// <summary>
        /// A plain case-sensitive substring test of product within softwareInfo. A mismatch throws
        /// CvLicenceException carrying the product name.
        /// </summary>
        public static void CheckLicense(string product, string softwareInfo)
        {
            if (!softwareInfo.Contains(product))
            {
                throw new CombiView.MT8870x.Common.CvException.CvLicenceException(product);
            }
        }


        /// <summary>
        /// Null means not yet evaluated. After the first read, the value is fixed for the life of
        /// the process.
        /// </summary>
        private static bool? _isDebug = null;

        /// <summary>
        /// ファイル存在で判定する場合と、プログラム起動オプションで判定する場合
        /// とで切り替えている。　（１）　(２)の様式でセットする時ファイル名不要
        /// 　　（１）　/DEBUG:OFF        ・・・　IsDebug = false
        /// 　　（２）　/DEBUG:ON         ・・・　IsDebug = true
        /// </summary>
        public static bool IsDebug
        {
            get
            {
                if (_isDebug == null)
                {
                    // The relative "debug_on" file is looked up in the current working directory.
                    // GetCommandLine returns "" when /DEBUG is absent, so Equals never receives
                    // null here.
                    _isDebug = File.Exists("debug_on") || GetCommandLine("/DEBUG").Equals("ON");
                }
                return ((bool)_isDebug == true) && (_isDebug != null);
            }
        }

        /// <summary>
        /// The key match is case-insensitive. The value returned is upper-cased and is the text
        /// between the first and second colon; for example "/debug:on" gives "ON", and "/PATH:C:\X"
        /// gives "C". The first matching argument wins, and "" is returned when none matches.
        /// </summary>
        public static string GetCommandLine(string key)
        {
            key = key.ToUpper();
            foreach (var item in Environment.GetCommandLineArgs())
            {
                var tmp = item.Trim().ToUpper().Split(':');
                // Arguments without a colon, including the program path, are skipped.
                if (tmp.Length < 2)
                {
                    continue;
                }
                if (key.Equals(tmp[0].ToUpper()))
                {
                    var svalue = tmp[1].ToUpper();
                    return svalue;
                }

            }
            return "";
        }



    }
}
