/*
 * Parses comma separated reply fields as doubles, turning textual and numeric not-a-number markers
 * into double.NaN before falling back to the base TypeConverter parse; subclasses supply the
 * expected field count.
 */
using System;
using System.Globalization;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    public class CSVDoubleResponseParser<TObject> : CSVResponseParser<TObject, double> where TObject : class
    {
        protected CSVDoubleResponseParser(int numberOfParts) : base(numberOfParts) { }

        public override double TryParse(string stringValue)
        {
            // ToUpper makes the match case-insensitive, and Contains also catches forms such as
            // "-INF" or "INFINITY".
            if (stringValue.ToUpper().Contains("NAN") || stringValue.ToUpper().Contains("INF"))
                return double.NaN;
            if (IsNotANumber(stringValue))
                return double.NaN;

            return base.TryParse(stringValue);
        }

        /// <summary>
        /// Treats a field equal to 9.91E+37, int.MaxValue or long.MaxValue as not-a-number; each
        /// test applies only when its own parse succeeds.
        /// </summary>
        private bool IsNotANumber(string stringValue)
        {
            double doubleValue = 0;
            if (double.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
                if (doubleValue == 9.91E+37)
                    return true;

            int intValue = 0;
            if (int.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue))
                if (intValue == int.MaxValue)
                    return true;

            long longValue = 0;
            if (long.TryParse(stringValue, NumberStyles.Any, CultureInfo.InvariantCulture, out longValue))
                if (longValue == long.MaxValue)
                    return true;

            return false;
        }
    }
}
