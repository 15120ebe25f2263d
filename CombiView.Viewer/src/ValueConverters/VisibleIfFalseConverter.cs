using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    /// <summary>
    /// Shows an element while a flag (such as an _IsHidden_ setting) is false and collapses it while it is true.
    /// </summary>
    internal class VisibleIfFalseConverter : IValueConverter
    {
        private static readonly Lazy<VisibleIfFalseConverter> LazyConverter =
            new Lazy<VisibleIfFalseConverter>(() => new VisibleIfFalseConverter());

        private VisibleIfFalseConverter()
        {
        }

        public static VisibleIfFalseConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value is bool && (bool)value) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
