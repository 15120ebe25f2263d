/*
 * Static settings and helpers for the applet: a version string read from the running assembly, a
 * substring license check, lookup of KEY:VALUE command-line switches, and a debug flag. The debug
 * flag is worked out once from a marker file or the /DEBUG switch, then cached for the rest of the
 * process.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config {
    using System;
    using System.IO;
    using System.Reflection;
    using System.Diagnostics;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;

    public static class AppletConf {
        /// <summary>
        /// 正規表現：
        ///     RegexOptions.CultureInvariant
        ///原因：
        ///     言語や地域によって、「技術」の合致で「?」と判定される場合がある。この症状が発生する場合、RegexOptions.CultureInvariantオプションを付加すると、IDNの妥当性判断が安定動作するようになる
        /// </summary>
        public static readonly string IdnString = @"(\bRendalor\b)|(\bRENDALOR\b), MT8870A, ^\d+$, [0-9]+\.[0-9]+";

        /// <summary>
        /// MBへ送る文字列例：TRX
        /// </summary>
        public static readonly string MbCaption = @"CombiView";

        public static string VisaSrcName{ get; set; }

        /// <summary>
        /// Three states: null means not yet computed. IsDebug fills it on first read and never
        /// recomputes, so creating debug_on or changing arguments later has no effect.
        /// </summary>
        private static bool? _isDebug = null;

        public static string GetDllVersion() {
            String str = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // Returns the ProductVersion of the file holding the executing assembly, prefixed with
            // "Ver:".
            return "Ver:" + FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion;
        }

        public static void CheckLicense(string product, string softwareInfo) {
            // The test is a case-sensitive substring match, so product "FM" passes whenever
            // softwareInfo contains "FM" anywhere in its text.
            if (!softwareInfo.Contains(product)) {
                throw new CvLicenceException(product);
            }
        }

        public static string GetCommandLine(string key) {
            key = key.ToUpper();
            foreach (string param in System.Environment.GetCommandLineArgs()) {
                // Each argument, including the program path that GetCommandLineArgs puts first, is
                // upper-cased and split on every colon. "/debug:on" gives ["/DEBUG","ON"] and
                // returns "ON". "/PATH:C:\x" returns only "C". Arguments without a colon never
                // match, the first match wins, and no match returns "".
                var tmp = param.Trim().ToUpper().Split(':');
                if (1 < tmp.Length && key.Equals(tmp[0].ToUpper())) {
                    return tmp[1].ToUpper();
                }
            }
            return "";
        }

        public static bool IsDebug {
            get {
                if (!_isDebug.HasValue) {
                    // The marker file is checked relative to the current working directory, and
                    // the switch must read ON in any letter case, since GetCommandLine upper-cases
                    // it.
                    _isDebug = File.Exists("debug_on") || (GetCommandLine("/DEBUG").Equals("ON"));
                }
                return _isDebug ?? false;
            }
        }

        public static readonly string SaveSetttingsExt = ".xml";
        public static readonly string SaveSetttingsFilter = "XML documents (*.xml)|*.xml";
    }
}
