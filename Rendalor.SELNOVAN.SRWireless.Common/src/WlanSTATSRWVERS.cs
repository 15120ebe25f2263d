/*
 * Holds process-wide option values derived from the instrument's SRW firmware version.
 * OptionCheckTB_160MHzSet must run first: it records the version, derives TB_160MHz_option from
 * it, and lets an Option.xml file beside the assembly override that value. The other methods then
 * read the stored static fields, so the most recent call decides what every reader sees.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Linq;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    public static class WlanSTATSRWVERS
    {
        #region Data Members
        public static Version srwVersion;
        public static int TB_160MHz_option;
        public static bool supportAx4096Qam_option;
        public static bool RESTRICT = false;
        #endregion

        public static void supportAx4096Qam(bool option)
        {
            supportAx4096Qam_option = option;

        }



        public static int OptionCheckTB_160MHzSet(Version version)
        {
            // The version is stored even when it is null, so a null argument leaves srwVersion
            // null for VersionCheck.
            srwVersion = version;
            if (version == null)
            {
                Trace.WriteLine(string.Format("<<<< TB_160MHz_option(0)  version(null)"));
                // A null version returns 0 without changing TB_160MHz_option and without reading
                // Option.xml.
                return 0;
            }
            Trace.WriteLine(string.Format("<<<< OptionCheckTB_160MHzSet (Major='{0}',Minor='{1}')", version.Major, version.Minor));
            if (version.Major == 2 && version.Minor == 0 && version.Build == 82 && version.MinorRevision == 11)
            {
                Trace.WriteLine(string.Format("<<<< TB_160MHz_option('{0}' 02.000.0082.011 then 4096QAM", 5));
                TB_160MHz_option = 20005;
            }
            else if (version.Major == 2 && version.Minor == 11 && version.Build >= 0 && version.MinorRevision >= 10)
            {
                TB_160MHz_option = 20115;
            }
            else if (version.Major == 2 && version.Minor >= 1)
            {
                Trace.WriteLine(string.Format("<<<< TB_160MHz_option('{0}')", version.Minor));
                TB_160MHz_option = version.Minor * 10 + 20000;
            }
            else if (version.Major >= 3)
            {
                Trace.WriteLine(string.Format("<<<< TB_160MHz_option(5) Major >='{0}'", version.Minor));
                TB_160MHz_option = version.Minor * 10 + 30000;
            }
            else
            {
                Trace.WriteLine(string.Format("<<<< TB_160MHz_option('{0}') else1 ", TB_160MHz_option));
            }
            try
            {
                DirectoryInfo executable = Directory.GetParent(Assembly.GetExecutingAssembly().Location);
                string path = executable.FullName + @"\";
                // Option.xml is looked up in the executing assembly's directory. The first
                // TB_160MHz_OPTION element anywhere under the root replaces the value derived from
                // the version.
                XDocument doc = XDocument.Load(path + "Option.xml");
                XElement root = doc.Root;
                IEnumerable<XElement> element1 = root.Descendants("TB_160MHz_OPTION");
                if (element1.Count() > 0)
                {
                    TB_160MHz_option = Int32.Parse(element1.First().Value);
                    Trace.WriteLine(string.Format("<<<< TB_160MHz_option('{0}') Option.xml ", TB_160MHz_option));
                }
                else
                {
                    Trace.WriteLine(string.Format("<<<< TB_160MHz_option('{0}') else2 ", TB_160MHz_option));
                }
            }
            catch
            {
                // A missing file, malformed XML or a non-integer element value all end here,
                // leaving the value derived from the version in place.
                Trace.WriteLine(string.Format("<<<< TB_160MHz_option('{0}') catch(Option.xml None) NormalRoot", TB_160MHz_option));
            }
            return TB_160MHz_option;
        }

        public static int OptionCheckTB_160MHz()
        {
            return TB_160MHz_option;
        }


        public static long VersionCheck()
        {
            long VerNumber = (long)srwVersion.Major * 10000000000 + (long)srwVersion.Minor * 10000000 + (long)srwVersion.Build * 1000 + (long)srwVersion.MinorRevision;

            return VerNumber;
        }


        /// <summary>
        /// Returns RESTRICT, which starts false and changes only when the public field is assigned
        /// directly.
        /// </summary>
        public static bool OptionCheckDebug()
        {
            return RESTRICT;
        }
    }
}
