/*
 * String extensions that parse instrument replies and send commands. The parsers turn "-" or
 * "NONE" into sentinel values and read numbers with the invariant culture. The Q* methods send the
 * string as a query through VisaMain and convert the reply; CWrite sends it as a write.
 */
using System;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public static class ExString
    {
        public static double ToDouble(this string s)
        {
            // "-" or "NONE" in any case gives NaN; other text parses with a dot decimal whatever
            // the machine's locale, and a null string throws.
            if (s.Equals("-") || s.ToUpper().Equals("NONE"))
            {
                return double.NaN;
            }
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        public static int ToInt(this string s)
        {
            if (s.Equals("-"))
            {
                return int.MaxValue;
            }
            // "-" maps to int.MaxValue. Other text is parsed as double and truncated, so "3.7"
            // gives 3 and "2.0E+1" gives 20.
            return (int)double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all count as empty.
        /// </summary>
        public static bool IsEmpty(this string s)
        {
            if (s == null) return true;
            return (
                (s.Length == 0) ||
                (s.Trim().Length == 0)
            );
        }

        public static Nullable<bool> ToPass(this string s)
        {
            Nullable<bool> ret = null;
            // Case and surrounding spaces are ignored; any reply other than PASS or FAIL gives
            // null.
            switch (s.ToUpper().Trim())
            {
                case "PASS":
                    ret = true;
                    break;

                case "FAIL":
                    ret = false;
                    break;
            }
            return ret;
        }

        public static string FStr(this string format, params object[] paramList)
        {
            return string.Format(format, paramList);
        }

        public static string QStr(this string cmd)
        {
            return VisaMain.Query(cmd);
        }

        public static double QDbl(this string cmd)
        {
            return VisaMain.QueryDouble(cmd);
        }

        /// <summary>
        /// 全部数値型にして返す
        /// </summary>
        public static List<double> QDblList(this string cmd)
        {
            return VisaMain.QueryDoubleArray(cmd);
        }

        /// <summary>
        /// 全部数値型とstringの混じりの場合に用いる
        /// </summary>
        public static List<double> QDblList(this string cmd, int length)
        {
            return VisaMain.QueryDoubleArray(cmd, (length) * VisaMain.ONE_DATA_SIZEMAX);
        }

        /// <summary>
        /// BINARY表記で来たデータを返す場合に用いる
        /// </summary>
        public static List<double> QDblListBinary(this string cmd)
        {
            return VisaMain.QueryDoubleArrayBinary(cmd);
        }

        public static int QInt(this string cmd)
        {
            return VisaMain.QueryInt(cmd);
        }

        /// <summary>
        /// Without "this" this is not an extension, so it is called as ExString.QBool(cmd).
        /// </summary>
        public static bool QBool(string cmd)
        {
            return VisaMain.QueryBool((cmd));
        }

        public static List<string> QStrList(this string cmd, int count = 300)
        {
            // 念の為Split()のArrayである旨、型注釈する
            string[] split = VisaMain.Query(cmd, count).Split(',');
            return new List<string>(split);
        }

        internal static OnOffSelector QOnOff(this string cmd)
        {
            // Only a reply of "ON", in any case, gives On; "1" or anything else gives Off.
            if (!QStr(cmd).ToUpper().Equals("ON"))
            {
                return OnOffSelector.Off;
            }
            return OnOffSelector.On;
        }

        internal static OnOffSelector QIntToOnOff(this string cmd)
        {
            // Only an integer reply of exactly 1 gives On.
            if (1 != QInt(cmd))
            {
                return OnOffSelector.Off;
            }
            return OnOffSelector.On;
        }

        internal static bool CWrite(this string cmd)
        {
            return VisaMain.Write(cmd);
        }
    }
}
