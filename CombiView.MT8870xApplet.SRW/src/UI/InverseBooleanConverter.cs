/*
 * Negates a bound boolean one way only; converting back to the source is rejected.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    // A class which converts a boolean value into its opposite values.
    class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a bool target is accepted; a null or non-bool value still makes the cast below
            // throw.
            if (targetType != typeof(bool))
            {
                throw new InvalidOperationException("The target must be a boolean");
            }

            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
