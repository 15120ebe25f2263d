/*
 * Builds an axis label from two multi-bound values, a name and a unit; conversion runs one way
 * only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.Charts
{
    internal class AxisLabelValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string name = values[0] as string,
                   unit = values[1] as string;

            // A null, empty or non-string unit returns the bare name, for example "Time";
            // otherwise "Time" and "ms" give "Time (ms)".
            if(string.IsNullOrEmpty(unit))
            {
                return name;
            }
            
            return string.Format("{0} ({1})", name, unit);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
