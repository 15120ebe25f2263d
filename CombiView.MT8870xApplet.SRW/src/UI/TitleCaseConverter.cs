/*
 * One-way converter that shows strings in title case using the binding's culture. Values that are
 * not strings pass through unchanged, and ConvertBack throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class TitleCaseConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string s = value as string;
            if (s != null)
            {
                var textInfo = culture.TextInfo;
                // The text is lowered first because ToTitleCase leaves words that are all upper
                // case as they are. For example, "TRANSMIT POWER" becomes "transmit power" and
                // then "Transmit Power".
                return textInfo.ToTitleCase(textInfo.ToLower(s));
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion      
    }
}
