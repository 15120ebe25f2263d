/*
 * Holds the text headers for the external loss table commands and the version query. It also has
 * extension methods that turn a header into query text (the header and "?", optionally followed by
 * a space and one argument) or into write text (the header, a space, then the arguments joined by
 * commas).
 */
using System;
using System.Text;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    internal static class CommandStrings
    {
        public const string CMD_CALC_EXTL_TABL_SETTING = "CALC:EXTL:TABL:SETT";
        public const string CMD_ROUT_EXTL_TABL_SWITCH = "ROUT:EXTL:TABL:SWIT";
        public const string CMD_CALC_EXTL_TABL_COUNT = "CALC:EXTL:TABL:COUN";
        public const string CMD_CALC_EXTL_TABL_VALUE_ALL = "CALC:EXTL:TABL:VAL:ALL";
        public const string CMD_CALC_EXTL_TABL_DELETE = "CALC:EXTL:TABL:DEL";
        public const string CMD_CALC_EXTL_TABL_VALUE = "CALC:EXTL:TABL:VAL";
        public const string CMD_SYST_VERSION = "SYST:VERS";

        public const string OFF = "OFF";
        public const string ON = "ON";

        public static string ToQuery(this string s)
        {
            // For example, "SYST:VERS".ToQuery() gives "SYST:VERS?".
            return s + "?";
        }
        public static string ToQuery(this string s, string arg)
        {
            // With an argument, "CALC:EXTL:TABL:COUN".ToQuery("2") gives "CALC:EXTL:TABL:COUN? 2".
            return s + "? " + arg;
        }
        public static string ToWrite(this string s, params string[] args)
        {
            var sb = new StringBuilder(1024);
            sb.Append(s);
            sb.Append(" ");
            // Arguments are joined exactly as given, with no quoting:
            // "ROUT:EXTL:TABL:SWIT".ToWrite("ON") gives "ROUT:EXTL:TABL:SWIT ON", and arguments
            // "1","2" give "... 1,2". With no arguments the text still ends in the space.
            sb.Append(String.Join(",", args));
            return sb.ToString();        
        }
        /// <summary>
        /// Doubles are joined using invariant culture formatting. For example, 2400000000
        /// becomes "2400000000", and 1.5 becomes "1.5" whatever the current culture is.
        /// </summary>
        public static string ToWrite(this string s, params double[] args)
        {
            var sb = new StringBuilder(1024);
            sb.Append(s);
            sb.Append(" ");
            sb.Append(String.Join(",", Array.ConvertAll(args, a => a.ToString(System.Globalization.CultureInfo.InvariantCulture))));
            return sb.ToString();
        }
    }
}
