/*
 * Holds static settings for the applet: the running assembly's product version, a licence check,
 * lookup of "/KEY:VALUE" command-line arguments and a debug flag that is worked out once and
 * cached, plus fixed caption and settings-file strings.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    public static class AppletConf
    {
        public static string VisaSrcName { get; set; }
        /// <summary>
        /// Reads the ProductVersion of the executing assembly's file and prefixes it with "Ver:".
        /// </summary>
        public static string GetDllVersion()
        {
            string strLocation = Assembly.GetExecutingAssembly().Location;
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return ("Ver:" + info.ProductVersion);
        }

        public static void CheckLicense(string product, string softwareInfo)
        {
            // Contains is a case-sensitive substring test, so the product name may appear anywhere
            // in softwareInfo; otherwise a CvLicenceException naming the product is thrown.
            if (!softwareInfo.Contains(product))
            {
                throw new CvLicenceException(product);
            }
        }

        public static string GetCommandLine(string key)  // key LIKE "/KEYNAME"
        {
            key = key.ToUpper();
            foreach (string cl in Environment.GetCommandLineArgs())
            {
                // Each argument is trimmed, upper-cased and split on ':'. The first part is
                // matched against the upper-cased key and the second part is returned upper-cased.
                // For example, "/debug:on" with key "/DEBUG" gives "ON", and "/A:B:C" with key
                // "/A" gives "B". An empty string means no argument matched.
                string[] kv = cl.Trim().ToUpper().Split(':');
                if (2 <= kv.Length && key.Equals(kv[0].ToUpper()))
                {
                    return kv[1].ToUpper();
                }
            }
            return "";
        }

        private static bool? _isDebug = null;
        public static bool IsDebug
        {
            get
            {
                // Evaluated on first read only, so a debug_on file created later, looked up
                // relative to the current working directory, is not noticed.
                if (null == _isDebug)
                {
                    _isDebug = File.Exists("debug_on") || AppletConf.GetCommandLine("/DEBUG").Equals("ON");
                }
                return ((bool)_isDebug);
            }
        }

        public static readonly string IdnString =
    "(\\bRendalor\\b)|(\\bRENDALOR\\b)" + ", " +
    "MT8870A" + ", " +
    "^\\d+$" + ", " +
    "[0-9]+\\.[0-9]+";

        public static readonly string MbCaption = "CombiView";
        public static readonly string SaveSetttingsExt = ".xml";
        public static readonly string SaveSetttingsFilter = "XML documents (*.xml)|*.xml";
    }

}
