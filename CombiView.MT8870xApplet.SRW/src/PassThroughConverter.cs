/*
 * Multi-value converter that passes a binding's source values on as one List<object>, in their
 * original order. ConvertBack throws, so only one-way bindings work.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class PassThroughConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A new list is built from the values array on every conversion.
            return values.ToList();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
