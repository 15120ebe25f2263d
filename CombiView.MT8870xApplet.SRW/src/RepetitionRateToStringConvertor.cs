/*
 * A one-way WPF binding converter that shows a slot-count integer as text, for example 4 becomes
 * "4-Slot".
 */
using System;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    [ValueConversion(typeof(int), typeof(string))]
    public class RepetitionRateToStringConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null binding value shows as an empty string; a non-int value would throw at the
            // cast below.
            if (value == null) return string.Empty;
            return string.Format("{0}-Slot", (int)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only display is supported, so text cannot be written back to the source.
            throw new NotSupportedException();
        }
    }
}
