using System.Text.RegularExpressions;

namespace Rendalor.SELNOVAN.CombiView.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Puts a space between the words of a camel-case name, e.g. "MaxHold" gives "Max Hold" and
        /// "RFLevel" gives "RF Level".
        /// </summary>
        public static string SeparateCamelCase(this string value)
        {
            return Regex.Replace(value, "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }
    }
}
